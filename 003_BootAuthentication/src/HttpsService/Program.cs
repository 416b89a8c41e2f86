using System.ServiceProcess;

namespace HttpsService
{
    static class Program
    {
        /// <summary>
        /// サービスのメイン エントリ ポイントです。
        /// </summary>
        static void Main()
        {
            // ログ設定は httpsService.exe.config の log4net セクションから読む
            log4net.Config.XmlConfigurator.Configure();
            ServiceBase.Run(new ServiceBase[] { new AuthenticationService() });
        }
    }
}
