using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The tests' own install layout: the test output folder, which is the ApplicationBase that the
    /// code reads, with its own database, settings and certificate. The command processor stand-in
    /// keeps its records, and Mono's HttpListener its certificate bindings, in a temporary folder.
    /// </summary>
    public static class Layout
    {
        public static readonly string Base = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
        public static readonly string Temp = Path.Combine(Path.GetTempPath(), "keymanage-tests-" + Process.GetCurrentProcess().Id) + "/";
        public static readonly string CmdHome = Temp + "cmd/";
        public static readonly string Listener = Temp + "config/.mono/httplistener/";
        public static readonly string ServiceName = CustomAction.CustomAction.SERVICE_NAME;

        static Layout()
        {
            Environment.SetEnvironmentVariable("CMD_STUB_HOME", CmdHome);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Temp + "config");
            foreach (string dir in new[] { "conf", "key", "logs", "ssl" })
            {
                Directory.CreateDirectory(Base + dir);
            }
            if (!File.Exists(Base + "ssl/server.pfx"))
            {
                Sh("cd ssl && openssl req -x509 -newkey rsa:2048 -nodes -days 30 -subj /CN=localhost -keyout key.pem -out cert.pem"
                    + " && openssl pkcs12 -export -legacy -in cert.pem -inkey key.pem -out server.pfx -passout pass:");
            }
        }

        /// <summary>A new database, empty key folder and settings, no SettingData.xml.</summary>
        public static void Reset(int port = 7010, int limitProcess = 10)
        {
            File.Delete(Base + "db/keyManageServer.db");
            Sql(File.ReadAllText(Base + "db/nasManage.sql"));
            Directory.Delete(Base + "key", true);
            Directory.CreateDirectory(Base + "key");
            File.Delete(Base + "conf/SettingData.xml");
            File.WriteAllText(Base + "conf/settings.txt",
                "limitProcess=" + limitProcess + "\nportNumber=" + port + "\nserviceName=" + ServiceName + "\n");
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static void Sql(string sql, params object[] values)
        {
            using (SQLiteConnection cn = Open())
            using (SQLiteCommand cmd = Command(cn, sql, values))
            {
                cmd.ExecuteNonQuery();
            }
        }

        public static string Query(string sql, params object[] values)
        {
            using (SQLiteConnection cn = Open())
            using (SQLiteCommand cmd = Command(cn, sql, values))
            {
                return Convert.ToString(cmd.ExecuteScalar());
            }
        }

        private static SQLiteConnection Open()
        {
            SQLiteConnection cn = new SQLiteConnection("Data Source=" + Base + "db/keyManageServer.db");
            cn.Open();
            return cn;
        }

        private static SQLiteCommand Command(SQLiteConnection cn, string sql, object[] values)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, cn);
            foreach (object value in values)
            {
                cmd.Parameters.Add(new SQLiteParameter { Value = value });
            }
            return cmd;
        }

        /// <summary>Registers a NAS row; last access is given in hours ago.</summary>
        public static void AddNas(string id, int status = 1, double hoursAgo = 1, string name = "nas",
            string description2 = "", string keyCd = "", string ip = "127.0.0.1")
        {
            Sql("INSERT INTO nasManage VALUES(?,?,?,'',?,?,'',?,?,'',?,?)", id, name, ip, description2,
                DateTime.Now.AddHours(-hoursAgo).ToString(), keyCd, status, DateTime.Now.ToString(), DateTime.Now.ToString());
        }

        /// <summary>Base64 of text encrypted as a NAS does it; the fixed salt makes it repeatable.</summary>
        public static string Encrypt(string text, string pass)
        {
            return Sh("(printf 'Salted__\\x00\\x11\\x22\\x33\\x44\\x55\\x66\\x77'; printf '%s' '" + text
                + "' | openssl aes-256-cbc -S 0011223344556677 -pass pass:" + pass + ") | base64 -w0").Trim();
        }

        /// <summary>Runs a bash command in the test folder; its standard output.</summary>
        public static string Sh(string command)
        {
            string script = Path.GetTempFileName();
            File.WriteAllText(script, command);
            ProcessStartInfo info = new ProcessStartInfo("bash", script)
            {
                WorkingDirectory = Base, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true,
            };
            using (Process p = Process.Start(info))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                File.Delete(script);
                return output;
            }
        }

        /// <summary>Runs a command through the command processor stand-in, as the code does.</summary>
        public static int Cmd(string command)
        {
            return new KeyManageCommon.ProcessCommon().ExecCmd(command);
        }

        /// <summary>
        /// Registers the test folder's service with the command processor stand-in and starts it, as
        /// the installer does; returns when it answers on port.
        /// </summary>
        public static void StartService(int port)
        {
            Cmd("certutil -p \"\" -importpfx \"" + Base + "ssl\\server.pfx\"");
            Cmd("sc create \"" + ServiceName + "\" binPath= \"" + Base + "httpsService.exe\"");
            Cmd("sc start \"" + ServiceName + "\"");
            WaitForCheck(port);
        }

        /// <summary>Waits up to ten seconds for the service to answer /check/ on port.</summary>
        public static void WaitForCheck(int port)
        {
            for (int i = 0; i < 100 && Curl(port, "GET", "/check/").Item1 != 200; i++)
            {
                System.Threading.Thread.Sleep(100);
            }
        }

        /// <summary>An HTTPS request with curl; the status code (000 when cut off) and the body.</summary>
        public static Tuple<int, string> Curl(int port, string method, string path, string json = null, string from = "127.0.0.1")
        {
            string body = Path.GetTempFileName();
            string data = "";
            if (json != null)
            {
                File.WriteAllText(body + ".json", json);
                data = " --data-binary @" + body + ".json";
            }
            string code = Sh("curl -sk --max-time 20 --interface " + from + " -o " + body + " -w '%{http_code}' -X " + method
                + data + " https://127.0.0.1:" + port + path);
            string text = File.Exists(body) ? File.ReadAllText(body) : "";
            File.Delete(body);
            File.Delete(body + ".json");
            return Tuple.Create(int.Parse(code), text);
        }

        /// <summary>
        /// Runs a screen action and answers each message box it shows with the given result, and a
        /// file dialog with the given file name; the texts of the message boxes shown.
        /// </summary>
        public static List<string> Answer(DialogResult answer, Action action, string fileName = null)
        {
            List<string> shown = new List<string>();
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    object text = Field(form, "msgbox_text");
                    FileDialog dialog = Field(form, "owner") as FileDialog;
                    if (text != null && form.Visible)
                    {
                        shown.Add((string)text);
                        form.DialogResult = answer;
                    }
                    else if (dialog != null && form.Visible)
                    {
                        ((ComboBox)Field(dialog, "fileNameComboBox")).Text = fileName;
                        ((Button)Field(dialog, "openSaveButton")).PerformClick();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return shown;
        }

        public static object Field(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return field.GetValue(target);
                }
            }
            return null;
        }

        public static T Get<T>(object target, string name)
        {
            return (T)Field(target, name);
        }

        /// <summary>Calls a non-public method, as the screen's events do.</summary>
        public static object Call(object target, string name, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>A text of the settings screen's resources.</summary>
        public static string Text(string name)
        {
            Type resources = typeof(SettingForm.MainForm).Assembly.GetType("SettingForm.Properties.Resources");
            return (string)resources.GetProperty(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        }
    }
}
