/*
 * Sets up, removes and rolls back a Windows service that serves HTTPS on a configurable port,
 * together with a self-signed certificate and a tray program started alongside it. Install first
 * clears what an earlier install may have left: the service, the port binding, the stored
 * certificate and any running tray processes. It then registers the service, creates and imports
 * the certificate, binds it to the port, and starts the service and the tray program, writing a
 * step number to state.tmp after each step. Rollback reads that number to undo only the steps that
 * finished, then runs a full cleanup. Values pass between these phases through conf\settings.txt
 * as key=value lines and through the static PORT_NUMBER, while sc, certutil, netsh and the bundled
 * openssl do the outside work as child processes judged by their exit codes.
 */
using System;
using System.Collections;
using System.Text;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Diagnostics;
using CustomAction.Properties;
using System.Threading;

namespace CustomAction
{
    /// <summary>
    /// RunInstaller(true) lets installer tooling find this class and run it as a custom action;
    /// Context.Parameters["dir"] and ["PORTNUMBER"] come from that tooling.
    /// </summary>
    [RunInstaller(true)]
    public class CustomAction : Installer
    {
        /// <summary>
        /// Static, so Rollback and the settings defaults see the same name; it is written into
        /// settings.txt and used for sc create, start and delete.
        /// </summary>
        public static string SERVICE_NAME = "Contoso Authentication Service";
        /// <summary>
        /// Process name without extension; StopTaskApplication matches it to kill running copies of
        /// the tray program, as it does with MAIN_FORM_NAME.
        /// </summary>
        private readonly string TRAY_NAME = "TaskApplication";
        private readonly string MAIN_FORM_NAME = "SettingForm";
        /// <summary>
        /// Mutable: CreateSettingsFile overwrites it from the PORTNUMBER parameter and Rollback
        /// from settings.txt, and BindCertificate reads it to build the netsh binding, so 7010 is
        /// only the starting value.
        /// </summary>
        public static int PORT_NUMBER = 7010;

        /// <summary>
        /// Keys of the key=value lines in settings.txt; setSettingObj picks the key a line starts
        /// with, and since no key is a prefix of another, the order of its checks does not matter.
        /// </summary>
        public class Constants
        {
            public static readonly string LIMIT_PROCESS = "limitProcess";
            public static readonly string PORT_NUMBER = "portNumber";
            public static readonly string SERVICE_NAME = "serviceName";
        }

        #region [Public::Override::Installer::Install]
        /// <summary>
        /// The steps run in a fixed order: the certificate must be in the store and in server.pfx
        /// before netsh can bind its hash. Any InstallException from a step stops the install and
        /// leaves the last written step number for Rollback.
        /// </summary>
        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);

            // Create Config File
            CreateSettingsFile();

            // Read back right after CreateSettingsFile, so it holds the port just validated and
            // the static service name; SettingInit throws if the file cannot be read or a line
            // fails to parse.
            SettingObj settingObj = SettingInit();

            // Cleanup of a previous install, with ignore_error set so failing commands show no
            // message box.
            StopService(settingObj.HttpsServiceName, true);
            DeleteBind(settingObj.PortNumber, true);
            // Must run before RegistCertificate replaces ssl\server.pfx, because it finds the
            // stored certificate by the hash of whatever pfx is on disk.
            DeleteCertificateFromStore(true);
            DeleteService(settingObj.HttpsServiceName, true);
            StopTaskApplication(true);

            // RegistService
            RegistService();

            // WriteState
            WriteStateFile("1");

            // Regist SSL
            RegistCertificate();

            // WriteState
            WriteStateFile("2");

            // Bind SSL to Port
            BindCertificate();

            // WriteState
            WriteStateFile("3");

            // Start Service
            StartHttpsService();

            // WriteState
            WriteStateFile("4");

            // Start TaskApplication
            StartTaskApplication();

            // WriteState
            WriteStateFile("5");

            // Create SettingFile Save a Setting Info
            WriteSettingsFile(settingObj);

            // Delete State File
            DeleteStateFile();
        }
        #endregion

        #region [Public::Override::Installer::Uninstall]
        /// <summary>
        /// Undoes an install in the same order as Install's opening cleanup, but with the service
        /// name and port stored in settings.txt rather than the statics; if settings.txt cannot be
        /// read, SettingInit throws and the uninstall ends there.
        /// </summary>
        public override void Uninstall(IDictionary stateSaver)
        {
            base.Uninstall(stateSaver);
            SettingObj settingObj = SettingInit();

            StopService(settingObj.HttpsServiceName, true);
            DeleteBind(settingObj.PortNumber, true);
            DeleteCertificateFromStore(true);
            DeleteService(settingObj.HttpsServiceName, true);
            StopTaskApplication(true);
            // Rewrites settings.txt with the three values just read from it.
            WriteSettingsFile(settingObj);
            // Removes only logs\application.log.* files; other files in that folder stay.
            DeleteLogFiles();
        }
        #endregion

        #region [Public::Override::Installer::Rollback]
        /// <summary>
        /// Undoes a failed Install, using the last step number in state.tmp to pick what to remove.
        /// </summary>
        public override void Rollback(IDictionary stateSaver)
        {
            base.Rollback(stateSaver);
            string installDir = Context.Parameters["dir"];

            // Rollback may run in a new process, where PORT_NUMBER is back to 7010: the port is
            // taken from the settings.txt that CreateSettingsFile wrote, where there is one.
            try
            {
                // On any failure, including a missing settings file, the empty catch keeps
                // whatever PORT_NUMBER already holds.
                PORT_NUMBER = SettingInit().PortNumber;
            }
            catch (Exception)
            {
            }

            // Without state.tmp no step after RegistService is recorded, so only the full cleanup
            // below runs.
            if (File.Exists(installDir + "\\state.tmp"))
            {
                // State file read
                string state = "";
                // Encoding.Default is used here while the file is written as shift_jis; the step
                // numbers are ASCII digits and read the same either way.
                using (StreamReader sr = new StreamReader(installDir+ "\\state.tmp", Encoding.Default))
                {
                    // Keeps the last line read. WriteStateFile overwrites the file each time, so
                    // it normally holds one line: if BindCertificate fails, the file holds "2" and
                    // state is "2".
                    while (sr.Peek() >= 0)
                    {
                        state = sr.ReadLine();
                    }
                }

                // State check
                switch (state)
                {
                    // Each case is the last step that finished: 1 service registered, 2
                    // certificate imported, 3 port bound, 4 service started, 5 tray program
                    // started. An empty or unknown value falls to default, which undoes
                    // everything.
                    case "1":
                        // Rollback uses the static SERVICE_NAME, and PORT_NUMBER as read above.
                        StopService(SERVICE_NAME, true);
                        DeleteService(SERVICE_NAME, true);
                        break;
                    case "2":
                        StopService(SERVICE_NAME, true);
                        DeleteCertificateFromStore(true);
                        DeleteService(SERVICE_NAME, true);
                        break;
                    case "3":
                        StopService(SERVICE_NAME, true);
                        DeleteBind(PORT_NUMBER, true);
                        DeleteCertificateFromStore(true);
                        DeleteService(SERVICE_NAME, true);
                        break;
                    case "4":
                        StopService(SERVICE_NAME, true);
                        DeleteBind(PORT_NUMBER, true);
                        DeleteCertificateFromStore(true);
                        DeleteService(SERVICE_NAME, true);
                        break;
                    case "5":
                        StopTaskApplication(true);
                        StopService(SERVICE_NAME, true);
                        DeleteBind(PORT_NUMBER, true);
                        DeleteCertificateFromStore(true);
                        DeleteService(SERVICE_NAME, true);
                        break;
                    default:
                        StopTaskApplication(true);
                        StopService(SERVICE_NAME, true);
                        DeleteBind(PORT_NUMBER, true);
                        DeleteCertificateFromStore(true);
                        DeleteService(SERVICE_NAME, true);
                        break;
                }

                // Delete State File
                DeleteStateFile();
            }

            // Full cleanup
            StopTaskApplication(true);
            // The full cleanup runs whether or not state.tmp existed, so every step is tried
            // again; with ignore_error true, commands that find nothing to remove show no message.
            StopService(SERVICE_NAME, true);
            DeleteBind(PORT_NUMBER, true);
            DeleteCertificateFromStore(true);
            DeleteService(SERVICE_NAME, true);
        }
        #endregion
        /// <summary>
        /// Validates the PORTNUMBER parameter and writes the first settings.txt with a process
        /// limit of 10, the port and the static service name, overwriting any existing file in
        /// shift_jis.
        /// </summary>
        private void CreateSettingsFile()
        {
            // Create Config File
            using (StreamWriter sw = new StreamWriter(Context.Parameters["dir"] + "\\conf\\settings.txt", false, Encoding.GetEncoding("shift_jis")))
            {
                // Port number check process
                if (!int.TryParse(Context.Parameters["PORTNUMBER"], out PORT_NUMBER))
                {
                    // TryParse writes straight into the static PORT_NUMBER and leaves it 0 when
                    // parsing fails. "abc" is rejected here, while "70000" parses and is rejected
                    // by the range check below.
                    throw new InstallException(Resources.PortNumberOutOfRange);
                }
                else
                {
                    // Accepts 0 through 65535 inclusive, so a port of 0 passes.
                    if (0 > PORT_NUMBER || PORT_NUMBER > 65535)
                    {
                        throw new InstallException(Resources.PortNumberOutOfRange);
                    }
                }

                sw.WriteLine(Constants.LIMIT_PROCESS + "=" + 10);
                sw.WriteLine(Constants.PORT_NUMBER + "=" + PORT_NUMBER);
                sw.WriteLine(Constants.SERVICE_NAME + "=" + SERVICE_NAME);
            }
        }

        /// <summary>
        /// Overwrites settings.txt with the object's three values, in the same key=value form that
        /// setSettingObj parses back.
        /// </summary>
        private void WriteSettingsFile(SettingObj so)
        {
            // Create Config File
            StreamWriter sw = new StreamWriter(Context.Parameters["dir"] + "\\conf\\settings.txt", false, Encoding.GetEncoding("shift_jis"));

            sw.WriteLine(Constants.LIMIT_PROCESS + "=" + so.LimitProcess);
            sw.WriteLine(Constants.PORT_NUMBER + "=" + so.PortNumber);
            sw.WriteLine(Constants.SERVICE_NAME + "=" + so.HttpsServiceName);
            sw.Close();

        }


        #region [Public::Install::RegistService]
        /// <summary>
        /// Service登録を行う
        /// </summary>
        /// <exception cref="InstallException"/>
        private void RegistService()
        {
            // Check if the service name is already used
            if (!checkServiceName(SERVICE_NAME))
            {
                // checkServiceName returns false when a service with this name exists; Install has
                // already tried to delete one of this name, so reaching here means one is still
                // present.
                throw new InstallException(Resources.ErrorUsedService);
            }

            // binPath is dir with httpsService.exe appended directly, so the path only resolves
            // when dir ends with a separator; start= auto makes the service start at boot, and sc
            // needs the space after each option=.
            string dirPath = Context.Parameters["dir"];
            // Service登録
            string command = "sc create \"" + SERVICE_NAME + "\" binPath= \"" + dirPath + "httpsService.exe" + "\"" + " start= auto" + " DisplayName= " + "\"" + SERVICE_NAME + "\"";
            // A nonzero exit code from sc create or sc description aborts before any step number
            // is written.
            if (ExecCmd(command) != 0)
            {
                throw new InstallException(Resources.ErrorRegisterService);
            }

            // Service Description
            command = "sc description \"" + SERVICE_NAME + "\" " + "\"Boot Authentication Service for Terastation by Contoso Inc.\"";
            if (ExecCmd(command) != 0)
            {
                throw new InstallException(Resources.ErrorRegisterService);
            }
        }

        /// <summary>
        /// Returns true when the name is free: reading ServiceName makes the controller look the
        /// service up, which throws when none matches, and any exception counts as not found.
        /// </summary>
        private bool checkServiceName(string serviceName)
        {
            try
            {
                ServiceController sc = new ServiceController(serviceName);
                string str = sc.ServiceName;
                return false;
            }
            catch (Exception)
            {
            }
            return true;
        }
        #endregion

        #region [Public::Install::RegistCertificate]
        /// <summary>
        /// 証明書登録を行う
        /// </summary>
        /// <exception cref="InstallException"/>
        private void RegistCertificate()
        {
            string dirPath = Context.Parameters["dir"];
            // Each install makes its own key pair with the shipped openssl and puts it in place of
            // ssl\server.pfx, where every reader takes the certificate from, so that no two
            // installs share a private key. The key stays only inside the pfx.
            try
            {
                // The first call writes a new unencrypted RSA 2048-bit key (-nodes) and a
                // self-signed certificate for CN set to this machine's name, valid 3650 days. The
                // second packs both into server.pfx with an empty password, the same one certutil
                // and X509Certificate2 use below. The || skips the export when the first call
                // fails.
                if (ExecOpenSSL("req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=" + Environment.MachineName
                        + " -keyout \"" + dirPath + "ssl\\server.key\" -out \"" + dirPath + "ssl\\server.crt\"") != 0
                    || ExecOpenSSL("pkcs12 -export -in \"" + dirPath + "ssl\\server.crt\" -inkey \"" + dirPath + "ssl\\server.key\" -out \""
                        + dirPath + "ssl\\server.pfx\" -passout pass: -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1") != 0)
                {
                    throw new InstallException(Resources.ErrorRegisterSSL);
                }
            }
            finally
            {
                // The finally removes the loose key and certificate files whether openssl
                // succeeded or not; File.Delete does nothing when a file does not exist.
                File.Delete(dirPath + "ssl\\server.key");
                File.Delete(dirPath + "ssl\\server.crt");
            }

            // 証明書の登録
            string command = "certutil -p \"\" -importpfx \"" + dirPath + "ssl\\server.pfx" + "\"";
            // Imports the pfx just built with the empty password it was given; a nonzero exit
            // leaves state "1" for Rollback.
            if (ExecCmd(command) != 0)
            {
                throw new InstallException(Resources.ErrorRegisterSSL);
            }
        }

        #endregion

        #region [Public::Install::BindCertificate]
        /// <summary>
        /// 証明書紐付け処理を行う
        /// </summary>
        /// <exception cref="InstallException"/>
        private void BindCertificate()
        {
            // Port番号とSSL証明書を紐づける
            X509Certificate2 newCert = new X509Certificate2(Context.Parameters["dir"] + "ssl\\server.pfx");

            // The binding covers every IPv4 address on PORT_NUMBER and names the certificate by
            // the SHA-1 thumbprint of the same pfx that was imported; netsh requires an appid for
            // the entry, and a fixed GUID is used.
            string command = "netsh http add sslcert ipport=0.0.0.0:" + PORT_NUMBER + " " + "certhash=" + newCert.GetCertHashString() + " " + "appid={00112233-4455-6677-8899-AABBCCDDEEFF}";

            if (ExecCmd(command) != 0)
            {
                throw new InstallException(Resources.ErrorBindCertToPort);
            }
        }
        #endregion

        #region [Public::Install::StartHttpsService]
        /// <summary>
        /// HTTPSサービスの起動を行う
        /// </summary>
        /// <exception cref="InstallException"/>
        private void StartHttpsService()
        {
            // Serviceの起動
            string command = "sc start " + "\"" + SERVICE_NAME + "\"";

            // A nonzero exit code aborts with state "3" recorded, so Rollback removes the binding,
            // the certificate and the service.
            if (ExecCmd(command) != 0)
            {
                throw new InstallException(Resources.ErrorStartService);
            }
        }

        #endregion

        #region [Public::Install::StartTaskApplication]
        /// <summary>
        /// タスクトレイアプリケーションを起動する
        /// </summary>
        /// <exception cref="InstallException"/>
        private void StartTaskApplication()
        {
            string installDir = Context.Parameters["dir"];
            // Taskエージェント起動
            try
            {
                // Any failure to start the tray program becomes an InstallException, leaving state
                // "4" for Rollback.
                Process.Start(new ProcessStartInfo
                {
                    FileName = installDir + "TaskApplication.exe",
                });
            }
            catch (Exception)
            {
                throw new InstallException(Resources.ErrorStartTaskTrayApp);
            }

        }
        #endregion

        #region [Public::WriteStateFile:]
        /// <summary>
        /// Overwrites state.tmp with one step number; Rollback reads the last line to decide what
        /// to undo.
        /// </summary>
        private void WriteStateFile(string state)
        {
            StreamWriter sw= new StreamWriter(Context.Parameters["dir"] + "\\state.tmp", false, Encoding.GetEncoding("shift_jis"));
            sw.WriteLine(state);
            sw.Close();

        }
        #endregion

        #region [Private::DeleteStateFile::]
        private void DeleteStateFile()
        {
            // File.Delete does nothing when state.tmp is absent.
            File.Delete(Context.Parameters["dir"] + "\\state.tmp");
        }
        #endregion

        #region [Private::DeleteLogFiles::]
        private void DeleteLogFiles()
        {
            // Matches names such as application.log.1 under dir with logs\ appended.
            foreach (String logFile in Directory.GetFiles(Context.Parameters["dir"] + "logs\\", "application.log" + ".*"))
            {
                File.Delete(logFile);
            }
        }
        #endregion

        #region [Private::ExecCmd::Cmdコマンド実行処理]
        /// <summary>
        /// CMD処理を実行する
        /// </summary>
        /// <param name="command"></param>
        /// <returns>0:Complete 1:Error</returns>
        private int ExecCmd(String command)
        {
            // The result is cmd's exit code, which with /c is the exit code of the command it ran;
            // 1 also marks a failure to start cmd, so that failure looks the same as a command
            // that returned 1.
            int result = 0;

            ProcessStartInfo psInfo = new ProcessStartInfo();
            // ComSpec names the command interpreter; with UseShellExecute false, CreateNoWindow
            // hides the console window.
            psInfo.FileName = Environment.GetEnvironmentVariable("ComSpec");
            psInfo.CreateNoWindow = true;
            psInfo.UseShellExecute = false;
            psInfo.Arguments = "/c " + command;

            try
            {
                using (Process process = Process.Start(psInfo))
                {
                    // Waits with no timeout until the command ends.
                    process.WaitForExit();
                    result = process.ExitCode;
                }
            }
            catch (Exception)
            {
                result = 1;
            }

            return result;
        }

        /// <summary>
        /// インストール先のopenssl\openssl.exeを実行する
        /// </summary>
        /// <param name="arguments"></param>
        /// <returns>openssl's exit code, 1 if it cannot be started</returns>
        private int ExecOpenSSL(String arguments)
        {
            // Runs openssl.exe from dir directly, not through cmd, so the argument string reaches
            // openssl as given and its own exit code comes back.
            ProcessStartInfo psInfo = new ProcessStartInfo(Context.Parameters["dir"] + "openssl\\openssl.exe", arguments);
            psInfo.CreateNoWindow = true;
            psInfo.UseShellExecute = false;

            try
            {
                using (Process process = Process.Start(psInfo))
                {
                    process.WaitForExit();
                    return process.ExitCode;
                }
            }
            catch (Exception)
            {
                return 1;
            }
        }
        #endregion

        #region [Private::StopService::サービス停止処理]
        /// <summary>
        /// Serviceを停止する
        /// </summary>
        private void StopService(string serviceName, bool ignore_error)
        {
            // serviceNameチェック チェックでエラー発生した場合終了
            if (checkServiceName(serviceName))
            {
                // A free name means no such service exists, so there is nothing to stop.
                return;
            }
            try
            {
                ServiceController sc = new ServiceController(serviceName);
                if (sc == null)
                {
                    throw new Exception();
                }

                // Serviceの状態を取得
                ServiceControllerStatus status = sc.Status;
                // Only a Running service is stopped; a service that is paused, starting or already
                // stopping is left as it is.
                if (status == ServiceControllerStatus.Running)
                {
                    // Serviceが停止中? Serviceが停止していない
                    if (!sc.CanStop)
                    {
                        // Serviceの停止に失敗しました
                        throw new Exception();
                    }

                    // Serviceの停止命令
                    sc.Stop();
                    // Stopwatchによる経過時間計測の開始
                    Stopwatch sw = new Stopwatch();
                    // 実行を停止したい条件がfalseの時は繰り返し処理を続ける
                    while (sc.Status != ServiceControllerStatus.Stopped)
                    {
                        // The stopwatch runs only around each one-second sleep and refresh and
                        // adds up across passes; once it passes 5000 ms, after about five polls,
                        // the wait ends whether or not the service has stopped.
                        sw.Start();
                        // 1秒間スリープ
                        Thread.Sleep(1000);
                        // Status値の更新
                        sc.Refresh();
                        sw.Stop();

                        // 5秒以上経過したらループ終了
                        if (sw.ElapsedMilliseconds > 5000)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Failures, including a service that cannot stop, show a message only when
                // ignore_error is false; every caller here passes true.
                if (!ignore_error)
                {
                    // アプリケーションの終了に失敗しました。
                    MessageBox.Show(Resources.ErrorFinishService);
                }
            }
        }
        #endregion

        #region [Private::DeleteBind::バインドの解除]
        /// <summary>
        /// Portにバインドされた証明書の解除
        /// </summary>
        private void DeleteBind(int portNumber, bool ignore_error)
        {
            // Removes the binding for all IPv4 addresses on the given port, the same form
            // BindCertificate adds.
            string command = "netsh http delete sslcert ipport=0.0.0.0:" + portNumber;
            if (ExecCmd(command) != 0)
            {
                if (!ignore_error)
                {
                    MessageBox.Show(Resources.ErrorCannotDeleteCertBoundPort);
                }
            }
        }
        #endregion

        #region [Private::DeleteCertificateFromStore::ストアから証明書の削除]
        /// <summary>
        /// Finds the certificate to delete by the hash of the current ssl\server.pfx, so it removes
        /// the store entry imported from that same file.
        /// </summary>
        private void DeleteCertificateFromStore(bool ignore_error)
        {
            X509Certificate2 newCert = new X509Certificate2(Context.Parameters["dir"] + "ssl\\server.pfx");

            // 証明書の削除
            string command = "certutil -delstore My" + " " + newCert.GetCertHashString();
            // A nonzero exit from certutil shows a message only when ignore_error is false.
            if (ExecCmd(command) != 0)
            {
                if (!ignore_error)
                {
                    MessageBox.Show(Resources.ErrorCannotDeleteCertFromSSL);
                }
            }
        }
        #endregion

        #region [Private::DeleteService::サービスの登録解除]
        /// <summary>
        /// Serviceの登録の解除を行う
        /// </summary>
        private void DeleteService(string serviceName, bool ignore_error)
        {
            // A quote in the name would break out of the quoted argument
            if (serviceName != null && serviceName.IndexOf('"') >= 0)
            {
                if (!ignore_error)
                {
                    MessageBox.Show(Resources.ErrorCannotDeleteService);
                }
                return;
            }

            // サービスの登録削除
            string command = "sc delete" + " " + "\"" + serviceName + "\"";
            // The quotes keep a name with spaces, such as the default service name, as one
            // argument to sc.
            if (ExecCmd(command) != 0)
            {
                if (!ignore_error)
                {
                    MessageBox.Show(Resources.ErrorCannotDeleteService);
                }
            }
        }
        #endregion

        #region [Private::StopTaskApplication::タスクトレイアプリケーションの終了]
        /// <summary>
        /// タスクトレイアプリケーションの終了
        /// </summary>
        /// <param name="ignore_error"></param>
        private void StopTaskApplication(bool ignore_error)
        {
            // 常駐プロセスの終了
            foreach (Process p in Process.GetProcessesByName(TRAY_NAME))
            {
                // Kills every process with the tray name, then every process with the form name,
                // without waiting for them to exit.
                p.Kill();
            }

            // 表示プロセスの終了
            foreach (Process p in Process.GetProcessesByName(MAIN_FORM_NAME))
            {
                p.Kill();
            }
        }
        #endregion

        #region [SettingFile]
        /// <summary>
        /// インストール設定ファイルを初期化する
        /// </summary>
        /// <returns></returns>
        public SettingObj SettingInit()
        {
            // Defaults come from the statics, so keys missing from the file keep SERVICE_NAME, the
            // current PORT_NUMBER and a limit of 10.
            SettingObj settingObj = new SettingObj();
            settingObj.LimitProcess = 10;
            settingObj.HttpsServiceName = SERVICE_NAME;
            settingObj.PortNumber = PORT_NUMBER;

            try
            {
                string installDir = Context.Parameters["dir"];

                // Settingfile read
                using (StreamReader sr = new StreamReader(installDir + "\\conf\\settings.txt", Encoding.GetEncoding("shift_jis")))
                {
                    while (sr.Peek() >= 0)
                    {
                        // Each line passes through setSettingObj, so a later line with the same
                        // key overrides an earlier one.
                        settingObj = setSettingObj(settingObj, sr.ReadLine());
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, from a missing file to a number that will not parse, is rethrown as
                // a plain Exception carrying the ErrorStartService text, so callers see that
                // message instead of the cause.
                throw new Exception(Resources.ErrorStartService);
            }

            return settingObj;
        }

        /// <summary>
        /// インストール設定オブジェクトの生成を行う
        /// </summary>
        /// <param name="settingObj"></param>
        /// <param name="buf"></param>
        /// <returns></returns>
        public SettingObj setSettingObj(SettingObj settingObj, string buf)
        {

            try
            {
                // Empty lines are skipped, and a line that starts with none of the keys leaves the
                // object unchanged.
                if (buf.Length > 0)
                {
                    // Set the corresponding value
                    if (buf.IndexOf(Constants.LIMIT_PROCESS) == 0)
                    {
                        // The value starts one character after the key, past the '='. For
                        // "limitProcess=10" the key has 12 characters, so Substring(13, 2) gives
                        // "10"; a line holding only the key makes the start index exceed the
                        // length, and Substring throws.
                        settingObj.LimitProcess = Int32.Parse(buf.Substring(Constants.LIMIT_PROCESS.Length + 1, (buf.Length - (Constants.LIMIT_PROCESS.Length + 1))));
                    }
                    else if (buf.IndexOf(Constants.PORT_NUMBER) == 0)
                    {
                        // Int32.Parse throws on a value that is not a number, and SettingInit
                        // turns that into its own exception; the port is not range-checked here.
                        settingObj.PortNumber = Int32.Parse(buf.Substring(Constants.PORT_NUMBER.Length + 1, (buf.Length - (Constants.PORT_NUMBER.Length + 1))));
                    }
                    else if (buf.IndexOf(Constants.SERVICE_NAME) == 0)
                    {
                        // The name is taken exactly as written after the '=', spaces included.
                        settingObj.HttpsServiceName = buf.Substring(Constants.SERVICE_NAME.Length + 1, (buf.Length - (Constants.SERVICE_NAME.Length + 1)));
                    }
                }
            }
            catch (Exception e)
            {
                // Rethrows to SettingInit, which replaces it with its own message.
                throw e;
            }
            return settingObj;
        }

        /// <summary>
        /// settingファイルの保持に必要なクラス
        /// </summary>
        public class SettingObj
        {
            /// <summary>
            /// SettingInit overwrites all three defaults from 10 and the statics before reading the
            /// file.
            /// </summary>
            public int LimitProcess { get; set; } = 10;
            public int PortNumber { get; set; } = 7010;
            public string HttpsServiceName { get; set; } = "";
        }
        #endregion
    }
}
