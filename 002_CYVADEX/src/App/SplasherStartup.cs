using System;
using System.Threading;
using CYVADEX.Forms;
using cyvadex.core.Utils;
using cyvadex.core.Enums;

namespace CYVADEX.App
{
	///<summary>
	///	Реализует отображение Splash Screen в отдельном потоке.
	///</summary>
	public static class SplasherStartup
	{
        private static FormSplash2 mySplashForm = null;
        private static Thread mySplashThread = null;

        /// <summary>
        /// Старт формы splash
        /// </summary>
        private static void ShowThread()
        {
            try
            {
                mySplashForm = new FormSplash2();
                mySplashForm.BringToFront();
                // ShowDialog runs this thread's own message loop, so it blocks until the form
                // closes.
                mySplashForm.ShowDialog();
            }
            catch (ThreadAbortException)
            {
                // The field is set to null before the check below, so that branch never runs.
                mySplashForm = null;
                // ResetAbort stops the abort from being raised again, so the thread ends normally.
                Thread.ResetAbort();
                if (mySplashForm != null)
                {
                    mySplashForm.Close();
                    mySplashForm = null;
                }
            }
        }

        /// <summary>
        /// Отобразить Splash в отдельном потоке.
        /// </summary>
        public static void Show()
        {
            // Only one splash thread is allowed. A second Show does nothing until Close clears the
            // thread.
            if (mySplashThread != null)
                return;
            mySplashThread = new Thread(new ThreadStart(ShowThread));
            mySplashThread.IsBackground = true;
            // Windows Forms needs an STA thread.
            mySplashThread.SetApartmentState(ApartmentState.STA);
            CultureManager.SetThreadCulture(mySplashThread);
            mySplashThread.Start();
        }
        /// <summary>
        /// Закрыть Splash
        /// </summary>
        public static void Close()
        {
            if (mySplashThread == null)
                return;
            // The thread is running but the form is not created yet, so it is aborted instead of
            // closed.
            if (mySplashForm == null)
            {
                mySplashThread.Abort();
                mySplashThread = null;
                return;
            }
            try
            {
                // The form belongs to the splash thread, so closing it from elsewhere must be
                // marshalled. A form whose window is not made yet is waited for while its thread
                // runs (ShowDialog makes it): aborting the thread amid that can free its fonts twice.
                while (!mySplashForm.IsHandleCreated && mySplashThread.IsAlive)
                    Thread.Sleep(10);
                if (mySplashForm.InvokeRequired)
                    mySplashForm.Invoke(new System.Windows.Forms.MethodInvoker(mySplashForm.Close));
                else
                    mySplashForm.Close();
            }
            catch (Exception ex)
            {
                _T_Log._SetLastAction(EnumLogType.Error, "SplasherStartup::Close::[<" + ex.Message + ">]");
            }
            mySplashThread = null;
            mySplashForm = null;
        }

        /// <summary>
        /// Статус
        /// </summary>
        public static string Status
        {
            get
            {
                // The getter throws when there is no form, but the setter quietly ignores it.
                if (mySplashForm == null)
                    throw new InvalidOperationException("Splash Form not on screen");
                return mySplashForm.StatusInfo;
            }
            set
            {
                if (mySplashForm == null)
                    return;
                mySplashForm.StatusInfo = value;
            }
        }

        /// <summary>
        /// Warning
        /// </summary>
        public static string Warning
        {
            get
            {
                if (mySplashForm == null)
                    throw new InvalidOperationException("Splash Form not on screen");
                return mySplashForm.WarningInfo;
            }
            set
            {
                if (mySplashForm == null)
                    return;
                mySplashForm.WarningInfo = value;
            }
        }

        public static bool Shown
        {
            get
            {
                return mySplashForm!=null;
            }
        }
    }
}
