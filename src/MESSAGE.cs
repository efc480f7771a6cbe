/*
 * Holds the user-facing Vietnamese strings as constants, grouped into general notices,
 * system-settings prompts, login feedback and data-update results. The login form reads the login
 * group and the allowed-character set. That set holds only digits, underscore and lowercase ASCII
 * letters, so uppercase letters, spaces and accented letters fail the character check.
 */
namespace VersionChecking
{

    public static class MESSAGE
    {
#region Giá trị thông báo
        #region Code From Develope
        //Thông báo chung
        public const string __MS_ThongBao = "Thông báo";
        //Giao diện cấu hình tham số hệ thống
        public const string __MS_001 = "Thiết lập tham số hệ thống";
        public const string __MS_002 = "Bạn cần phải thiết lập thông tin cho hệ thống? \n Các thiệt lập sẽ ở trạng thái ban đầu, dữ liệu sẽ được cập nhật mới nhất";
        public const string __MS_003 = "QuayLai";

        //Đăng nhập
        public const string __REFERENCE_USERNAME_PASSWORD = "0123456789_qwertyuiopasdfghjklzxcvbnm";
        /// <summary>
        /// The login form shows these in its message label, one per failed check, in the order
        /// LOGIN runs them: empty name, empty password, bad characters, unknown account, wrong
        /// password.
        /// </summary>
        public const string __USERNAME_NULL = "Chưa nhập tài khoản";
        public const string __PASSWORD_NULL = "Chưa nhập mật khẩu";
        public const string __USERNAME_IS_NOT_REFERENCE = "Tài khoản không được chứa ký tự đặc biệt và viết không dấu";
        public const string __PASSWORD_IS_NOT_REFERENCE = "Mật khẩu không được chứa ký tự đặc biệt và viết không dấu";
        public const string __ACCOUNT_IS_NOT_EXISTS = "Tài khoản này không tồn tại";
        public const string __ACCOUNT_IS_WRONG_PASSWORD = "Sai mật khẩu";
        public const string __PLEASE_WAIT = "Xin hãy đợi...";
        /// <summary>
        /// The guest, admin and normal texts match the -1, 1 and 0 results of the group check in
        /// LOGIN. The admin and normal texts appear in an alert below the account's full name.
        /// </summary>
        public const string __GUEST_LOGIN = "Người dùng khách vãng lai không được đăng nhập";
        public const string __ADMIN_LOGIN = "Người quản trị đăng nhập";
        public const string __NORMAL_LOGIN = "Người dùng đăng nhập";
        public const string __DONT_USE_THIS_MODULE = "Bạn không được cấp quyền sử dụng phân hệ này";
        #endregion
        public const string __MS_004 = "Thông báo";
        public const string __MS_005 = "Đang truy xuất dữ liệu\nXin vui lòng đợi....";
        public const string __MS_006 = "Truy xuất dữ liệu thành công";
        public const string __MS_007 = "Truy xuất dữ liệu thất bại";
        public const string __LOGIN = "Đăng nhập";
        public const string __LOGOUT = "Đăng xuất";
        public const string __MS_008 = "Xử lý";
        public const string __MS_009 = "Khối ";
        public const string __MS_010 = "Bạn muốn cập nhật dữ liệu lên hệ thống ?";
        public const string __MS_011 = "Quá trình cập nhật thành công ";
        public const string __MS_012 = "Quá trình cập nhật không thành công ";
        public const string __MS_013 = "Thao tác không đúng, có thể bạn chưa chọn lớp học";
        #endregion
    }
}
