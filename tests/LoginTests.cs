/*
 * Tests the Login dialog of the student module end to end. Each test starts with no
 * remembered-accounts file and the same four accounts in the launcher database, then drives the
 * dialog through Ui as a user would. The tests check the message the dialog leaves, whether it
 * signed in, its failure count, and what was written to the file.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using log4net;
using log4net.Appender;
using log4net.Config;
using VersionChecking;
using Xunit;

namespace Tests
{
    public class LoginTests
    {
        static readonly string LoginFile = DEFINE_VERSION.FOLDER + DEFINE_VERSION.__FileLBJ;

        public LoginTests()
        {
            File.Delete(LoginFile);
            // Every test rebuilds the same accounts, so none depends on what another test signed
            // in or wrote.
            Ui.Sql(DEFINE_VERSION.FILE_VEMIS_LAUNCHER, "DELETE FROM UserSystemACL");
            Ui.Sql(DEFINE_VERSION.FILE_VEMIS_LAUNCHER, "DELETE FROM Account");
            AddAccount("t_admin", "SA");
            // t_user may use the student module the dialog opens for, t_other only the library
            // module, and the other two have no UserSystemACL rows.
            AddAccount("t_user", "NU", DEFINE_VERSION.NAME_VEMIS_STUDENT);
            AddAccount("t_other", "NU", DEFINE_VERSION.NAME_VEMIS_LIBRARY);
            AddAccount("t_guest", "GU");
        }

        static void AddAccount(string username, string group, params string[] modules)
        {
            // The row holds the username, the MD5 of the password computed by the database, a
            // display name and the group code; every account's password is "secret".
            Ui.Sql(DEFINE_VERSION.FILE_VEMIS_LAUNCHER, "INSERT INTO Account VALUES (@p0, MD5(@p1), @p2, @p3)", username, "secret", "Tên " + username, group);
            foreach (string module in modules)
                Ui.Sql(DEFINE_VERSION.FILE_VEMIS_LAUNCHER, "INSERT INTO UserSystemACL VALUES (@p0, @p1)", username, module);
        }

        [Fact]
        public void AdministratorSignsInWithTheEnterKey()
        {
            Login login = Ui.NewLogin();
            string message = Ui.Run(login, l =>
            {
                Ui.Type(l, "t_admin", "secret");
                Ui.PressEnterKey(l);
            });
            // A null message means the dialog closed by itself before Ui.Run would have closed it.
            Assert.Null(message);
            Assert.True(login.bAuthentication);
            Assert.Equal("t_admin", login.GetUserName());
        }

        [Fact]
        public void NormalUserWithTheModuleSignsInWithTheButton()
        {
            Login login = Ui.NewLogin();
            Assert.Null(Ui.Run(login, l =>
            {
                Ui.Type(l, "t_user", "secret");
                Ui.ClickEnter(l);
            }));
            Assert.True(login.bAuthentication);
            Assert.Equal("t_user", login.GetUserName());
        }

        /// <summary>
        /// Each row pairs a refused input with the message the dialog must show, e.g. the capital
        /// in "T_admin" or the "é" in the password. A non-null message also proves the dialog
        /// stayed open, and each refusal counts exactly one failure.
        /// </summary>
        [Theory]
        [InlineData("", "secret", MESSAGE.__USERNAME_NULL)]
        [InlineData("t_admin", "", MESSAGE.__PASSWORD_NULL)]
        [InlineData("T_admin", "secret", MESSAGE.__USERNAME_IS_NOT_REFERENCE)]
        [InlineData("t_admin", "sécret", MESSAGE.__PASSWORD_IS_NOT_REFERENCE)]
        [InlineData("t_nobody", "secret", MESSAGE.__ACCOUNT_IS_NOT_EXISTS)]
        [InlineData("t_admin", "secret1", MESSAGE.__ACCOUNT_IS_WRONG_PASSWORD)]
        [InlineData("t_guest", "secret", MESSAGE.__GUEST_LOGIN)]
        [InlineData("t_other", "secret", MESSAGE.__DONT_USE_THIS_MODULE)]
        public void RefusedSignInStaysOpenWithItsMessage(string username, string password, string expected)
        {
            Login login = Ui.NewLogin();
            string message = Ui.Run(login, l =>
            {
                Ui.Type(l, username, password);
                Ui.ClickEnter(l);
            });
            Assert.Equal(expected, message);
            Assert.False(login.bAuthentication);
            Assert.Equal(1, login.nCountFailure);
        }

        [Fact]
        public void FourthFailureClosesTheDialog()
        {
            Login login = Ui.NewLogin();
            string message = Ui.Run(login, l =>
            {
                Ui.Type(l, "t_admin", "secret1");
                // Four refused clicks with the same wrong password; a null message proves the
                // dialog had closed by itself by then.
                for (int i = 0; i < 4; i++)
                    Ui.ClickEnter(l);
            });
            Assert.Null(message);
            Assert.False(login.bAuthentication);
        }

        [Theory]
        [InlineData("secret", null, true, 0)]
        [InlineData("secret1", MESSAGE.__ACCOUNT_IS_WRONG_PASSWORD, false, 1)]
        public void RememberedAccountSignsInByItself(string password, string message, bool signedIn, int failures)
        {
            // The first dialog remembers the account with automatic sign-in on. The second gets no
            // user action, so any sign-in there is automatic. In the wrong-password case the
            // account must have been remembered although its sign-in failed, so the automatic
            // attempt counts one failure and leaves the dialog open.
            Ui.Run(Ui.NewLogin(), l =>
            {
                Ui.Type(l, "t_admin", password, true, true);
                Ui.ClickEnter(l);
            });
            Login next = Ui.NewLogin();
            Assert.Equal(message, Ui.Run(next, null));
            Assert.Equal(signedIn, next.bAuthentication);
            Assert.Equal(failures, next.nCountFailure);
            Assert.Equal(signedIn ? "t_admin" : "", next.GetUserName());
        }

        [Fact]
        public void RememberedAccountIsFilledInAndOffered()
        {
            Ui.Run(Ui.NewLogin(), l =>
            {
                Ui.Type(l, "t_user", "secret", true);
                Ui.ClickEnter(l);
            });
            string username = null, password = null;
            string[] offered = null;
            Login next = Ui.NewLogin();
            // Nothing is clicked, so the fields and the autocomplete list are read as the dialog
            // first shows them.
            Ui.Run(next, l =>
            {
                TextBox box = Ui.Find<TextBox>(l, "textBox_Login_Username");
                username = box.Text;
                offered = box.AutoCompleteCustomSource.Cast<string>().ToArray();
                password = Ui.Find<TextBox>(l, "textBox_Login_Password").Text;
            });
            Assert.Equal("t_user", username);
            Assert.Equal("secret", password);
            Assert.Equal(new[] { "t_user" }, offered);
            Assert.False(next.bAuthentication);
        }

        [Fact]
        public void PasswordIsWrittenOnlyWhileItsAccountIsRemembered()
        {
            Ui.Run(Ui.NewLogin(), l =>
            {
                Ui.Type(l, "t_admin", "secret", true);
                Ui.ClickEnter(l);
            });
            Assert.Contains("secret", File.ReadAllText(LoginFile));
            Ui.Run(Ui.NewLogin(), l =>
            {
                Ui.Type(l, "t_user", "secret");
                Ui.ClickEnter(l);
            });
            // Both accounts use "secret", so its absence shows that the later sign-in without
            // remembering left no password for either account, while t_admin stays listed.
            string written = File.ReadAllText(LoginFile);
            Assert.Contains("t_admin", written);
            Assert.DoesNotContain("secret", written);
        }

        [Fact]
        public void UnreadableRememberedAccountsAreLoggedAndTheDialogOpensEmpty()
        {
            // Junk in the file must not stop the dialog: it opens with the username box at
            // "username", and the in-memory appender must catch a UserInterface event carrying
            // CLogger.DEBUG[1, 1].
            File.WriteAllText(LoginFile, "not a list of accounts");
            MemoryAppender log = new MemoryAppender();
            BasicConfigurator.Configure(LogManager.GetRepository(typeof(CLogger).Assembly), log);
            string username = null;
            Ui.Run(Ui.NewLogin(), l => username = Ui.Find<TextBox>(l, "textBox_Login_Username").Text);
            Assert.Equal("username", username);
            Assert.Contains(log.GetEvents(), e => e.LoggerName == "UserInterface" && (string)e.MessageObject == CLogger.DEBUG[1, 1]);
        }

        [Fact]
        public void LauncherHandOffSignsInWithoutTheDialog()
        {
            Login login = null;
            // Three arguments whose third is "AlsaVan_VEMIS" sign in from the constructor alone
            // and show exactly one box naming the user.
            string shown = Assert.Single(Ui.Answering(DialogResult.OK,
                () => login = new Login(new[] { "t_admin", "encrypted", "AlsaVan_VEMIS" })));
            Assert.Contains("t_admin", shown);
            Assert.True(login.bAuthentication);
        }

        [Fact]
        public void HandOffWithAnotherTokenLeavesTheDialogToDo()
        {
            Login login = null;
            // With another third argument no box appears, and signing in is left to the dialog.
            Assert.Empty(Ui.Answering(DialogResult.OK, () => login = new Login(new[] { "t_admin", "encrypted", "other" })));
            Assert.False(login.bAuthentication);
        }
    }
}
