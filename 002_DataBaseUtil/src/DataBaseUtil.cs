/**
 * DB管理処理群
 */

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace DataBaseUtil
{
    // テーブル(nasManage)のマッピングを行うListデータクラス
    public class NasManageEntity
    {
        /// <summary>
        /// Used as the lookup key: NasSelect filters on it when it is non-null, and every
        /// single-row update matches the row with WHERE nas_id=?. Values read back from the table
        /// are never null, because setNasManageEntityData turns a NULL column into an empty string.
        /// </summary>
        public string nas_id { get; set; }
        public string name { get; set; }
        public string ip_addr { get; set; }
        public string description1 { get; set; }
        public string description2 { get; set; }
        /// <summary>
        /// Held as text. setNasManageEntityData rewrites it through DateTime.Parse and ToString, so
        /// reads come back in the current culture's format, while NasInsert, NasUpdate and
        /// KeyUpdate store whatever string is set here without reformatting it.
        /// </summary>
        public string last_access { get; set; }
        public string key_ab { get; set; }
        public string key_cd { get; set; }
        /// <summary>
        /// Written by NasInsert and NasUpdate as an Int32 parameter and read back through
        /// Convert.ToInt32, so a NULL or non-numeric status column makes the whole read fail.
        /// </summary>
        public int status { get; set; }     // 1:正常、2:通知、3:応答なし、4:管理外
        /// <summary>
        /// Only TempIpaddrUpdate writes this column, and only IpaddrUpdate reads it, inside its
        /// SQL. NasInsert does not bind this property and NasUpdate never changes it.
        /// </summary>
        public string temp_ip_addr { get; set; }
    }

    /// <summary>
    /// Holds no state beyond the connection string. Every public method opens its own SQLite
    /// connection, runs one statement (or one per chunk of ids), and closes it, so no call shares a
    /// connection or transaction with another. Any failure is rethrown as a plain Exception
    /// carrying only the original message, so callers lose the original exception type and stack
    /// trace.
    /// </summary>
    public class DbUtil
    {
        // データベースソースへのパス
        private string DB_RESOURCE = "Data Source=" + System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "db\\keyManageServer.db";

        //ステータス定数
        public static readonly int STATUS_NORMAL = 1;
        public static readonly int STATUS_NOTICE = 2;
        public static readonly int STATUS_OFF = 3;
        public static readonly int STATUS_NOT_MANAGE = 4;
        /// <summary>
        /// STATUS_WARN adds the value 5 beside the four codes listed on NasManageEntity.status. No
        /// method here checks a status against these constants; StatusUpdate and NasUpdate store
        /// whatever int they are given.
        /// </summary>
        public static readonly int STATUS_WARN = 5;

        /// <summary>
        /// NAS情報取得処理
        /// </summary>
        /// <param name="data"></param>
        /// <returns>List<NasManageEntity></returns>
        public List<NasManageEntity> NasSelect(NasManageEntity data)
        {
            // Stays empty when no row matches, so an empty list is returned rather than null.
            List<NasManageEntity> result = new List<NasManageEntity>();

            try
            {
                // The using block disposes the connection even when a statement throws, so the
                // database file is released on the error path too, not only through the Close call
                // at the end.
                using (SQLiteConnection cn = new SQLiteConnection(DB_RESOURCE))
                {
                    cn.Open();

                    // SQLiteCommandでトランザクションを行っているのでトランザクション制御は不要
                    string strSql = "SELECT * from nasManage";

                    // nas_id指定時
                    if (data.nas_id != null)
                    {
                        // A null nas_id returns every row. An empty string is not treated as
                        // missing and filters on nas_id = ''.
                        strSql = strSql + " WHERE nas_id = ?";
                    }
                    // Ordering is done by SQLite here, so this overload returns rows in SQLite's
                    // own comparison order of nas_id.
                    strSql = strSql + " ORDER BY nas_id";

                    // The command uses positional ? placeholders, so parameters bind in the order
                    // they are added. The single parameter below must exist exactly when the WHERE
                    // clause was appended, which is why both hinge on the same null test.
                    using (SQLiteCommand cmdSelectResult = new SQLiteCommand(strSql, cn))
                    {
                        // SQLパラメーター
                        // nas_id指定時
                        if (data.nas_id != null)
                        {
                            // DbType.String binds the id as text, so it compares as text against
                            // the nas_id column.
                            SQLiteParameter param = cmdSelectResult.CreateParameter();
                            param.DbType = DbType.String;
                            param.Value = data.nas_id;
                            cmdSelectResult.Parameters.Add(param);
                        }

                        // Prepare compiles the statement after all parameters are attached;
                        // binding more or fewer values than there are ? marks fails at this point
                        // or at execution.
                        cmdSelectResult.Prepare();

                        //sql実行
                        using (SQLiteDataReader dr = cmdSelectResult.ExecuteReader())
                        {
                            //１件取得
                            while (dr.Read())
                            {
                                // Each row is mapped by setNasManageEntityData. If one row has an
                                // unparsable last_access or status, the exception ends the read
                                // and the rows collected so far are dropped along with it.
                                result.Add(setNasManageEntityData(dr));
                            }
                        }
                    }

                    // Reached only on success; on an exception the using block's Dispose closes
                    // the connection instead.
                    cn.Close();
                }

            }
            catch (Exception e)
            {
                // The original exception is not attached as InnerException. Only its Message
                // survives, inside the brackets.
                throw new Exception("NAS情報取得時にエラーが発生しました。[" + e.Message + "]");
            }

            return result;
        }

        /// <summary>
        /// NAS情報取得処理 配列指定
        /// </summary>
        /// <param name="nas_ids"></param>
        /// <returns>List<NasManageEntity></returns>
        public List<NasManageEntity> NasSelect(List<string> nas_ids)
        {
            // Declared outside the try so the catch can append the last SQL text built, which
            // shows the chunk that failed.
            String strSql = "";
            // beg is the start index of the current chunk and end is the index one past where a
            // full 999-item chunk would stop. length stays 999 until the final chunk.
            int beg = 0;
            int end = 999;
            int length = 999;
            // Set to false on the pass that reaches the end of the list, which makes that pass the
            // last.
            Boolean flg = true;
            // Results from all chunks accumulate here and are sorted once after the loop.
            List<NasManageEntity> result = new List<NasManageEntity>();
    
            try
            {
                // One connection serves every chunk and stays open across all passes.
                using (SQLiteConnection cn = new SQLiteConnection(DB_RESOURCE))
                {
                    cn.Open();

                    // Ids are processed 999 at a time so no statement carries more than 999 ?
                    // placeholders, the long-standing default cap on host parameters in SQLite.
                    // With 2500 ids the passes take GetRange(0, 999) and GetRange(999, 999); then
                    // end is 2997 >= 2500, so the last pass takes 2500 - 1998 = 502.
                    while (flg)
                    {
                        // When the rest of the list fits in the current window, this is the last
                        // pass. A list of exactly 999 or 1998 ids ends on a full 999-item pass. An
                        // empty list still runs one pass, with GetRange(0, 0) and an empty IN
                        // list.
                        if (end >= nas_ids.Count)
                        {
                            length = nas_ids.Count - beg;
                            flg = false;
                        }
                        //999以上対応
                        List<string> list = nas_ids.GetRange(beg, length);

                        // SQLiteCommandでトランザクションを行っているのでトランザクション制御は不要
                        strSql = "SELECT * from nasManage WHERE nas_id IN(" + CreateParameterSQL(list) + ")";
                        // ORDER BY sorts only within one chunk; the combined result is sorted
                        // again after the loop.
                        strSql = strSql + " ORDER BY nas_id";

                        // The transaction object is not kept and Commit is never called, so
                        // disposing it rolls it back. Only a SELECT runs inside it, so no change
                        // is lost.
                        using (cn.BeginTransaction())
                        {
                            using (SQLiteCommand cmdSelectResult = new SQLiteCommand(strSql, cn))
                            {
                                // SQLパラメータークリア
                                cmdSelectResult.Parameters.Clear();

                                // SQLパラメーター
                                // nas_id指定時
                                SQLiteParameter param;
                                // Adds one parameter per id, in list order, matching the ? marks
                                // from CreateParameterSQL one to one. IN matches a row once, so an
                                // id repeated within one chunk yields one row, while the same id
                                // falling into two different chunks yields that row twice.
                                foreach (string nas_id in list)
                                {
                                    param = cmdSelectResult.CreateParameter();
                                    param.DbType = DbType.String;
                                    param.Value = nas_id;
                                    cmdSelectResult.Parameters.Add(param);
                                }

                                cmdSelectResult.Prepare();

                                //sql実行
                                using (SQLiteDataReader dr = cmdSelectResult.ExecuteReader())
                                {
                                    //１件取得
                                    while (dr.Read())
                                    {
                                        result.Add(setNasManageEntityData(dr));
                                    }
                                }
                            }
                        }

                        // Both bounds advance by the chunk size; length stays 999 on every pass
                        // but the last.
                        beg = beg + 999;
                        end = end + 999;
                    }

                    cn.Close();
                }
            }
            catch (Exception e)
            {
                // Unlike the other methods, this message also ends with strSql, the SQL of the
                // pass that failed. It is an empty string if the failure came before any SQL was
                // built, such as a failed Open or a null list.
                throw new Exception("NAS情報取得時にエラーが発生しました。[" + e.Message + "]" + strSql);
            }

            //ソート
            result.Sort((a, b) => {
                    // Sorts the merged chunks with string.CompareTo, which uses the current
                    // culture's comparison rather than SQLite's byte order. For mixed-case or
                    // non-ASCII ids the order can therefore differ from that of the single-entity
                    // overload.
                    return a.nas_id.CompareTo(b.nas_id);
                });

            return result;
        }

        /// <summary>
        /// NAS情報検索処理
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns>List<NasManageEntity></returns>
        public List<NasManageEntity> KeyWordSelect(string keyword)
        {
            List<NasManageEntity> result = new List<NasManageEntity>();

            try
            {
                using (SQLiteConnection cn = new SQLiteConnection(DB_RESOURCE))
                {
                    cn.Open();

                    // SQLiteCommandでトランザクションを行っているのでトランザクション制御は不要
                    string strSql = "SELECT * from nasManage";

                    // keyword指定時
                    if (!String.IsNullOrEmpty(keyword))
                    {
                        // The same pattern is tested against name, description1 and description2,
                        // and a row matching any one of them is returned. A null or empty keyword
                        // skips the WHERE clause and returns every row.
                        strSql = strSql + " WHERE name LIKE ? OR";
                        strSql = strSql + " description1 LIKE ? OR";
                        strSql = strSql + " description2 LIKE ?";
                    }
                    // Results are ordered by nas_id whether or not a keyword was given.
                    strSql = strSql + " ORDER BY nas_id";

                    using (SQLiteCommand cmdSelectResult = new SQLiteCommand(strSql, cn))
                    {
                        // SQLパラメーター
                        cmdSelectResult.Parameters.Clear();

                        // keyword
                        if (!String.IsNullOrEmpty(keyword))
                        {
                            SQLiteParameter param = cmdSelectResult.CreateParameter();
                            param.DbType = DbType.String;
                            // The keyword is wrapped in % for a contains-match. A % or _ inside
                            // the keyword is not escaped and acts as a LIKE wildcard, and SQLite's
                            // LIKE ignores case only for ASCII letters by default.
                            param.Value = "%" + keyword + "%";
                            cmdSelectResult.Parameters.Add(param);
                            // 複数登録
                            cmdSelectResult.Parameters.Add(param);
                            cmdSelectResult.Parameters.Add(param);
                        }

                        cmdSelectResult.Prepare();

                        //sql実行
                        using (SQLiteDataReader dr = cmdSelectResult.ExecuteReader())
                        {
                            //１件取得
                            while (dr.Read())
                            {
                                // Rows go through the same mapper as the other selects, so the
                                // same parse failures apply here.
                                result.Add(setNasManageEntityData(dr));
                            }
                        }
                    }

                    cn.Close();
                }

            }
            catch (Exception e)
            {
                throw new Exception("NAS情報検索時にエラーが発生しました。[" + e.Message + "]");
            }

            return result;
        }

        /// <summary>
        /// NAS情報格納処理
        /// </summary>
        /// <param name="SQLiteDataReader"></param>
        /// <returns>NasManageEntity</returns>
        private NasManageEntity setNasManageEntityData(SQLiteDataReader reader)
        {
            // Builds one entity from the reader's current row; the caller must already have called
            // Read and got true.
            NasManageEntity data = new NasManageEntity();
            // Columns are read by name, so the column order of SELECT * does not matter. A NULL
            // column becomes an empty string through DBNull's ToString.
            data.nas_id = reader["nas_id"].ToString();
            data.name = reader["name"].ToString();
            data.ip_addr = reader["ip_addr"].ToString();
            data.description1 = reader["description1"].ToString();
            data.description2 = reader["description2"].ToString();
            // Round-trips the stored text through DateTime.Parse under the current culture and
            // writes it back out in that culture's default format. An empty or NULL value, or text
            // this culture cannot read, throws FormatException, which the calling select wraps.
            data.last_access = DateTime.Parse(reader["last_access"].ToString()).ToString();
            data.key_ab = reader["key_ab"].ToString();
            data.key_cd = reader["key_cd"].ToString();
            // Parsed from text, so a NULL column (an empty string here) or a non-numeric value
            // throws and aborts the whole select.
            data.status = Convert.ToInt32(reader["status"].ToString());
            data.temp_ip_addr = reader["temp_ip_addr"].ToString();

            return data;
        }

        /// <summary>
        /// NAS情報登録処理
        /// </summary>
        /// <param name="data"></param>
        public void NasInsert(NasManageEntity data)
        {
            try
            {
                using (SQLiteConnection cn = new SQLiteConnection(DB_RESOURCE))
                {
                    cn.Open();

                    // SQLiteCommandでトランザクションを行っているのでトランザクション制御は不要
                    string strSql = "INSERT INTO nasManage VALUES(?,?,?,?,?,?,?,?,?,?,?,?)";

                    // The INSERT names no columns, so the twelve values bound below must follow
                    // the table's column order. They are nine entity fields from nas_id through
                    // status, then an empty string, then two current-time strings. temp_ip_addr on
                    // the entity is not bound.
                    using (SQLiteTransaction tran = cn.BeginTransaction())
                    {
                        using (SQLiteCommand cmdParent = new SQLiteCommand(strSql, cn))
                        {
                            //SQLパラメータをクリア
                            cmdParent.Parameters.Clear();


                            //SQLパラメータを作成
                            SQLiteParameter param;

                            // NASキー情報登録
                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            param.Value = data.nas_id;
                            cmdParent.Parameters.Add(param);

                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            param.Value = data.name;
                            cmdParent.Parameters.Add(param);

                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            param.Value = data.ip_addr;
                            cmdParent.Parameters.Add(param);

                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            param.Value = data.description1;
                            cmdParent.Parameters.Add(param);

                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            param.Value = data.description2;
                            cmdParent.Parameters.Add(param);

                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            // last_access is stored exactly as given. setNasManageEntityData must
                            // later be able to parse it, or every select that reaches this row
                            // fails.
                            param.Value = data.last_access;
                            cmdParent.Parameters.Add(param);

                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            param.Value = data.key_ab;
                            cmdParent.Parameters.Add(param);

                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            param.Value = data.key_cd;
                            cmdParent.Parameters.Add(param);

                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.Int32;
                            // Bound as Int32, the only non-string value in this insert.
                            param.Value = data.status;
                            cmdParent.Parameters.Add(param);

                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            param.Value = "";   // 空で入れる
                            cmdParent.Parameters.Add(param);

                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            // DateTime.Now.ToString() uses the current culture's format. This
                            // value and the next come from separate calls and can differ if the
                            // clock moves between them.
                            param.Value = DateTime.Now.ToString();
                            cmdParent.Parameters.Add(param);

                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            param.Value = DateTime.Now.ToString();
                            cmdParent.Parameters.Add(param);

                            //SQL実行
                            cmdParent.Prepare();
                            // Inserts one row; the affected-row count is not checked.
                            cmdParent.ExecuteNonQuery();
                        }

                        // Commit runs only if ExecuteNonQuery succeeded. On an exception the
                        // transaction is disposed uncommitted, which rolls the insert back before
                        // the error is wrapped below.
                        tran.Commit();
                    }

                    cn.Close(); // コネクション切断

                }
            }
            catch (Exception e)
            {
                throw new Exception("NAS情報登録時にエラーが発生しました。[" + e.Message + "]");
            }
        }

        /// <summary>
        /// NAS情報更新処理
        /// </summary>
        /// <param name="data"></param>
        public void NasUpdate(NasManageEntity data)
        {
            try
            {
                using (SQLiteConnection cn = new SQLiteConnection(DB_RESOURCE))
                {
                    cn.Open();

                    // SQLiteCommandでトランザクションを行っているのでトランザクション制御は不要
                    string strSql = "UPDATE nasManage SET name=?, ip_addr=?, description2=?, last_access=?, key_ab=?, key_cd=?, status=?, update_date=? WHERE nas_id=?";

                    // The SET list takes name, ip_addr, description2, last_access, key_ab, key_cd
                    // and status from the entity, plus update_date. description1 and temp_ip_addr
                    // are left unchanged; description1 changes go through DescriptionUpdate.
                    using (SQLiteTransaction tran = cn.BeginTransaction())
                    {
                        using (SQLiteCommand cmdParent = new SQLiteCommand(strSql, cn))
                        {
                            //SQLパラメータをクリア
                            cmdParent.Parameters.Clear();

                            //SQLパラメータを作成
                            SQLiteParameter param;

                            // 更新する値
                            param = cmdParent.CreateParameter();
                            // Parameters are added in the exact order of the ? marks in strSql,
                            // with nas_id last for the WHERE clause. Reordering either side binds
                            // values to the wrong columns.
                            param.DbType = DbType.String;
                            param.Value = data.name;
                            cmdParent.Parameters.Add(param);

                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            param.Value = data.ip_addr;
                            cmdParent.Parameters.Add(param);

                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            param.Value = data.description2;
                            cmdParent.Parameters.Add(param);

                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            param.Value = data.last_access;
                            cmdParent.Parameters.Add(param);

                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            param.Value = data.key_ab;
                            cmdParent.Parameters.Add(param);

                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            param.Value = data.key_cd;
                            cmdParent.Parameters.Add(param);

                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.Int32;
                            param.Value = data.status;
                            cmdParent.Parameters.Add(param);

                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            // update_date is taken from the clock at call time, not from the
                            // entity.
                            param.Value = DateTime.Now.ToString();
                            cmdParent.Parameters.Add(param);

                            // WHERE条件
                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            param.Value = data.nas_id;
                            cmdParent.Parameters.Add(param);

                            //SQL実行
                            cmdParent.Prepare();
                            // If no row has this nas_id, the UPDATE changes nothing and no error
                            // is raised, because the affected-row count is not checked.
                            cmdParent.ExecuteNonQuery();
                        }

                        tran.Commit();
                    }

                    cn.Close(); // コネクション切断
                }

            }
            catch (Exception e)
            {
                throw new Exception("NAS情報更新時にエラーが発生しました。[" + e.Message + "]");
            }
        }

        /// <summary>
        /// 鍵情報更新処理
        /// </summary>
        /// <param name="NasManageEntity"></param>
        public void KeyUpdate(NasManageEntity data)
        {
            try
            {
                using (SQLiteConnection cn = new SQLiteConnection(DB_RESOURCE))
                {
                    // トランザクションを使用する場合はAutoCommit = Falseの必要あり
                    // DATABASEへの正常Closeが必要
                    // 処理エラー時にCloseされなかった場合は、同時アクセスできなくなるため、
                    // 次回実行時にDATABASEへのアクセスができなくなる（SQLite error(5): database is locked）

                    cn.Open();

                    // SQLiteCommandでトランザクションを行っているのでトランザクション制御は不要
                    string strSql = "UPDATE nasManage SET name=?, description2=?, key_cd=?, last_access=?, update_date=? WHERE nas_id=?";

                    // Writes name, description2, key_cd and last_access from the entity with a
                    // fresh update_date. key_ab, ip_addr, description1 and status are not touched
                    // here.
                    using (SQLiteTransaction tran = cn.BeginTransaction())
                    {
                        using (SQLiteCommand cmdParent = new SQLiteCommand(strSql, cn))
                        {
                            //SQLパラメータをクリア
                            cmdParent.Parameters.Clear();

                            //SQLパラメータを作成
                            SQLiteParameter param;

                            // 更新する値
                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            param.Value = data.name;
                            cmdParent.Parameters.Add(param);

                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            param.Value = data.description2;
                            cmdParent.Parameters.Add(param);

                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            param.Value = data.key_cd;
                            cmdParent.Parameters.Add(param);

                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            param.Value = data.last_access;
                            cmdParent.Parameters.Add(param);

                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            param.Value = DateTime.Now.ToString();
                            cmdParent.Parameters.Add(param);

                            // WHERE条件
                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            param.Value = data.nas_id;
                            cmdParent.Parameters.Add(param);

                            //SQL実行
                            cmdParent.Prepare();
                            // A nas_id with no row is a silent no-op here, as in NasUpdate.
                            cmdParent.ExecuteNonQuery();
                        }

                        tran.Commit();
                    }

                    // Reached only on success; on the error path the using block still disposes
                    // the connection, which the comment above relies on.
                    cn.Close(); // コネクション切断
                }

            }
            catch (Exception e)
            {
                throw new Exception("鍵情報更新時にエラーが発生しました。[" + e.Message + "]");
            }
        }

        /// <summary>
        /// NAS情報削除処理
        /// </summary>
        /// <param name="nas_ids"></param>
        public void NasDelete(List<string> nas_ids)
        {
            // Uses the same 999-id chunking as the list overload of NasSelect: beg is the chunk
            // start, end is one past a full chunk, and length shrinks only on the last pass.
            int beg = 0;
            int end = 999;
            int length = 999;
            Boolean flg = true;

            try
            {
                using (SQLiteConnection cn = new SQLiteConnection(DB_RESOURCE))
                {
                    cn.Open();

                    while (flg)
                    {
                        // With 1500 ids the first pass deletes ids 0 to 998. Then end is 1998 >=
                        // 1500, so the second pass deletes the remaining 1500 - 999 = 501.
                        if (end >= nas_ids.Count)
                        {
                            length = nas_ids.Count - beg;
                            flg = false;
                        }

                        //999以上対応
                        //リスト取得
                        List<string> list = nas_ids.GetRange(beg, length);

                        // SQLiteCommandでトランザクションを行っているのでトランザクション制御は不要
                        string strSql = "DELETE FROM nasManage WHERE nas_id IN(" + CreateParameterSQL(list) + ")";

                        // Each chunk runs and commits in its own transaction. If a later chunk
                        // fails, earlier chunks stay deleted and the caller sees only the wrapped
                        // error.
                        using (SQLiteTransaction tran = cn.BeginTransaction())
                        {
                            using (SQLiteCommand cmdChild = new SQLiteCommand(strSql, cn))
                            {
                                //SQLパラメータをクリア
                                cmdChild.Parameters.Clear();

                                //SQLパラメータを作成
                                SQLiteParameter param;

                                // nas_ids登録
                                foreach (string nas_id in list)
                                {
                                    // Adds one parameter per id, in list order, matching
                                    // CreateParameterSQL's output; ids with no row are simply not
                                    // matched by IN.
                                    param = cmdChild.CreateParameter();
                                    param.DbType = DbType.String;
                                    param.Value = nas_id;
                                    cmdChild.Parameters.Add(param);
                                }

                                //SQL実行
                                cmdChild.Prepare();
                                // The number of deleted rows is not returned, so callers cannot
                                // tell which ids existed.
                                cmdChild.ExecuteNonQuery();
                            }

                            tran.Commit();
                        }

                        beg = beg + 999;
                        end = end + 999;

                    }

                    // Reached only after every chunk has committed.
                    cn.Close(); // コネクション切断
                }

            }
            catch (Exception e)
            {
                throw new Exception("NAS情報削除時にエラーが発生しました。[" + e.Message + "]");
            }
        }

        /// <summary>
        /// NASステータス更新処理
        /// </summary>
        /// <param name="nas_ids"></param>
        public void StatusUpdate(List<string> nas_ids, int status)
        {
            // Keeps the same chunk bookkeeping as NasDelete but in steps of 997. With 2000 ids the
            // passes take GetRange(0, 997) and GetRange(997, 997); then end is 2991 >= 2000, so
            // the last pass takes 2000 - 1994 = 6, giving 997 + 997 + 6 = 2000.
            int beg = 0;
            int end = 997; // Status、Updatedの2件分を引いておく
            int length = 997;
            Boolean flg = true;

            try
            {
                using (SQLiteConnection cn = new SQLiteConnection(DB_RESOURCE))
                {
                    cn.Open();

                    while (flg)
                    {
                        if (end >= nas_ids.Count)
                        {
                            length = nas_ids.Count - beg;
                            flg = false;
                        }

                        //999以上対応
                        //リスト取得
                        List<string> list = nas_ids.GetRange(beg, length);

                        // SQLiteCommandでトランザクションを行っているのでトランザクション制御は不要
                        string strSql = "UPDATE nasManage SET status=?, update_date=? WHERE nas_id IN(" + CreateParameterSQL(list) + ")";

                        // Each chunk commits separately, so a failure partway leaves earlier
                        // chunks already at the new status. Each chunk also reads its own
                        // DateTime.Now for update_date, so chunks can carry slightly different
                        // times.
                        using (SQLiteTransaction tran = cn.BeginTransaction())
                        {
                            using (SQLiteCommand cmdChild = new SQLiteCommand(strSql, cn))
                            {
                                //SQLパラメータをクリア
                                cmdChild.Parameters.Clear();

                                //SQLパラメータを作成
                                SQLiteParameter param;

                                // New status
                                param = cmdChild.CreateParameter();
                                // status and update_date are bound first because their ? marks
                                // come before the IN list in strSql; the ids follow in list order.
                                param.DbType = DbType.Int32;
                                // Stored as given, with no check against the STATUS_ constants.
                                param.Value = status;
                                cmdChild.Parameters.Add(param);

                                // Update
                                param = cmdChild.CreateParameter();
                                param.DbType = DbType.String;
                                param.Value = DateTime.Now.ToString();
                                cmdChild.Parameters.Add(param);

                                // nas_ids登録
                                foreach (string nas_id in list)
                                {
                                    param = cmdChild.CreateParameter();
                                    param.DbType = DbType.String;
                                    param.Value = nas_id;
                                    cmdChild.Parameters.Add(param);
                                }

                                //SQL実行
                                cmdChild.Prepare();
                                cmdChild.ExecuteNonQuery();
                            }

                            tran.Commit();
                        }

                        beg = beg + 997;
                        end = end + 997;

                    }

                    cn.Close(); // コネクション切断
                }

            }
            catch (Exception e)
            {
                throw new Exception("NASステータス更新時にエラーが発生しました。[" + e.Message + "]");
            }
        }

        /// <summary>
        /// NAS説明文更新処理
        /// </summary>
        /// <param name="nas_id"></param>
        /// <param name="description"></param>
        public void DescriptionUpdate(string nas_id, string description)
        {
            try
            {
                using (SQLiteConnection cn = new SQLiteConnection(DB_RESOURCE))
                {
                    cn.Open();

                    // SQLiteCommandでトランザクションを行っているのでトランザクション制御は不要
                    string strSql = "UPDATE nasManage SET description1=?, update_date=? WHERE nas_id=?";

                    // This is the only method here that writes description1; NasUpdate and
                    // KeyUpdate write description2 instead.
                    using (SQLiteTransaction tran = cn.BeginTransaction())
                    {
                        using (SQLiteCommand cmdParent = new SQLiteCommand(strSql, cn))
                        {
                            //SQLパラメータをクリア
                            cmdParent.Parameters.Clear();

                            //SQLパラメータを作成
                            SQLiteParameter param;

                            // 更新する値
                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            param.Value = description;
                            cmdParent.Parameters.Add(param);

                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            param.Value = DateTime.Now.ToString();
                            cmdParent.Parameters.Add(param);

                            // WHERE条件
                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            param.Value = nas_id;
                            cmdParent.Parameters.Add(param);

                            //SQL実行
                            cmdParent.Prepare();
                            // As in the other single-row updates, an unknown nas_id changes
                            // nothing and raises no error.
                            cmdParent.ExecuteNonQuery();
                        }

                        tran.Commit();
                    }

                    cn.Close(); // コネクション切断
                }

            }
            catch (Exception e)
            {
                throw new Exception("NAS説明文更新時にエラーが発生しました。[" + e.Message + "]");
            }
        }

        /// <summary>
        /// NAS IPアドレス更新処理
        /// </summary>
        /// <param name="nas_id"></param>
        public void IpaddrUpdate(string nas_id)
        {
            try
            {
                using (SQLiteConnection cn = new SQLiteConnection(DB_RESOURCE))
                {
                    cn.Open();

                    // SQLiteCommandでトランザクションを行っているのでトランザクション制御は不要
                    string strSql = "UPDATE nasManage SET ip_addr=temp_ip_addr, update_date=? WHERE nas_id=?";

                    // ip_addr is copied from the row's own temp_ip_addr inside SQL, so
                    // TempIpaddrUpdate must have staged the address first. Whatever temp_ip_addr
                    // holds, including an empty string, becomes ip_addr, and temp_ip_addr itself
                    // keeps its value.
                    using (SQLiteTransaction tran = cn.BeginTransaction())
                    {
                        using (SQLiteCommand cmdParent = new SQLiteCommand(strSql, cn))
                        {
                            //SQLパラメータをクリア
                            cmdParent.Parameters.Clear();

                            //SQLパラメータを作成
                            SQLiteParameter param;

                            // 更新する値
                            param = cmdParent.CreateParameter();
                            // Only two parameters are bound, update_date then nas_id, because the
                            // new address comes from the row itself.
                            param.DbType = DbType.String;
                            param.Value = DateTime.Now.ToString();
                            cmdParent.Parameters.Add(param);

                            // WHERE条件
                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            param.Value = nas_id;
                            cmdParent.Parameters.Add(param);

                            //SQL実行
                            cmdParent.Prepare();
                            cmdParent.ExecuteNonQuery();
                        }

                        tran.Commit();
                    }

                    cn.Close(); // コネクション切断
                }

            }
            catch (Exception e)
            {
                throw new Exception("NAS IPアドレス更新時にエラーが発生しました。[" + e.Message + "]");
            }
        }

        /// <summary>
        /// NAS 一時IPアドレス更新処理
        /// </summary>
        /// <param name="nas_id"></param>
        /// <param name="ip_addr"></param>
        public void TempIpaddrUpdate(string nas_id, string ip_addr)
        {
            try
            {
                using (SQLiteConnection cn = new SQLiteConnection(DB_RESOURCE))
                {
                    cn.Open();

                    // SQLiteCommandでトランザクションを行っているのでトランザクション制御は不要
                    string strSql = "UPDATE nasManage SET temp_ip_addr=?, update_date=? WHERE nas_id=?";

                    // Stages an address in temp_ip_addr without changing ip_addr. It takes effect
                    // only when IpaddrUpdate later copies it over.
                    using (SQLiteTransaction tran = cn.BeginTransaction())
                    {
                        using (SQLiteCommand cmdParent = new SQLiteCommand(strSql, cn))
                        {
                            //SQLパラメータをクリア
                            cmdParent.Parameters.Clear();

                            //SQLパラメータを作成
                            SQLiteParameter param;

                            // 更新する値
                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            // The address is stored as passed, with no format check.
                            param.Value = ip_addr;
                            cmdParent.Parameters.Add(param);

                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            param.Value = DateTime.Now.ToString();
                            cmdParent.Parameters.Add(param);

                            // WHERE条件
                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            param.Value = nas_id;
                            cmdParent.Parameters.Add(param);

                            //SQL実行
                            cmdParent.Prepare();
                            cmdParent.ExecuteNonQuery();
                        }

                        tran.Commit();
                    }

                    cn.Close(); // コネクション切断
                }

            }
            catch (Exception e)
            {
                throw new Exception("NAS 一時IPアドレス更新時にエラーが発生しました。[" + e.Message + "]");
            }
        }

        /// <summary>
        /// 最終アクセス日時更新処理
        /// </summary>
        /// <param name="nas_id"></param>
        public void LastAccessUpdate(string nas_id)
        {
            try
            {
                using (SQLiteConnection cn = new SQLiteConnection(DB_RESOURCE))
                {
                    cn.Open();

                    // SQLiteCommandでトランザクションを行っているのでトランザクション制御は不要
                    string strSql = "UPDATE nasManage SET last_access=?, update_date=? WHERE nas_id=?";

                    // Sets last_access to the current time rather than a caller value, in
                    // DateTime.Now.ToString()'s current-culture format, which
                    // setNasManageEntityData parses back under the same culture rules.
                    using (SQLiteTransaction tran = cn.BeginTransaction())
                    {
                        using (SQLiteCommand cmdParent = new SQLiteCommand(strSql, cn))
                        {
                            //SQLパラメータをクリア
                            cmdParent.Parameters.Clear();

                            //SQLパラメータを作成
                            SQLiteParameter param;

                            // 更新する値
                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            param.Value = DateTime.Now.ToString();
                            cmdParent.Parameters.Add(param);

                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            // last_access and update_date come from two separate DateTime.Now
                            // calls and can differ slightly.
                            param.Value = DateTime.Now.ToString();
                            cmdParent.Parameters.Add(param);

                            // WHERE条件
                            param = cmdParent.CreateParameter();
                            param.DbType = DbType.String;
                            param.Value = nas_id;
                            cmdParent.Parameters.Add(param);

                            //SQL実行
                            cmdParent.Prepare();
                            cmdParent.ExecuteNonQuery();
                        }

                        tran.Commit();
                    }

                    cn.Close(); // コネクション切断
                }

            }
            catch (Exception e)
            {
                throw new Exception("最終アクセス日時更新時にエラーが発生しました。[" + e.Message + "]");
            }
        }

        /// <summary>
        /// CreateParameterSQL
        /// </summary>
        /// <param name="data"></param>
        /// <returns>string</returns>
        private string CreateParameterSQL(List<string> data)
        {
            string sql = "";

            // Emits one ? per list item, joined by commas; three ids give "?,?,?". An empty list
            // gives an empty string.
            foreach (string nas_id in data)
            {
                // The empty accumulator marks the first item, so only later items get a leading
                // comma.
                if (String.IsNullOrEmpty(sql))
                {
                    sql = "?";
                }
                else
                {
                    sql = sql + ",?";
                }
            }

            // The count of ? marks always equals data.Count, which the callers rely on when they
            // add one parameter per id.
            return sql;
        }

    }
}
