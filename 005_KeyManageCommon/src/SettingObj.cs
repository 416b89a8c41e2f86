/*
 * Holds the three values that SettingUtil reads from and writes to settings.txt.
 */
namespace KeyManageCommon
{
    public class SettingObj
    {
        public int LimitProcess { get; set; }
        public int PortNumber { get; set; }
        public string HttpsServiceName { get; set; }
    }
}
