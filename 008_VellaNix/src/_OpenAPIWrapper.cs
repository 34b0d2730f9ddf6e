namespace VellaNix
{
    using System.Runtime.InteropServices;
    using System;

    /// @brief State of an account.
    [Guid("CB8FE914-9973-431F-9BB4-AB4A2122E03C")]
    public enum EAccountStatus
    {
        /// @brief Unknown error.
        EAS_None,
        /// @brief Undocumented. Internal use only.
        EAS_Disabled,
        /// @brief STUN discovery.
        EAS_PerformingNetworkDiscovery,
        /// @brief Logging in.
        EAS_ConnectingToRelayServer,
        /// @brief Undocumented. Deprecated.
        EAS_ShuttingDown,
        /// @brief Logging in.
        EAS_Registering,
        /// @brief Logging out.
        EAS_Unregistering,
        /// @brief Logged in.
        EAS_Ready,
        /// @brief Login failed in SDK_Register.
        EAS_Failed,
        /// @brief Some settings are invalid.
        EAS_InvalidSettings,
        /// @brief Undocumented.
        EAS_ServerNotFound,
        /// @brief Undocumented.
        EAS_ServerNotAvailable,
        /// @brief Undocumented.
        EAS_ConnectionError,
        /// @brief Undocumented.
        EAS_AuthNotSupported,
        /// @brief Undocumented.
        EAS_TLSCert,
        /// @brief Undocumented.
        EAS_Credentials,
        /// @brief Undocumented.
        EAS_SipError,
        /// @brief Undocumented.
        EAS_SdkError,
    };

    /// @brief State of a call.
    [Guid("B37E239B-C52F-4579-8A38-8B7A220953DB")]
    public enum ECallStatus
    {
        /// @brief Unknown.
        ECS_None,
        /// @brief Dialing.
        ECS_Dialing,
        /// @brief Other end is starting to alert user.
        ECS_Ringback,
        /// @brief Other end is forwarding this call to another endpoint.
        ECS_Redirecting,
        /// @brief aka ringing.
        ECS_Incoming,
        /// @brief aka answered.
        ECS_Connected,
        /// @brief Undocumented - need SDK change to remove this.
        ECS_Disconnected,
        /// @brief Undocumented.
        ECS_MediaNegotiationFailed,
        /// @brief Undocumented.
        ECS_AccountNotReady,
        /// @brief Undocumented. Not used.
        ECS_OnHold,
        /// @brief Undocumented. Not used.
        ECS_OffHold,
        /// @brief Undocumented. Not used.
        ECS_RedirectSucceeded,
        /// @brief Undocumented. Not used.
        ECS_RedirectFailed,
        /// @brief Undocumented. Not used.
        ECS_TransferSucceeded,
        /// @brief Undocumented. Not used.
        ECS_TransferFailed,
        /// @brief Undocumented. Not used.
        ECS_SipError,
        /// @brief Other end started sending media in a state other then Ringback (e.g. Progress).
        ECS_EarlyMedia,
    };
}
