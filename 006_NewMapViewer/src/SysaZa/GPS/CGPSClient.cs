/*
 * Raises the OnChangeCoords event about once a second after Init has been called. Init keeps the
 * given map layer and object list and starts a one-second timer. Each timer tick starts a new
 * thread that fires OnChangeCoords, so handlers run on that worker thread, not on the thread that
 * called Init.
 */
using System.Collections.Generic;



using System.Threading;
using System.Timers;

using SelneRio;
using SelneRio.ObjectImplementation;
using SysaZa.GPS;

namespace SysaZa.GPS
{
    /// <summary>
    /// Класс для работы с GPS
    /// </summary>
    public static class CGPSClient
    {
        public delegate void OnChangeCoordsHandle();
        public static event OnChangeCoordsHandle OnChangeCoords;


        /// <summary>
        /// Активна ли система
        /// </summary>
        static bool bIsActivated;
        /// <summary>
        /// Поток-клиент
        /// </summary>
        static Thread pThreadClient;
        /// <summary>
        /// таймер для циклического определения координат
        /// </summary>
        static System.Timers.Timer pTimerGetData;

        static CLayerMap pLayerGPSObjects;
        static List<CGPSObject> pListGPSObjects;

        public static void Init(CLayerMap _pLayerGPSObjects, List<CGPSObject> _pListGPSObjects)
        {
            pListGPSObjects = _pListGPSObjects;
            pLayerGPSObjects = _pLayerGPSObjects;

            // AutoReset defaults to true, so Elapsed keeps firing every 1000 ms until the timer is
            // stopped.
            pTimerGetData = new System.Timers.Timer(1000);
            pTimerGetData.Elapsed += new ElapsedEventHandler(pTimerGetData_Elapsed);
            pTimerGetData.Start();

            bIsActivated = true;
        }

        private static void pTimerGetData_Elapsed(object sender, ElapsedEventArgs e)
        {
            // A fresh thread is started on every tick; pThreadClient keeps only the most recent
            // one, and an earlier thread may still be running.
            pThreadClient = new Thread(RefreshObjects);
            pThreadClient.Start();
        }

        private static void RefreshObjects()
        {
            if (OnChangeCoords != null)
            {
                OnChangeCoords();
            }
        }
    }
}
