namespace VellaNix
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Outgoing (source) interface of the phone engine; the engine calls its sinks by DispId. Its
    /// identifier is the one _IPhoneEvents_EventProvider.Init asks the connection point container for.
    /// </summary>
    [ComImport, Guid("C3FC00C5-4DBB-427C-BCC5-781345939859"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IPhoneEvents
    {
        [PreserveSig, DispId(1)]
        void OnPhoneStarted();
        [PreserveSig, DispId(2)]
        void OnDhcpOptionsResult();
        [PreserveSig, DispId(3)]
        void OnAutoConfigCompleted();
        [PreserveSig, DispId(4)]
        void OnSpeakerVolumeChange([In] int Volume);
        [PreserveSig, DispId(5)]
        void OnMicrophoneVolumeChange([In] int Volume);
        [PreserveSig, DispId(6)]
        void OnSpeakerLevelChanged([In] int Level);
        [PreserveSig, DispId(7)]
        void OnMicrophoneLevelChanged([In] int Level);
        [PreserveSig, DispId(8)]
        void OnIncomingCall([In, MarshalAs(UnmanagedType.Interface)] ICall Call, [In, MarshalAs(UnmanagedType.Interface)] ISipSignal Sip);
        [PreserveSig, DispId(9)]
        void OnAccountStatus([In, MarshalAs(UnmanagedType.Interface)] IAccount Account, [In] EAccountStatus Status, [In] int SipResponseCode, [In, MarshalAs(UnmanagedType.BStr)] string SipResponseReason);
        [PreserveSig, DispId(10)]
        void OnCallStatus([In, MarshalAs(UnmanagedType.Interface)] ICall Call, [In] ECallStatus Status);
        [PreserveSig, DispId(11)]
        void OnNetworkStatus();
        [PreserveSig, DispId(12)]
        void OnAdornSipMessage();
        [PreserveSig, DispId(13)]
        void OnIncomingInstantMessageSession();
        [PreserveSig, DispId(14)]
        void OnInstantMessageSessionStatus();
        [PreserveSig, DispId(15)]
        void OnContactListStatus();
        [PreserveSig, DispId(16)]
        void OnNewPresenceSubscriptionRequest();
        [PreserveSig, DispId(17)]
        void OnCallDisconnected();
        [PreserveSig, DispId(18)]
        void OnRequestToChangeCallOptions();
        [PreserveSig, DispId(19)]
        void OnBuddyPresenceChanged();
        [PreserveSig, DispId(20)]
        void OnBuddyListStatus();
        [PreserveSig, DispId(21)]
        void OnPrivacyRuleStatus();
        [PreserveSig, DispId(22)]
        void OnCategoryAdded();
        [PreserveSig, DispId(23)]
        void OnCategoryRemoved();
        [PreserveSig, DispId(24)]
        void OnCategoryRenamed();
        [PreserveSig, DispId(25)]
        void OnMessageWaitingNotification();
        [PreserveSig, DispId(26)]
        void OnMessageWaitingSubscriptionError();
        [PreserveSig, DispId(27)]
        void OnReadyToDial();
        [PreserveSig, DispId(28)]
        void OnDialingTimedOut();
        [PreserveSig, DispId(29)]
        void OnTransferRequest();
        [PreserveSig, DispId(30)]
        void OnTransferAccepted();
        [PreserveSig, DispId(31)]
        void OnProvisioningResult();
        [PreserveSig, DispId(32)]
        void OnInstantMessageReceived();
        [PreserveSig, DispId(33)]
        void OnInstantMessageChatStatus();
        [PreserveSig, DispId(34)]
        void OnInstantMessageSessionClosed();
        [PreserveSig, DispId(35)]
        void OnInstantMessageSendStatus();
    }

    /// <summary>
    /// The .NET face of _IPhoneEvents: one event per engine event. For a COM object the runtime
    /// hands subscriptions to _IPhoneEvents_EventProvider; a managed phone raises them itself.
    /// </summary>
    [ComEventInterface(typeof(_IPhoneEvents), typeof(_IPhoneEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IPhoneEvents_Event
    {
        event _IPhoneEvents_OnPhoneStartedEventHandler OnPhoneStarted;
        event _IPhoneEvents_OnDhcpOptionsResultEventHandler OnDhcpOptionsResult;
        event _IPhoneEvents_OnAutoConfigCompletedEventHandler OnAutoConfigCompleted;
        event _IPhoneEvents_OnSpeakerVolumeChangeEventHandler OnSpeakerVolumeChange;
        event _IPhoneEvents_OnMicrophoneVolumeChangeEventHandler OnMicrophoneVolumeChange;
        event _IPhoneEvents_OnSpeakerLevelChangedEventHandler OnSpeakerLevelChanged;
        event _IPhoneEvents_OnMicrophoneLevelChangedEventHandler OnMicrophoneLevelChanged;
        event _IPhoneEvents_OnIncomingCallEventHandler OnIncomingCall;
        event _IPhoneEvents_OnAccountStatusEventHandler OnAccountStatus;
        event _IPhoneEvents_OnCallStatusEventHandler OnCallStatus;
        event _IPhoneEvents_OnNetworkStatusEventHandler OnNetworkStatus;
        event _IPhoneEvents_OnAdornSipMessageEventHandler OnAdornSipMessage;
        event _IPhoneEvents_OnIncomingInstantMessageSessionEventHandler OnIncomingInstantMessageSession;
        event _IPhoneEvents_OnInstantMessageSessionStatusEventHandler OnInstantMessageSessionStatus;
        event _IPhoneEvents_OnContactListStatusEventHandler OnContactListStatus;
        event _IPhoneEvents_OnNewPresenceSubscriptionRequestEventHandler OnNewPresenceSubscriptionRequest;
        event _IPhoneEvents_OnCallDisconnectedEventHandler OnCallDisconnected;
        event _IPhoneEvents_OnRequestToChangeCallOptionsEventHandler OnRequestToChangeCallOptions;
        event _IPhoneEvents_OnBuddyPresenceChangedEventHandler OnBuddyPresenceChanged;
        event _IPhoneEvents_OnBuddyListStatusEventHandler OnBuddyListStatus;
        event _IPhoneEvents_OnPrivacyRuleStatusEventHandler OnPrivacyRuleStatus;
        event _IPhoneEvents_OnCategoryAddedEventHandler OnCategoryAdded;
        event _IPhoneEvents_OnCategoryRemovedEventHandler OnCategoryRemoved;
        event _IPhoneEvents_OnCategoryRenamedEventHandler OnCategoryRenamed;
        event _IPhoneEvents_OnMessageWaitingNotificationEventHandler OnMessageWaitingNotification;
        event _IPhoneEvents_OnMessageWaitingSubscriptionErrorEventHandler OnMessageWaitingSubscriptionError;
        event _IPhoneEvents_OnReadyToDialEventHandler OnReadyToDial;
        event _IPhoneEvents_OnDialingTimedOutEventHandler OnDialingTimedOut;
        event _IPhoneEvents_OnTransferRequestEventHandler OnTransferRequest;
        event _IPhoneEvents_OnTransferAcceptedEventHandler OnTransferAccepted;
        event _IPhoneEvents_OnProvisioningResultEventHandler OnProvisioningResult;
        event _IPhoneEvents_OnInstantMessageReceivedEventHandler OnInstantMessageReceived;
        event _IPhoneEvents_OnInstantMessageChatStatusEventHandler OnInstantMessageChatStatus;
        event _IPhoneEvents_OnInstantMessageSessionClosedEventHandler OnInstantMessageSessionClosed;
        event _IPhoneEvents_OnInstantMessageSendStatusEventHandler OnInstantMessageSendStatus;
    }

    [ComVisible(false)]
    public delegate void _IPhoneEvents_OnPhoneStartedEventHandler();

    [ComVisible(false)]
    public delegate void _IPhoneEvents_OnDhcpOptionsResultEventHandler();

    [ComVisible(false)]
    public delegate void _IPhoneEvents_OnAutoConfigCompletedEventHandler();

    [ComVisible(false)]
    public delegate void _IPhoneEvents_OnNetworkStatusEventHandler();

    [ComVisible(false)]
    public delegate void _IPhoneEvents_OnAdornSipMessageEventHandler();

    [ComVisible(false)]
    public delegate void _IPhoneEvents_OnIncomingInstantMessageSessionEventHandler();

    [ComVisible(false)]
    public delegate void _IPhoneEvents_OnInstantMessageSessionStatusEventHandler();

    [ComVisible(false)]
    public delegate void _IPhoneEvents_OnContactListStatusEventHandler();

    [ComVisible(false)]
    public delegate void _IPhoneEvents_OnNewPresenceSubscriptionRequestEventHandler();

    [ComVisible(false)]
    public delegate void _IPhoneEvents_OnCallDisconnectedEventHandler();

    [ComVisible(false)]
    public delegate void _IPhoneEvents_OnRequestToChangeCallOptionsEventHandler();

    [ComVisible(false)]
    public delegate void _IPhoneEvents_OnBuddyPresenceChangedEventHandler();

    [ComVisible(false)]
    public delegate void _IPhoneEvents_OnBuddyListStatusEventHandler();

    [ComVisible(false)]
    public delegate void _IPhoneEvents_OnPrivacyRuleStatusEventHandler();

    [ComVisible(false)]
    public delegate void _IPhoneEvents_OnCategoryAddedEventHandler();

    [ComVisible(false)]
    public delegate void _IPhoneEvents_OnCategoryRemovedEventHandler();

    [ComVisible(false)]
    public delegate void _IPhoneEvents_OnCategoryRenamedEventHandler();

    [ComVisible(false)]
    public delegate void _IPhoneEvents_OnMessageWaitingNotificationEventHandler();

    [ComVisible(false)]
    public delegate void _IPhoneEvents_OnMessageWaitingSubscriptionErrorEventHandler();

    [ComVisible(false)]
    public delegate void _IPhoneEvents_OnReadyToDialEventHandler();

    [ComVisible(false)]
    public delegate void _IPhoneEvents_OnDialingTimedOutEventHandler();

    [ComVisible(false)]
    public delegate void _IPhoneEvents_OnTransferRequestEventHandler();

    [ComVisible(false)]
    public delegate void _IPhoneEvents_OnTransferAcceptedEventHandler();

    [ComVisible(false)]
    public delegate void _IPhoneEvents_OnProvisioningResultEventHandler();

    [ComVisible(false)]
    public delegate void _IPhoneEvents_OnInstantMessageReceivedEventHandler();

    [ComVisible(false)]
    public delegate void _IPhoneEvents_OnInstantMessageChatStatusEventHandler();

    [ComVisible(false)]
    public delegate void _IPhoneEvents_OnInstantMessageSessionClosedEventHandler();

    [ComVisible(false)]
    public delegate void _IPhoneEvents_OnInstantMessageSendStatusEventHandler();

    /// <summary>
    /// Sink advised on the engine's connection point: forwards each event to its delegate, skipping
    /// any that are unset. Each helper carries one delegate and the cookie of its own advise.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IPhoneEvents_SinkHelper : _IPhoneEvents
    {
        public _IPhoneEvents_OnPhoneStartedEventHandler m_OnPhoneStartedDelegate;
        public _IPhoneEvents_OnDhcpOptionsResultEventHandler m_OnDhcpOptionsResultDelegate;
        public _IPhoneEvents_OnAutoConfigCompletedEventHandler m_OnAutoConfigCompletedDelegate;
        public _IPhoneEvents_OnSpeakerVolumeChangeEventHandler m_OnSpeakerVolumeChangeDelegate;
        public _IPhoneEvents_OnMicrophoneVolumeChangeEventHandler m_OnMicrophoneVolumeChangeDelegate;
        public _IPhoneEvents_OnSpeakerLevelChangedEventHandler m_OnSpeakerLevelChangedDelegate;
        public _IPhoneEvents_OnMicrophoneLevelChangedEventHandler m_OnMicrophoneLevelChangedDelegate;
        public _IPhoneEvents_OnIncomingCallEventHandler m_OnIncomingCallDelegate;
        public _IPhoneEvents_OnAccountStatusEventHandler m_OnAccountStatusDelegate;
        public _IPhoneEvents_OnCallStatusEventHandler m_OnCallStatusDelegate;
        public _IPhoneEvents_OnNetworkStatusEventHandler m_OnNetworkStatusDelegate;
        public _IPhoneEvents_OnAdornSipMessageEventHandler m_OnAdornSipMessageDelegate;
        public _IPhoneEvents_OnIncomingInstantMessageSessionEventHandler m_OnIncomingInstantMessageSessionDelegate;
        public _IPhoneEvents_OnInstantMessageSessionStatusEventHandler m_OnInstantMessageSessionStatusDelegate;
        public _IPhoneEvents_OnContactListStatusEventHandler m_OnContactListStatusDelegate;
        public _IPhoneEvents_OnNewPresenceSubscriptionRequestEventHandler m_OnNewPresenceSubscriptionRequestDelegate;
        public _IPhoneEvents_OnCallDisconnectedEventHandler m_OnCallDisconnectedDelegate;
        public _IPhoneEvents_OnRequestToChangeCallOptionsEventHandler m_OnRequestToChangeCallOptionsDelegate;
        public _IPhoneEvents_OnBuddyPresenceChangedEventHandler m_OnBuddyPresenceChangedDelegate;
        public _IPhoneEvents_OnBuddyListStatusEventHandler m_OnBuddyListStatusDelegate;
        public _IPhoneEvents_OnPrivacyRuleStatusEventHandler m_OnPrivacyRuleStatusDelegate;
        public _IPhoneEvents_OnCategoryAddedEventHandler m_OnCategoryAddedDelegate;
        public _IPhoneEvents_OnCategoryRemovedEventHandler m_OnCategoryRemovedDelegate;
        public _IPhoneEvents_OnCategoryRenamedEventHandler m_OnCategoryRenamedDelegate;
        public _IPhoneEvents_OnMessageWaitingNotificationEventHandler m_OnMessageWaitingNotificationDelegate;
        public _IPhoneEvents_OnMessageWaitingSubscriptionErrorEventHandler m_OnMessageWaitingSubscriptionErrorDelegate;
        public _IPhoneEvents_OnReadyToDialEventHandler m_OnReadyToDialDelegate;
        public _IPhoneEvents_OnDialingTimedOutEventHandler m_OnDialingTimedOutDelegate;
        public _IPhoneEvents_OnTransferRequestEventHandler m_OnTransferRequestDelegate;
        public _IPhoneEvents_OnTransferAcceptedEventHandler m_OnTransferAcceptedDelegate;
        public _IPhoneEvents_OnProvisioningResultEventHandler m_OnProvisioningResultDelegate;
        public _IPhoneEvents_OnInstantMessageReceivedEventHandler m_OnInstantMessageReceivedDelegate;
        public _IPhoneEvents_OnInstantMessageChatStatusEventHandler m_OnInstantMessageChatStatusDelegate;
        public _IPhoneEvents_OnInstantMessageSessionClosedEventHandler m_OnInstantMessageSessionClosedDelegate;
        public _IPhoneEvents_OnInstantMessageSendStatusEventHandler m_OnInstantMessageSendStatusDelegate;
        public int m_dwCookie;

        public void OnPhoneStarted()
        {
            if (this.m_OnPhoneStartedDelegate != null)
            {
                this.m_OnPhoneStartedDelegate();
            }
        }

        public void OnDhcpOptionsResult()
        {
            if (this.m_OnDhcpOptionsResultDelegate != null)
            {
                this.m_OnDhcpOptionsResultDelegate();
            }
        }

        public void OnAutoConfigCompleted()
        {
            if (this.m_OnAutoConfigCompletedDelegate != null)
            {
                this.m_OnAutoConfigCompletedDelegate();
            }
        }

        public void OnSpeakerVolumeChange(int Volume)
        {
            if (this.m_OnSpeakerVolumeChangeDelegate != null)
            {
                this.m_OnSpeakerVolumeChangeDelegate(Volume);
            }
        }

        public void OnMicrophoneVolumeChange(int Volume)
        {
            if (this.m_OnMicrophoneVolumeChangeDelegate != null)
            {
                this.m_OnMicrophoneVolumeChangeDelegate(Volume);
            }
        }

        public void OnSpeakerLevelChanged(int Level)
        {
            if (this.m_OnSpeakerLevelChangedDelegate != null)
            {
                this.m_OnSpeakerLevelChangedDelegate(Level);
            }
        }

        public void OnMicrophoneLevelChanged(int Level)
        {
            if (this.m_OnMicrophoneLevelChangedDelegate != null)
            {
                this.m_OnMicrophoneLevelChangedDelegate(Level);
            }
        }

        public void OnIncomingCall(ICall Call, ISipSignal Sip)
        {
            if (this.m_OnIncomingCallDelegate != null)
            {
                this.m_OnIncomingCallDelegate(Call, Sip);
            }
        }

        public void OnAccountStatus(IAccount Account, EAccountStatus Status, int SipResponseCode, string SipResponseReason)
        {
            if (this.m_OnAccountStatusDelegate != null)
            {
                this.m_OnAccountStatusDelegate(Account, Status, SipResponseCode, SipResponseReason);
            }
        }

        public void OnCallStatus(ICall Call, ECallStatus Status)
        {
            if (this.m_OnCallStatusDelegate != null)
            {
                this.m_OnCallStatusDelegate(Call, Status);
            }
        }

        public void OnNetworkStatus()
        {
            if (this.m_OnNetworkStatusDelegate != null)
            {
                this.m_OnNetworkStatusDelegate();
            }
        }

        public void OnAdornSipMessage()
        {
            if (this.m_OnAdornSipMessageDelegate != null)
            {
                this.m_OnAdornSipMessageDelegate();
            }
        }

        public void OnIncomingInstantMessageSession()
        {
            if (this.m_OnIncomingInstantMessageSessionDelegate != null)
            {
                this.m_OnIncomingInstantMessageSessionDelegate();
            }
        }

        public void OnInstantMessageSessionStatus()
        {
            if (this.m_OnInstantMessageSessionStatusDelegate != null)
            {
                this.m_OnInstantMessageSessionStatusDelegate();
            }
        }

        public void OnContactListStatus()
        {
            if (this.m_OnContactListStatusDelegate != null)
            {
                this.m_OnContactListStatusDelegate();
            }
        }

        public void OnNewPresenceSubscriptionRequest()
        {
            if (this.m_OnNewPresenceSubscriptionRequestDelegate != null)
            {
                this.m_OnNewPresenceSubscriptionRequestDelegate();
            }
        }

        public void OnCallDisconnected()
        {
            if (this.m_OnCallDisconnectedDelegate != null)
            {
                this.m_OnCallDisconnectedDelegate();
            }
        }

        public void OnRequestToChangeCallOptions()
        {
            if (this.m_OnRequestToChangeCallOptionsDelegate != null)
            {
                this.m_OnRequestToChangeCallOptionsDelegate();
            }
        }

        public void OnBuddyPresenceChanged()
        {
            if (this.m_OnBuddyPresenceChangedDelegate != null)
            {
                this.m_OnBuddyPresenceChangedDelegate();
            }
        }

        public void OnBuddyListStatus()
        {
            if (this.m_OnBuddyListStatusDelegate != null)
            {
                this.m_OnBuddyListStatusDelegate();
            }
        }

        public void OnPrivacyRuleStatus()
        {
            if (this.m_OnPrivacyRuleStatusDelegate != null)
            {
                this.m_OnPrivacyRuleStatusDelegate();
            }
        }

        public void OnCategoryAdded()
        {
            if (this.m_OnCategoryAddedDelegate != null)
            {
                this.m_OnCategoryAddedDelegate();
            }
        }

        public void OnCategoryRemoved()
        {
            if (this.m_OnCategoryRemovedDelegate != null)
            {
                this.m_OnCategoryRemovedDelegate();
            }
        }

        public void OnCategoryRenamed()
        {
            if (this.m_OnCategoryRenamedDelegate != null)
            {
                this.m_OnCategoryRenamedDelegate();
            }
        }

        public void OnMessageWaitingNotification()
        {
            if (this.m_OnMessageWaitingNotificationDelegate != null)
            {
                this.m_OnMessageWaitingNotificationDelegate();
            }
        }

        public void OnMessageWaitingSubscriptionError()
        {
            if (this.m_OnMessageWaitingSubscriptionErrorDelegate != null)
            {
                this.m_OnMessageWaitingSubscriptionErrorDelegate();
            }
        }

        public void OnReadyToDial()
        {
            if (this.m_OnReadyToDialDelegate != null)
            {
                this.m_OnReadyToDialDelegate();
            }
        }

        public void OnDialingTimedOut()
        {
            if (this.m_OnDialingTimedOutDelegate != null)
            {
                this.m_OnDialingTimedOutDelegate();
            }
        }

        public void OnTransferRequest()
        {
            if (this.m_OnTransferRequestDelegate != null)
            {
                this.m_OnTransferRequestDelegate();
            }
        }

        public void OnTransferAccepted()
        {
            if (this.m_OnTransferAcceptedDelegate != null)
            {
                this.m_OnTransferAcceptedDelegate();
            }
        }

        public void OnProvisioningResult()
        {
            if (this.m_OnProvisioningResultDelegate != null)
            {
                this.m_OnProvisioningResultDelegate();
            }
        }

        public void OnInstantMessageReceived()
        {
            if (this.m_OnInstantMessageReceivedDelegate != null)
            {
                this.m_OnInstantMessageReceivedDelegate();
            }
        }

        public void OnInstantMessageChatStatus()
        {
            if (this.m_OnInstantMessageChatStatusDelegate != null)
            {
                this.m_OnInstantMessageChatStatusDelegate();
            }
        }

        public void OnInstantMessageSessionClosed()
        {
            if (this.m_OnInstantMessageSessionClosedDelegate != null)
            {
                this.m_OnInstantMessageSessionClosedDelegate();
            }
        }

        public void OnInstantMessageSendStatus()
        {
            if (this.m_OnInstantMessageSendStatusDelegate != null)
            {
                this.m_OnInstantMessageSendStatusDelegate();
            }
        }

        internal _IPhoneEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }

    /// <summary>
    /// The events of _IPhoneEvents_Event over the add_/remove_ methods of the other part, and the
    /// teardown that Dispose runs: every sink still advised is unadvised and the connection point
    /// released.
    /// </summary>
    internal sealed partial class _IPhoneEvents_EventProvider
    {
        event _IPhoneEvents_OnPhoneStartedEventHandler _IPhoneEvents_Event.OnPhoneStarted { add { this.add_OnPhoneStarted(value); } remove { this.remove_OnPhoneStarted(value); } }
        event _IPhoneEvents_OnDhcpOptionsResultEventHandler _IPhoneEvents_Event.OnDhcpOptionsResult { add { this.add_OnDhcpOptionsResult(value); } remove { this.remove_OnDhcpOptionsResult(value); } }
        event _IPhoneEvents_OnAutoConfigCompletedEventHandler _IPhoneEvents_Event.OnAutoConfigCompleted { add { this.add_OnAutoConfigCompleted(value); } remove { this.remove_OnAutoConfigCompleted(value); } }
        event _IPhoneEvents_OnSpeakerVolumeChangeEventHandler _IPhoneEvents_Event.OnSpeakerVolumeChange { add { this.add_OnSpeakerVolumeChange(value); } remove { this.remove_OnSpeakerVolumeChange(value); } }
        event _IPhoneEvents_OnMicrophoneVolumeChangeEventHandler _IPhoneEvents_Event.OnMicrophoneVolumeChange { add { this.add_OnMicrophoneVolumeChange(value); } remove { this.remove_OnMicrophoneVolumeChange(value); } }
        event _IPhoneEvents_OnSpeakerLevelChangedEventHandler _IPhoneEvents_Event.OnSpeakerLevelChanged { add { this.add_OnSpeakerLevelChanged(value); } remove { this.remove_OnSpeakerLevelChanged(value); } }
        event _IPhoneEvents_OnMicrophoneLevelChangedEventHandler _IPhoneEvents_Event.OnMicrophoneLevelChanged { add { this.add_OnMicrophoneLevelChanged(value); } remove { this.remove_OnMicrophoneLevelChanged(value); } }
        event _IPhoneEvents_OnIncomingCallEventHandler _IPhoneEvents_Event.OnIncomingCall { add { this.add_OnIncomingCall(value); } remove { this.remove_OnIncomingCall(value); } }
        event _IPhoneEvents_OnAccountStatusEventHandler _IPhoneEvents_Event.OnAccountStatus { add { this.add_OnAccountStatus(value); } remove { this.remove_OnAccountStatus(value); } }
        event _IPhoneEvents_OnCallStatusEventHandler _IPhoneEvents_Event.OnCallStatus { add { this.add_OnCallStatus(value); } remove { this.remove_OnCallStatus(value); } }
        event _IPhoneEvents_OnNetworkStatusEventHandler _IPhoneEvents_Event.OnNetworkStatus { add { this.add_OnNetworkStatus(value); } remove { this.remove_OnNetworkStatus(value); } }
        event _IPhoneEvents_OnAdornSipMessageEventHandler _IPhoneEvents_Event.OnAdornSipMessage { add { this.add_OnAdornSipMessage(value); } remove { this.remove_OnAdornSipMessage(value); } }
        event _IPhoneEvents_OnIncomingInstantMessageSessionEventHandler _IPhoneEvents_Event.OnIncomingInstantMessageSession { add { this.add_OnIncomingInstantMessageSession(value); } remove { this.remove_OnIncomingInstantMessageSession(value); } }
        event _IPhoneEvents_OnInstantMessageSessionStatusEventHandler _IPhoneEvents_Event.OnInstantMessageSessionStatus { add { this.add_OnInstantMessageSessionStatus(value); } remove { this.remove_OnInstantMessageSessionStatus(value); } }
        event _IPhoneEvents_OnContactListStatusEventHandler _IPhoneEvents_Event.OnContactListStatus { add { this.add_OnContactListStatus(value); } remove { this.remove_OnContactListStatus(value); } }
        event _IPhoneEvents_OnNewPresenceSubscriptionRequestEventHandler _IPhoneEvents_Event.OnNewPresenceSubscriptionRequest { add { this.add_OnNewPresenceSubscriptionRequest(value); } remove { this.remove_OnNewPresenceSubscriptionRequest(value); } }
        event _IPhoneEvents_OnCallDisconnectedEventHandler _IPhoneEvents_Event.OnCallDisconnected { add { this.add_OnCallDisconnected(value); } remove { this.remove_OnCallDisconnected(value); } }
        event _IPhoneEvents_OnRequestToChangeCallOptionsEventHandler _IPhoneEvents_Event.OnRequestToChangeCallOptions { add { this.add_OnRequestToChangeCallOptions(value); } remove { this.remove_OnRequestToChangeCallOptions(value); } }
        event _IPhoneEvents_OnBuddyPresenceChangedEventHandler _IPhoneEvents_Event.OnBuddyPresenceChanged { add { this.add_OnBuddyPresenceChanged(value); } remove { this.remove_OnBuddyPresenceChanged(value); } }
        event _IPhoneEvents_OnBuddyListStatusEventHandler _IPhoneEvents_Event.OnBuddyListStatus { add { this.add_OnBuddyListStatus(value); } remove { this.remove_OnBuddyListStatus(value); } }
        event _IPhoneEvents_OnPrivacyRuleStatusEventHandler _IPhoneEvents_Event.OnPrivacyRuleStatus { add { this.add_OnPrivacyRuleStatus(value); } remove { this.remove_OnPrivacyRuleStatus(value); } }
        event _IPhoneEvents_OnCategoryAddedEventHandler _IPhoneEvents_Event.OnCategoryAdded { add { this.add_OnCategoryAdded(value); } remove { this.remove_OnCategoryAdded(value); } }
        event _IPhoneEvents_OnCategoryRemovedEventHandler _IPhoneEvents_Event.OnCategoryRemoved { add { this.add_OnCategoryRemoved(value); } remove { this.remove_OnCategoryRemoved(value); } }
        event _IPhoneEvents_OnCategoryRenamedEventHandler _IPhoneEvents_Event.OnCategoryRenamed { add { this.add_OnCategoryRenamed(value); } remove { this.remove_OnCategoryRenamed(value); } }
        event _IPhoneEvents_OnMessageWaitingNotificationEventHandler _IPhoneEvents_Event.OnMessageWaitingNotification { add { this.add_OnMessageWaitingNotification(value); } remove { this.remove_OnMessageWaitingNotification(value); } }
        event _IPhoneEvents_OnMessageWaitingSubscriptionErrorEventHandler _IPhoneEvents_Event.OnMessageWaitingSubscriptionError { add { this.add_OnMessageWaitingSubscriptionError(value); } remove { this.remove_OnMessageWaitingSubscriptionError(value); } }
        event _IPhoneEvents_OnReadyToDialEventHandler _IPhoneEvents_Event.OnReadyToDial { add { this.add_OnReadyToDial(value); } remove { this.remove_OnReadyToDial(value); } }
        event _IPhoneEvents_OnDialingTimedOutEventHandler _IPhoneEvents_Event.OnDialingTimedOut { add { this.add_OnDialingTimedOut(value); } remove { this.remove_OnDialingTimedOut(value); } }
        event _IPhoneEvents_OnTransferRequestEventHandler _IPhoneEvents_Event.OnTransferRequest { add { this.add_OnTransferRequest(value); } remove { this.remove_OnTransferRequest(value); } }
        event _IPhoneEvents_OnTransferAcceptedEventHandler _IPhoneEvents_Event.OnTransferAccepted { add { this.add_OnTransferAccepted(value); } remove { this.remove_OnTransferAccepted(value); } }
        event _IPhoneEvents_OnProvisioningResultEventHandler _IPhoneEvents_Event.OnProvisioningResult { add { this.add_OnProvisioningResult(value); } remove { this.remove_OnProvisioningResult(value); } }
        event _IPhoneEvents_OnInstantMessageReceivedEventHandler _IPhoneEvents_Event.OnInstantMessageReceived { add { this.add_OnInstantMessageReceived(value); } remove { this.remove_OnInstantMessageReceived(value); } }
        event _IPhoneEvents_OnInstantMessageChatStatusEventHandler _IPhoneEvents_Event.OnInstantMessageChatStatus { add { this.add_OnInstantMessageChatStatus(value); } remove { this.remove_OnInstantMessageChatStatus(value); } }
        event _IPhoneEvents_OnInstantMessageSessionClosedEventHandler _IPhoneEvents_Event.OnInstantMessageSessionClosed { add { this.add_OnInstantMessageSessionClosed(value); } remove { this.remove_OnInstantMessageSessionClosed(value); } }
        event _IPhoneEvents_OnInstantMessageSendStatusEventHandler _IPhoneEvents_Event.OnInstantMessageSendStatus { add { this.add_OnInstantMessageSendStatus(value); } remove { this.remove_OnInstantMessageSendStatus(value); } }

        public void Finalize()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    foreach (_IPhoneEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
