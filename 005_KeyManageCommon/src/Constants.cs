namespace KeyManageCommon
{
    /// <summary>
    /// Key names used at the start of each settings.txt line.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// LIMIT_PROCESS文字
        /// </summary>
        public static readonly string LIMIT_PROCESS = "limitProcess";

        /// <summary>
        /// PORT_NUMBER文字
        /// </summary>
        public static readonly string PORT_NUMBER = "portNumber";

        /// <summary>
        /// SERVICE_NAME文字
        /// </summary>
        public static readonly string SERVICE_NAME = "serviceName";



    }
}
