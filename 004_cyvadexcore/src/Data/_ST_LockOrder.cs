/*
 * Holds a server-side lock on one order from a background thread. Start arms a 500 ms timer that
 * only counts ticks and starts a loop that polls every 500 ms. The loop sends a lock command
 * whenever the count passes 58, and sends an unlock command once Stop sets its flag. Abort ends
 * the loop without unlocking, and all command results are ignored.
 */
using System.Threading;
using System.Timers;

using cyvadex.core.Enums;
using Timer = System.Timers.Timer;
using cyvadex.core.Commands;
using cyvadex.core.Utils;

namespace cyvadex.core.Data
{
    public class _ST_LockOrder
    {
        private Thread            thLock;
        private Timer             timer;

        private string            sOrderId = "";
        private EnumOrderLockType etOrderLockType = EnumOrderLockType.None;

        private int               iCount;

        private bool              bStop;
        private bool              bAbort;

        public string IdOrder { get { return sOrderId; } }
        public EnumOrderLockType OrderLockType { get { return etOrderLockType; } }

        public _ST_LockOrder(string _sOrderId, EnumOrderLockType _etOrderLockType)
        {
            sOrderId = _sOrderId;
            etOrderLockType = _etOrderLockType;
        }

        public void Start()
        {
            bStop = false;
            bAbort = false;
            // Starting at 60 makes the first loop pass send the lock at once. After each reset to
            // 0 the timer needs 59 ticks, about 29.5 s, before the lock is renewed.
            iCount = 60;
            timer = new Timer(500);
            timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
            timer.Start();

            thLock = new Thread(thread_Handler);
            if(thLock.ThreadState != ThreadState.Running && thLock.ThreadState != ThreadState.WaitSleepJoin)
                thLock.Start();
        }

        public void Stop()
        {
            // Only the flag ends the thread, which then sends the unlock on its next pass. Stop or
            // Abort must come after Start and run only once, since each leaves timer null.
            bStop = true;

            timer.Stop();
            timer.Dispose();
            timer = null;
        }

        public void Abort()
        {
            bAbort = true;

            timer.Stop();
            timer.Dispose();
            timer = null;
        }

        void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            iCount++;
        }

        // Функция, выполняемая в потоке
        private void thread_Handler()
        {
            while (true)
            {
                // Abort is checked before Stop, so when both flags are set no unlock is sent.
                if (bAbort)
                {
                    return;
                }

                if (bStop)
                {
                    if (sOrderId != null && sOrderId.Length != 0)
                    {
                        _JSON_PCUnlockOrder command = new _JSON_PCUnlockOrder();
                        command.OrderId = sOrderId;
                        JsonCommandResult res;
                        int iRes = Global.Commander.action(command, true, out res);
                    }
                    return;
                }

                if (iCount > 58)
                {
                    iCount = 0;
                    if (sOrderId != null && sOrderId.Length != 0)
                    {
                        _JSON_PCLockOrder command = new _JSON_PCLockOrder();
                        command.OrderId = sOrderId;
                        command.OrderLockType = etOrderLockType;
                        JsonCommandResult res;
                        int iRes = Global.Commander.action(command, true, out res);
                    }
                }

                Thread.Sleep(500);
            }
        }
    }
}
