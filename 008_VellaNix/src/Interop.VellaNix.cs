/*
 * Bridges a COM connection point to .NET-style add and remove event accessors for the phone event
 * interface. The constructor only stores the source object as an IConnectionPointContainer. The
 * first add call runs Init, which looks up one connection point by a fixed interface GUID and
 * creates an empty list of sink helpers. Each add call builds a new sink helper, registers it with
 * Advise, records the returned cookie and the handler on it, and appends it to the list. Each
 * remove call finds the first helper holding an equal handler for its event, unregisters it with
 * Unadvise, and, if that helper was the last entry, releases the connection point and clears both
 * references so the next add starts over.
 */
namespace VellaNix {
    using System;
    
    
    internal sealed partial class _IPhoneEvents_EventProvider : _IPhoneEvents_Event, IDisposable {
        /// <summary>
        /// Set once by the constructor and read only by Init, where it is asked for the connection
        /// point. It must therefore be non-null before the first add call on the instance.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one entry per successful add call across all event kinds, in the order they were
        /// added. It is null before the first add and again after the last helper is removed. The
        /// remove methods use its count to decide whether the connection point must be torn down.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until the first add runs Init, and null again once the last helper is removed and
        /// the COM reference released. The add methods test this field, not the list, to decide
        /// whether Init must run.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Called only from the add methods, while the instance lock is held and the connection
        /// point is null. If FindConnectionPoint throws, neither field changes, so the next add
        /// simply tries again. On success it also replaces the helper list with an empty one. That
        /// matches the state the code is in: whenever the connection point is null, no helper is
        /// registered, because the last remove clears both fields together.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // The Guid(byte[]) constructor needs exactly 16 bytes. This array fixes the identifier
            // of the event interface whose connection point is requested, so changing any byte
            // makes the container look up a different interface.
            System.Guid g = new System.Guid(new byte[] {
                        197,
                        0,
                        252,
                        195,
                        187,
                        77,
                        124,
                        66,
                        188,
                        197,
                        120,
                        19,
                        69,
                        147,
                        152,
                        89});
            // The interface identifier is passed by ref, as the interop signature requires, and
            // the container returns the matching connection point through pCP. A failing lookup
            // surfaces here as an exception, which propagates out of the calling add method.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            // Assigned only after the lookup has returned. If the lookup throws, the field stays
            // null and the guard in every add method will call Init again on the next attempt.
            this.m_ConnectionPoint = pCP;
            // The list is created here rather than in the constructor because the last remove sets
            // it to null, and the next add must have a list to append to.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        /// <summary>
        /// Registers a handler by giving it its own sink object and its own COM connection. Calling
        /// this twice with the same delegate makes two helpers and two Advise calls, and each later
        /// remove undoes only one of them. A null handler is stored as is, and no remove can find
        /// it, because remove skips helpers whose slot is null.
        /// </summary>
        public void add_OnPhoneStarted(_IPhoneEvents_OnPhoneStartedEventHandler handler) {
            // Taken before the try, so the Exit in the finally runs only once the lock is actually
            // held. The lock is on the instance and is shared by every add and remove method, so
            // the list and the connection point are never changed by two of these calls at once.
            System.Threading.Monitor.Enter(this);
            try {
                // Lazy setup. The connection point is fetched on the first add, and again after
                // the last remove has released it. Monitor locks are reentrant, so Init runs under
                // the lock this thread already holds.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                // A new helper is made for every call. It is the sink object handed to Advise
                // below, so each registration owns exactly one connection.
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                // Advise registers the helper as a sink on the source and returns a cookie that
                // identifies this one connection. If Advise throws, the helper is never added to
                // the list, so the list holds only connections that were actually made.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                // The cookie is the only key Unadvise accepts. The remove path reads it back from
                // this helper field, so it must be stored before the helper enters the list.
                helper.m_dwCookie = cookie;
                // Only the OnPhoneStarted slot is filled. remove_OnPhoneStarted compares against
                // this slot alone, so the handler can only be detached through that method.
                helper.m_OnPhoneStartedDelegate = handler;
                // The helper is appended last, after its connection exists, which keeps the list
                // entries and the live connections in step.
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                // Runs on success and on exception alike, so a failed Init or Advise never leaves
                // the instance locked.
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Undoes one earlier add_OnPhoneStarted. It scans the shared helper list from the front,
        /// removes the first helper whose OnPhoneStarted delegate equals the argument, and
        /// unadvises that helper's cookie. Matching uses Delegate.Equals, so a new delegate built
        /// from the same method and target counts as a match. If nothing matches, or the list is
        /// null because nothing is registered, the call changes nothing.
        /// </summary>
        public void remove_OnPhoneStarted(_IPhoneEvents_OnPhoneStartedEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                // The list is null after teardown or before any add. Without this check, reading
                // Count would throw.
                if ((this.m_aEventSinkHelpers != null)) {
                    // cnt is the count before any removal. It bounds the scan, and it also tells
                    // the code below whether the matched helper was the only entry.
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    // A do-while runs its body before testing its condition, so this guard is
                    // needed. On an empty list, reading element 0 would throw; an empty list
                    // occurs when Init succeeded but the following Advise failed.
                    if ((0 < cnt)) {
                        do  {
                            // The list holds helpers for all event kinds, so many entries may
                            // belong to other events and have this slot empty.
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            // The null test skips helpers made by other add methods. Equals is
                            // called on the stored delegate, not on the argument, so passing null
                            // never matches and never throws here.
                            if (((helper.m_OnPhoneStartedDelegate != null) 
                                        && helper.m_OnPhoneStartedDelegate.Equals(handler))) {
                                // The list entry is removed first, and then the COM connection is
                                // cut using the cookie saved when the helper was added.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                // Unadvise ends this one connection, so the source stops calling
                                // this helper. Other helpers keep their own cookies and
                                // connections.
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // cnt > 1 means at least one helper, of any event kind, is still
                                // in the list after this removal, so the connection point must
                                // stay open for it. For example, with three helpers cnt is 3; the
                                // method stops here and two helpers remain.
                                if ((cnt > 1)) {
                                    break;
                                }
                                // This is reached only when the removed helper was the sole entry,
                                // that is, when cnt was 1. The runtime wrapper's reference to the
                                // connection point is released because nothing remains to use it.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                // Setting both fields to null returns the object to its starting
                                // state. The next add then runs Init again, and a remove before
                                // that exits at the null check.
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                // The scan stops after one match, so duplicates registered with
                                // the same handler are removed one per call, oldest first.
                                break;
                            }
                            // The index moves on only when there was no match, since every match
                            // leaves the loop. RemoveAt therefore never shifts an element past the
                            // scan.
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                // Released on every exit path, including an exception thrown by Unadvise or by
                // ReleaseComObject.
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Follows the same steps as add_OnPhoneStarted but stores the handler in the
        /// DhcpOptionsResult slot. Because the helper list is shared, a registration made here also
        /// keeps the connection point alive for every other event kind until this helper is
        /// removed.
        /// </summary>
        public void add_OnDhcpOptionsResult(_IPhoneEvents_OnDhcpOptionsResultEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                // Each add makes its own Advise call, so the source holds one connection per
                // registered handler. Two handlers registered here mean two cookies and two list
                // entries.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnDhcpOptionsResultDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Matches on the DhcpOptionsResult slot only. A handler registered through a different add
        /// method is left alone, even if it is the very same delegate instance.
        /// </summary>
        public void remove_OnDhcpOptionsResult(_IPhoneEvents_OnDhcpOptionsResultEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnDhcpOptionsResultDelegate != null) 
                                        && helper.m_OnDhcpOptionsResultDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Worked case: the list is [PhoneStarted helper, DhcpOptionsResult
                                // helper]. Removing the DHCP handler skips index 0, matches at
                                // index 1 with cnt 2, and breaks here, so the PhoneStarted helper
                                // keeps the connection point open.
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers an AutoConfigCompleted handler. The null check on the connection point, not on
        /// the list, decides whether Init runs, so after a full teardown this call rebuilds both
        /// fields before advising.
        /// </summary>
        public void add_OnAutoConfigCompleted(_IPhoneEvents_OnAutoConfigCompletedEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnAutoConfigCompletedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removes the first AutoConfigCompleted helper with an equal delegate. Calling it with a
        /// handler that was never added leaves the list, the connections and the connection point
        /// unchanged.
        /// </summary>
        public void remove_OnAutoConfigCompleted(_IPhoneEvents_OnAutoConfigCompletedEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnAutoConfigCompletedDelegate != null) 
                                        && helper.m_OnAutoConfigCompletedDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Teardown depends on the total helper count, not on how many
                                // AutoConfigCompleted helpers exist. Removing the last
                                // AutoConfigCompleted handler while handlers for other events
                                // remain registered stops here.
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers a SpeakerVolumeChange handler. Holding the lock makes the Init check, the
        /// Advise and the list append a single step with respect to other add and remove calls on
        /// this instance.
        /// </summary>
        public void add_OnSpeakerVolumeChange(_IPhoneEvents_OnSpeakerVolumeChangeEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnSpeakerVolumeChangeDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Undoes one SpeakerVolumeChange registration. The scan stops at the first equal delegate,
        /// so if the same handler was added twice, the first call removes the earlier helper and a
        /// second call removes the later one.
        /// </summary>
        public void remove_OnSpeakerVolumeChange(_IPhoneEvents_OnSpeakerVolumeChangeEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnSpeakerVolumeChangeDelegate != null) 
                                        && helper.m_OnSpeakerVolumeChangeDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                // Uses the cookie recorded on this particular helper, so only its
                                // own connection ends. Other connections made for the same handler
                                // stay active.
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers a MicrophoneVolumeChange handler. If Init or Advise throws, the exception
        /// reaches the caller and nothing is appended, so the list and the set of open connections
        /// still match.
        /// </summary>
        public void add_OnMicrophoneVolumeChange(_IPhoneEvents_OnMicrophoneVolumeChangeEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnMicrophoneVolumeChangeDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removes one MicrophoneVolumeChange registration found by Delegate.Equals. A combined
        /// multicast delegate matches only a stored delegate with an equal invocation list, not one
        /// of its parts.
        /// </summary>
        public void remove_OnMicrophoneVolumeChange(_IPhoneEvents_OnMicrophoneVolumeChangeEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnMicrophoneVolumeChangeDelegate != null) 
                                        && helper.m_OnMicrophoneVolumeChangeDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Worked case: if this is the only helper in the list, cnt is 1,
                                // this test fails, and the code below releases the connection
                                // point and clears both fields.
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers a SpeakerLevelChanged handler on a fresh helper. The steps run in a fixed
        /// order: take the lock, run Init if needed, Advise, store the cookie, fill the slot,
        /// append. The cookie is in place before any remove can see the helper, since remove only
        /// runs after this call releases the lock.
        /// </summary>
        public void add_OnSpeakerLevelChanged(_IPhoneEvents_OnSpeakerLevelChangedEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnSpeakerLevelChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Looks at the SpeakerLevelChanged slot of each helper and ignores all other slots. If the
        /// removed helper was the last entry, this call also releases the COM connection point,
        /// which all event kinds share.
        /// </summary>
        public void remove_OnSpeakerLevelChanged(_IPhoneEvents_OnSpeakerLevelChangedEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnSpeakerLevelChangedDelegate != null) 
                                        && helper.m_OnSpeakerLevelChangedDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // The helpers that remain still hold cookies for connections on
                                // this connection point, so the reference to it has to be kept.
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers a MicrophoneLevelChanged handler. The returned cookie is kept on the helper
        /// rather than in a separate table, so the list is the only record of which connections are
        /// open.
        /// </summary>
        public void add_OnMicrophoneLevelChanged(_IPhoneEvents_OnMicrophoneLevelChangedEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnMicrophoneLevelChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Searches the shared list for a match in the MicrophoneLevelChanged slot. The loop bound
        /// cnt is read once before the scan; since the loop exits right after any RemoveAt, it
        /// never reads past the end of the shortened list.
        /// </summary>
        public void remove_OnMicrophoneLevelChanged(_IPhoneEvents_OnMicrophoneLevelChangedEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnMicrophoneLevelChangedDelegate != null) 
                                        && helper.m_OnMicrophoneLevelChangedDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers an IncomingCall handler with its own connection. The container must already
        /// have been passed to the constructor, because Init reads it when this is the first add on
        /// the instance.
        /// </summary>
        public void add_OnIncomingCall(_IPhoneEvents_OnIncomingCallEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnIncomingCallDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removes one IncomingCall registration. Worked case: the list is [IncomingCall h,
        /// AccountStatus g]. remove(h) sees cnt 2 and matches at index 0; the entry is removed and
        /// unadvised, and the break keeps the connection point alive for g.
        /// </summary>
        public void remove_OnIncomingCall(_IPhoneEvents_OnIncomingCallEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnIncomingCallDelegate != null) 
                                        && helper.m_OnIncomingCallDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers an AccountStatus handler. Adding after an earlier teardown runs Init again,
        /// which fetches the connection point anew and starts an empty list before this helper is
        /// appended.
        /// </summary>
        public void add_OnAccountStatus(_IPhoneEvents_OnAccountStatusEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnAccountStatusDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Undoes one AccountStatus registration. Continuing the IncomingCall example, remove(g)
        /// then sees cnt 1 and matches at index 0. As the last helper it causes the connection
        /// point to be released and the list to be set to null.
        /// </summary>
        public void remove_OnAccountStatus(_IPhoneEvents_OnAccountStatusEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnAccountStatusDelegate != null) 
                                        && helper.m_OnAccountStatusDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // The count captured before removal is what is compared, so a
                                // value of 1 here means the list is now empty.
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers a CallStatus handler. The helper list is an untyped ArrayList, so entries are
        /// stored as object and each remove method casts them back to the sink helper type.
        /// </summary>
        public void add_OnCallStatus(_IPhoneEvents_OnCallStatusEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnCallStatusDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removes the first CallStatus helper that holds an equal delegate. It cannot detach a
        /// handler that was added through another event's add method, even when the delegate is the
        /// same.
        /// </summary>
        public void remove_OnCallStatus(_IPhoneEvents_OnCallStatusEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            // The cast succeeds for every entry, because the add methods append
                            // nothing but sink helpers.
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnCallStatusDelegate != null) 
                                        && helper.m_OnCallStatusDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers a NetworkStatus handler on a new helper with a new connection. Calling it
        /// repeatedly with one handler grows the list by one entry each time.
        /// </summary>
        public void add_OnNetworkStatus(_IPhoneEvents_OnNetworkStatusEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnNetworkStatusDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Detaches one NetworkStatus registration. Entries sit in the order they were added, so
        /// when duplicates exist the oldest one is detached first.
        /// </summary>
        public void remove_OnNetworkStatus(_IPhoneEvents_OnNetworkStatusEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnNetworkStatusDelegate != null) 
                                        && helper.m_OnNetworkStatusDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers an AdornSipMessage handler. Apart from which helper slot receives the
        /// delegate, the steps are the same as in every other add method here.
        /// </summary>
        public void add_OnAdornSipMessage(_IPhoneEvents_OnAdornSipMessageEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnAdornSipMessageDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removes one AdornSipMessage registration. If the list holds only helpers for other
        /// events, every slot tested is null, the loop runs cnt times, and it ends with no change.
        /// </summary>
        public void remove_OnAdornSipMessage(_IPhoneEvents_OnAdornSipMessageEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnAdornSipMessageDelegate != null) 
                                        && helper.m_OnAdornSipMessageDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((cnt > 1)) {
                                    break;
                                }
                                // The runtime wrapper's reference is dropped only when no helper
                                // is left to receive calls through this connection point.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers an IncomingInstantMessageSession handler. Because the lock is held across
        /// Advise, a slow Advise delays other add and remove calls on this instance.
        /// </summary>
        public void add_OnIncomingInstantMessageSession(_IPhoneEvents_OnIncomingInstantMessageSessionEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnIncomingInstantMessageSessionDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Undoes one IncomingInstantMessageSession registration. Worked case: the list is [A, B,
        /// C] and only C holds the handler. Indexes 0 and 1 fail the slot test, index 2 matches
        /// with cnt 3, so C is removed and the connection point is kept.
        /// </summary>
        public void remove_OnIncomingInstantMessageSession(_IPhoneEvents_OnIncomingInstantMessageSessionEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnIncomingInstantMessageSessionDelegate != null) 
                                        && helper.m_OnIncomingInstantMessageSessionDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers an InstantMessageSessionStatus handler. The helper gets its cookie before its
        /// delegate, and both are set before it enters the list.
        /// </summary>
        public void add_OnInstantMessageSessionStatus(_IPhoneEvents_OnInstantMessageSessionStatusEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnInstantMessageSessionStatusDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Finds the first helper whose InstantMessageSessionStatus slot equals the handler and
        /// ends its connection. After a teardown the list is null, which makes this call do nothing
        /// until another add runs.
        /// </summary>
        public void remove_OnInstantMessageSessionStatus(_IPhoneEvents_OnInstantMessageSessionStatusEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnInstantMessageSessionStatusDelegate != null) 
                                        && helper.m_OnInstantMessageSessionStatusDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers a ContactListStatus handler. Every handler added through any add method counts
        /// toward the shared list, so the connection point stays open while at least one
        /// registration of any kind remains.
        /// </summary>
        public void add_OnContactListStatus(_IPhoneEvents_OnContactListStatusEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnContactListStatusDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removes one ContactListStatus registration. The first match both edits the list and ends
        /// the scan, so the do-while never continues over indexes that RemoveAt has shifted.
        /// </summary>
        public void remove_OnContactListStatus(_IPhoneEvents_OnContactListStatusEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnContactListStatusDelegate != null) 
                                        && helper.m_OnContactListStatusDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers a NewPresenceSubscriptionRequest handler. If the connection point already
        /// exists, Init is skipped and Advise is the only call made to the source.
        /// </summary>
        public void add_OnNewPresenceSubscriptionRequest(_IPhoneEvents_OnNewPresenceSubscriptionRequestEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnNewPresenceSubscriptionRequestDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Detaches one NewPresenceSubscriptionRequest registration. A handler that equals none of
        /// the stored ones leaves the count and the connection point unchanged.
        /// </summary>
        public void remove_OnNewPresenceSubscriptionRequest(_IPhoneEvents_OnNewPresenceSubscriptionRequestEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnNewPresenceSubscriptionRequestDelegate != null) 
                                        && helper.m_OnNewPresenceSubscriptionRequestDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers a CallDisconnected handler. Adding the same handler twice yields two helpers
        /// and two connections, each with its own cookie.
        /// </summary>
        public void add_OnCallDisconnected(_IPhoneEvents_OnCallDisconnectedEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnCallDisconnectedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Undoes one CallDisconnected registration. Worked case: the same handler is added twice
        /// and nothing else is registered, giving list [X1, X2]. The first remove takes X1 with cnt
        /// 2 and stops; the second takes X2 with cnt 1 and then releases the connection point.
        /// </summary>
        public void remove_OnCallDisconnected(_IPhoneEvents_OnCallDisconnectedEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnCallDisconnectedDelegate != null) 
                                        && helper.m_OnCallDisconnectedDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers a RequestToChangeCallOptions handler. Init runs inside the try, so if it
        /// throws, the finally still releases the lock before the exception reaches the caller.
        /// </summary>
        public void add_OnRequestToChangeCallOptions(_IPhoneEvents_OnRequestToChangeCallOptionsEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnRequestToChangeCallOptionsDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removes one RequestToChangeCallOptions helper. It matches on that slot alone and
        /// compares by delegate equality rather than by reference identity.
        /// </summary>
        public void remove_OnRequestToChangeCallOptions(_IPhoneEvents_OnRequestToChangeCallOptionsEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnRequestToChangeCallOptionsDelegate != null) 
                                        && helper.m_OnRequestToChangeCallOptionsDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers a BuddyPresenceChanged handler by advising a new helper on the shared
        /// connection point and recording it in the shared list.
        /// </summary>
        public void add_OnBuddyPresenceChanged(_IPhoneEvents_OnBuddyPresenceChangedEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnBuddyPresenceChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Detaches the first matching BuddyPresenceChanged registration. Whether this call also
        /// tears down the connection point depends only on whether the list held exactly one entry
        /// when the call began.
        /// </summary>
        public void remove_OnBuddyPresenceChanged(_IPhoneEvents_OnBuddyPresenceChangedEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnBuddyPresenceChangedDelegate != null) 
                                        && helper.m_OnBuddyPresenceChangedDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers a BuddyListStatus handler. The list grows by one on success and keeps its size
        /// when Init or Advise throws.
        /// </summary>
        public void add_OnBuddyListStatus(_IPhoneEvents_OnBuddyListStatusEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnBuddyListStatusDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removes one BuddyListStatus registration. If the list is null, after a teardown or
        /// because no add has run, the method returns once the lock is released.
        /// </summary>
        public void remove_OnBuddyListStatus(_IPhoneEvents_OnBuddyListStatusEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnBuddyListStatusDelegate != null) 
                                        && helper.m_OnBuddyListStatusDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers a PrivacyRuleStatus handler. On the new helper this method fills only the
        /// PrivacyRuleStatus slot and the cookie.
        /// </summary>
        public void add_OnPrivacyRuleStatus(_IPhoneEvents_OnPrivacyRuleStatusEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnPrivacyRuleStatusDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Undoes one PrivacyRuleStatus registration, unadvising with the cookie the helper
        /// received when it was added.
        /// </summary>
        public void remove_OnPrivacyRuleStatus(_IPhoneEvents_OnPrivacyRuleStatusEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnPrivacyRuleStatusDelegate != null) 
                                        && helper.m_OnPrivacyRuleStatusDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers a CategoryAdded handler. The lock is on this instance, so any other code that
        /// locks the same object also waits on these calls, and they wait on it.
        /// </summary>
        public void add_OnCategoryAdded(_IPhoneEvents_OnCategoryAddedEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnCategoryAddedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removes one CategoryAdded registration. When the last entry goes, both fields become
        /// null, so the next add of any event kind fetches the connection point again.
        /// </summary>
        public void remove_OnCategoryAdded(_IPhoneEvents_OnCategoryAddedEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnCategoryAddedDelegate != null) 
                                        && helper.m_OnCategoryAddedDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers a CategoryRemoved handler by creating a helper, advising it and appending it,
        /// all under the instance lock.
        /// </summary>
        public void add_OnCategoryRemoved(_IPhoneEvents_OnCategoryRemovedEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnCategoryRemovedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Detaches one CategoryRemoved registration. Worked case: the list is [CategoryAdded a,
        /// CategoryRemoved r]. remove(r) skips index 0 because its CategoryRemoved slot is null,
        /// matches index 1 with cnt 2, and keeps the connection point for a.
        /// </summary>
        public void remove_OnCategoryRemoved(_IPhoneEvents_OnCategoryRemovedEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnCategoryRemovedDelegate != null) 
                                        && helper.m_OnCategoryRemovedDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers a CategoryRenamed handler. Nothing here stops the same handler from being
        /// registered more than once, and each registration gets a new cookie.
        /// </summary>
        public void add_OnCategoryRenamed(_IPhoneEvents_OnCategoryRenamedEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnCategoryRenamedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removes the first CategoryRenamed registration with an equal delegate and ends its
        /// connection. Any later duplicates need further calls.
        /// </summary>
        public void remove_OnCategoryRenamed(_IPhoneEvents_OnCategoryRenamedEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnCategoryRenamedDelegate != null) 
                                        && helper.m_OnCategoryRenamedDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers a MessageWaitingNotification handler. On a new instance, the first add turns
        /// the stored container into a live connection point through Init.
        /// </summary>
        public void add_OnMessageWaitingNotification(_IPhoneEvents_OnMessageWaitingNotificationEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnMessageWaitingNotificationDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Undoes one MessageWaitingNotification registration. After ReleaseComObject the field is
        /// cleared, so no later call on this instance uses the released wrapper.
        /// </summary>
        public void remove_OnMessageWaitingNotification(_IPhoneEvents_OnMessageWaitingNotificationEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnMessageWaitingNotificationDelegate != null) 
                                        && helper.m_OnMessageWaitingNotificationDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers a MessageWaitingSubscriptionError handler with its own connection to the
        /// source, following the same order of steps as the other add methods.
        /// </summary>
        public void add_OnMessageWaitingSubscriptionError(_IPhoneEvents_OnMessageWaitingSubscriptionErrorEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnMessageWaitingSubscriptionErrorDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removes one MessageWaitingSubscriptionError registration. The scan index moves on only
        /// when the current helper does not match, and every match exits the loop.
        /// </summary>
        public void remove_OnMessageWaitingSubscriptionError(_IPhoneEvents_OnMessageWaitingSubscriptionErrorEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnMessageWaitingSubscriptionErrorDelegate != null) 
                                        && helper.m_OnMessageWaitingSubscriptionErrorDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers a ReadyToDial handler. The cookie is an int copied out of Advise and kept on
        /// the helper; nothing else maps cookies to handlers.
        /// </summary>
        public void add_OnReadyToDial(_IPhoneEvents_OnReadyToDialEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnReadyToDialDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Detaches one ReadyToDial registration. Worked case: the list is [ReadyToDial d] only.
        /// cnt is 1 and index 0 matches, so the helper is removed and unadvised, the connection
        /// point is released, and both fields are set to null.
        /// </summary>
        public void remove_OnReadyToDial(_IPhoneEvents_OnReadyToDialEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnReadyToDialDelegate != null) 
                                        && helper.m_OnReadyToDialDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers a DialingTimedOut handler. A new helper per call means removing one
        /// registration never disturbs another.
        /// </summary>
        public void add_OnDialingTimedOut(_IPhoneEvents_OnDialingTimedOutEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnDialingTimedOutDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removes one DialingTimedOut registration. Handlers for other events in the same helper
        /// list keep their connections.
        /// </summary>
        public void remove_OnDialingTimedOut(_IPhoneEvents_OnDialingTimedOutEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnDialingTimedOutDelegate != null) 
                                        && helper.m_OnDialingTimedOutDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers a TransferRequest handler. The connection point used for Advise is the one
        /// Init found for the fixed interface GUID.
        /// </summary>
        public void add_OnTransferRequest(_IPhoneEvents_OnTransferRequestEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnTransferRequestDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Undoes one TransferRequest registration. If it was the only entry left, it also drops
        /// the COM reference to the connection point.
        /// </summary>
        public void remove_OnTransferRequest(_IPhoneEvents_OnTransferRequestEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnTransferRequestDelegate != null) 
                                        && helper.m_OnTransferRequestDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers a TransferAccepted handler. The helper enters the list only after Advise has
        /// given it a cookie.
        /// </summary>
        public void add_OnTransferAccepted(_IPhoneEvents_OnTransferAcceptedEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnTransferAcceptedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removes the first TransferAccepted helper that holds an equal delegate. An empty list,
        /// which occurs when an Advise failed right after Init, is caught by the count check before
        /// any indexing.
        /// </summary>
        public void remove_OnTransferAccepted(_IPhoneEvents_OnTransferAcceptedEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnTransferAcceptedDelegate != null) 
                                        && helper.m_OnTransferAcceptedDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers a ProvisioningResult handler. Init is skipped while the connection point is
        /// set, and it is cleared only together with the last removal.
        /// </summary>
        public void add_OnProvisioningResult(_IPhoneEvents_OnProvisioningResultEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnProvisioningResultDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Detaches one ProvisioningResult registration. The check on cnt uses the count before
        /// removal, so cnt 2 leaves one entry and keeps the connection point.
        /// </summary>
        public void remove_OnProvisioningResult(_IPhoneEvents_OnProvisioningResultEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnProvisioningResultDelegate != null) 
                                        && helper.m_OnProvisioningResultDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers an InstantMessageReceived handler on a new helper with its own cookie and
        /// connection.
        /// </summary>
        public void add_OnInstantMessageReceived(_IPhoneEvents_OnInstantMessageReceivedEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnInstantMessageReceivedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removes one InstantMessageReceived registration. Worked case: the same handler is added
        /// twice and then removed three times. The first two calls detach one helper each; the
        /// third finds no match, or a null list if nothing else was registered, and changes
        /// nothing.
        /// </summary>
        public void remove_OnInstantMessageReceived(_IPhoneEvents_OnInstantMessageReceivedEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnInstantMessageReceivedDelegate != null) 
                                        && helper.m_OnInstantMessageReceivedDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers an InstantMessageChatStatus handler. As in every add method, the lock is
        /// released in the finally even when Advise fails.
        /// </summary>
        public void add_OnInstantMessageChatStatus(_IPhoneEvents_OnInstantMessageChatStatusEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnInstantMessageChatStatusDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Undoes one InstantMessageChatStatus registration, testing that slot only and unadvising
        /// the matched helper's own cookie.
        /// </summary>
        public void remove_OnInstantMessageChatStatus(_IPhoneEvents_OnInstantMessageChatStatusEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnInstantMessageChatStatusDelegate != null) 
                                        && helper.m_OnInstantMessageChatStatusDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers an InstantMessageSessionClosed handler. The helper joins the shared list, so
        /// it counts toward keeping the connection point alive.
        /// </summary>
        public void add_OnInstantMessageSessionClosed(_IPhoneEvents_OnInstantMessageSessionClosedEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnInstantMessageSessionClosedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removes one InstantMessageSessionClosed registration. It releases the connection point
        /// only if this helper was the single entry in the list when the call began.
        /// </summary>
        public void remove_OnInstantMessageSessionClosed(_IPhoneEvents_OnInstantMessageSessionClosedEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnInstantMessageSessionClosedDelegate != null) 
                                        && helper.m_OnInstantMessageSessionClosedDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registers an InstantMessageSendStatus handler through the same lazy Init, Advise, cookie
        /// and append sequence used by every add method.
        /// </summary>
        public void add_OnInstantMessageSendStatus(_IPhoneEvents_OnInstantMessageSendStatusEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                _IPhoneEvents_SinkHelper helper = new _IPhoneEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnInstantMessageSendStatusDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Detaches one InstantMessageSendStatus registration. On no match or a null list nothing
        /// changes, and the lock is always released in the finally.
        /// </summary>
        public void remove_OnInstantMessageSendStatus(_IPhoneEvents_OnInstantMessageSendStatusEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int cnt = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 < cnt)) {
                        do  {
                            _IPhoneEvents_SinkHelper helper = ((_IPhoneEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                            if (((helper.m_OnInstantMessageSendStatusDelegate != null) 
                                        && helper.m_OnInstantMessageSendStatusDelegate.Equals(handler))) {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((cnt > 1)) {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Stores the source as a connection point container and does nothing else, so no COM call
        /// is made until the first add. The cast throws InvalidCastException when the object does
        /// not support that interface. A null container passes the cast and fails only later, when
        /// Init dereferences it.
        /// </summary>
        public _IPhoneEvents_EventProvider(System.Object container) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        /// <summary>
        /// Calls Finalize on this instance and then GC.SuppressFinalize, so the runtime does not
        /// run finalization for the object again after this explicit call.
        /// </summary>
        public void Dispose() {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
