/*
 * Test helpers that write rows through a module's connection file and drive the library's Login
 * dialog and message boxes on the test thread. Because Application.Run does not return until the
 * dialog closes, the helpers act through timers that tick once a message loop is running.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ConnectServerVEMIS;
using DevExpress.XtraEditors;
using MessageBoxStyle;
using VersionChecking;

namespace Tests
{
    /// <summary>What a module and its user do with the library's windows, and the test data.</summary>
    static class Ui
    {
        /// <summary>Runs a statement on a module's database through its connection file.</summary>
        public static void Sql(string connectionFile, string sql, params string[] values)
        {
            using (SqlConnection connection = new SqlConnection(new StringConnectServerVEMIS(connectionFile).StringConnect))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                // Values bind by position: the first is @p0, the second @p1, and so on, as the
                // tests' statements name them.
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too; Single throws unless exactly one control has that
            // name.
            return (T)form.Controls.Find(name, true).Single();
        }

        public static Login NewLogin()
        {
            return new Login(new string[0]) { strModuleName = DEFINE_VERSION.NAME_VEMIS_STUDENT };
        }

        /// <summary>
        /// Runs the dialog as a module does; once it shows, the user acts, and a dialog still open then is closed.
        /// Returns the message it showed at that moment, or null where it closed by itself.
        /// </summary>
        public static string Run(Login login, Action<Login> user)
        {
            string message = null;
            Exception error = null;
            bool closed = false;
            login.FormClosed += delegate { closed = true; };
            // The tick runs on this thread only once Application.Run is pumping messages, so the
            // user acts on a dialog already shown; stopping the timer first makes the user act
            // only once.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                timer.Stop();
                try
                {
                    if (!closed && user != null)
                        user(login);
                }
                catch (Exception e)
                {
                    // Kept and rethrown after Application.Run returns, so a failing step still
                    // lets the dialog be closed and then fails the test.
                    error = e;
                }
                if (!closed)
                {
                    // Read before Close, which ends Application.Run.
                    message = Find<Label>(login, "label_Message_Login").Text;
                    login.Close();
                }
            };
            timer.Start();
            try
            {
                Application.Run(login);
            }
            finally
            {
                timer.Dispose();
            }
            if (error != null)
                throw new Exception("while the dialog was open", error);
            return message;
        }

        public static void Type(Login login, string username, string password, bool remember = false, bool automated = false)
        {
            Find<TextBox>(login, "textBox_Login_Username").Text = username;
            Find<TextBox>(login, "textBox_Login_Password").Text = password;
            // Both check boxes are always set, so a call without them unchecks them whatever state
            // the dialog gave them.
            Find<CheckEdit>(login, "checkEdit_RememberAccount").Checked = remember;
            Find<CheckEdit>(login, "checkEdit_AutomatedLogin").Checked = automated;
        }

        public static void ClickEnter(Login login)
        {
            Find<Button>(login, "button_ENTER").PerformClick();
        }

        public static void PressEnterKey(Login login)
        {
            // OnKeyDown is protected, so reflection raises the password box's KeyDown as a pressed
            // Enter key would.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Find<TextBox>(login, "textBox_Login_Password"), new object[] { new KeyEventArgs(Keys.Enter) });
        }

        /// <summary>Answers each message box that opens on this thread while the action runs; returns their texts.</summary>
        public static List<string> Answering(DialogResult answer, Action action)
        {
            List<string> shown = new List<string>();
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                // ToList copies the open boxes first, since clicking one closes it and can change
                // Application.OpenForms during the loop.
                foreach (MessageBoxStyle_Base box in Application.OpenForms.OfType<MessageBoxStyle_Base>().Where(f => f.Visible).ToList())
                {
                    // The labels' texts are joined one per line; an answer of No clicks the Cancel
                    // button, the box's last, and any other answer clicks the Accept button, its
                    // first.
                    shown.Add(string.Join("\n", box.Controls.OfType<Label>().Select(label => label.Text)));
                    (answer == DialogResult.No ? box.CancelButton : box.AcceptButton).PerformClick();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return shown;
        }
    }
}
