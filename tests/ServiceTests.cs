/*
 * Runs the key service end to end. Each test resets the shared Layout fixture on this instance's
 * port, writes the blocking setting, imports the server certificate, runs Server on a background
 * thread and waits until /check/ answers. Requests go out through Layout.Curl with a chosen source
 * address. Results are read back from the nasManage table and the key folder under Layout.Base.
 * Dispose stops the server, sends one last /check/, waits up to five seconds for the thread and
 * deletes the port's SSL binding. Start has to run before any Send, because Send only knows the
 * port.
 */
using System;
using System.IO;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using BootAuthentication;
using HttpsService;
using Xunit;

namespace Tests
{
    /// <summary>The key service's API, through the real Server listening on a free port of 127.0.0.1.</summary>
    public class ServiceTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own port from
        /// Layout.FreePort.
        /// </summary>
        private readonly int port = Layout.FreePort();
        /// <summary>
        /// Stays null unless Start runs. The service test never calls Start, so Dispose uses this
        /// field to decide whether there is a server thread to stop.
        /// </summary>
        private Server server;
        private Thread thread;

        /// <summary>
        /// isBlocked is written to conf/SettingData.xml and limitProcess is passed to Layout.Reset,
        /// both before the Server is built, so they are in place when it starts. The certutil
        /// import must exit with 0, or the test stops here. WaitForCheck holds the test until the
        /// port answers, so the first Send never runs before the listener is up.
        /// </summary>
        private void Start(bool isBlocked = false, int limitProcess = 10)
        {
            Layout.Reset(port, limitProcess);
            SettingData data = new SettingData { isBlocked = isBlocked };
            FileIO.SaveXML(Layout.Base + "conf/SettingData.xml", ref data);
            Assert.Equal(0, Layout.Cmd("certutil -p \"\" -importpfx \"" + Layout.Base + "ssl\\server.pfx\""));
            server = new Server();
            // IsBackground lets the test process exit even if the server loop never returns.
            thread = new Thread(server.Start) { IsBackground = true };
            thread.Start();
            Layout.WaitForCheck(port);
        }

        public void Dispose()
        {
            if (server != null)
            {
                server.Stop();
                Layout.Curl(port, "GET", "/check/");
                // The join is bounded at 5000 ms, so a server that does not stop slows teardown
                // but cannot hang it.
                thread.Join(5000);
            }
            // Runs even when Start was never called, since the service test also binds a
            // certificate to this port.
            Layout.Cmd("netsh http delete sslcert ipport=0.0.0.0:" + port);
        }

        /// <summary>
        /// from is passed on as the client address, so a test can look as if it comes from another
        /// host such as 127.0.0.2.
        /// </summary>
        private Tuple<int, string> Send(string method, string path, string json, string from = "127.0.0.1")
        {
            return Layout.Curl(port, method, path, json, from);
        }

        /// <summary>
        /// Builds a registration body. comment travels as Base64 of its UTF-8 bytes. key_ab holds
        /// disk-key-A encrypted with secretB, which the GET tests recover with key_b secretB.
        /// key_cd holds PASS-1234 encrypted with secretD.
        /// </summary>
        private string Post(string id, string name = "nas-01", string comment = "head office")
        {
            return "{\"nas_id\":\"" + id + "\",\"nas_name\":\"" + name + "\",\"comment\":\""
                + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(comment)) + "\",\"key_ab\":\""
                + Layout.Encrypt("disk-key-A", "secretB") + "\",\"key_cd\":\"" + Layout.Encrypt("PASS-1234", "secretD") + "\"}";
        }

        /// <summary>
        /// column may be any SQL expression, and tests join several columns with '|' so that one
        /// string check covers them all. For example, status || '|' || ip_addr gives 5|127.0.0.1.
        /// </summary>
        private static string Column(string column, string id)
        {
            return Layout.Query("SELECT " + column + " FROM nasManage WHERE nas_id = ?", id);
        }

        [Fact]
        public void ServiceStartsListeningAndLogsAndStopsOnTheServiceStop()
        {
            // Reset is called without a process limit. log4net is configured from the service's
            // own config file, so the log assertions below read its real output.
            Layout.Reset(port);
            log4net.Config.XmlConfigurator.Configure(new FileInfo(Layout.Base + "httpsService.exe.config"));
            Assert.Equal(0, Layout.Cmd("certutil -p \"\" -importpfx \"" + Layout.Base + "ssl\\server.pfx\""));
            ServiceBase service = new AuthenticationService();
            // OnStart and OnStop are protected on ServiceBase, so they are reached through
            // reflection. Invoking them on the instance runs AuthenticationService's own
            // implementation.
            MethodInfo onStart = typeof(ServiceBase).GetMethod("OnStart", BindingFlags.Instance | BindingFlags.NonPublic);
            MethodInfo onStop = typeof(ServiceBase).GetMethod("OnStop", BindingFlags.Instance | BindingFlags.NonPublic);

            onStart.Invoke(service, new object[] { new string[0] });
            Layout.WaitForCheck(port);
            Assert.Equal(200, Send("GET", "/check/", null).Item1);
            // Binding the certificate leaves a <port>.cer file in Layout.Listener.
            Assert.True(File.Exists(Layout.Listener + port + ".cer"));
            onStop.Invoke(service, new object[0]);
            Send("GET", "/check/", null);

            string log = File.ReadAllText(Layout.Base + "logs/application.log");
            Assert.Contains("認証サーバを起動します。", log);
            Assert.Contains("証明書をバインドしました。[portNumber=" + port + "]", log);
            Assert.Contains("認証サーバを停止します。", log);
            // The 500 ms pause comes before the final request, which must get anything but 200
            // once the service has stopped.
            Thread.Sleep(500);
            Assert.NotEqual(200, Send("GET", "/check/", null).Item1);
        }

        [Fact]
        public void PostRegistersANasAndUpdatesAKnownOne()
        {
            Start();

            // The first POST inserts the row with status 1, the request's source address as
            // ip_addr and the decoded comment in description2. It also creates key/TS0001.
            Assert.Equal(201, Send("POST", "/key/", Post("TS0001")).Item1);
            Assert.Equal("nas-01|127.0.0.1|head office|1", Column("name || '|' || ip_addr || '|' || description2 || '|' || status", "TS0001"));
            Assert.True(Directory.Exists(Layout.Base + "key/TS0001"));

            // A second POST with the same nas_id updates name and comment in place, so the row
            // count stays at 1.
            Assert.Equal(201, Send("POST", "/key/", Post("TS0001", "nas-01b", "branch")).Item1);
            Assert.Equal("nas-01b|branch", Column("name || '|' || description2", "TS0001"));
            Assert.Equal("1", Layout.Query("SELECT count(*) FROM nasManage"));
        }

        [Fact]
        public void GetDecryptsKeyAWithKeyB()
        {
            Start();
            Send("POST", "/key/", Post("TS0001"));
            // last_access is moved three days back, so the check below shows that the GET rewrote
            // it to the current time.
            Layout.Sql("UPDATE nasManage SET last_access = ?", DateTime.Now.AddDays(-3).ToString());

            Tuple<int, string> answer = Send("GET", "/key/", "{\"nas_id\":\"TS0001\",\"key_b\":\"secretB\"}");

            Assert.Equal(200, answer.Item1);
            Assert.Equal("{\"key_a\":\"disk-key-A\"}", answer.Item2);
            // After a successful GET no file is left in the NAS's key folder.
            Assert.True(DateTime.Parse(Column("last_access", "TS0001")) > DateTime.Now.AddMinutes(-5));
            Assert.Empty(Directory.GetFiles(Layout.Base + "key/TS0001"));
        }

        [Fact]
        public void GetWithAWrongKeyOrAnUnknownNasFails()
        {
            Start();
            Send("POST", "/key/", Post("TS0001"));

            // A wrong key_b answers 503 and also leaves no file behind. An unknown nas_id answers
            // 404.
            Assert.Equal(503, Send("GET", "/key/", "{\"nas_id\":\"TS0001\",\"key_b\":\"wrong\"}").Item1);
            Assert.Empty(Directory.GetFiles(Layout.Base + "key/TS0001"));
            Assert.Equal(404, Send("GET", "/key/", "{\"nas_id\":\"TS0009\",\"key_b\":\"secretB\"}").Item1);
        }

        [Fact]
        public void PutKeyUpdatesKeyCdNameAndComment()
        {
            Start();
            Send("POST", "/key/", Post("TS0001"));

            // key_cd is stored exactly as sent, while the comment is Base64 on the wire and stored
            // decoded.
            string json = "{\"nas_id\":\"TS0001\",\"key_cd\":\"bmV3\",\"nas_name\":\"renamed\",\"comment\":\"" + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("新しいコメント")) + "\"}";
            Assert.Equal(201, Send("PUT", "/key/", json).Item1);

            Assert.Equal("bmV3|renamed|新しいコメント", Column("key_cd || '|' || name || '|' || description2", "TS0001"));
        }

        [Fact]
        public void PutStateSetsNormalForOnAndOffOtherwise()
        {
            Start();
            Send("POST", "/key/", Post("TS0001"));

            // off maps to 3 and upper-case ON maps to 1, so matching on is case-insensitive.
            Assert.Equal(201, Send("PUT", "/state/", "{\"nas_id\":\"TS0001\",\"status\":\"off\"}").Item1);
            Assert.Equal("3", Column("status", "TS0001"));
            Assert.Equal(201, Send("PUT", "/state/", "{\"nas_id\":\"TS0001\",\"status\":\"ON\"}").Item1);
            Assert.Equal("1", Column("status", "TS0001"));
        }

        [Fact]
        public void DeleteRemovesTheRowAndTheKeyFolder()
        {
            Start();
            Send("POST", "/key/", Post("TS0001"));
            Send("POST", "/key/", Post("TS0002"));

            Assert.Equal(409, Send("DELETE", "/key/", "{\"nas_id\":\"TS0001\"}", "127.0.0.2").Item1);
            Assert.Equal("5", Column("status", "TS0001"));
            Assert.Equal(200, Send("DELETE", "/key/", "{\"nas_id\":\"TS0001\"}").Item1);

            // group_concat over the remaining rows gives only TS0002, so just the targeted row was
            // removed.
            Assert.Equal("TS0002", Layout.Query("SELECT group_concat(nas_id) FROM nasManage"));
            Assert.False(Directory.Exists(Layout.Base + "key/TS0001"));
        }

        [Fact]
        public void CheckAnswersWithoutABodyAndOtherRequestsDoNot()
        {
            Start();

            Assert.Equal(200, Send("GET", "/check/", null).Item1);
            // An unknown path answers 404 even when the body looks valid.
            Assert.Equal(404, Send("GET", "/other/", "{\"nas_id\":\"TS0001\"}").Item1);
            // Cut off: Mono's Response.Abort sends an empty answer and closes the connection.
            Assert.Equal("", Send("POST", "/key/", "").Item2);
            // A count of 0 shows the empty POST inserted nothing.
            Assert.Equal("0", Layout.Query("SELECT count(*) FROM nasManage"));
            // A body that is not JSON is cut off too, and the server goes on serving.
            Assert.Equal("", Send("POST", "/key/", "{\"nas_id\":").Item2);
            // Two checks in a row show that the listener still answers after the cut-off requests.
            Assert.Equal(200, Send("GET", "/check/", null).Item1);
            Assert.Equal(200, Send("GET", "/check/", null).Item1);
        }

        [Fact]
        public void AnotherAddressMarksTheNasAsFaultAndIsServedWhenNotBlocked()
        {
            Start();
            Send("POST", "/key/", Post("TS0001"));

            Tuple<int, string> answer = Send("GET", "/key/", "{\"nas_id\":\"TS0001\",\"key_b\":\"secretB\"}", "127.0.0.2");

            Assert.Equal(200, answer.Item1);
            Assert.Equal("5|127.0.0.1|127.0.0.2", Column("status || '|' || ip_addr || '|' || temp_ip_addr", "TS0001"));
        }

        [Fact]
        public void BlockingAnswersConflictThenCutsOffTheFaultyNas()
        {
            Start(isBlocked: true);
            Send("POST", "/key/", Post("TS0001"));
            string get = "{\"nas_id\":\"TS0001\",\"key_b\":\"secretB\"}";

            // With blocking on, the same request answers 409 and sets status 5. After that, even a
            // GET from the registered address is cut off with an empty answer.
            Assert.Equal(409, Send("GET", "/key/", get, "127.0.0.2").Item1);
            Assert.Equal("5", Column("status", "TS0001"));
            Assert.Equal("", Send("GET", "/key/", get).Item2);
        }

        [Fact]
        public void ANotManagedNasIsAlwaysCutOff()
        {
            Start();
            Send("POST", "/key/", Post("TS0001"));
            // Every row gets status 4. A GET and a PUT /state/ are then both cut off, and the PUT
            // does not change the status back.
            Layout.Sql("UPDATE nasManage SET status = 4");

            Assert.Equal("", Send("GET", "/key/", "{\"nas_id\":\"TS0001\",\"key_b\":\"secretB\"}").Item2);
            Assert.Equal("", Send("PUT", "/state/", "{\"nas_id\":\"TS0001\",\"status\":\"on\"}").Item2);
            Assert.Equal("4", Column("status", "TS0001"));
        }

        [Fact]
        public void MoreRequestsAtOnceThanLimitProcessAnswerServiceUnavailable()
        {
            // With limitProcess 1 and eight parallel GETs, at least one must be refused with 503
            // and at least one served with 200. How many of each is not fixed.
            Start(limitProcess: 1);
            Send("POST", "/key/", Post("TS0001"));
            string get = "{\"nas_id\":\"TS0001\",\"key_b\":\"secretB\"}";

            Task<Tuple<int, string>>[] requests = new Task<Tuple<int, string>>[8];
            for (int i = 0; i < requests.Length; i++)
            {
                requests[i] = Task.Run(() => Send("GET", "/key/", get));
            }
            Task.WaitAll(requests);

            Assert.Contains(requests, r => r.Result.Item1 == 503);
            Assert.Contains(requests, r => r.Result.Item1 == 200);
        }
    }
}
