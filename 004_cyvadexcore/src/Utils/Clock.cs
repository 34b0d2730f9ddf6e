/*
 * Keeps an application clock anchored to a time set through DBDateTime and moved forward by a
 * background thread, plus a helper that applies one loaded culture to threads. On first use of
 * Clock the static constructor starts the thread, which adds the measured elapsed time to a shared
 * offset about every 100 ms. DBDateTime returns the anchor plus that offset, and every formatting
 * and arithmetic helper reads it through DBDateTimeLast.
 */
using System;
using System.Threading;

namespace cyvadex.core.Utils
{
    public class Clock
    {
        private static DateTime dtLast = DateTime.Now;
        private static TimeSpan tsShift = new TimeSpan(0, 0, 0);
        private static Thread timerThread = new Thread(new ThreadStart(startTimer));

        private bool bDisposed;

        static Clock()
        {
            // Background, so the loop does not keep the process alive at exit.
            timerThread.IsBackground = true;
            timerThread.SetApartmentState(ApartmentState.STA);
            timerThread.Start();
        }

        private static bool stop = false;
        /// <summary>
        /// Ends the loop after its current sleep; the offset then stops growing, DBDateTime stops
        /// advancing, and nothing restarts the thread.
        /// </summary>
        public static void Stop()
        {
            stop = true;
        }

        private static bool reset = false;

        private static void startTimer()
        {
            try
            {
                while (!stop)
                {
                    DateTime dt = DateTime.Now;

                    // Elapsed time is measured around the sleep rather than taken as 100 ms, so a
                    // longer sleep is still counted in full.
                    Thread.Sleep(100);

                    tsShift = tsShift.Add(DateTime.Now.Subtract(dt));

                    // The setter already zeroes the offset, but an iteration that began before the
                    // set would still add its interval on top of the new anchor; this second reset
                    // drops that addition.
                    if (reset)
                    {
                        tsShift = new TimeSpan(0, 0, 0);
                        reset = false;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Получение времени по умолчанию (часы:минуты:секунды)
        /// </summary>
        /// <returns>Строка</returns>
        public static string getTimeString() { return getTimeString("HH:mm:ss"); }

        public static string getTimeString(string _sFormat) { return DBDateTimeLast.ToString(_sFormat); }
        /// <summary>
        /// Получение даты по умолчанию (день месяц год)
        /// </summary>
        /// <returns>Строка</returns>
        public static string getDateString() { return getDateString("d MMMM yyyy") + " г."; }

        public static string getDateString(string _sFormat) { return DBDateTimeLast.ToString(_sFormat); }

        public static DateTime getShiftDateTime(TimeSpan _span) { return DBDateTimeLast.Add(_span); }

        /// <summary>
        /// Positive when _dt is later than the clock, negative when it is earlier.
        /// </summary>
        public static TimeSpan getDiffMod(DateTime _dt) { return _dt.Subtract(DBDateTimeLast); }

        public static DateTime DBDateTime { get { return dtLast.Add(tsShift); }
            set { 
                dtLast = value; 
                reset = true; 
                tsShift = new TimeSpan(0, 0, 0);
                Console.WriteLine("Clock::DBDateTime(set)[Last=" + dtLast.ToString() + "]");
            }
        }
        public static DateTime DBDateTimeLast { get { return DBDateTime; } }
    }

    public static class CultureManager
    {
        private static System.Globalization.CultureInfo currentCulture = null;

        public static void LoadApplicationCulture(string culture)
        {
            // An unknown culture name throws CultureNotFoundException and leaves the previous
            // culture in place.
            currentCulture = new System.Globalization.CultureInfo(culture);
        }

        /// <summary>
        /// Does nothing until a culture is loaded, or when the thread's UI culture already equals
        /// it; only the UI culture is compared.
        /// </summary>
        public static void SetThreadCulture(System.Threading.Thread thread)
        {
            if (currentCulture != null &&
                !thread.CurrentUICulture.Equals(currentCulture))
            {
                thread.CurrentUICulture = currentCulture;
                // Formatting needs a specific culture, so a neutral name such as "ru" is widened
                // to a specific one like "ru-RU", while the UI culture keeps the loaded one.
                thread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(currentCulture.Name);
            }
        }

        public static void SetCurrentThreadCulture()
        {
            SetThreadCulture(System.Threading.Thread.CurrentThread);
        }
    }
}
