/*
 * Runs login checks against the launcher database and saves or loads serializable objects as
 * binary files. Database holds a connection string obtained through StringConnectServerVEMIS from
 * the launcher connection file, plus a connection and a command that each check replaces. Each
 * DatabaseForLogin method calls ConnectDatabase, which only builds a fresh unopened connection,
 * then creates a command on it, opens it, runs one stored procedure in VEMIS_Launcher, reads the
 * rows and closes it. Exceptions raised while querying become false or -1, so a database error
 * reads the same as a negative answer. DatabaseTransport writes objects with BinaryFormatter and
 * reads them back.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using ConnectServerVEMIS;
using System.Windows.Forms;

namespace VersionChecking
{
    public class Database
    {
        /// <summary>
        /// String kết nối tới server
        /// </summary>
        private string strConnect;
        public string StringConnect
        {
            get { return strConnect; }
            set { strConnect = value; }
        }

        /// <summary>
        /// Connection của chương trình
        /// </summary>
        private SqlConnection con;
        public SqlConnection Con
        {
            get { return con; }
            set { con = value; }
        }

        /// <summary>
        /// Command SQL của chương trình
        /// </summary>
        private SqlCommand com;
        public SqlCommand Com
        {
            get { return com; }
            set { com = value; }
        }


        /// <summary>
        /// Constructor của lớp Database
        /// </summary>
        public Database()
        {
            // These first objects are replaced by ConnectDatabase and CreateCommand in every
            // check; only the connection string set below carries over.
            this.Con = new System.Data.SqlClient.SqlConnection();
            this.Com = new System.Data.SqlClient.SqlCommand();

            // Every instance points at the launcher connection file, whichever module creates it.
            StringConnectServerVEMIS objStrConnectServerVEMIS = new StringConnectServerVEMIS(DEFINE_VERSION.FILE_VEMIS_LAUNCHER);
            this.StringConnect = objStrConnectServerVEMIS.StringConnect;
        }

        public bool ConnectDatabase()
        {
            try
            {
                // A new, closed connection is made on each call instead of reusing Con; nothing is
                // opened here, so true only means the connection string was assigned.
                this.Con = new SqlConnection();
                this.Con.ConnectionString = this.StringConnect;
                return true;
            }
            catch (SqlException)
            {
                return false;
            }
        }

        public void DisconnectDatabase()
        {
            // Closing an already closed SqlConnection does nothing, so the checks may call this
            // after closing through Com.Connection.
            this.Con.Close();
        }
    }
    class DatabaseForLogin : Database
    {
        public DatabaseForLogin()
            : base()
        {
        }
        public bool CheckAccountExists(String _Username)
        {
            // Starts true and is cleared when no row carries a non-empty Username or when any step
            // throws.
            bool result = true;

            if (this.ConnectDatabase())
            {
                try
                {
                    this.Com = this.Con.CreateCommand();
                    // The username goes in as a parameter, and a null username is sent as an empty
                    // string.
                    this.Com.CommandText = "exec VEMIS_Launcher.dbo.CheckAccountExists @Username;";
                    this.Com.Parameters.AddWithValue("@Username", _Username ?? "");
                    this.Com.Connection.Open();
                    SqlDataReader _dr = this.Com.ExecuteReader();
                    int count = 0;
                    while (_dr.Read())
                    {
                        // Rows with an empty Username are not counted, so a procedure that returns
                        // only blank rows reads as no account.
                        if (_dr["Username"].ToString() != "")
                            count++;
                    }
                    if (count == 0)
                        result = false;

                    this.Com.Connection.Close();
                    this.DisconnectDatabase();
                }
                catch
                {
                    result = false;
                    this.DisconnectDatabase();
                }
            }
            else
                result = false;
            return result;
        }
        public bool CheckAccountWrongPassword(Class_Account _Account)
        {
            // Ends true only when GetAccount returns a row for the username and hashed password,
            // meaning the credentials matched; no row, no connection or any error gives false.
            bool result = true;
            if (this.ConnectDatabase())
            {
                try
                {
                    string _TempPassword = "";
                    Class_MD5 _md5 = new Class_MD5();
                    // The password is sent in hashed form, 32 lowercase hex characters from
                    // Class_MD5; a null Password makes GetBytes throw, which ends as false.
                    _TempPassword = _md5.MD5(_Account.Password);

                    this.Com = this.Con.CreateCommand();
                    this.Com.CommandText = "exec VEMIS_Launcher.dbo.GetAccount @Username, @Password;";
                    this.Com.Parameters.AddWithValue("@Username", _Account.Username ?? "");
                    this.Com.Parameters.AddWithValue("@Password", _TempPassword);
                    this.Com.Connection.Open();
                    SqlDataReader _dr = this.Com.ExecuteReader();
                    int count = 0;
                    while (_dr.Read())
                    {
                        if (_dr["Username"].ToString() != "")
                        {
                            count++;
                            // FullName is written onto the caller's account object, from the last
                            // matching row if several come back.
                            _Account.FullName = _dr["FullName"].ToString();
                        }
                    }
                    if (count == 0)
                        result = false;

                    this.Com.Connection.Close();
                    this.DisconnectDatabase();
                }
                catch
                {
                    result = false;
                    this.DisconnectDatabase();
                }
            }
            else
                result = false;
            return result;
        }
        
        public int CheckGroupAccount(Class_Account _Account)
        {
            //Tra ve gia tri = -1 nguoi dung khong hop le
            //Tra ve gia tri = 0 nguoi dung Nhan vien
            //Tra ve gia tri = 1 nguoi dung System Admin

            int result = -1; 
            
            if (this.ConnectDatabase())
            {
                try
                {
                    this.Com = this.Con.CreateCommand();
                    this.Com.CommandText = "exec VEMIS_Launcher.dbo.GetAccountGroup @Username;";
                    this.Com.Parameters.AddWithValue("@Username", _Account.Username ?? "");
                    this.Com.Connection.Open();
                    SqlDataReader _dr = this.Com.ExecuteReader();
                    while (_dr.Read())
                    {
                        // Each row overwrites the result, so the last row decides it: with rows
                        // "SA" then "XX" the result is -1 while GroupID and GroupName still hold
                        // the SA row's values. Matching is exact and case-sensitive.
                        if (_dr["GroupID"].ToString() == "NU")
                        {
                            result = 0;
                            _Account.GroupID = _dr["GroupID"].ToString();
                            _Account.GroupName = _dr["GroupName"].ToString();
                        }
                        else if (_dr["GroupID"].ToString() == "SA")
                        {
                            result = 1;
                            _Account.GroupID = _dr["GroupID"].ToString();
                            _Account.GroupName = _dr["GroupName"].ToString();
                        }
                        else
                            result = -1;
                    }
                    this.Com.Connection.Close();
                    this.DisconnectDatabase();
                }
                catch
                {
                    result = -1;
                    this.DisconnectDatabase();
                }
            }
            else
                result = -1;
            
            return result;
        }

        /// <summary>
        /// Kiem tra quyen su dung phan he tuong ung cua tai khoan
        /// </summary>
        /// <param name="_Username"></param>
        /// <param name="_Module_Name"></param>
        /// <returns></returns>
        public bool CheckAccountACL(String _Username,string _Module_Name)
        {
            // Stays false when the connection cannot be set up as well as when no row matches.
            bool result = false;

            if (this.ConnectDatabase())
            {
                try
                {
                    this.Com = this.Con.CreateCommand();
                    this.Com.CommandText = "exec VEMIS_Launcher.dbo.ListUserSystemACL @Username;";
                    this.Com.Parameters.AddWithValue("@Username", _Username ?? "");
                    this.Com.Connection.Open();
                    SqlDataReader _dr = this.Com.ExecuteReader();
                    while (_dr.Read())
                    {
                        // String.Equals is ordinal and case-sensitive, so "vemis_student" does not
                        // match "VEMIS_Student"; the loop stops at the first match.
                        if (_dr["SystemName"].ToString().Equals(_Module_Name))
                        {
                            result=true;
                            break;
                        }
                    }

                    this.Com.Connection.Close();
                    this.DisconnectDatabase();
                }
                catch
                {
                    result = false;
                    this.DisconnectDatabase();
                }
            }
            return result;
        }
    }

    class DatabaseTransport
    {
        public bool ObjectToFile(object _Object, String _FileName)
        {
            try
            {
                // The object is serialized into memory before the file is opened, so a
                // serialization failure, such as a type not marked Serializable, leaves any
                // existing file untouched; FileMode.Create then creates or overwrites it.
                MemoryStream f_Memory = new MemoryStream();
                BinaryFormatter f_Format = new BinaryFormatter();
                f_Format.Serialize(f_Memory, _Object);
                byte[] f_MemoryArray = f_Memory.ToArray();
                FileStream f_FileStream = new FileStream(_FileName, FileMode.Create, FileAccess.Write);
                f_FileStream.Write(f_MemoryArray, 0, f_MemoryArray.Length);
                f_FileStream.Close();
                f_Memory.Close();
                f_Memory.Dispose();
                f_Memory = null;
                f_MemoryArray = null;

                return true;
            }
            catch (Exception ee)
            {   
                // Failures show the full exception text in a message box and return false.
                MessageBox.Show(ee.ToString());
            }
            return false;
        }
        public object FileToObject(String _FileName)
        {
            try
            {
                // Reads the whole file into a byte array sized by its length, then deserializes
                // from memory; the caller must cast the result to the saved type, such as
                // Class_Account.
                FileStream f_FileStream = new FileStream(_FileName, FileMode.Open, FileAccess.Read);
                BinaryReader BReader = new BinaryReader(f_FileStream);
                long length = new FileInfo(_FileName).Length;
                byte[] f_MemoryArray = BReader.ReadBytes((int)length);
                f_FileStream.Close();
                f_FileStream.Dispose();
                f_FileStream = null;
                BReader.Close();

                MemoryStream f_Memory = new MemoryStream(f_MemoryArray);
                BinaryFormatter f_Format = new BinaryFormatter();
                f_Memory.Position = 0;
                return f_Format.Deserialize(f_Memory);
            }
            catch (Exception e)
            {
                // Errors only go to the console and null is returned, so a missing file and an
                // unreadable one look the same to the caller.
                Console.WriteLine("Exception caught in process: {0}", e.ToString());
            }
            return null;
        }
    }
}
