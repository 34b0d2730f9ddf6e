using System;
using System.Linq;
using System.Threading;
using CYVADEX.Forms;
using cyvadex.core.Utils;
using cyvadex.core.Enums;

namespace CYVADEX.App
{
    ///<summary>
    /// Splasher для комманд
	///</summary>
	public static class SplasherAction
	{
        private static FormSplashAction mySplashForm = null;
        private static System.Threading.Thread mySplashThread = null;
        /// <summary>
        /// The event starts signalled and acts as a lock. Show and Close wait on it, and the splash
        /// thread releases it once the form exists or the thread ends.
        /// </summary>
        static readonly AutoResetEvent autoEvent = new AutoResetEvent(true);

        /// <summary>
        /// Сообщение
        /// </summary>
        static string sMsg = "";

        /// <summary>
        /// Форма
        /// </summary>
        static FMain formMain;

        /// <summary>
        /// Старт формы splash
        /// </summary>
        private static void ShowThread()
        {
            try
            {
                mySplashForm = new FormSplashAction(sMsg);
                if (formMain != null)
                {
                    mySplashForm._OnMouseMove += new System.Windows.Forms.MouseEventHandler(formMain._OnSplashMouseMove);
                }
                // This lets a waiting Close go ahead, since the form field is now set.
                autoEvent.Set();
                // The form runs this thread's own message loop, as ShowDialog does on Windows, where
                // it blocks only this thread's windows; mono's ShowDialog disables every form of the
                // program, so the main form's controls could take no focus until it closed.
                System.Windows.Forms.Application.Run(mySplashForm);
                // Mono leaves the focus nowhere once the splash is gone: then the control the splash
                // took it from gets it back, as when Windows activates its window again, once the
                // focus messages the splash's thread sent are handled (till then the control counts
                // as focused and takes none). A window that took the focus meanwhile (one the splash
                // was shown for) keeps it.
                IntPtr hFocus = mySplashForm.FocusTakenFrom;
                if (formMain != null && formMain.IsHandleCreated && hFocus != IntPtr.Zero)
                    formMain.BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                    {
                        System.Windows.Forms.Application.DoEvents();
                        var control = System.Windows.Forms.Control.FromHandle(hFocus);
                        if (control != null && !control.IsDisposed && !System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Any(f => f.ContainsFocus))
                            control.Focus();
                    }));
            }
            catch (ThreadAbortException)
            {
                Thread.ResetAbort();
                if (mySplashForm != null)
                {
                    if (formMain != null)
                    {
                        mySplashForm._OnMouseMove -= new System.Windows.Forms.MouseEventHandler(formMain._OnSplashMouseMove);
                    }
                    mySplashForm.Close();
                    mySplashForm.Dispose();
                    mySplashForm = null;
                }
            }
            catch (Exception ex)
            {
                _T_Log._SetLastAction(EnumLogType.Error, "SplasherAction::ShowThread::[<" + ex.Message + ">]");
            }
            finally
            {
                mySplashForm = null;
                mySplashThread = null;
                // Whatever way the thread ends, the lock is released and the state reset, so Show
                // can start again.
                autoEvent.Set();
            }
        }

        /// <summary>
        /// Отобразить Splash в отдельном потоке.
        /// </summary>
        public static void Show(string _sMsg = "")
        {
            // Shown shows what was last requested, not whether the form is visible.
            bShown = true;
            autoEvent.WaitOne();
            if (mySplashThread != null)
            {
                autoEvent.Set();
                // A splash is already running. The lock is released so it is not held.
                return;
            }
            sMsg = _sMsg;
            mySplashThread = new Thread(new ThreadStart(ShowThread));
            mySplashThread.IsBackground = true;
            mySplashThread.SetApartmentState(ApartmentState.STA);
            CultureManager.SetThreadCulture(mySplashThread);
            // The lock is not released here. The new thread releases it at line 1210.
            mySplashThread.Start();
        }

        /// <summary>
        /// Закрыть Splash
        /// </summary>
        public static void Close()
        {
            bShown = false;
            autoEvent.WaitOne();
            if (mySplashThread == null)
            {
                autoEvent.Set();
                return;
            }
            if (mySplashForm == null)
            {
                autoEvent.Set();
                return;
            }
            try
            {
                // Closing is queued asynchronously and the lock stays held. It is released by the
                // finally block when ShowThread ends, and the fields are cleared there too.
                mySplashForm.BeginInvoke(new System.Windows.Forms.MethodInvoker(mySplashForm.MyClose));
            }
            catch (Exception ex)
            {
                _T_Log._SetLastAction(EnumLogType.Error, "SplasherAction::Close::[<" + ex.Message + ">]");
            }
        }

        static bool bShown = false;

        /// <summary>
        /// Показана форма?
        /// </summary>
        public static bool Shown
        {
            get
            {
                return bShown;
            }
        }

        /// <summary>
        /// Передать в переменную главную форму
        /// </summary>
        /// <param name="form"></param>
        public static void SetFormMain(CYVADEX.Forms.FMain form)
        {
            formMain = form;
        }
    }
}
