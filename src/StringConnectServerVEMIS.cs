using System.IO;
using VersionChecking;

namespace ConnectServerVEMIS
{
    /// <summary>
    /// Chuỗi kết nối tới một CSDL, đọc từ tệp kết nối trong DEFINE_VERSION.FOLDER (văn bản thuần).
    /// Không có tệp thì chuỗi rỗng.
    /// </summary>
    public class StringConnectServerVEMIS
    {
        public string StringConnect { get; private set; }

        public StringConnectServerVEMIS(string fileName)
        {
            string path = DEFINE_VERSION.FOLDER + fileName;
            StringConnect = File.Exists(path) ? File.ReadAllText(path).Trim() : "";
        }
    }
}
