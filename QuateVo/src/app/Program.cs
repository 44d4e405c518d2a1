using System;
using System.Threading;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.data;

namespace com.ralletro.sw.elmelin.app
{
    static class Program
    {

        #region fields
        /// <summary>
        /// Milliseconds for which the splash blocks the UI thread before the start-up form runs.
        /// </summary>
        public static int SPLASH_DISPLAY_LENGTH = 2000;
        static Splash splashFrm;
        #endregion


        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            // Set a runtime flag
            SettingsData.IsRuntime = true;

            //setup the applicatiom exception handler
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            //warn when the unit's clock is set before the earliest valid date
            DateTime earliestValidDate = new DateTime(2014, 10, 20);
            // Results are stamped with DateTime.Now, so a clock set before this date gives wrong
            // entry dates.
            if (DateTime.Now < earliestValidDate)
            {
                MessageBox.Show(String.Format("WARNING: - INCORRECT DATE ON THIS UNIT. Please change the date and restart QuateVo. Failure to do this will lead to ALL results having an entry date of {0}", DateTime.Now.ToLongDateString()));
            }
            
            //display the splash screen
            DisplaySplashScreen();
        }


        #region helper members

        /// <summary>
        /// Application Level exception handling
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            FormHelper.HandleError(e.ExceptionObject);
        }

        /// <summary>
        /// Dsiplays the splash screen and sleeps for SPLASH_DISPLAY_LENGTH milliseconds
        /// </summary>
        static void DisplaySplashScreen()
        {
            splashFrm = new Splash();
            splashFrm.Show();
            splashFrm.Update();

            Thread.Sleep(SPLASH_DISPLAY_LENGTH);
            // Processes messages queued during the sleep so the splash repaints before the main
            // loop begins.
            Application.DoEvents();

            Application.Run(FormHelper.GetStartUpForm());
            // Reached only after the start-up form's message loop ends, so the splash stays open
            // behind it while the app runs.
            splashFrm.Close();
            splashFrm = null;
        }

        #endregion
    }
}
