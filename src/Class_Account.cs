using System;

namespace VersionChecking
{
    /// <summary>
    /// Đây là một class account dùng lưu trữ thông tin của một account bất kì.
    /// password: mật khẩu của tài khoản, được mã hóa bằng md5 khi kiểm tra đăng nhập.
    /// username:thông tin lưu username
    /// FullName: họ tên của đại diện tài khoản.
    /// GroupID: Mã nhóm quyền của tài khoản
    /// GroupName: Tên nhóm quyền tương ứng
    /// UseModule: tài khoản này bật tắt bật tắt quyền truy cập vào module nào
    /// RememberAccount: có lưu tài khoản này lại để hệ thống dễ sử dụng hay không
    /// 
    /// </summary>
    [Serializable]
    public class Class_Account
    {
        /// <summary>
        /// The Username. 
        /// </summary>
        public String Username { get; set; }

        /// <summary>
        /// The Password.
        /// </summary>
        public String Password { get; set; }
        
        /// <summary>
        /// The FullName.
        /// </summary>
        public String FullName { get; set; }

        /// <summary>
        /// The EmployeeID.
        /// </summary>
        public String EmployeeID{ get; set; }

        /// <summary>
        /// The GroupID.
        /// </summary>
        public String GroupID { get; set; }

        /// <summary>
        /// The GroupName.
        /// </summary>
        public String GroupName { get; set; }

        /// <summary>
        /// The UseModule.
        /// </summary>
        public bool UseModule { get; set; }

        /// <summary>
        /// The RememberAccount.
        /// </summary>
        public bool RememberAccount { get; set; }

        /// <summary>
        /// AutomatedLogin.
        /// </summary>
        public bool AutomatedLogin { get; set; }
    }
}
