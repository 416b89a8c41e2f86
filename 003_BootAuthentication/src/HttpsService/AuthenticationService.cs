/*
 * Runs the authentication server as a Windows service. OnStart launches the server's blocking
 * Start on its own thread so that the start call returns, and OnStop asks that same Server
 * instance to stop.
 */
using System.ServiceProcess;
using System.Threading;

namespace HttpsService
{
    /// <summary>
    /// 認証サーバをWindowsサービスとして起動・停止する
    /// </summary>
    public class AuthenticationService : ServiceBase
    {
        // インストーラが登録するサービス名
        public const string SERVICE_NAME = "Contoso Authentication Service";

        private Server server = new Server();

        public AuthenticationService()
        {
            ServiceName = SERVICE_NAME;
        }

        protected override void OnStart(string[] args)
        {
            // Server.Start は待ち受け中は戻らないため、専用のスレッドで動かす
            Thread thread = new Thread(server.Start);
            // A background thread does not keep the process alive after the service stops.
            thread.IsBackground = true;
            thread.Start();
        }

        protected override void OnStop()
        {
            server.Stop();
        }
    }
}
