/*
 * Checks whether the calling module's assembly version matches the version recorded in its
 * database, and asks the user whether to go on when they differ. Each module has four constants:
 * display text, a name, a connection file name and a short string ID, and the ID is the key that
 * ties them together. CheckCompatibility takes an ID and reads the caller's assembly name and
 * version. GetDatabaseVersion then maps the ID to a connection file through GetConnectionFilename,
 * queries the Version table and returns the highest version found, while GetDatabaseName supplies
 * the name for the message.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using ConnectServerVEMIS;
using System.Reflection;
using System.Security.Permissions;
using System.Data;
using System.Resources;

namespace VersionChecking
{
    public static class DEFINE_VERSION
    {
        public const string __NULL = "";
        /// <summary>
        /// Matches none of the module IDs below, so both ID switches return an empty string for it.
        /// </summary>
        public const string ID_NULL_DATABASE = "-1";
        #region constant default database
        /// <summary>
        /// Named SQL Server instance on the local machine, written server\instance; the verbatim
        /// string keeps the backslash literal.
        /// </summary>
        public const string DEFAULT_SQL_INSTANCE = @"(local)\SQLEXPRESS";
        #endregion

        #region constant module VEMIS_Launcher
        public const string __FileLBJ = "Login.obj";
        public const string TEXT_VEMIS_LAUNCHER = "Phân quyền (V.EMIS.Launcher)";
        public const string NAME_VEMIS_LAUNCHER = "VEMIS_Launcher";
        /// <summary>
        /// The Database constructor also uses this connection file, so every login check goes to
        /// the launcher database whatever module is running.
        /// </summary>
        public const string FILE_VEMIS_LAUNCHER = "Con_VEMIS_Launcher.obj";
        /// <summary>
        /// IDs are strings matched exactly in the switches below: digits 0 to 8 for V.EMIS modules
        /// and lower-case letters a to d for BD.EMIS ones, so "A" matches nothing.
        /// </summary>
        public const string ID_VEMIS_LAUNCHER = "0";
        #endregion
        #region constant module VEMIS_Common
        public const string TEXT_VEMIS_COMMON = "Hệ thống(V.EMIS.System)";
        public const string NAME_VEMIS_COMMON = "VEMIS_Common";
        public const string FILE_VEMIS_COMMON = "Con_VEMIS_Common.obj";
        public const string ID_VEMIS_COMMON = "1";
        #endregion
        #region constant module VEMIS_Student
        public const string TEXT_VEMIS_STUDENT = "Quản lý học sinh (V.EMIS.Student)";
        public const string NAME_VEMIS_STUDENT = "VEMIS_Student";
        public const string FILE_VEMIS_STUDENT = "Con_VEMIS_Student.obj";
        public const string ID_VEMIS_STUDENT = "2";
        #endregion
        #region constant module VEMIS_Marks
        public const string TEXT_VEMIS_MARKS = "Quản lý sổ điểm (V.EMIS.Marks)";
        public const string NAME_VEMIS_MARKS = "VEMIS_Student";
        public const string FILE_VEMIS_MARKS = "Con_VEMIS_Student.obj";
        public const string ID_VEMIS_MARKS = "3";
        #endregion
        #region constant module VEMIS_FinanceAsset
        public const string TEXT_VEMIS_FINANCEASSET = "Tài chính - Tài sản (V.EMIS.Finance&Asset)";
        public const string NAME_VEMIS_FINANCEASSET = "VEMIS_FinanceAsset";
        public const string FILE_VEMIS_FINANCEASSET = "Con_VEMIS_FinanceAsset.obj";
        public const string ID_VEMIS_FINANCEASSET = "4";
        #endregion
        #region constant module VEMIS_Library
        public const string TEXT_VEMIS_LIBRARY = "Quản lý thư viện (V.EMIS.Library)";
        public const string NAME_VEMIS_LIBRARY = "VEMIS_Library";
        public const string FILE_VEMIS_LIBRARY = "Con_VEMIS_Library.obj";
        public const string ID_VEMIS_LIBRARY = "5";
        #endregion
        #region constant module VEMIS_Equipment
        public const string TEXT_VEMIS_EQUIPMENT = "Quản lý thiết bị (V.EMIS.Equipment)";
        public const string NAME_VEMIS_EQUIPMENT = "VEMIS_Equipment";
        public const string FILE_VEMIS_EQUIPMENT = "Con_VEMIS_Equipment.obj";
        public const string ID_VEMIS_EQUIPMENT = "6";
        #endregion
        #region constant module VEMIS_Teaching
        public const string TEXT_VEMIS_TEACHING = "Thời khóa biểu và theo dõi công tác (V.EMIS.Teaching)";
        public const string NAME_VEMIS_TEACHING = "VEMIS_Teaching";
        public const string FILE_VEMIS_TEACHING = "Con_VEMIS_Teaching.obj";
        public const string ID_VEMIS_TEACHING = "7";
        #endregion
        #region constant module VEMIS_MnE
        public const string TEXT_VEMIS_MnE = "Theo dõi đánh giá (V.EMIS.M&E)";
        public const string NAME_VEMIS_MnE = "VEMIS_MnE";
        public const string FILE_VEMIS_MnE = "Con_VEMIS_MnE.obj";
        public const string ID_VEMIS_MnE = "8";
        #endregion
        #region constant module BDEMIS_Common
        public const string TEXT_BDEMIS_COMMON = "Hệ thống(BD.EMIS.System)";
        public const string NAME_BDEMIS_COMMON = "BDEMIS_Common";
        public const string FILE_BDEMIS_COMMON = "Con_BDEMIS_Common.obj";
        public const string ID_BDEMIS_COMMON = "a";
        #endregion
        #region constant module BDEMIS_Student
        public const string TEXT_BDEMIS_STUDENT = "Quản lý học sinh cấp Phòng/Sở(BD.EMIS.Student)";
        public const string NAME_BDEMIS_STUDENT = "BDEMIS_Student";
        public const string FILE_BDEMIS_STUDENT = "Con_BDEMIS_Student.obj";
        public const string ID_BDEMIS_STUDENT = "b";
        #endregion
        #region constant module BDEMIS_FinanceAsset
        public const string TEXT_BDEMIS_FINANCEASSET = "Tài chính - Tài sản (BD.EMIS.Finance&Asset)";
        public const string NAME_BDEMIS_FINANCEASSET = "BDEMIS_FinanceAsset";
        public const string FILE_BDEMIS_FINANCEASSET = "Con_BDEMIS_FinanceAsset.obj";
        public const string ID_BDEMIS_FINANCEASSET = "c";
        #endregion
        #region constant module BDEMIS_Inspection
        public const string TEXT_BDEMIS_INSPECTION = "Quản lý công tác thanh tra (V.EMIS.Inspection)";
        public const string NAME_BDEMIS_INSPECTION = "VEMIS_Inspection";
        public const string FILE_BDEMIS_INSPECTION = "Con_BDEMIS_Inspection.obj";
        public const string ID_BDEMIS_INSPECTION = "d";
        #endregion

        public static bool CheckCompatibility(string strDatabaseID)
        {
            // GetCallingAssembly gives the assembly of the method that called CheckCompatibility,
            // so the version checked is that of the module making the call, not of this library.
            Assembly CallingAssembly = Assembly.GetCallingAssembly();
            string strModuleVersion=GetModuleVersion(CallingAssembly);
            
            #region module version checking
            int lastIndexOf = strModuleVersion.LastIndexOf('.');
            //Remove the 'revision' on module version
            string valueModuleVersion = strModuleVersion.Substring(0, lastIndexOf);
            string moduleName=GetModuleName(CallingAssembly);
            // The warning collects lines for the dialog: module name and trimmed version first,
            // then database name and version, then one advice line.
            string strWarning = "\nPhân hệ " + moduleName + ":\t version " + valueModuleVersion+"\n";
            Version moduleVersion = new Version(valueModuleVersion);
            #endregion

            #region database version checking
            string databaseVersion = GetDatabaseVersion(strDatabaseID);
            // Every null return from GetDatabaseVersion has already shown its own message, so this
            // stops without a second dialog.
            if (databaseVersion == null)
                return false;
            // The string is either the default "1.0.0" or a row value that passed
            // Version.TryParse, so this constructor gets a parseable value.
            Version CSDL_Version = new Version(databaseVersion);
            string databaseName = GetDatabaseName(strDatabaseID);
            strWarning += "CSDL " + databaseName + ":\t version " + databaseVersion+"\n";
            #endregion

            // Positive means the module is newer than the database, negative means the database is
            // newer; each picks a different advice line below.
            int versionComparison = moduleVersion.CompareTo(CSDL_Version);
            string _Caption = "Version của phân hệ và CSDL tương ứng khác nhau.\nBạn muốn tiếp tục chạy chương trình?";
            if (versionComparison != 0)
            {
                if (versionComparison > 0)
                {
                    strWarning += "CSDL cũ hơn chương trình. Bạn cần cập nhật CSDL cho tương thích với những tính năng mới có trong phiên bản này của phân hệ chương trình.\n";
                }
                else
                {
                    strWarning += "Chương trình cũ hơn CSDL. Bạn cần cập nhật phân hệ chương trình với những tính năng mới và ổn định hơn phiên bản hiện tại.\n";
                }
                // The dialog gets a title, the question and the warning text with both names and
                // versions; only DialogResult.Yes lets the caller continue, any other result
                // returns false.
                MessageBoxStyle.MessageBoxStyle_YesNo popupMes = new MessageBoxStyle.MessageBoxStyle_YesNo("Thông báo",_Caption,strWarning);
                popupMes.ShowDialog();
                DialogResult ret = popupMes.DialogResult;
                if (ret == DialogResult.Yes)
                {
                    return true;
                }
                else
                    return false;
            }
            // Equal versions reach here and return true without showing anything.
            return true;
        }

        private static String GetModuleVersion(Assembly asModule)
        {
            // Version.ToString() with no argument joins each defined component with dots;
            // CheckCompatibility then drops the last one.
            return asModule.GetName().Version.ToString();
        }
        private static string GetModuleName(Assembly asModule)
        {
            // Only the simple assembly name, without version or culture, appears in the warning.
            return asModule.GetName().Name;
        }
        /// <summary>
        /// Hàm lấy tên CSDL tương ứng
        /// </summary>
        /// <param name="strDatabaseID"></param>
        /// <returns></returns>
        private static string GetDatabaseName(string strDatabaseID)
        {
            // Maps an ID to the database name shown in the warning; an ID with no case, such as
            // ID_NULL_DATABASE, keeps this starting value.
            string strDatabaseName = "";
            // A switch on a string compares ordinally and case-sensitively, and a null ID matches
            // no case.
            switch (strDatabaseID)
            {
                case DEFINE_VERSION.ID_VEMIS_LAUNCHER:
                    strDatabaseName = DEFINE_VERSION.NAME_VEMIS_LAUNCHER;
                    break;
                case DEFINE_VERSION.ID_VEMIS_COMMON:
                    strDatabaseName = DEFINE_VERSION.NAME_VEMIS_COMMON;
                    break;
                case DEFINE_VERSION.ID_VEMIS_STUDENT:
                    strDatabaseName = DEFINE_VERSION.NAME_VEMIS_STUDENT;
                    break;
                case DEFINE_VERSION.ID_VEMIS_MARKS:
                    strDatabaseName = DEFINE_VERSION.NAME_VEMIS_STUDENT;
                    break;
                case DEFINE_VERSION.ID_VEMIS_FINANCEASSET:
                    strDatabaseName = DEFINE_VERSION.NAME_VEMIS_FINANCEASSET;
                    break;
                case DEFINE_VERSION.ID_VEMIS_LIBRARY:
                    strDatabaseName = DEFINE_VERSION.NAME_VEMIS_LIBRARY;
                    break;
                case DEFINE_VERSION.ID_VEMIS_EQUIPMENT:
                    strDatabaseName = DEFINE_VERSION.NAME_VEMIS_EQUIPMENT;
                    break;
                case DEFINE_VERSION.ID_VEMIS_TEACHING:
                    strDatabaseName = DEFINE_VERSION.NAME_VEMIS_TEACHING;
                    break;
                case DEFINE_VERSION.ID_VEMIS_MnE:
                    strDatabaseName = DEFINE_VERSION.NAME_VEMIS_MnE;
                    break;
                case DEFINE_VERSION.ID_BDEMIS_COMMON:
                    strDatabaseName = DEFINE_VERSION.NAME_BDEMIS_COMMON;
                    break;
                case DEFINE_VERSION.ID_BDEMIS_STUDENT:
                    strDatabaseName = DEFINE_VERSION.NAME_BDEMIS_STUDENT;
                    break;
                case DEFINE_VERSION.ID_BDEMIS_FINANCEASSET:
                    strDatabaseName = DEFINE_VERSION.NAME_BDEMIS_FINANCEASSET;
                    break;
                case DEFINE_VERSION.ID_BDEMIS_INSPECTION:
                    strDatabaseName = DEFINE_VERSION.NAME_BDEMIS_INSPECTION;
                    break;
            }
            return strDatabaseName;
        }

        /// <summary>
        /// Hàm lấy tên file kết nối
        /// </summary>
        /// <param name="strDatabaseID"></param>
        /// <returns></returns>
        private static string GetConnectionFilename(string strDatabaseID)
        {
            // Same ID mapping as GetDatabaseName but to the connection file that
            // GetDatabaseVersion passes to StringConnectServerVEMIS; the two switches must stay in
            // step when a module ID is added.
            string connectionFilename = "";
            switch (strDatabaseID)
            {
                case DEFINE_VERSION.ID_VEMIS_LAUNCHER:
                    connectionFilename = DEFINE_VERSION.FILE_VEMIS_LAUNCHER;
                    break;
                case DEFINE_VERSION.ID_VEMIS_COMMON:
                    connectionFilename = DEFINE_VERSION.FILE_VEMIS_COMMON;
                    break;
                case DEFINE_VERSION.ID_VEMIS_STUDENT:
                    connectionFilename = DEFINE_VERSION.FILE_VEMIS_STUDENT;
                    break;
                case DEFINE_VERSION.ID_VEMIS_MARKS:
                    connectionFilename = DEFINE_VERSION.FILE_VEMIS_STUDENT;
                    break;
                case DEFINE_VERSION.ID_VEMIS_FINANCEASSET:
                    connectionFilename = DEFINE_VERSION.FILE_VEMIS_FINANCEASSET;
                    break;
                case DEFINE_VERSION.ID_VEMIS_LIBRARY:
                    connectionFilename = DEFINE_VERSION.FILE_VEMIS_LIBRARY;
                    break;
                case DEFINE_VERSION.ID_VEMIS_EQUIPMENT:
                    connectionFilename = DEFINE_VERSION.FILE_VEMIS_EQUIPMENT;
                    break;
                case DEFINE_VERSION.ID_VEMIS_TEACHING:
                    connectionFilename = DEFINE_VERSION.FILE_VEMIS_TEACHING;
                    break;
                case DEFINE_VERSION.ID_VEMIS_MnE:
                    connectionFilename = DEFINE_VERSION.FILE_VEMIS_MnE;
                    break;
                case DEFINE_VERSION.ID_BDEMIS_COMMON:
                    connectionFilename = DEFINE_VERSION.FILE_BDEMIS_COMMON;
                    break;
                case DEFINE_VERSION.ID_BDEMIS_STUDENT:
                    connectionFilename = DEFINE_VERSION.FILE_BDEMIS_STUDENT;
                    break;
                case DEFINE_VERSION.ID_BDEMIS_FINANCEASSET:
                    connectionFilename = DEFINE_VERSION.FILE_BDEMIS_FINANCEASSET;
                    break;
                case DEFINE_VERSION.ID_BDEMIS_INSPECTION:
                    connectionFilename = DEFINE_VERSION.FILE_BDEMIS_INSPECTION;
                    break;
            }
            return connectionFilename;
        }

        /// <summary>
        /// Hàm lấy database version  tương ứng
        /// </summary>
        /// <param name="strDatabaseID"></param>
        /// <returns></returns>
        private static string GetDatabaseVersion(string strDatabaseID)
        {
            // Declared outside the try so the catch block can close a connection that was created
            // before the failure.
            SqlConnection DB = null;
            try
            {
                // Starting value and floor: only rows strictly newer than it replace it, so rows
                // all at or below 1.0.0 also yield "1.0.0".
                string result = "1.0.0";
                string connectionFilename = GetConnectionFilename(strDatabaseID);
                // The connection string comes from StringConnectServerVEMIS for the module's
                // connection file.
                string strConnectCSDL = new StringConnectServerVEMIS(connectionFilename).StringConnect;
                DB = new SqlConnection(strConnectCSDL);
                #region select distinct version from database
                string sqlGetDatabaseVersion = "Select * from Version";
                DataTable dtbl_DBVersion = new DataTable("LOADDATA");
                SqlDataAdapter adapter = new SqlDataAdapter(sqlGetDatabaseVersion, DB);
                #endregion

                DB.Open();
                if (DB.State != ConnectionState.Open)
                {
                    MessageBox.Show("Không kết nối được CSDL tương ứng của chương trình");
                    return null;
                }
                // Because the connection was opened beforehand, Fill leaves it open, which is why
                // Close follows right after; no connection is held while the rows are compared.
                adapter.Fill(dtbl_DBVersion);
                DB.Close();
                if (dtbl_DBVersion.Rows.Count > 0)
                {
                    for (int i = 0; i < dtbl_DBVersion.Rows.Count; i++)
                    {
                        // A table without a Version column makes this indexer throw, which ends in
                        // the catch block and returns null.
                        string valueVer=dtbl_DBVersion.Rows[i]["Version"].ToString();
                        Version parsedVer;
                        // Compares as numbers, not text: with rows "1.2.0", "1.10.1" and "abc",
                        // "abc" is skipped and the result is "1.10.1" because minor part 10 is
                        // greater than 2.
                        if (Version.TryParse(valueVer, out parsedVer) && parsedVer.CompareTo(new Version(result)) > 0)
                            //Lưu version mới nhất
                            result = valueVer;
                    }
                }
                //Nếu dtbl_DBVersion.Rows.Count==0 thì lấy giá trị mặc định " 1.0.0"
                return result;
            }
            catch (Exception)
            {
                // Any failure, from building the connection string to reading rows, closes the
                // connection if one was created, shows the error dialog and returns null, so
                // CheckCompatibility returns false.
                if (DB != null)
                    DB.Close();
                MessageBoxStyle.MessageBoxStyle_Ok fPOPMessage = new MessageBoxStyle.MessageBoxStyle_Ok("Lỗi", "Không tìm thấy version của CSDL", "Hãy kiểm tra lại kết nối tới máy chủ CSDL hoặc cập nhật CSDL trước khi chạy chương trình.");
                fPOPMessage.ShowDialog();
                return null;
            }
        }
        /// <summary>
        /// Thư mục lưu chứa
        /// </summary>
        public static string FOLDER = System.Environment.GetEnvironmentVariable("temp")+"\\";
    }

}
