using System;
using System.Text;
using System.Diagnostics;
using System.IO;

namespace KeyEncDecUtil
{
    /// <summary>
    /// Each call writes its work files under key\&lt;nas_id&gt;, which must already exist, and
    /// deletes them again before it returns or throws.
    /// </summary>
    public class EncDecUtil
    {
        /// <summary>
        /// ApplicationBase normally ends with a separator, so paths built as appPath +
        /// "openssl\\..." resolve, while appPath + @"\key\" yields a doubled separator that Windows
        /// tolerates.
        /// </summary>
        private String appPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;

        /// <summary>
        /// マイナンバーカードID(鍵ID-a)、暗号鍵(鍵A-c)、復号鍵(鍵B-b)を受け取り、
        /// 暗号鍵(鍵A-c)を復号した文字列(鍵A-a)を返す。
        /// </summary>
        /// <param name="nas_id"></param>
        /// <param name="key_ab"></param>
        /// <param name="key_b"></param>
        /// <returns></returns>
        public string KeyABDecode(string nas_id, string key_ab, string key_b)
        {
            // Runs before any file is written, so a rejected ID creates nothing on disk.
            CheckNasId(nas_id);
            try
            {
                //暗号鍵ファイルを作成(Base64デコード共通(アルゴリズム一緒)&バイトデータ対応)
                CreateEncKeyFile(nas_id, key_ab, "key_ab");

                //復号鍵ファイルを作成(本文中の改行をREPLACEしないように。)
                CreateDecKeyFile(nas_id, key_b, "key_b");

                //OpenSSLを起動して、復号処理を実行。
                OpenSSLProcess(nas_id, "key_ab", "key_a", "key_b");

                //vb側に文字列をかえす。
                return GetKeyStr(nas_id, "key_a");
            }
            finally
            {
                // The passphrase and the decrypted key do not stay on disk, whatever the outcome.
                DeleteKeyFiles(nas_id, "key_ab", "key_a", "key_b");
            }
        }

        /// <summary>
        /// マイナンバーカードID(鍵ID-a)、暗号鍵(鍵C-c)、復号鍵(鍵D-d)を受け取り、
        /// 暗号鍵(鍵C-c)を復号した文字列(鍵C-a)を返す。
        /// </summary>
        /// <param name="nas_id"></param>
        /// <param name="key_cd"></param>
        /// <param name="key_d"></param>
        /// <returns></returns>
        public string KeyCDDecode(string nas_id, string key_cd, string key_d)
        {
            CheckNasId(nas_id);
            try
            {
                //暗号鍵ファイルを作成(Base64デコード共通(アルゴリズム一緒)&バイトデータ対応)
                CreateEncKeyFile(nas_id, key_cd, "key_cd");

                //復号鍵ファイルを作成(本文中の改行をREPLACEしないように。)
                CreateDecKeyFile(nas_id, key_d, "key_d");

                //OpenSSLを起動して、復号処理を実行。
                try
                {
                    // Only here is an OpenSSL failure turned into an empty string; KeyABDecode lets
                    // the exception reach the caller.
                    OpenSSLProcess(nas_id, "key_cd", "key_c", "key_d");
                }
                catch (Exception)
                {
                    return "";
                }

                //vb側に文字列をかえす。
                return GetKeyStr(nas_id, "key_c");
            }
            finally
            {
                DeleteKeyFiles(nas_id, "key_cd", "key_c", "key_d");
            }
        }

        /// <summary>
        /// key\&lt;nas_id&gt;配下の作業ファイルを削除する。
        /// </summary>
        /// <param name="nas_id"></param>
        /// <param name="keyNames"></param>
        private void DeleteKeyFiles(string nas_id, params string[] keyNames)
        {
            foreach (string keyName in keyNames)
            {
                string path = appPath + @"\key\" + nas_id + "\\" + keyName;
                // File.Exists is false for a missing folder too, where File.Delete would throw.
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
        }


        /// <summary>
        /// nas_idがkeyフォルダ直下のフォルダ名として使えることを確認する。
        /// </summary>
        /// <param name="nas_id"></param>
        private void CheckNasId(string nas_id)
        {
            // A null ID passes this check and is concatenated as an empty string, so files land
            // directly in the key folder. "." and "" also pass.
            if (nas_id != null && (nas_id == ".." || nas_id.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0))
            {
                throw new ArgumentException("マイナンバーカードIDが不正です。", "nas_id");
            }
        }

        /// <summary>
        /// この定義は暗号化キー、あるいは暗号化キーを復号化するキーのbase64エンコードされた文字列を
        /// バイナリに戻しファイルとして書き出す役割を持つ。(鍵A用、鍵C用など使う場面により、
        /// keyNameは異なる文字列を渡す。)
        /// 
        /// keyNameで受け取った文字列をファイル名として使用。
        /// 同じファイル名のファイルが存在していれば、上書きする。
        /// </summary>
        /// <param name="nas_id"></param>
        /// <param name="key"></param>
        /// <param name="keyName"></param>
        private void CreateEncKeyFile(string nas_id, string key, string keyName)
        {
            try{
                Base64Util util = new Base64Util();
                byte[] keyBytes = util.Decode(key);
                // FileMode.Create truncates an existing file, so a shorter key leaves no stale
                // trailing bytes.
                using (FileStream fs = new FileStream(appPath + "\\key\\" + nas_id + "\\" + keyName, FileMode.Create, FileAccess.Write)) {
                    fs.Write(keyBytes, 0, keyBytes.Length);
                }
            }
            catch (System.Exception ex)
            {
                throw new Exception("暗号鍵ファイル作成時にエラーが発生しました。[" + ex.Message + "]");
            }
        }

        /// <summary>
        /// 暗号化を復号するためのキー文字列を、パスフレーズが記載されたファイルに書き出す。
        /// 鍵Aの場合はkey_bのような文字列を渡す。
        /// 同名のファイルがあれば、上書きするので注意すること。
        /// 
        /// この定義で、最終行に改行コード(0x0A単体)を自動で一行挿入するので、
        /// 暗号化キーを結合する方法では、末尾に改行が入ったと仮定して、
        /// 処理を行わなくてはならないので注意すること。
        /// </summary>
        /// <param name="nas_id"></param>
        /// <param name="DecKeyStr"></param>
        /// <param name="keyName"></param>
        private void CreateDecKeyFile(string nas_id, string DecKeyStr, string keyName)
        {
            try
            {

                // No byte order mark is written; a BOM would become part of the passphrase OpenSSL
                // reads.
                Encoding enc = new UTF8Encoding(false);
                using (StreamWriter sw = new StreamWriter(appPath + @"\key\" + nas_id + "\\" + keyName, false, enc))
                {
                    // OpenSSL's file: pass source reads only the first line and drops the line
                    // ending, so the appended "\n" is not part of the passphrase.
                    sw.Write(DecKeyStr + "\n");
                }
            }
            catch(Exception ex)
            {
                throw new Exception("復号鍵ファイル作成時にエラーが発生しました。[" + ex.Message + "]");
            }
            return;
        }

        /// <summary>
        /// 暗号鍵と暗号鍵を復号する鍵を受け取り
        /// 暗号鍵を復号する関数。
        ///  
        /// ※※OpenSSLを使う事が前提のため、openssl配下にopenssl.exeが必要です。
        /// </summary>
        /// <param name="inFile">暗号化されたバイナリデータが格納されたファイル名</param>
        /// <param name="outFile">復号化されたバイナリが書き出されるファイル名</param>
        /// <param name="passFile">復号化するために必要なパスフレーズが書き込まれたファイル名。
        /// ファイル生成時は周りに余計な空白が入らないように注意すること！</param>
        private void OpenSSLProcess(string nas_id, string inFile, string outFile, string passFile)
        {

            // Relies on appPath ending in a separator; the other methods add their own leading
            // backslash.
            var keyDir = appPath + @"key\" + nas_id;

            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = appPath + "openssl\\openssl.exe";
            psi.CreateNoWindow = true;
            psi.UseShellExecute = false;

            // The paths are quoted for spaces; the folder is a format argument too, so braces in the
            // ID or the application path are taken as text.
            psi.Arguments = string.Format("aes-256-cbc -d -in \"{3}\\{0}\" -out \"{3}\\{1}\" -pass file:\"{3}\\{2}\"", inFile, outFile, passFile, keyDir);
            try
            {
                using (Process p = Process.Start(psi))
                {
                    p.WaitForExit();
                    // Any nonzero exit code counts as failure, so no output file is read.
                    if (p.ExitCode != 0)
                    {
                        throw new System.Exception("復号に失敗しました。");
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The wrapper keeps only the inner message, not the inner exception.
                throw new Exception("OpenSSLコマンド実行時にエラーが発生しました。[" + ex.Message + "]");
            }
        }

        /// <summary>
        /// E2Eの鍵を複合した文字列を返す関数。key_aとkey_cの処理を共通として持つ。　
        /// </summary>
        /// <param name="keyFile"></param>
        /// <returns></returns>
        private string GetKeyStr(string nas_id, string keyFile)
        {
            string keyStr = "";
            try
            {
                Encoding enc = new UTF8Encoding(false);
                // Reads the whole output, including any trailing newline that was in the
                // plaintext; no trimming is done.
                using (StreamReader sr = new StreamReader(appPath + @"\key\" + nas_id + "\\" + keyFile, enc))
                {
                    keyStr = sr.ReadToEnd();
                }
            }
            catch (System.Exception)
            {
                // A missing or unreadable output file yields an empty string instead of an error.
                return "";
            }
            return keyStr;
        }
    }
}
