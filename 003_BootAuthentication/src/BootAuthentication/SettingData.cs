/*
 * Holds the blocking flag that the HTTPS server loads from XML at startup.
 */
namespace BootAuthentication
{
    /// <summary>
    /// 設定データクラス
    /// </summary>
    public class SettingData
    {
        public bool isBlocked { get; set; }
    }
}
