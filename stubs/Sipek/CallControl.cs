// Stand-in for the Sipek SDK's call control (stack proxy, registrar, call manager, call states),
// written from what 002's PJSIP phone calls. No SIP traffic: registering an enabled account
// succeeds (state 200), calls are kept in memory and move between states as the user acts.
using System.Collections.Generic;

namespace Sipek.Common
{
    public enum EStateId
    {
        IDLE,
        CONNECTING,
        EARLY,
        CONFIRM,
        HOLD,
        DISCONFIRM,
        DISCONNECTED,
        TERMINATED
    }

    public interface IStateMachine
    {
        int Session { get; }
        EStateId StateId { get; }
        string CallingName { get; }
        string CallingNumber { get; }
    }

    public interface ICallLogInterface
    {
    }

    public delegate void DAccountStateChanged(int accountId, int accState);
    public delegate void DCallStateRefresh(int sessionId);
    public delegate void DIncomingCallNotification(int sessionId, string number, string info);
}

namespace Sipek.Common.CallControl
{
    public class CStackProxy
    {
        public bool IsInitialized { get; internal set; }
    }

    /// <summary>Registers the configurator's accounts: enabled ones get 200, the others 0.</summary>
    public class CRegistrar
    {
        private readonly IConfiguratorInterface configurator;

        public CRegistrar(IConfiguratorInterface configurator)
        {
            this.configurator = configurator;
        }

        public event DAccountStateChanged AccountStateChanged;

        public int registerAccounts()
        {
            for (int i = 0; i < configurator.Accounts.Count; i++)
            {
                IAccount account = configurator.Accounts[i];
                account.RegState = account.Enabled && !string.IsNullOrEmpty(account.HostName) ? 200 : 0;
                AccountStateChanged?.Invoke(i, account.RegState);
            }
            return 0;
        }
    }

    public class CCallManager
    {
        private class CallState : IStateMachine
        {
            public int Session { get; set; }
            public EStateId StateId { get; set; }
            public string CallingName { get; set; }
            public string CallingNumber { get; set; }
        }

        private CStackProxy stack;
        private int lastSession;

        public Dictionary<int, IStateMachine> CallList { get; } = new Dictionary<int, IStateMachine>();
        public ICallLogInterface CallLogger { get; set; }

        public event DCallStateRefresh CallStateRefresh;
        public event DIncomingCallNotification IncomingCallNotification;

        public int Initialize(CStackProxy stackProxy)
        {
            stack = stackProxy;
            stack.IsInitialized = true;
            return 0;
        }

        public void Shutdown()
        {
            foreach (int session in new List<int>(CallList.Keys))
                OnUserRelease(session);
            if (stack != null)
                stack.IsInitialized = false;
        }

        public int CreateSmartOutboundCall(string number, int accountId)
        {
            var call = new CallState { Session = ++lastSession, StateId = EStateId.CONNECTING, CallingName = "sip:" + number, CallingNumber = number };
            CallList[call.Session] = call;
            CallStateRefresh?.Invoke(call.Session);
            return call.Session;
        }

        public void OnUserAnswer(int session)
        {
            Set(session, EStateId.CONFIRM);
        }

        public void OnUserRelease(int session)
        {
            Set(session, EStateId.TERMINATED);
        }

        public void OnUserHoldRetrieve(int session)
        {
            IStateMachine call;
            if (CallList.TryGetValue(session, out call))
                Set(session, call.StateId == EStateId.HOLD ? EStateId.CONFIRM : EStateId.HOLD);
        }

        public void OnUserTransfer(int session, string number)
        {
            OnUserRelease(session);
        }

        public void OnUserTransferAttendant(int session1, int session2)
        {
            OnUserRelease(session1);
            OnUserRelease(session2);
        }

        private void Set(int session, EStateId state)
        {
            IStateMachine call;
            if (!CallList.TryGetValue(session, out call))
                return;
            ((CallState)call).StateId = state;
            CallStateRefresh?.Invoke(session);
        }
    }
}
