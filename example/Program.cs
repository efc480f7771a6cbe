/*
 * Signs the user in for the student module, showing the Login dialog only when building it from
 * the arguments has not already signed in, then checks the module against its database version and
 * prints both results.
 */
using System;
using System.Windows.Forms;
using VersionChecking;

namespace Example
{
    /// <summary>
    /// A module's part: sign in, then check the module's version against its database.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Login login = new Login(args);
            login.strModuleName = DEFINE_VERSION.NAME_VEMIS_STUDENT;
            if (!login.bAuthentication)
                Application.Run(login);
            // Checked again because the dialog can close without anyone signing in.
            if (!login.bAuthentication)
            {
                Console.WriteLine("Not signed in");
                return;
            }
            bool compatible = DEFINE_VERSION.CheckCompatibility(DEFINE_VERSION.ID_VEMIS_STUDENT);
            Console.WriteLine("Signed in: " + login.GetUserName());
            Console.WriteLine("Compatible with the database: " + compatible);
        }
    }
}
