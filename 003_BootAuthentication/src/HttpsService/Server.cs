/*
 * Runs an HTTPS listener that registers NAS devices and their keys, returns a decoded key and
 * records NAS status, all in a database reached through DbUtil. Start binds the server certificate
 * to the configured port with netsh and loads the blocking flag. It then blocks in an accept loop
 * that queues each request to the thread pool. Each request is checked by URI, JSON body, stored
 * row and source address before the HTTP method picks the key operation. A shared list of NAS IDs
 * counts the requests being processed, caps them at LimitProcess and lets Stop wait until it
 * empties.
 */
using DataBaseUtil;
using KeyEncDecUtil;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.ServiceProcess;
using System.Net;
using System.Threading;
using log4net;
using KeyManageCommon;
using log4net.Util;
using System.Diagnostics;
using BootAuthentication;
using System.Web.Script.Serialization;

namespace HttpsService
{
    /// <summary>
    /// Body of every JSON request. Each field is filled from the JSON key of the same name, and a
    /// key that is absent leaves its field null.
    /// </summary>
    [DataContract]
    internal class JsonData
    {
        [DataMember]
        public string nas_id;
        [DataMember]
        public string nas_name;
        [DataMember]
        public string nas_addr;
        [DataMember]
        public string comment;
        [DataMember]
        public string seclevel;
        [DataMember]
        public string key_ab;
        [DataMember]
        public string key_cd;
        [DataMember]
        public string key_b;
        [DataMember]
        public string status;
    }
    public class Server
    {
        // ロガー
        private ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        // 動作状態
        private bool listening = true;

        // HTTP(S)リスナー
        private HttpListener listener;

        // 秘匿サーバのURI
        private static readonly string URI_KEY = "/key/";
        /// <summary>
        /// These three paths are the only ones served. They are compared whole against the
        /// lowercased raw URL, so "/KEY/" matches but "/key" or "/key/?x=1" gets 404.
        /// </summary>
        private static readonly string URI_STATE = "/state/";
        private static readonly string URI_CHECK = "/check/";

        // スレッド管理リスト
        private List<string> threadList = new List<string>();
        // 設定ユーティリティクラス
        KeyManageCommon.SettingUtil settingUtil = new KeyManageCommon.SettingUtil();
        // 設定オブジェクト
        KeyManageCommon.SettingObj settingObj = new KeyManageCommon.SettingObj();
        // ファイルユーティリティクラス
        KeyManageCommon.FileCommon fileCommon = new KeyManageCommon.FileCommon();
        /// <summary>
        /// Loaded once in Start and then only read by the request threads, which take isBlocked
        /// from it.
        /// </summary>
        private SettingData settingData;

        /// <summary>
        /// 認証サーバを開始する
        /// サーバサービス起動から呼ばれる

        /// </summary>        
        public void Start()
        {
            // Start does not return while the server runs, because it ends in the accept loop.
            // Stop therefore has to be called from another thread.
            logger.Info("認証サーバを起動します。");

            // HTTP(S)リスナー取得
            listener = GetHttpListener();

            string settingDataPath = Path.Combine(Path.GetDirectoryName(AppDomain.CurrentDomain.SetupInformation.ApplicationBase), httpsService.Properties.Settings.Default.SettingDataPath);

            // If the file is missing or unreadable, LoadXML returns a new SettingData, so
            // isBlocked is false and blocking stays off.
            settingData = FileIO.LoadXML<SettingData>(settingDataPath);
            logger.Info("BlockingState:" + settingData.isBlocked.ToString());
            try
            {
                // 不要な証明書のバインドを解除
                DeleteBind(settingObj.PortNumber);
                // 証明書のバインド
                BindCertificate(settingObj.PortNumber);
                // HTTP(S)リスナー起動
                listening = true;
                listener.Start();
            }
            catch (Exception ex)
            {
                logger.Error($"認証サーバ起動時にエラーが発生しました。[{ex.Message}]");
                // After a failed bind or listener start, Stop sets listening to false.
                // StartListenLoop below then skips its loop, only stops and closes the listener,
                // and Start returns.
                Stop();
            }

            // リスナの受入待ち受けループ開始
            StartListenLoop(listener);
        }

        /// <summary>
        /// 認証サーバを停止する
        /// サーバサービス終了等から呼ばれる
        /// </summary>
        public void Stop()
        {
            logger.Info("認証サーバを停止します。");
            // The accept loop sees the cleared flag only once GetContext returns with another
            // request. The spin waits until every request in the method switch of
            // AddResponseOutput has removed its NAS ID.
            try
            {
                // 終了処理
                listening = false;
                // 動作ループ終了待ち
                while (isThreadExist()) ;
            }
            catch (Exception ex)
            {
                logger.Error($"認証サーバ停止時にエラーが発生しました。[{ex.Message}]");
            }
        }

        /// <summary>
        /// HTTP(S)リスナー取得
        /// </summary>
        /// <returns></returns>
        private HttpListener GetHttpListener()
        {
            // settingObj gets PortNumber and LimitProcess only here. Start calls this outside its
            // try, so a SettingInit failure propagates out of Start.
            HttpListener listener = new HttpListener();

            try
            {
                // 設定取得
                settingObj = settingUtil.SettingInit();
            }
            catch
            {
                throw;
            }
            // HTTPリクエストのポートにPortNumber設定を追加
            listener.Prefixes.Add("https://*:" + settingObj.PortNumber + "/");
            return listener;
        }

        /// <summary>
        /// リスナーの受入待ち受けループ開始
        /// </summary>
        /// <param name="listener"></param>
        private void StartListenLoop(HttpListener listener)
        {
            // GetContext blocks until a request arrives. Queuing each context to the thread pool
            // lets the loop accept the next request while earlier ones are still running.
            while (listening)
            {
                // Request(Client)受信待ち受け
                HttpListenerContext context = listener.GetContext();

                // リクエスト処理をスレッドプールに登録
                ThreadPool.QueueUserWorkItem((o) =>
                {
                    // リクエスト処理
                    HandleRequest(context);
                });
            }

            listener.Stop();
            listener.Close();
        }

        /// <summary>
        /// リクエスト処理
        /// </summary>
        /// <param name="context"></param>
        private void HandleRequest(HttpListenerContext context)
        {
            try
            {
                // 現在処理中のスレッド数が処理可能なスレッド数以下か
                int limitProcess = settingObj.LimitProcess;
                // threadList holds one entry per request inside the method switch. With
                // LimitProcess 5 and five entries, the request gets 503 before its body is read.
                // This unlocked count is a first check, and the locked one in AddResponseOutput is
                // the one that holds.
                if (threadList.Count < limitProcess)
                {
                    // HTTPメソッド判定後Bodyに書き込み
                    AddResponseOutput(context);
                }
                else
                {
                    // HTTPステータスコード等の設定
                    AddResponseStatusCode(context, (int)HttpStatusCode.ServiceUnavailable);
                }
                // レスポンスを送り通信終了
                context.Response.Close();
            }
            catch (Exception ex)
            {
                logger.Error($"リクエスト処理中にエラーが発生しました。[{ex.Message}]");
                // 切断: only this request ends; the server goes on serving the others
                context.Response.Abort();
            }
        }

        /// <summary>
        /// HTTPステータスコード等の設定
        /// </summary>
        /// <param name="context"></param>
        /// <param name="httpStatusCode"></param>
        private void AddResponseStatusCode(HttpListenerContext context, int httpStatusCode)
        {
            // HTTPステータスコード設定
            context.Response.StatusCode = httpStatusCode;
        }

        /// <summary>
        /// HTTPメソッド判定後Bodyに書き込み
        /// </summary>
        /// <param name="context"></param>
        /// <exception cref="System.Exception"></exception>
        private void AddResponseOutput(HttpListenerContext context)
        {
            try
            {
                // Stays empty unless a GET returns a key, so every other answer has an empty body.
                string output = "";

                //リクエストURIの検証
                if (context.Request.RawUrl.ToLower() != URI_KEY && context.Request.RawUrl.ToLower() != URI_STATE && context.Request.RawUrl.ToLower() != URI_CHECK)
                {
                    // システム情報
                    AddResponseStatusCode(context, (int)HttpStatusCode.NotFound);
                    return;
                }

                // ストリームからJSONデータにパース
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(JsonData));

                //JSONデータの存在検証
                var inputStreamReader = new StreamReader(context.Request.InputStream);
                // The whole body is read as text first so that an empty body can be told apart
                // from JSON. StreamReader decodes UTF-8 by default, and the text goes back to
                // UTF-8 bytes for the serializer.
                string inputstream = inputStreamReader.ReadToEnd();

                if ((!string.IsNullOrEmpty(inputstream)))
                {
                    using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(inputstream)))
                    {
                        // ① JSONオブジェクト取得
                        JsonData jsondata = (JsonData)serializer.ReadObject(ms);
                        // The NAS address is always the TCP peer address, never the value sent in
                        // JSON. The stored ip_addr is compared with it below.
                        jsondata.nas_addr = context.Request.RemoteEndPoint.Address.ToString();

                        //DB単一行読み込み
                        DbUtil dbUtil = new DbUtil();
                        FileCommon fileCommon = new FileCommon();

                        NasManageEntity nasmanageEntity = new NasManageEntity();
                        nasmanageEntity.nas_id = jsondata.nas_id;
                        List<NasManageEntity> nasmanageEntityList = dbUtil.NasSelect(nasmanageEntity);

                        //読み込んだ行の検証
                        //同シリアルチェック
                        if (nasmanageEntityList.Count != 0)
                        {
                            //NASデータの検証
                            //IPアドレスが一致しない場合は照会要求中へ変更
                            // 鍵秘匿/NAS認証情報の検証 設定ファイル
                            if (nasmanageEntityList[0].status == DbUtil.STATUS_NOT_MANAGE)
                            {
                                //切断
                                context.Response.Abort();
                                return;
                            }

                            // 鍵秘匿/NAS認証情報の検証 設定ファイル
                            if ((settingData.isBlocked) && (nasmanageEntityList[0].status == DbUtil.STATUS_WARN))
                            {
                                //切断
                                context.Response.Abort();
                                return;
                            }

                            // Example: a registered NAS calling from a new address gets
                            // STATUS_WARN, with the new address stored as its temporary IP. With
                            // blocking off and a GET, processing goes on and the key is still
                            // returned. With blocking on, it ends with 409.
                            if (nasmanageEntityList[0].ip_addr != jsondata.nas_addr)
                            {
                                // ステータスを照会要求中へ更新
                                //変更する行を格納
                                List<string> nasList = new List<string>();
                                nasList.Add(jsondata.nas_id);
                                dbUtil.StatusUpdate(nasList, DbUtil.STATUS_WARN);

                                // 次回通信用IPアドレスを登録
                                dbUtil.TempIpaddrUpdate(jsondata.nas_id, jsondata.nas_addr);

                                // 鍵秘匿/NAS認証情報の検証 設定ファイル
                                // A NAS is deleted only from its registered address, blocked or not.
                                if ((settingData.isBlocked) || context.Request.HttpMethod == "DELETE")
                                {
                                    AddResponseStatusCode(context, (int)HttpStatusCode.Conflict);
                                    logger.Info($"以前と異なるIPアドレスのアクセスです。[NAS_ID:{jsondata.nas_id},IP_ADDR:{jsondata.nas_addr}]");
                                    return;
                                }
                            }
                        }
                        //取得してきた行なかったとき
                        else
                        {
                            // POST登録以外を受け付けない
                            if (context.Request.HttpMethod != "POST")
                            {
                                // システム情報
                                AddResponseStatusCode(context, (int)HttpStatusCode.NotFound);
                                return;
                            }
                        }

                        // スレッド管理リストにシリアルIDを追加
                        // The list is shared by the request threads: the limit is checked again
                        // under its lock, so that no more than limitProcess requests run at once.
                        lock (threadList)
                        {
                            if (threadList.Count >= settingObj.LimitProcess)
                            {
                                AddResponseStatusCode(context, (int)HttpStatusCode.ServiceUnavailable);
                                return;
                            }
                            // Duplicate IDs are allowed. Two parallel requests for one NAS add two
                            // entries, and each Remove below takes away one.
                            threadList.Add(jsondata.nas_id);
                        }

                        //② HTTPメソッド判定
                        try
                        {
                            // Any exception from the key helpers or the folder calls, including
                            // their JSON checks, lands in the catch below and becomes 503.
                            switch (context.Request.HttpMethod)
                            {
                                // The row is stored before the key folder is created. If the
                                // database step throws, no folder is made and the answer is 503.
                                case "POST":
                                    //　鍵データ登録処理
                                    KeyPostProcess(jsondata);

                                    // 保存もとのフォルダ作成
                                    fileCommon.CreateKeyFolder(jsondata.nas_id);

                                    //処理が成功していれば201
                                    AddResponseStatusCode(context, (int)HttpStatusCode.Created);

                                    break;
                                // The folder is created first, then KeyGetProcess decodes key A
                                // and deletes the key files. An empty result gives 400, and a
                                // value is sent as {"key_a": value} with 200.
                                case "GET":
                                    // 保存もとのフォルダ作成
                                    fileCommon.CreateKeyFolder(jsondata.nas_id);

                                    //　鍵データ取得処理
                                    var result = KeyGetProcess(jsondata);
                                    if (!string.IsNullOrEmpty(result))
                                    {
                                        //JSONを返す
                                        var serializerJson = new JavaScriptSerializer();
                                        output = serializerJson.Serialize(new { key_a = result });
                                        AddResponseStatusCode(context, (int)HttpStatusCode.OK);
                                        logger.Info($"認証に成功しました。[NAS_ID:{jsondata.nas_id}]");
                                    }
                                    else
                                    {
                                        AddResponseStatusCode(context, (int)HttpStatusCode.BadRequest);
                                        logger.Info($"認証に失敗しました。[NAS_ID:{jsondata.nas_id}]");
                                    }

                                    break;
                                // PUT on /key/ stores a new key CD. PUT on /state/ or /check/
                                // changes the NAS status instead.
                                case "PUT":

                                    //NASからの鍵でなければ受け付け
                                    if (context.Request.RawUrl.ToLower() == URI_KEY)
                                    {
                                        //秘匿鍵の登録
                                        KeyPutProcess(jsondata);
                                    }
                                    else
                                    {
                                        //状態の登録
                                        StatePutProcess(jsondata);
                                    }

                                    //処理が成功していれば201
                                    AddResponseStatusCode(context, (int)HttpStatusCode.Created);
                                    break;
                                // The database row goes before the key folders. No status is set,
                                // so the answer keeps the listener's default 200.
                                case "DELETE":
                                    //　鍵データ削除処理
                                    KeyDeleteProcess(jsondata);

                                    //保存先のフォルダ削除
                                    //削除する行を格納
                                    List<string> nasList = new List<string>();
                                    nasList.Add(jsondata.nas_id);
                                    fileCommon.DeleteKeyFolders(nasList);
                                    break;
                                // Any other method that got past the checks above is answered with
                                // the default 200 and an empty body.
                                default:
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            logger.Error($"鍵処理中にエラーが発生しました。[{ex.Message}]");
                            // システムエラー
                            AddResponseStatusCode(context, (int)HttpStatusCode.ServiceUnavailable);
                        }

                        // スレッド管理リストからシリアルIDを削除
                        lock (threadList)
                        {
                            // Runs on every path that added the entry, because the catch above
                            // does not rethrow. Removing the entry is what lets Stop's wait end.
                            threadList.Remove(jsondata.nas_id);
                        }

                    }
                }
                else
                {
                    // A body-less request is accepted only as GET on /check/ and gets 200 with no
                    // body. It touches neither the database nor threadList.
                    if (context.Request.HttpMethod == "GET" && context.Request.RawUrl.ToLower() == URI_CHECK)
                    {
                        // HTTPステータスコード設定
                        AddResponseStatusCode(context, (int)HttpStatusCode.OK);
                        // レスポンスはbodyなし
                    }
                    else
                    {
                        //接続性チェック以外JSON無しを受け付けない
                        context.Response.Abort();
                        return;
                    }
                }

                //レスポンス結果を出力
                var buff = System.Text.Encoding.UTF8.GetBytes(output);
                context.Response.OutputStream.Write(buff, 0, buff.Length);

            }
            catch (Exception e)
            {
                // Rethrown to HandleRequest, which logs it and aborts the response.
                throw;
            }
        }

        /// <summary>
        /// 鍵データ登録処理
        /// </summary>
        /// <param name="jsondata"></param>
        private void KeyPostProcess(JsonData jsondata)
        {
            // Builds a full row from the request. nas_id, key AB and key CD are required in that
            // order, and the first missing one throws, which AddResponseOutput answers with 503.
            DbUtil dbUtil = new DbUtil();
            NasManageEntity nasmanageEntity = new NasManageEntity();

            //シリアルID
            if (string.IsNullOrEmpty(jsondata.nas_id))
            {
                throw new Exception("JSONデータが不正です。[シリアルID]");
            }
            nasmanageEntity.nas_id = jsondata.nas_id;

            //鍵AB
            if (string.IsNullOrEmpty(jsondata.key_ab))
            {
                throw new Exception("JSONデータが不正です。[鍵AB]");
            }
            nasmanageEntity.key_ab = jsondata.key_ab;

            //鍵CD
            if (string.IsNullOrEmpty(jsondata.key_cd))
            {
                throw new Exception("JSONデータが不正です。[鍵CD]");
            }
            nasmanageEntity.key_cd = jsondata.key_cd;

            //NAS名称,IPアドレス
            if (!string.IsNullOrEmpty(jsondata.comment))
            {
                var enc = new UTF8Encoding(false);
                // comment carries Base64 of UTF-8 text. FromBase64String ignores whitespace, so
                // the appended newline leaves the decoded bytes unchanged. Text that is not Base64
                // throws FormatException and ends as 503.
                nasmanageEntity.description2 = enc.GetString(Convert.FromBase64String(jsondata.comment + "\n"));
            }

            // The name is stored as sent, or null when absent. ip_addr is the peer address, so a
            // POST also moves the stored address to the caller. last_access is local time in the
            // current culture's format, and status is reset to STATUS_NORMAL.
            nasmanageEntity.name = jsondata.nas_name;
            nasmanageEntity.ip_addr = jsondata.nas_addr;

            //最終照会日時
            nasmanageEntity.last_access = DateTime.Now.ToString();

            //ステータス
            nasmanageEntity.status = DbUtil.STATUS_NORMAL;


            // Chooses between NasUpdate for an existing nas_id and NasInsert with an empty
            // description1 for a new one.
            List<NasManageEntity> nasmanageEntityList = dbUtil.NasSelect(nasmanageEntity);

            //DB処理
            if (nasmanageEntityList.Count > 0)
            {
                try
                {
                    dbUtil.NasUpdate(nasmanageEntity);
                }
                catch (Exception e)
                {
                    throw;
                }
            }
            else
            {
                //未登録処理
                try
                {
                    nasmanageEntity.description1 = "";
                    dbUtil.NasInsert(nasmanageEntity);
                }
                catch (Exception e)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// 鍵データ取得処理
        /// </summary>
        /// <param name="jsondata"></param>
        private String KeyGetProcess(JsonData jsondata)
        {
            // Returns key A as decoded by EncDecUtil from the stored key AB and the key B sent by
            // the NAS. AddResponseOutput treats an empty result as failed authentication.
            DbUtil dbUtil = new DbUtil();
            NasManageEntity nasmanageEntity = new NasManageEntity();
            EncDecUtil encDecUtil = new EncDecUtil();


            //シリアルID
            if (string.IsNullOrEmpty(jsondata.nas_id))
            {
                throw new Exception("JSONデータが不正です。[シリアルID]");
            }
            nasmanageEntity.nas_id = jsondata.nas_id;

            string val = "";
            // The last access time is updated before decoding, so it changes even when decoding
            // throws or returns empty.
            try
            {

                //　最終アクセス日時更新        
                dbUtil.LastAccessUpdate(jsondata.nas_id);

                //Key_ab読み込み
                List<NasManageEntity> nasmanageEntityList = dbUtil.NasSelect(nasmanageEntity);
                // Index 0 exists because AddResponseOutput only lets a GET through when its own
                // NasSelect found a row for this nas_id.
                val = encDecUtil.KeyABDecode(jsondata.nas_id, nasmanageEntityList[0].key_ab, jsondata.key_b);

                //鍵AB,A,Bファイル削除
                fileCommon.DeleteKeyFile(jsondata.nas_id, "key_ab");
                fileCommon.DeleteKeyFile(jsondata.nas_id, "key_a");
                fileCommon.DeleteKeyFile(jsondata.nas_id, "key_b");
            }
            catch (Exception e)
            {
                throw;
            }

            // The key files were deleted after any decode that did not throw, whether or not val
            // is empty.
            return val;
            
        }
        /// <summary>
        /// 鍵データ登録処理
        /// </summary>
        /// <param name="jsondata"></param>
        private void KeyPutProcess(JsonData jsondata)
        {
            // Updates only key CD, the decoded comment, the name and the last access time through
            // KeyUpdate, and leaves address and status unset on the entity. A missing nas_id or
            // key CD throws before the database is touched.
            DbUtil dbUtil = new DbUtil();
            NasManageEntity nasmanageEntity = new NasManageEntity();

            //シリアルID
            if (string.IsNullOrEmpty(jsondata.nas_id))
            {
                throw new Exception("JSONデータが不正です。[シリアルID]");
            }
            nasmanageEntity.nas_id = jsondata.nas_id;

            //鍵CD
            if (string.IsNullOrEmpty(jsondata.key_cd))
            {
                throw new Exception("JSONデータが不正です。[鍵CD]");
            }
            nasmanageEntity.key_cd = jsondata.key_cd;

            //NAS名称,IPアドレス
            if (!string.IsNullOrEmpty(jsondata.comment))
            {
                var enc = new UTF8Encoding(false);
                nasmanageEntity.description2 = enc.GetString(Convert.FromBase64String(jsondata.comment + "\n"));
            }
            nasmanageEntity.name = jsondata.nas_name;

            //最終照会日時
            nasmanageEntity.last_access = DateTime.Now.ToString();

            //DB処理
            try
            {
                dbUtil.KeyUpdate(nasmanageEntity);
            }
            catch (Exception e)
            {
                throw;
            }
        }
        /// <summary>
        /// 鍵データ削除処理
        /// </summary>
        /// <param name="jsondata"></param>
        private void KeyDeleteProcess(JsonData jsondata)
        {
            // Deletes the row for nas_id. The DELETE case removes the key folders only afterwards,
            // so a throw here leaves the folders in place.
            DbUtil dbUtil = new DbUtil();

            //シリアルID
            if (string.IsNullOrEmpty(jsondata.nas_id))
            {
                throw new Exception("JSONデータが不正です。[シリアルID]");
            }
            //削除する行を格納
            List<string> nasList = new List<string>();
            nasList.Add(jsondata.nas_id);

            //DB処理
            try
            {
                dbUtil.NasDelete(nasList);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// 鍵データ更新処理
        /// </summary>
        /// <param name="jsondata"></param>
        private void StatePutProcess(JsonData jsondata)
        {
            // Maps the JSON status to a database status: "on" in any case, such as "ON", gives
            // STATUS_NORMAL, and any other value, such as "off", gives STATUS_OFF. A missing
            // status throws at ToLower, which AddResponseOutput answers with 503.
            DbUtil dbUtil = new DbUtil();
            //シリアルID
            if (string.IsNullOrEmpty(jsondata.nas_id))
            {
                throw new Exception("JSONデータが不正です。[シリアルID]");
            }

            //変更する行を格納
            List<string> nasList = new List<string>();
            nasList.Add(jsondata.nas_id);

            //変更ステータス
            int status = DbUtil.STATUS_NORMAL;
            if (jsondata.status.ToLower() == "on")
            {
                status = DbUtil.STATUS_NORMAL;
            }
            else
            {
                status = DbUtil.STATUS_OFF;
            }

            //DB処理
            try
            {
                dbUtil.StatusUpdate(nasList, status);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// 動作ループ有無確認
        /// </summary>
        private bool isThreadExist()
        {
            // The loop body runs only when the list has an entry. The method therefore reports,
            // under the lock the request threads also take, whether any NAS ID is still
            // registered.
            if (threadList == null)
                return false;

            lock (threadList)
            {
                foreach (string item in threadList)
                { return true; }
            }
            return false;
        }

        /// <summary>
        /// 証明書のバインド解除
        /// </summary>
        /// <param name="portNumber"></param>
        private void DeleteBind(int portNumber)
        {
            // コマンド実行
            string cmd = "netsh http delete sslcert ipport=0.0.0.0:" + portNumber;

            // A failed unbind is only logged and Start goes on to BindCertificate. Only a failed
            // bind stops startup.
            if (ExecCmd(cmd) != 0)
            {
                logger.Error("証明書アンバインドに失敗しました。");
                return;
            }
            logger.Info("証明書をアンバインドしました。[portNumber=" + portNumber + "]");
        }

        /// <summary>
        /// 証明書のバインド
        /// </summary>
        /// <param name="portNumber"></param>
        private void BindCertificate(int portNumber)
        {
            // 証明書のサムプリント取得
            var certificate = new X509Certificate2(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"ssl\server.pfx");

            // コマンド実行
            string cmd = "netsh http add sslcert ipport=0.0.0.0:" + portNumber + " certhash=" + certificate.GetCertHashString() + " appid={6282dc0e-ab68-4a7b-bb4d-bff33028f568}";
            // The binding covers all IPv4 addresses on the port and uses the SHA-1 thumbprint of
            // ssl\server.pfx under the application base. A non-zero exit code throws into Start's
            // catch.
            if (ExecCmd(cmd) != 0)
            {
                throw new Exception("証明書のバインドに失敗しました。");
            }
            logger.Info("証明書をバインドしました。[portNumber=" + portNumber + "]");
        }

        /// <summary>
        /// コマンドプロンプト(netsh)実行
        /// </summary>
        /// <param name="command"></param>
        private int ExecCmd(string command)
        {
            int exitCode = 0;

            // Runs the command through the shell named by ComSpec with /c and returns its exit
            // code. If the process cannot start, the result is 1, which callers treat as a
            // failure.
            ProcessStartInfo processStartInfo = new ProcessStartInfo();
            processStartInfo.FileName = Environment.GetEnvironmentVariable("ComSpec");
            processStartInfo.CreateNoWindow = true;
            processStartInfo.UseShellExecute = false;
            processStartInfo.Arguments = "/c " + command;

            try
            {
                Process process = Process.Start(processStartInfo);
                // The wait has no time limit, so startup blocks for as long as the command runs.
                process.WaitForExit();
                exitCode = process.ExitCode;
            }
            catch (Exception)
            {
                exitCode = 1;
            }

            return exitCode;
        }
    }
}
