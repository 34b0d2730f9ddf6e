// Stand-in for the VellaNix SIP softphone engine (the COM coclass PhoneClass that `new VellaNix.Phone()`
// creates). There is no COM here and no SIP stack: accounts register at once when their settings are
// complete, calls change state as they are dialled, answered, held, transferred and hung up, and
// Ring() (or a datagram on the ring port, see the README) makes an incoming call. As from the engine,
// events come afterwards, one at a time and in order: through the message loop of the thread that
// created the phone (as COM hands an apartment object's events to it), else on a thread of their own. Built into
// VellaNix.dll by 008_VellaNix/VellaNix.csproj, beside the engine's interop declarations.
namespace VellaNix
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;

    public class PhoneClass : IPhone, Phone, _IPhoneEvents_Event
    {
        private readonly AccountList accounts;
        private readonly CallList calls;
        private readonly Speaker speaker;
        private readonly Microphone microphone;
        private readonly SoundClipList soundClips = new SoundClipList();
        private readonly AudioCodecList audioCodecs = new AudioCodecList();
        private UdpClient ringPort;
        private Task events = Task.FromResult(0);
        private readonly SynchronizationContext owner = SynchronizationContext.Current;

        public PhoneClass()
        {
            accounts = new AccountList(this);
            calls = new CallList(this);
            speaker = new Speaker(this);
            microphone = new Microphone(this);
        }

        public IAccountList Accounts { get { return accounts; } }
        public ICallList Calls { get { return calls; } }
        public IAudioCodecList AudioCodecs { get { return audioCodecs; } }
        public ISpeaker Speaker { get { return speaker; } }
        public IMicrophone Microphone { get { return microphone; } }
        public ISoundClipList SoundClips { get { return soundClips; } }
        public bool Started { get; private set; }

        /// <summary>
        /// Starts the engine; with VELLANIX_RING_PORT set, every datagram to 127.0.0.1 on that port
        /// rings the phone: its first line is the caller's address, the whole text its SIP message.
        /// </summary>
        public void Start()
        {
            Started = true;
            int port;
            if (ringPort == null && int.TryParse(Environment.GetEnvironmentVariable("VELLANIX_RING_PORT"), out port))
            {
                ringPort = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
                new Thread(ListenRing) { IsBackground = true }.Start(ringPort);
            }
            Raise(() => OnPhoneStarted?.Invoke());
        }

        public void Stop()
        {
            foreach (Call call in calls.ToArray())
                if (call.Status != ECallStatus.ECS_Disconnected)
                    call.Hangup();
            if (ringPort != null)
            {
                ringPort.Close();
                ringPort = null;
            }
            Started = false;
        }

        /// <summary>
        /// An incoming call from the given address, reported through OnIncomingCall (or the answer of
        /// the call being dialled to it); refused with null while the engine is stopped or no account
        /// is registered.
        /// </summary>
        public ICall Ring(string remoteAddress, string sipMessage)
        {
            if (!Started || !accounts.Exists(a => a.Registered))
                return null;
            // the far end of a call being dialled to that address picks up
            Call dialled = calls.Find(c => c.Status == ECallStatus.ECS_Dialing && c.RemoteAddress == remoteAddress);
            if (dialled != null)
            {
                dialled.Answered();
                return dialled;
            }
            // an INVITE carries the Call-ID of its call: a message sent without one gets its own
            if ((sipMessage ?? "").IndexOf("Call-ID:", StringComparison.OrdinalIgnoreCase) < 0)
                sipMessage += "\r\nCall-ID: " + Guid.NewGuid().ToString("N") + "@127.0.0.1\r\n";
            Call call = calls.AddCall();
            call.Incoming(remoteAddress);
            Raise(() => OnIncomingCall?.Invoke(call, new SipSignal(sipMessage ?? "")));
            return call;
        }

        private void ListenRing(object port)
        {
            UdpClient udp = (UdpClient)port;
            try
            {
                while (true)
                {
                    IPEndPoint from = null;
                    string text = Encoding.UTF8.GetString(udp.Receive(ref from));
                    Ring(text.Split('\n')[0].Trim(), text);
                }
            }
            catch (ObjectDisposedException) { }
            catch (SocketException) { }
        }

        private void Raise(Action raise)
        {
            if (owner != null)
            {
                owner.Post(state => raise(), null);
                return;
            }
            lock (this)
                events = events.ContinueWith(done => raise(), TaskScheduler.Default);
        }

        internal void RaiseAccountStatus(IAccount account, EAccountStatus status, int code, string reason)
        {
            Raise(() => OnAccountStatus?.Invoke(account, status, code, reason));
        }

        internal void RaiseCallStatus(ICall call, ECallStatus status)
        {
            Raise(() => OnCallStatus?.Invoke(call, status));
        }

        internal void RaiseSpeakerVolume(int volume) { Raise(() => OnSpeakerVolumeChange?.Invoke(volume)); }

        internal void RaiseMicrophoneVolume(int volume) { Raise(() => OnMicrophoneVolumeChange?.Invoke(volume)); }

        public event _IPhoneEvents_OnPhoneStartedEventHandler OnPhoneStarted;
        public event _IPhoneEvents_OnDhcpOptionsResultEventHandler OnDhcpOptionsResult;
        public event _IPhoneEvents_OnAutoConfigCompletedEventHandler OnAutoConfigCompleted;
        public event _IPhoneEvents_OnSpeakerVolumeChangeEventHandler OnSpeakerVolumeChange;
        public event _IPhoneEvents_OnMicrophoneVolumeChangeEventHandler OnMicrophoneVolumeChange;
        public event _IPhoneEvents_OnSpeakerLevelChangedEventHandler OnSpeakerLevelChanged;
        public event _IPhoneEvents_OnMicrophoneLevelChangedEventHandler OnMicrophoneLevelChanged;
        public event _IPhoneEvents_OnIncomingCallEventHandler OnIncomingCall;
        public event _IPhoneEvents_OnAccountStatusEventHandler OnAccountStatus;
        public event _IPhoneEvents_OnCallStatusEventHandler OnCallStatus;
        public event _IPhoneEvents_OnNetworkStatusEventHandler OnNetworkStatus;
        public event _IPhoneEvents_OnAdornSipMessageEventHandler OnAdornSipMessage;
        public event _IPhoneEvents_OnIncomingInstantMessageSessionEventHandler OnIncomingInstantMessageSession;
        public event _IPhoneEvents_OnInstantMessageSessionStatusEventHandler OnInstantMessageSessionStatus;
        public event _IPhoneEvents_OnContactListStatusEventHandler OnContactListStatus;
        public event _IPhoneEvents_OnNewPresenceSubscriptionRequestEventHandler OnNewPresenceSubscriptionRequest;
        public event _IPhoneEvents_OnCallDisconnectedEventHandler OnCallDisconnected;
        public event _IPhoneEvents_OnRequestToChangeCallOptionsEventHandler OnRequestToChangeCallOptions;
        public event _IPhoneEvents_OnBuddyPresenceChangedEventHandler OnBuddyPresenceChanged;
        public event _IPhoneEvents_OnBuddyListStatusEventHandler OnBuddyListStatus;
        public event _IPhoneEvents_OnPrivacyRuleStatusEventHandler OnPrivacyRuleStatus;
        public event _IPhoneEvents_OnCategoryAddedEventHandler OnCategoryAdded;
        public event _IPhoneEvents_OnCategoryRemovedEventHandler OnCategoryRemoved;
        public event _IPhoneEvents_OnCategoryRenamedEventHandler OnCategoryRenamed;
        public event _IPhoneEvents_OnMessageWaitingNotificationEventHandler OnMessageWaitingNotification;
        public event _IPhoneEvents_OnMessageWaitingSubscriptionErrorEventHandler OnMessageWaitingSubscriptionError;
        public event _IPhoneEvents_OnReadyToDialEventHandler OnReadyToDial;
        public event _IPhoneEvents_OnDialingTimedOutEventHandler OnDialingTimedOut;
        public event _IPhoneEvents_OnTransferRequestEventHandler OnTransferRequest;
        public event _IPhoneEvents_OnTransferAcceptedEventHandler OnTransferAccepted;
        public event _IPhoneEvents_OnProvisioningResultEventHandler OnProvisioningResult;
        public event _IPhoneEvents_OnInstantMessageReceivedEventHandler OnInstantMessageReceived;
        public event _IPhoneEvents_OnInstantMessageChatStatusEventHandler OnInstantMessageChatStatus;
        public event _IPhoneEvents_OnInstantMessageSessionClosedEventHandler OnInstantMessageSessionClosed;
        public event _IPhoneEvents_OnInstantMessageSendStatusEventHandler OnInstantMessageSendStatus;
    }

    /// <summary>
    /// Settings are staged and take effect on Apply: an enabled account with a user name and a
    /// domain registers (EAS_Registering, then EAS_Ready), one without them is refused
    /// (EAS_InvalidSettings), a disabled one is unregistered (EAS_Disabled).
    /// </summary>
    internal class Account : IAccount
    {
        private readonly PhoneClass phone;
        private readonly Dictionary<string, string> fields = new Dictionary<string, string>();

        public Account(PhoneClass phone) { this.phone = phone; }

        public string this[string Field]
        {
            get { string v; return fields.TryGetValue(Field, out v) ? v : ""; }
            set { fields[Field] = value; }
        }
        public bool Enabled { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string DisplayName { get; set; }
        public string Domain { get; set; }
        public bool Registered { get; private set; }

        public void Apply()
        {
            if (!Enabled)
            {
                Registered = false;
                phone.RaiseAccountStatus(this, EAccountStatus.EAS_Disabled, 0, "");
            }
            else if (String.IsNullOrEmpty(Username) || String.IsNullOrEmpty(Domain))
            {
                Registered = false;
                phone.RaiseAccountStatus(this, EAccountStatus.EAS_InvalidSettings, 0, "");
            }
            else
            {
                phone.RaiseAccountStatus(this, EAccountStatus.EAS_Registering, 0, "");
                Registered = true;
                phone.RaiseAccountStatus(this, EAccountStatus.EAS_Ready, 200, "OK");
            }
        }
    }

    internal class AccountList : List<Account>, IAccountList
    {
        private readonly PhoneClass phone;
        public AccountList(PhoneClass phone) { this.phone = phone; }

        IAccount IAccountList.this[int Index] { get { return this[Index - 1]; } }
        public IAccount Add()
        {
            Account account = new Account(phone);
            Add(account);
            return account;
        }
        public void Delete(IAccount Account) { Remove((Account)Account); }
    }

    /// <summary>
    /// One call and its state; every change is reported through OnCallStatus.
    /// </summary>
    internal class Call : ICall
    {
        private readonly PhoneClass phone;
        public Call(PhoneClass phone) { this.phone = phone; }

        public string RemoteAddress { get; private set; }
        public ECallStatus Status { get; private set; }
        public bool LocalHold { get; private set; }
        public bool Transfering { get; private set; }
        public bool RingbackSent { get; private set; }

        internal void Incoming(string remoteAddress)
        {
            RemoteAddress = remoteAddress;
            Status = ECallStatus.ECS_Incoming;
        }

        internal void Answered() { SetStatus(ECallStatus.ECS_Connected); }

        private void SetStatus(ECallStatus status)
        {
            Status = status;
            phone.RaiseCallStatus(this, status);
        }

        /// <summary>
        /// The address becomes a SIP URI on the account's domain: "9*1234" gives "sip:9*1234@domain".
        /// </summary>
        public void Dial(IAccount Account, string Address, EConnectivityMode AudioMode, EConnectivityMode VideoMode)
        {
            Account account = (Account)Account;
            if (account == null || !account.Registered)
            {
                SetStatus(ECallStatus.ECS_AccountNotReady);
                return;
            }
            RemoteAddress = Address.StartsWith("sip:") ? Address : "sip:" + Address + "@" + account.Domain;
            SetStatus(ECallStatus.ECS_Dialing);
        }

        public void Answer(EConnectivityMode AudioMode, EConnectivityMode VideoMode)
        {
            if (Status == ECallStatus.ECS_Incoming)
                SetStatus(ECallStatus.ECS_Connected);
        }

        public void Hangup() { Disconnect(); }

        public void Reject(int SipResponseCode) { Disconnect(); }

        public void SendRingback() { RingbackSent = true; }

        public void Hold(bool Enabled)
        {
            if (Status != ECallStatus.ECS_Connected && Status != ECallStatus.ECS_OnHold && Status != ECallStatus.ECS_OffHold)
                return;
            LocalHold = Enabled;
            SetStatus(Enabled ? ECallStatus.ECS_OnHold : ECallStatus.ECS_OffHold);
        }

        /// <summary>
        /// The call goes to the given address and leaves this phone.
        /// </summary>
        public void BasicTransfer(string Address)
        {
            Transfering = true;
            SetStatus(ECallStatus.ECS_TransferSucceeded);
            Disconnect();
        }

        /// <summary>
        /// The two parties are joined to each other; both calls leave this phone.
        /// </summary>
        public void AttendedTransfer(ICall Call)
        {
            Transfering = true;
            SetStatus(ECallStatus.ECS_TransferSucceeded);
            ((Call)Call).Disconnect();
            Disconnect();
        }

        internal void Disconnect()
        {
            if (Status != ECallStatus.ECS_Disconnected)
                SetStatus(ECallStatus.ECS_Disconnected);
        }
    }

    internal class CallList : List<Call>, ICallList
    {
        private readonly PhoneClass phone;
        public CallList(PhoneClass phone) { this.phone = phone; }

        ICall ICallList.this[int Index] { get { return this[Index - 1]; } }
        public ICall Add() { return AddCall(); }
        internal Call AddCall()
        {
            Call call = new Call(phone);
            Add(call);
            return call;
        }
        public void Delete(ICall Call) { Remove((Call)Call); }
    }

    internal class SipSignal : ISipSignal, ISipMessage
    {
        public SipSignal(string content) { Content = content; }
        public string Content { get; private set; }
        public ISipMessage SipMessage { get { return this; } }
    }

    internal class AudioCodec : IAudioCodec
    {
        public AudioCodec(string name, uint rate) { Name = name; SamplingRate = rate; }
        public string Name { get; private set; }
        public uint SamplingRate { get; private set; }
    }

    /// <summary>
    /// G.711 in both laws, the codecs every SIP endpoint offers.
    /// </summary>
    internal class AudioCodecList : IAudioCodecList
    {
        private readonly IAudioCodec[] codecs = { new AudioCodec("PCMU", 8000), new AudioCodec("PCMA", 8000) };
        public IEnumerator GetEnumerator() { return codecs.GetEnumerator(); }
    }

    internal class SoundClip : ISoundClip
    {
        public SoundClip(ESoundClipType type) { Type = type; }
        public ESoundClipType Type { get; private set; }
    }

    internal class SoundClipList : ISoundClipList
    {
        private readonly Dictionary<ESoundClipType, SoundClip> clips = new Dictionary<ESoundClipType, SoundClip>();

        public ISoundClip FindByType(ESoundClipType Type)
        {
            if (Type == ESoundClipType.ESCT_None || Type == ESoundClipType.ESCT_WaveFile)
                return null;
            SoundClip clip;
            if (!clips.TryGetValue(Type, out clip))
                clips[Type] = clip = new SoundClip(Type);
            return clip;
        }
    }

    internal class SoundClipToken : ISoundClipToken
    {
        public SoundClipToken(ISoundClip clip, bool loop) { Clip = clip; Loop = loop; }
        public ISoundClip Clip { get; private set; }
        public bool Loop { get; private set; }
    }

    /// <summary>
    /// Keeps the clips that play until they are stopped; nothing is heard.
    /// </summary>
    internal class Speaker : ISpeaker
    {
        private readonly PhoneClass phone;
        private int volume = 50;
        public readonly List<SoundClipToken> Playing = new List<SoundClipToken>();
        public Speaker(PhoneClass phone) { this.phone = phone; }

        public int Volume
        {
            get { return volume; }
            set { volume = value; phone.RaiseSpeakerVolume(volume); }
        }
        public ISoundClipToken Play(ISoundClip Clip, bool Loop)
        {
            if (Clip == null)
                return null;
            SoundClipToken token = new SoundClipToken(Clip, Loop);
            Playing.Add(token);
            return token;
        }
        public void Stop(ISoundClipToken Token) { Playing.Remove(Token as SoundClipToken); }
    }

    internal class Microphone : IMicrophone
    {
        private readonly PhoneClass phone;
        private int volume = 50;
        public Microphone(PhoneClass phone) { this.phone = phone; }

        public int Volume
        {
            get { return volume; }
            set { volume = value; phone.RaiseMicrophoneVolume(volume); }
        }
    }
}
