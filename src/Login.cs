/*
 * A login dialog that checks typed credentials against a login database, keeps a saved list of
 * accounts in a file, and can sign in by itself when the form loads. On load, the saved list fills
 * the username autocomplete. The first account that has a remember or auto-login flag fills the
 * fields, and may submit them at once. Each attempt goes through LOGIN, which first rewrites the
 * saved list through WriteLogLogin and then runs its checks in a fixed order. The result is left
 * in bAuthentication and the accepted name in GetUserName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VersionChecking
{
    public class Login : Form
    {
        #region Init variables
        private Panel panel_Login;
        private DevExpress.XtraEditors.CheckEdit checkEdit_AutomatedLogin;
        private DevExpress.XtraEditors.CheckEdit checkEdit_RememberAccount;
        private Label label_DonViPhatTrien;
        private Label label_Message_Login;
        private Button button_Login_Help;
        private Label label_DANGNHAP;
        private Label YeuCau;
        private Button button_ENTER;
        private TextBox textBox_Login_Password;
        private GroupBox groupBox_Login;
        private TextBox textBox_Login_Username;
        private Label MatKhau;
        private Label TenDangNhap;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Label BanQuyen;
        /// <summary>
        /// Set only after a successful login, to the trimmed username text; GetUserName returns it.
        /// </summary>
        private string m_strUsername = "";
        private DevExpress.XtraBars.Alerter.AlertControl alertControl_Login;
        /// <summary>
        /// Module name passed to CheckAccountACL for normal users, so callers must set it before
        /// the user submits.
        /// </summary>
        public string strModuleName { get; set; }
        private DevExpress.XtraBars.Alerter.AlertControl alertControl_Load_DATA;
        #endregion

        #region class variables
        private Class_Account _Account = new Class_Account();
        private DatabaseTransport dbtran = new DatabaseTransport();
        /// <summary>
        /// Saved accounts: loaded from the file in Login_Load and rewritten by WriteLogLogin on
        /// every attempt.
        /// </summary>
        private List<Class_Account> ListAccountsLogin = new List<Class_Account>();
        /// <summary>
        /// Result of the last attempt, or true when the three-argument constructor accepted its
        /// arguments.
        /// </summary>
        public bool bAuthentication = false;
        /// <summary>
        /// Incremented on each failed attempt and checked after the increment, so the form stays
        /// open through three failures and closes on the fourth.
        /// </summary>
        public int nCountFailure = 0;
        #endregion

        #region _Login_Initialization
        public Login()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Needs exactly three arguments with the third equal to the fixed marker string; then it
        /// shows the first two in a message box and marks the dialog as authenticated. Any other
        /// count or marker leaves bAuthentication false.
        /// </summary>
        public Login(string[] strArgs)
        {
            if (strArgs.Length == 3)
            {
                if (strArgs[2] == "AlsaVan_VEMIS")
                {
                    string caption = "Đúng phân quyền - Chương trình được phép tiếp tục.\n";
                    string message = "\nUsername: " + strArgs[0];
                    message += "\nEncrypted password: " + strArgs[1];
                    MessageBoxStyle.MessageBoxStyle_Ok popupMes = new MessageBoxStyle.MessageBoxStyle_Ok(
                        "Thông báo",
                        caption,
                        message);
                    popupMes.ShowDialog();

                    bAuthentication = true;
                }
            }
            // Controls are created only after the argument check, so the message box appears
            // before the form has any controls.
            InitializeComponent();

        }
        /// <summary>
        /// Runs one attempt through LOGIN; on success it keeps the trimmed username and closes the
        /// form.
        /// </summary>
        private void button_ENTER_Click(object sender, EventArgs e)
        {
            bAuthentication = LOGIN();
            if (bAuthentication == false)
            {
                nCountFailure++;
                if (nCountFailure > 3)
                {
                    Close();
                }
            }
            else
            {
                m_strUsername = textBox_Login_Username.Text.Trim();
                Close();
            }
        }
        /// <summary>
        /// Enter in the password box reuses the click handler, so the keyboard and the button
        /// follow the same path.
        /// </summary>
        private void textBox_Login_Password_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                button_ENTER_Click(sender, e);
            }
        }

        /// <summary>
        /// Every branch breaks, so only the first flagged account in list order is applied.
        /// Remember plus auto fills both fields and submits; remember alone fills the fields; auto
        /// alone only ticks the auto box. Accounts with neither flag are skipped.
        /// </summary>
        private void Login_Load(object sender, EventArgs e)
        {
            try
            {
                // If reading the file or the cast throws, no assignment happens: the list stays
                // the empty initial one and the catch logs a warning.
                ListAccountsLogin = (List<Class_Account>)dbtran.FileToObject(DEFINE_VERSION.FOLDER + DEFINE_VERSION.__FileLBJ);
                if (!ListAccountsLogin.Equals(null))
                {
                    foreach (Class_Account account in ListAccountsLogin)
                    {
                        textBox_Login_Username.AutoCompleteCustomSource.Add(account.Username);
                    }
                    foreach (Class_Account account in ListAccountsLogin)
                    {
                        if (account.RememberAccount == true && account.AutomatedLogin == true)
                        {
                            checkEdit_RememberAccount.Checked = true;
                            textBox_Login_Username.Text = account.Username;
                            textBox_Login_Password.Text = account.Password;
                            checkEdit_AutomatedLogin.Checked = true;
                            button_ENTER_Click(sender, e);
                            break;
                        }
                        else if (account.RememberAccount == true && account.AutomatedLogin == false)
                        {
                            checkEdit_RememberAccount.Checked = true;
                            textBox_Login_Username.Text = account.Username;
                            textBox_Login_Password.Text = account.Password;
                            break;
                        }
                        else if (account.RememberAccount == false && account.AutomatedLogin == true)
                        {
                            checkEdit_AutomatedLogin.Checked = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Logs the code string in column 1 of DEBUG row 1 (the label), not the message
                // text in column 2.
                CLogger.Logger_UserInterface.Warn(CLogger.DEBUG[1, 1]);
            }
        }
        /// <summary>
        /// The first check that fails returns false and puts its own message in the label, so the
        /// user sees one reason at a time. The account list is saved before any check, so rejected
        /// entries are written to the file too.
        /// </summary>
        private bool LOGIN()
        {
            if (nCountFailure > 3)
            {
                Close();
                return false;
            }
            DatabaseForLogin _db = new DatabaseForLogin();
            //Set default avaiable variables
            label_Message_Login.Text = "";
            _Account = new Class_Account();
            _Account.Username = textBox_Login_Username.Text;
            _Account.Password = textBox_Login_Password.Text;
            WriteLogLogin();
            //Kiem tra tai khoan hoac mat khau
            //Kiem tra tai khoan hoac mat khau rong
            if (_Account.Username == "")
            {
                label_Message_Login.Text = MESSAGE.__USERNAME_NULL;
                return false;
            }
            else if (_Account.Password == "")
            {
                label_Message_Login.Text = MESSAGE.__PASSWORD_NULL;
                return false;
            }
            //Kiem tra ki tu tai khoan hoac mat khau hop le
            if (!CheckUsernameOrPasswordReference(_Account.Username))
            {
                label_Message_Login.Text = MESSAGE.__USERNAME_IS_NOT_REFERENCE;
                return false;
            }
            // Passwords must meet the same character rule as usernames: "abc_12" passes, but "Abc"
            // fails because the allowed set lists only lowercase letters.
            if (!CheckUsernameOrPasswordReference(_Account.Password))
            {
                label_Message_Login.Text = MESSAGE.__PASSWORD_IS_NOT_REFERENCE;
                return false;
            }
            //xu ly tiep
            label_Message_Login.Text = MESSAGE.__PLEASE_WAIT;
            // Existence is checked before the password, so an unknown name gets its own message.
            if (!_db.CheckAccountExists(_Account.Username))
            {
                label_Message_Login.Text = MESSAGE.__ACCOUNT_IS_NOT_EXISTS;
                return false;
            }
            else
            {
                if (!_db.CheckAccountWrongPassword(_Account))
                {
                    label_Message_Login.Text = MESSAGE.__ACCOUNT_IS_WRONG_PASSWORD;
                    return false;
                }
                else
                {
                    // The case comments mark -1 as guest, 0 as normal user and 1 as admin; guests
                    // are refused even with a correct password.
                    switch (_db.CheckGroupAccount(_Account))
                    {
                        case -1: //_bGuestAccount
                            label_Message_Login.Text = MESSAGE.__GUEST_LOGIN;
                            return false;

                        case 0: //Normal user
                            // Only normal users are checked against strModuleName; admins skip
                            // this check.
                            if (!_db.CheckAccountACL(textBox_Login_Username.Text, strModuleName))
                            {
                                label_Message_Login.Text = MESSAGE.__DONT_USE_THIS_MODULE;
                                return false;
                            }
                            // Pauses the UI thread for 500 ms before the alert is shown.
                            System.Threading.Thread.Sleep(500);
                            alertControl_Login.Show(this, MESSAGE.__MS_ThongBao, 
                                string.Format("{0}\n{1}",_Account.FullName,MESSAGE.__NORMAL_LOGIN));
                            return true;

                        case 1://admin user
                            System.Threading.Thread.Sleep(500);
                            alertControl_Login.Show(this, MESSAGE.__MS_ThongBao, 
                                string.Format("{0}\n{1}",_Account.FullName,MESSAGE.__ADMIN_LOGIN));
                            return true;
                    }
                    // Reached only for a group value other than -1, 0 or 1.
                    return false;
                }
            }
        }
        #endregion

        #region _Login_Methods
        /// <summary>
        /// Ghi nho ten dang nhap
        /// </summary>
        private void WriteLogLogin()
        {
            // Clears the flags and password on every saved account, removes the first entry whose
            // username matches exactly, and appends the current account at the end. As a result at
            // most one entry carries flags. Example: [a, b] with user a logging in becomes [b,
            // a'], where only a' may keep flags.
            DatabaseTransport dbc = new DatabaseTransport();

            if (ListAccountsLogin != null)
            {
                foreach (Class_Account account in ListAccountsLogin)
                {
                    account.AutomatedLogin = false;
                    account.RememberAccount = false;
                    account.Password = "";
                }
                for (int i = 0; i < ListAccountsLogin.Count; i++)
                {
                    if (ListAccountsLogin[i].Username.Equals(_Account.Username))
                    {
                        ListAccountsLogin.RemoveAt(i);
                        break;
                    }
                }
            }
            else
            {
                // A null list is replaced so the current account can still be saved.
                ListAccountsLogin = new List<Class_Account>();
            }
            _Account.AutomatedLogin = checkEdit_AutomatedLogin.Checked;
            _Account.RememberAccount = checkEdit_RememberAccount.Checked;
            //Chi luu mat khau khi nho tai khoan
            ListAccountsLogin.Add(new Class_Account { Username = _Account.Username, Password = _Account.RememberAccount ? _Account.Password : "",
                RememberAccount = _Account.RememberAccount, AutomatedLogin = _Account.AutomatedLogin });
            // Overwrites the file with the whole list; the autocomplete is then rebuilt from the
            // same list.
            dbc.ObjectToFile(ListAccountsLogin, DEFINE_VERSION.FOLDER + DEFINE_VERSION.__FileLBJ);
            //Load lai du lieu vao dataAutocomplete 
            textBox_Login_Username.AutoCompleteCustomSource.Clear();
            foreach (Class_Account account in ListAccountsLogin)
            {
                textBox_Login_Username.AutoCompleteCustomSource.Add(account.Username);
            }
        }
        /// <summary>
        /// Kiem tra tai khoan hoac mat khau bao gom nhung ky tu cho phep
        /// </summary>
        /// <param name="_Input"></param>
        /// <returns></returns>
        static bool CheckUsernameOrPasswordReference(String _Input)
        {
            // Returns false at the first character not found in
            // MESSAGE.__REFERENCE_USERNAME_PASSWORD. An empty input passes because the loop never
            // runs, which is why LOGIN rejects empty fields before calling this.
            bool _bOutput = true;
            for (int i = 0; i < _Input.Length; i++)
            {
                string collections = MESSAGE.__REFERENCE_USERNAME_PASSWORD;
                if (collections.IndexOf(_Input[i].ToString()) < 0)
                {
                    _bOutput = false;
                    break;
                }
            }
            return _bOutput;
        }
        /// <summary>
        /// Empty until a login succeeds.
        /// </summary>
        public string GetUserName()
        {
            return m_strUsername;
        }
        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: a fixed 900x470 window centred on screen, both text boxes prefilled
        /// with placeholder text, the help button hidden and disabled, and Load wired to
        /// Login_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Login));
            this.panel_Login = new System.Windows.Forms.Panel();
            this.label_DonViPhatTrien = new System.Windows.Forms.Label();
            this.label_Message_Login = new System.Windows.Forms.Label();
            this.label_DANGNHAP = new System.Windows.Forms.Label();
            this.YeuCau = new System.Windows.Forms.Label();
            this.BanQuyen = new System.Windows.Forms.Label();
            this.groupBox_Login = new System.Windows.Forms.GroupBox();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.TenDangNhap = new System.Windows.Forms.Label();
            this.textBox_Login_Username = new System.Windows.Forms.TextBox();
            this.MatKhau = new System.Windows.Forms.Label();
            this.textBox_Login_Password = new System.Windows.Forms.TextBox();
            this.button_ENTER = new System.Windows.Forms.Button();
            this.checkEdit_RememberAccount = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_AutomatedLogin = new DevExpress.XtraEditors.CheckEdit();
            this.button_Login_Help = new System.Windows.Forms.Button();
            this.alertControl_Login = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
            this.alertControl_Load_DATA = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
            this.panel_Login.SuspendLayout();
            this.groupBox_Login.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_RememberAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_AutomatedLogin.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_Login
            // 
            this.panel_Login.BackColor = System.Drawing.Color.CornflowerBlue;
            this.panel_Login.Controls.Add(this.label_DonViPhatTrien);
            this.panel_Login.Controls.Add(this.label_DANGNHAP);
            this.panel_Login.Controls.Add(this.YeuCau);
            this.panel_Login.Controls.Add(this.BanQuyen);
            this.panel_Login.Controls.Add(this.groupBox_Login);
            this.panel_Login.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Login.Location = new System.Drawing.Point(0, 0);
            this.panel_Login.Name = "panel_Login";
            this.panel_Login.Size = new System.Drawing.Size(894, 444);
            this.panel_Login.TabIndex = 2;
            // 
            // label_DonViPhatTrien
            // 
            this.label_DonViPhatTrien.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.label_DonViPhatTrien.AutoSize = true;
            this.label_DonViPhatTrien.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_DonViPhatTrien.ForeColor = System.Drawing.Color.White;
            this.label_DonViPhatTrien.Location = new System.Drawing.Point(172, 411);
            this.label_DonViPhatTrien.Name = "label_DonViPhatTrien";
            this.label_DonViPhatTrien.Size = new System.Drawing.Size(523, 15);
            this.label_DonViPhatTrien.TabIndex = 16;
            this.label_DonViPhatTrien.Text = "Đơn vị phát triển : Công ty Example Soft";
            this.label_DonViPhatTrien.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label_Message_Login
            // 
            this.label_Message_Login.AutoSize = true;
            this.label_Message_Login.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Message_Login.ForeColor = System.Drawing.Color.Red;
            this.label_Message_Login.Location = new System.Drawing.Point(100, 152);
            this.label_Message_Login.Name = "label_Message_Login";
            this.label_Message_Login.Size = new System.Drawing.Size(0, 14);
            this.label_Message_Login.TabIndex = 20;
            // 
            // label_DANGNHAP
            // 
            this.label_DANGNHAP.AutoSize = true;
            this.label_DANGNHAP.Font = new System.Drawing.Font("Times New Roman", 36F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_DANGNHAP.ForeColor = System.Drawing.Color.White;
            this.label_DANGNHAP.Location = new System.Drawing.Point(1, 19);
            this.label_DANGNHAP.Name = "label_DANGNHAP";
            this.label_DANGNHAP.Size = new System.Drawing.Size(305, 54);
            this.label_DANGNHAP.TabIndex = 8;
            this.label_DANGNHAP.Text = "ĐĂNG NHẬP";
            // 
            // YeuCau
            // 
            this.YeuCau.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.YeuCau.AutoSize = true;
            this.YeuCau.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.YeuCau.ForeColor = System.Drawing.Color.White;
            this.YeuCau.Location = new System.Drawing.Point(246, 361);
            this.YeuCau.Name = "YeuCau";
            this.YeuCau.Size = new System.Drawing.Size(402, 15);
            this.YeuCau.TabIndex = 13;
            this.YeuCau.Text = "Vui lòng nhập \"Tên đăng nhập\" và \"Mật khẩu đăng nhập\" để vào hệ thống.";
            this.YeuCau.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // BanQuyen
            // 
            this.BanQuyen.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.BanQuyen.AutoSize = true;
            this.BanQuyen.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BanQuyen.ForeColor = System.Drawing.Color.White;
            this.BanQuyen.Location = new System.Drawing.Point(392, 386);
            this.BanQuyen.Name = "BanQuyen";
            this.BanQuyen.Size = new System.Drawing.Size(109, 15);
            this.BanQuyen.TabIndex = 14;
            this.BanQuyen.Text = "Copyright © Example Soft";
            this.BanQuyen.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // groupBox_Login
            // 
            this.groupBox_Login.BackColor = System.Drawing.Color.Transparent;
            this.groupBox_Login.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.groupBox_Login.Controls.Add(this.pictureBox);
            this.groupBox_Login.Controls.Add(this.TenDangNhap);
            this.groupBox_Login.Controls.Add(this.textBox_Login_Username);
            this.groupBox_Login.Controls.Add(this.MatKhau);
            this.groupBox_Login.Controls.Add(this.textBox_Login_Password);
            this.groupBox_Login.Controls.Add(this.button_ENTER);
            this.groupBox_Login.Controls.Add(this.checkEdit_RememberAccount);
            this.groupBox_Login.Controls.Add(this.checkEdit_AutomatedLogin);
            this.groupBox_Login.Controls.Add(this.button_Login_Help);
            this.groupBox_Login.Controls.Add(this.label_Message_Login);
            this.groupBox_Login.Location = new System.Drawing.Point(282, 117);
            this.groupBox_Login.Name = "groupBox_Login";
            this.groupBox_Login.Size = new System.Drawing.Size(506, 204);
            this.groupBox_Login.TabIndex = 19;
            this.groupBox_Login.TabStop = false;
            // 
            // pictureBox
            // 
            this.pictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox.Image")));
            this.pictureBox.InitialImage = null;
            this.pictureBox.Location = new System.Drawing.Point(6, 19);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(59, 59);
            this.pictureBox.TabIndex = 0;
            this.pictureBox.TabStop = false;
            // 
            // TenDangNhap
            // 
            this.TenDangNhap.AutoSize = true;
            this.TenDangNhap.Location = new System.Drawing.Point(96, 53);
            this.TenDangNhap.Name = "TenDangNhap";
            this.TenDangNhap.Size = new System.Drawing.Size(81, 13);
            this.TenDangNhap.TabIndex = 21;
            this.TenDangNhap.Text = "Tên đăng nhập";
            // 
            // textBox_Login_Username
            // 
            this.textBox_Login_Username.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.textBox_Login_Username.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.textBox_Login_Username.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.textBox_Login_Username.Location = new System.Drawing.Point(99, 70);
            this.textBox_Login_Username.Name = "textBox_Login_Username";
            this.textBox_Login_Username.Size = new System.Drawing.Size(200, 20);
            this.textBox_Login_Username.TabIndex = 1;
            this.textBox_Login_Username.Text = "username";
            // 
            // MatKhau
            // 
            this.MatKhau.AutoSize = true;
            this.MatKhau.Location = new System.Drawing.Point(96, 101);
            this.MatKhau.Name = "MatKhau";
            this.MatKhau.Size = new System.Drawing.Size(107, 13);
            this.MatKhau.TabIndex = 22;
            this.MatKhau.Text = "Mật khẩu đăng nhập";
            // 
            // textBox_Login_Password
            // 
            this.textBox_Login_Password.Location = new System.Drawing.Point(99, 121);
            this.textBox_Login_Password.Name = "textBox_Login_Password";
            this.textBox_Login_Password.Size = new System.Drawing.Size(200, 20);
            this.textBox_Login_Password.TabIndex = 2;
            this.textBox_Login_Password.Text = "password";
            this.textBox_Login_Password.UseSystemPasswordChar = true;
            this.textBox_Login_Password.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_Login_Password_KeyDown);
            // 
            // button_ENTER
            // 
            this.button_ENTER.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_ENTER.Image = ((System.Drawing.Image)(resources.GetObject("button_ENTER.Image")));
            this.button_ENTER.Location = new System.Drawing.Point(305, 117);
            this.button_ENTER.Name = "button_ENTER";
            this.button_ENTER.Size = new System.Drawing.Size(27, 27);
            this.button_ENTER.TabIndex = 3;
            this.button_ENTER.UseVisualStyleBackColor = true;
            this.button_ENTER.Click += new System.EventHandler(this.button_ENTER_Click);
            // 
            // checkEdit_RememberAccount
            // 
            this.checkEdit_RememberAccount.Location = new System.Drawing.Point(303, 150);
            this.checkEdit_RememberAccount.Name = "checkEdit_RememberAccount";
            this.checkEdit_RememberAccount.Properties.Caption = "Nhớ tên đăng nhập và mật khẩu";
            this.checkEdit_RememberAccount.Size = new System.Drawing.Size(188, 19);
            this.checkEdit_RememberAccount.TabIndex = 4;
            // 
            // checkEdit_AutomatedLogin
            // 
            this.checkEdit_AutomatedLogin.Location = new System.Drawing.Point(303, 175);
            this.checkEdit_AutomatedLogin.Name = "checkEdit_AutomatedLogin";
            this.checkEdit_AutomatedLogin.Properties.Caption = "Đăng nhập tự động";
            this.checkEdit_AutomatedLogin.Size = new System.Drawing.Size(188, 19);
            this.checkEdit_AutomatedLogin.TabIndex = 5;
            // 
            // button_Login_Help
            // 
            this.button_Login_Help.Enabled = false;
            this.button_Login_Help.Image = ((System.Drawing.Image)(resources.GetObject("button_Login_Help.Image")));
            this.button_Login_Help.Location = new System.Drawing.Point(339, 117);
            this.button_Login_Help.Name = "button_Login_Help";
            this.button_Login_Help.Size = new System.Drawing.Size(27, 27);
            this.button_Login_Help.TabIndex = 6;
            this.button_Login_Help.UseVisualStyleBackColor = true;
            this.button_Login_Help.Visible = false;
            // 
            // Login
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(894, 444);
            this.Controls.Add(this.panel_Login);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(900, 470);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(900, 470);
            this.Name = "Login";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.Login_Load);
            this.panel_Login.ResumeLayout(false);
            this.panel_Login.PerformLayout();
            this.groupBox_Login.ResumeLayout(false);
            this.groupBox_Login.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_RememberAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_AutomatedLogin.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
