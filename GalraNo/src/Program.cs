/*
 * Starts the application: unhandled exceptions go to handlers that log them and show an error
 * dialog, and the program exits if another copy of the same executable is already running. It then
 * loads the token, event log and password settings, and asks for a password when one is configured
 * before running the main form. The event log is initialised before the password step, and the
 * path permission call runs only once the main form has closed.
 */
using System;
using System.Windows.Forms;
using Zayko.Dialogs.UnhandledExceptionDlg;
using GalraNo.EventLog;
using Microsoft.Win32;
using System.Reflection;
using System.Threading;
using System.IO;
using GalraNo.Password;
using TokenLibrary;
using DevComponents.DotNetBar;


namespace GalraNo
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            AppDomain currentDoamin = AppDomain.CurrentDomain;
            currentDoamin.UnhandledException += new UnhandledExceptionEventHandler(App_UnhandledExceptions);
            // Must come before any form is created; with CatchException, exceptions on the UI
            // thread go to Application_ThreadException rather than to the AppDomain handler.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
           
            string processName = Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location);
            // The returned list includes this process, so more than one entry means another
            // instance is already running, and this one quits without a message.
            if (System.Diagnostics.Process.GetProcessesByName(processName).Length > 1)
                return;

            TokenLibrarySettings.InitSettings();

            EventLogManager.InitSettings();
           PasswordManager passwordManager = PasswordManager.FromXML();
         
            
            if (passwordManager.UsePassword)
            {
                FormDummyPassword frmlogin = new FormDummyPassword();
                frmlogin.PasswordCode = passwordManager.Password;
                // Any result other than OK, such as closing the dialog, ends the program before
                // the main form is created.
                if (frmlogin.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }
           
            // Blocks until the main form closes, so the permission call below runs at shutdown and
            // any failure there is ignored.
            Application.Run(new MainForm());
            try
            {
                GalraNoSettings.AddPathAccessPermission();
            }
            catch (Exception ex) { }

            
        }
        /// <summary>
        /// Logs the exception and flushes the log before the dialog appears, so the record is saved
        /// before the user sees it and the application exits.
        /// </summary>
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            try
            {

                Exception ex = e.Exception;
                EventLogManager.AddNewLog(new EventLogItem(ex.Message, EventLogItem.LogType.Error, ex.StackTrace, ex.Source));
                EventLogManager.Flush();

                UnhandledExDlgForm frmWarning = new UnhandledExDlgForm(e.Exception);
                frmWarning.ShowDialog();
                Application.Exit();

            }
            catch (Exception ex) { }
        }
        static void App_UnhandledExceptions(object sender, UnhandledExceptionEventArgs args)
        {
            try
            {
                Exception ex = (Exception)args.ExceptionObject;
                EventLogManager.AddNewLog(new EventLogItem(ex.Message, EventLogItem.LogType.Error, ex.StackTrace, ex.Source));
                EventLogManager.Flush();
            

                MessageBox.Show(ex.Message + "\n" + ex.StackTrace);
                UnhandledExDlgForm frmWarning = new UnhandledExDlgForm(ex);
                frmWarning.ShowDialog();
                Application.Exit();

            }
            catch (Exception ex) { }
        }

    }

}
