/*
 * Starts the update check on its own thread, creates the database file in the startup folder when
 * the file at an encoded path is missing, then runs the main form's message loop.
 */
using MitaVik.SQLiteData;
using System;
using System.Windows.Forms;
using System.Threading;
using App.Text;

namespace AppCore
{
    static class Launcher
    {
        private static readonly string AutoUpdateUrl = EncodedStrings.GetString49();

        private static readonly string AutoUpdateVersion = EncodedStrings.GetString50();
        private static readonly DateTime SoftwareCreateDate = new DateTime(2023, 11, 28);

        [STAThread]
        static void Main()
        {
            // This is a default foreground thread, so it can outlive the main form.
            Thread updateThread = new Thread(new ThreadStart(new MitaVik.WinFormUI.AutoUpdate(AutoUpdateUrl, AutoUpdateVersion, SoftwareCreateDate).CheckNewVersion));
            updateThread.Start();

            if (!System.IO.File.Exists(EncodedStrings.GetString48()))
            {
                CommonDAL.CreateDatabaseFile(Application.StartupPath);
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MitaVik.WinFormUI.frmMain());
        }
    }
}
