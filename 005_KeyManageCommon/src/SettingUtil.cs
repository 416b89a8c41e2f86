/*
 * Reads and writes "conf\settings.txt" under the application base as key=value lines in shift_jis.
 * SettingInit starts from an empty SettingObj and passes each line to setSettingObj, so a key
 * missing from the file stays 0 or null. WriteSettingsFile writes the opposite way, replacing
 * unset values with defaults. GetCertHash reads the thumbprint of "ssl\server.pfx" from the same
 * base path.
 */
using System;
using System.Text;
using System.IO;

namespace KeyManageCommon
{
    public class SettingUtil
    {

        private string appPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;

        /// <summary>
        ///  SettingObject初期化。   
        /// </summary>
        public SettingObj SettingInit()
        {
            SettingObj settingObj = new SettingObj();
            try
            {
                // Reads with shift_jis, the encoding that WriteSettingsFile and the installer write.
                using (System.IO.StreamReader sr = new System.IO.StreamReader(appPath + "\\conf\\settings.txt", System.Text.Encoding.GetEncoding("shift_jis")))
                {
                    while (sr.Peek() >= 0)
                    {
                        settingObj = setSettingObj(settingObj, sr.ReadLine());
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure is re-raised with only its message, including a missing file or a
                // bad number.
                throw new Exception("設定ファイル読み込み時にエラーが発生しました。[" + e.Message + "]");
            }

            return settingObj;
        }

        /// <summary>
        /// 設定ファイルの読み取った値を、SettingObjに詰める。
        /// </summary>
        /// <param name="settingObj"></param>
        /// <param name="buf"></param>
        public SettingObj setSettingObj(SettingObj settingObj, string buf)
        {
            try
            {

                if (buf.Length <= 0)
                {
                    return settingObj;
                }
                // A key matches only at the start of the line. The value is taken after the key
                // plus one separator character: "portNumber=8443" gives Substring(11, 4), which is
                // "8443". A bare key with no separator throws. Lines that start with no known key
                // are ignored.
                if (buf.IndexOf(Constants.LIMIT_PROCESS) == 0)
                {
                    settingObj.LimitProcess = int.Parse(buf.Substring(Constants.LIMIT_PROCESS.Length + 1, buf.Length - (Constants.LIMIT_PROCESS.Length + 1)));
                }
                else if (buf.IndexOf(Constants.PORT_NUMBER) == 0)
                {
                    settingObj.PortNumber = int.Parse(buf.Substring(Constants.PORT_NUMBER.Length + 1, buf.Length - (Constants.PORT_NUMBER.Length + 1)));

                }
                else if (buf.IndexOf(Constants.SERVICE_NAME) == 0)
                {
                    settingObj.HttpsServiceName = buf.Substring(Constants.SERVICE_NAME.Length + 1, buf.Length - (Constants.SERVICE_NAME.Length + 1));
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return settingObj;
        }

        /// <summary>
        /// 自己証明書のThumbprintを取得
        /// </summary>
        public string GetCertHash()
        {

            // Opens the PFX without a password and disposes the certificate after reading its
            // hash.
            using (System.Security.Cryptography.X509Certificates.X509Certificate2 cert = new System.Security.Cryptography.X509Certificates.X509Certificate2(appPath + "\\ssl\\server.pfx"))
            {
                // Returns the certificate's SHA-1 hash as a hex string.
                return cert.GetCertHashString();
            }

        }


        /// <summary>
        /// 設定ファイルを書き込む
        /// </summary>
        /// <param name="setting"></param>
        public void WriteSettingsFile(SettingObj setting)
        {
            // Overwrites the file. All three keys are always written in the same order, so
            // SettingInit can read the file back.
            using (StreamWriter sw = new StreamWriter(appPath + "\\conf\\settings.txt", false, Encoding.GetEncoding("shift_jis")))
            {
                // A value of 0 or below is written as the default, for example an unset
                // LimitProcess becomes "limitProcess=10". Port 443 and "httpsService" are used the
                // same way below.
                if (setting.LimitProcess > 0)
                {
                    sw.WriteLine(Constants.LIMIT_PROCESS + "=" + setting.LimitProcess);
                }
                else
                {
                    sw.WriteLine(Constants.LIMIT_PROCESS + "=10");
                }


                if (setting.PortNumber > 0)
                {
                    sw.WriteLine(Constants.PORT_NUMBER + "=" + setting.PortNumber);
                }
                else
                {
                    sw.WriteLine(Constants.PORT_NUMBER + "=443");
                }
                if (!string.IsNullOrEmpty(setting.HttpsServiceName))
                {
                    sw.WriteLine(Constants.SERVICE_NAME + "=" + setting.HttpsServiceName);
                }
                else
                {
                    sw.WriteLine(Constants.SERVICE_NAME + "=httpsService");
                }

            }

        }



    }
}
