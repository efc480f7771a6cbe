using System.Windows.Forms;

namespace VersionChecking
{
    public static class CLogger
    {
        #region Init Logger
        public static readonly log4net.ILog Logger_UserInterface = log4net.LogManager.GetLogger("UserInterface");
        public static readonly log4net.ILog Logger_Database = log4net.LogManager.GetLogger("Database");
        public static readonly log4net.ILog Logger_Process = log4net.LogManager.GetLogger("Process");
        public static readonly log4net.ILog Logger_Output = log4net.LogManager.GetLogger("Output");
        public static readonly log4net.ILog Logger_Input = log4net.LogManager.GetLogger("Input");
        #endregion
        /// <summary>
        /// Static field initializers run before this body, so the five loggers are fetched before
        /// any configuration exists; log4net applies the later configuration to them anyway.
        /// </summary>
        static CLogger()
        {
            // Adds a console appender on the root first, then applies the XML settings from the
            // application config file on top.
            log4net.Config.BasicConfigurator.Configure();
            log4net.Config.XmlConfigurator.Configure();
        }
        #region Class Variables
        //Giai thich Status
        //INFO-***: Chi bao thong tin luu vet cua chuong trinh (Loai Thong Bao hoac Hoi Thoai)
        //DEBUG-***: Chi bao chi tiet cua chuong trinh chay (Loai Xem Chi Tiet)
        //ERROR-***: Loi cua Chuong trinh (Loai Canh Bao)
        public static string[,] INFO =
        {
            { "000", "INFO-000", "Begin application!" },
            { "001", "INFO-001", "Init Interface" },
            { "002", "INFO-002", "Finish Interface" },
            { "003", "INFO-003", "Init Load tempDatabase" },
            { "004", "INFO-004", "Finish load tempDatabase" }
        };
        /// <summary>
        /// Each row is {code, tag, text} and column 1 is the tag, so DEBUG[1, 1] gives "DEBUG-001".
        /// </summary>
        public static string[,] DEBUG =
        {
            { "000", "DEBUG-000", "Cannot read tep ket noi!" },
            { "001", "DEBUG-001", "Cannot read tep he thong!" }
        };
        public static string[,] ERROR =
        {
            { "000", "ERROR-000", "Cannot open form" },
            { "001", "ERROR-001", "Cannot load" },
            { "002", "ERROR-002", "Cannot load print" },
            { "003", "ERROR-003", "Cannot process" }
        };
        #endregion
    }
}
