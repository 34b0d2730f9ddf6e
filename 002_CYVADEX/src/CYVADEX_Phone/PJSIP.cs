/*
 * Wraps a SIP stack, reached through a resources object handed to init, as a phone with
 * registration, calls, transfer, hold and sound-card volume control. init subscribes to registrar
 * and call-manager events and starts the call manager. register then configures account 0 and asks
 * the registrar to apply it, and the outcome arrives later through the account-state callback.
 * Call operations map each Line to the stack's call state machine through its callId and act on
 * that call's session. Stack callbacks for incoming calls and state changes create, update and
 * remove Line objects in the inherited lines list and report them through the base class
 * notifications.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sipek.Common;
using System.ComponentModel;
using System.Windows.Forms;

namespace CYVADEX.CYVADEX_Phone
{
    /// <summary>
    /// Depends on the inherited lines list, the registered and isSleep flags and the notification
    /// methods; every public operation returns false, or null, rather than throw, and logs the
    /// exception.
    /// </summary>
    public class PJSIP : BasePhone
    {
        /// <summary>
        /// True only while setSpeakerValue, or for the second field setMicrophoneValue, is writing
        /// a mixer volume; the finally blocks there reset them even when the write throws.
        /// </summary>
        private bool mAvoidEventsPlayback;
        private bool mAvoidEventsRecording;
        /// <summary>
        /// Set by init and cleared by shutdown; most methods test it for null first and return
        /// false or null, so calls made after shutdown do nothing.
        /// </summary>
        private SipekResources resources;

        private WaveLib.AudioMixer.Mixers mMixers;
        /// <summary>
        /// Set by unregister before calls are released, and cleared by register; while true, the
        /// state-refresh handler ignores every event, incoming calls are rejected, and
        /// existConnectedLine reports false.
        /// </summary>
        private bool unregistering;

        private SipekResources SipekResources
        {
            get
            {
                return resources;
            }
        }

        /// <summary>
        /// Reads through the current resources, so it needs init to have run and shutdown not to
        /// have run.
        /// </summary>
        public bool IsInitialized
        {
            get
            {
                return SipekResources.StackProxy.IsInitialized;
            }
        }

        //----------------------------------------------------------------------------------------
        public override bool init(object _obj)
        {
            try
            {
                // The commander's sleep flag stays raised for the whole of initialization, and the
                // finally block lowers it again on success, failure or early return.
                CYVADEX.Core.Commander.Instance.isSleep = true;
                // Any object that is not a SipekResources throws here; the outer catch logs it and
                // init returns false.
                resources = (SipekResources)_obj;
                //-----
                // Register for event information form Sipek Registrar
                resources.Registrar.AccountStateChanged += RegistrarOnAccountStateChanged;
                // Regiser for events from Sipek Call Control
                resources.CallManager.CallStateRefresh += CallManagerOnCallStateRefresh;
                resources.CallManager.IncomingCallNotification += CallManagerOnIncomingCallNotification;
                // Added for handling audio playback or recording mixer line changed event
                try { mMixers = new WaveLib.AudioMixer.Mixers(); }
                catch (Exception e) { CYVADEX.App._T_Log._MessageError("pjsip Initialize Error "+e.Message+"\r\nAudio Mixer cannot initialize! Check audio configuration and start again!"); return false; }
                // Reached only when the mixer set was created, because the catch above returns
                // false and so leaves the mixer handlers unattached.
                mMixers.Recording.MixerLineChanged += RecordingOnMixerLineChanged;
                mMixers.Playback.MixerLineChanged += PlaybackOnMixerLineChanged;
                // The call manager reports success as 0, so any other return value makes init
                // return false even though the event handlers are already attached.
                bool ret = resources.CallManager.Initialize(resources.StackProxy) == 0;
                // The logger is attached after Initialize runs, whatever Initialize returned.
                resources.CallManager.CallLogger = resources.CallLogger;
                return ret;

            }
            catch (Exception e)
            {
                CYVADEX.App._T_Log._MessageError("pjsip Initialize Error" + e.Message);
                return false;
            }finally{
                CYVADEX.Core.Commander.Instance.isSleep = false;
            }
        }
        //----------------------------------------------------------------------------------------
        public override bool shutdown()
        {
            try
            {
                // A second shutdown, or a shutdown before init, finds resources null and still
                // returns true.
                if (resources != null)
                {
                    resources.CallManager.Shutdown();
                    // Dropping the reference makes every later call see null and return false
                    // until init runs again.
                    resources = null;
                }
                return true;
            }
            catch (Exception e)
            {
                CYVADEX.App._T_Log._MessageError("pjsip:shutdown:" + e.Message);
                return false;
            }
        }
        //----------------------------------------------------------------------------------------
        public override bool register(String _name, String _pass, String _server)
        {
            // Without init there is no configurator to write to, so registration is refused.
            if (resources == null)
            {
                return false;
            }
            try
            {
                // Set codec's list 
                resources.Configurator.CodecList = new List<string> 
                { 
                    "G722/16000/1", "speex/8000/1", "speex/16000/1", "speex/32000/1", "GSM/8000/1"
                };
                // Registration expiry in seconds; only account 0 is filled in, so the configurator
                // must already hold at least one account or the index throws and the catch returns
                // false.
                resources.Configurator.Expires = 30;
                resources.Configurator.Accounts[0].AccountName = _name;
                resources.Configurator.Accounts[0].DisplayName = _name;
                // The same name is used for the account name, display name, id and user name, and
                // the server string becomes the host.
                resources.Configurator.Accounts[0].DomainName = "*";
                resources.Configurator.Accounts[0].HostName = _server;
                resources.Configurator.Accounts[0].Id = _name;
                resources.Configurator.Accounts[0].UserName = _name;
                resources.Configurator.Accounts[0].Password = _pass;
                resources.Configurator.Accounts[0].Enabled = true;
                resources.Configurator.Accounts[0].TransportMode = ETransportMode.TransportUdp;
                // Apply changes in configuration
                resources.Registrar.registerAccounts();
                // Clearing both flags lets makeCall and the incoming-call handler work again after
                // an earlier unregister.
                isSleep = false;
                unregistering = false;
                // True here means only that the configuration was applied; whether registration
                // succeeded arrives later through RegistrarOnAccountStateChanged, which sets
                // registered.
                return true;
            }
            catch (Exception e)
            {
                CYVADEX.App._T_Log._MessageError("pjsip:register:" + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Registrar callback; only account 0 is tracked, because register configures only that
        /// account.
        /// </summary>
        void RegistrarOnAccountStateChanged(int _accountId, int _accState)
        {
            if (_accountId != 0)
            {
                return;
            }
            // Only state 200 counts as registered; any other value, for example 403 or 408, clears
            // registered and reports a failed registration.
            if (_accState == 200)
            {
                registered = true;
                onAccountStatus(AccountStatus.Register);
            }
            else
            {
                registered = false;
                onAccountStatus(AccountStatus.RegisterFailed);
            }
        }
        //----------------------------------------------------------------------------------------
        public override bool unregister()
        {
            if (resources == null) {
               return false;
            }
            bool ret = false;
            try
            {
                // With no configured accounts nothing is released, and the method returns false.
                if (resources.Configurator.Accounts.Count > 0)
                {
                    // Raised before any release so that the state-refresh and incoming-call
                    // handlers ignore the events the releases trigger; the loop walks a copied
                    // list of keys, so changes the release makes to CallList do not disturb the
                    // enumeration.
                    unregistering = true;
                    // hang up all calls to avoid exception
                    foreach (int i in resources.CallManager.CallList.Keys.ToList())
                    {
                        if (resources.CallManager.CallList[i].StateId == EStateId.CONFIRM
                            || resources.CallManager.CallList[i].StateId == EStateId.HOLD) {
                        
                            resources.CallManager.OnUserRelease(resources.CallManager.CallList[i].Session);

                        }else{
                        
                            resources.CallManager.OnUserRelease(resources.CallManager.CallList[i].Session);
                        }
                    }
                    // Disabling account 0 and re-applying the configuration makes the registrar
                    // drop the registration; register turns it back on.
                    resources.Configurator.Accounts[0].Enabled = false;
                    resources.Registrar.registerAccounts();
                    ret = true;
                }
            }
            catch (Exception e)
            {
                CYVADEX.App._T_Log._MessageError("pjsip:unRegister:"+e.Message);
                ret = false;
            }
            return ret;
        }
        //----------------------------------------------------------------------------------------
        public override bool makeCall(String _number, String _prefix)
        {

            if (resources == null) {
                return false;
            }

            bool ret = false;
            try
            {
                // Calls can only start once the account is registered and the phone is not asleep;
                // otherwise false is returned without touching the stack.
                if (registered && !isSleep)
                {
                    int count = 0;
                    int id;
                    Line l;

                    // One pass counts outgoing lines and refuses a new call at once if an outgoing
                    // call is still ringing.
                    for (int i = lines.Count - 1; i >= 0; --i)
                    {
                        Line line = lines[i];
                        if (line.Direction == CallDirection.Outgoing)
                        {
                            ++count;
                        }
                        if (line.Direction == CallDirection.Outgoing && line.State == LineState.Ringing)
                        {
                            return false;
                        }
                    }
                    // At most two outgoing lines at a time: with one outgoing line, connected or
                    // on hold, count is 1 and the call goes ahead; with two, count is 2 and it is
                    // refused.
                    if (count >= 2)
                    {
                        return false;
                    }
                    // Connected lines are put on hold first; the half-second pause runs only when
                    // at least one hold was requested, giving the stack time to process it before
                    // the new call.
                    if (ToHoldAllConnectedLine())
                    {
                        System.Threading.Thread.Sleep(500);
                    }
                    // The dialed string is the prefix followed by the number, for example prefix
                    // "9" and number "123" dial "9123", on account 0.
                    id = SipekResources.CallManager.CreateSmartOutboundCall(_prefix + _number, 0);
                    // The Line is built from the call manager's entry for the new id, so the id
                    // must already be present in CallList.
                    l = new Line(SipekResources.CallManager.CallList[id],_number,_prefix, CallDirection.Outgoing, false);

                    lines.Add(l);
                    ret = true;
                }
            }
            catch (Exception e)
            {
                CYVADEX.App._T_Log._MessageError("pjsip:makeCall:" + e.Message);
                ret = false;
            }
            return ret;
        }
        private bool ToHoldAllConnectedLine()
        {
            bool ret = false;
            // Both Connected and HoldOff lines are sent a hold request; the result is true if at
            // least one line was, and that tells makeCall whether to wait.
            for (int i = this.lines.Count - 1; i >= 0; i--)
            {
                Line line = this.lines[i];
                if (line.State == LineState.Connected || line.State == LineState.HoldOff)
                {                   
                    this.hold(line, true);
                    ret = true;
                }
            }
            return ret;
        }
        //----------------------------------------------------------------------------------------
        public override bool transfer(Line _line, string _number)
        {
            bool ret = false;
            try
            {
                // GetICall casts callId to a call state machine, so a null line or a foreign
                // callId throws and is logged, and the method returns false.
                IStateMachine call = GetICall(_line.callId);
                if (call != null)
                {
                    // Blind transfer of this call's session to the given number.
                    resources.CallManager.OnUserTransfer(call.Session, _number);
                    ret = true;
                }
            }
            catch (Exception e)
            {
                CYVADEX.App._T_Log._MessageError("pjsip:transfer:" + e.Message);
                ret = false;
            }
            return ret;
        }
        //----------------------------------------------------------------------------------------
        public override bool transfer(Line _line1, Line _line2)
        {
            bool ret = false;
            try
            {
                IStateMachine call1 = GetICall(_line1.callId);
                IStateMachine call2 = GetICall(_line2.callId);
                if (call1 != null && call2 != null)
                {
                    // Attended transfer joining the two calls; both lines must still have calls in
                    // CallList, or nothing is sent and false is returned.
                    resources.CallManager.OnUserTransferAttendant(call1.Session, call2.Session);
                    ret = true;
                }
            }
            catch (Exception e)
            {
                CYVADEX.App._T_Log._MessageError("pjsip:transfer:" + e.Message);
                ret = false;
            }
            return ret;
        }
        //----------------------------------------------------------------------------------------
        public override bool existConnectedLine()
        {
            // During unregistration, or when not registered, no line counts as connected.
            if (resources == null || !registered || unregistering) {
                return false;
            }
            bool ret = false;
            try
            {
                if (resources!=null 
                    && resources.CallManager.CallList != null 
                    && resources.CallManager.CallList.Count>=0
                    && resources != null && resources.CallManager.CallList != null) {
                    // mames aktivovany hovor
                    foreach (IStateMachine call in resources.CallManager.CallList.Values)
                    {
                        if(call!=null){
                            // A call counts as connected while CONNECTING, CONFIRM or HOLD, so a
                            // line on hold still keeps this true.
                            if (call.StateId == EStateId.CONNECTING || call.StateId == EStateId.HOLD || call.StateId == EStateId.CONFIRM)
                            {
                                ret = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception e) {
                CYVADEX.App._T_Log._MessageError("pjsip:existConnectedLine:" + e.Message);
            }
            return ret;
        }
        //----------------------------------------------------------------------------------------
        public override bool answer(Line _line)
        {
            if (_line == null){
                return false;
            }
            bool ret = false;
            try
            {
                // An incoming call cannot be answered while an outgoing call is still ringing.
                for (int i = this.lines.Count - 1; i >= 0; i--)
                {
                    Line line = this.lines[i];
                    if (line.Direction == CallDirection.Outgoing && line.State == LineState.Ringing)
                    {
                        return false;
                    }
                }
                // Every connected line is put on hold before answering, so only the answered call
                // stays active.
                ToHoldAllConnectedLine();
                IStateMachine call = GetICall(_line.callId);
                if (call != null)
                {
                    resources.CallManager.OnUserAnswer(call.Session);
                    ret = true;
                }
            }
            catch (Exception e) {
                CYVADEX.App._T_Log._MessageError("pjsip:answer:" + e.Message);
                ret = false;
            }
            return ret;
        }
        //----------------------------------------------------------------------------------------
        public override Line getActiveLine()
        {
            if (resources == null){
                return null;
            }
            Line ret = null;
            try
            {
                // Returns the Line of the first call found in CONNECTING state, in the
                // dictionary's enumeration order, or null if there is none; getLine may also
                // return null for a call without a Line.
                foreach (int i in resources.CallManager.CallList.Keys.ToList()){
                    IStateMachine call = resources.CallManager.CallList[i];
                    if (call.StateId == EStateId.CONNECTING){
                        ret = getLine(call);
                        break;
                    }
                }
            }catch(Exception e){
                CYVADEX.App._T_Log._MessageError("pjsip:getActiveLine:"+e.Message);
                ret = null;
            }
            return ret;
        }
        
        //----------------------------------------------------------------------------------------
        public override bool hangup(Line _line)
        {
            if (_line == null){
                return false;
            }

            bool ret = false;
            try
            {
                // If the call is no longer in CallList, the line is left untouched and false is
                // returned.
                IStateMachine call = GetICall(_line.callId);
                if (call != null){
                    if (_line.Direction== CallDirection.Outgoing && call.StateId != EStateId.CONNECTING){
                        resources.CallManager.OnUserRelease(call.Session);
                    }
                    else{
                        resources.CallManager.OnUserRelease(call.Session);
                    }
                    // The line is marked Hangup and removed before the notification, so listeners
                    // already see it gone from lines.
                    _line.State = LineState.Hangup;
                    if (this.lines != null) {
                        this.lines.Remove(_line);
                    }
                    // The state-refresh handler may later find no Line for this call and then only
                    // removes the call from CallList.
                    onCallStatus(_line);
                    ret = true;
                }
            }catch (Exception e){
                CYVADEX.App._T_Log._MessageError("pjsip:hangup:"+e.Message);
                ret = false;
            }
            return ret;
        }
        //----------------------------------------------------------------------------------------
        public override bool holdToggle(Line _line)
        {
            bool ret = false;
            try
            {
                IStateMachine call = GetICall(_line.callId);
                if (call != null){
                    // Sends a hold-or-retrieve request to the stack, so each call flips the
                    // current state; hold below only sends it when the state must change.
                    resources.CallManager.OnUserHoldRetrieve(call.Session);
                    ret = true;
                }
            }catch (Exception e){
                CYVADEX.App._T_Log._MessageError("pjsip:holdToggle:"+e.Message);
                ret = false;
            }
            return ret;
        }
        //----------------------------------------------------------------------------------------
        public override bool hold(Line _line, bool _hold)
        {
            bool ret = false;
            try
            {
                IStateMachine call = GetICall(_line.callId);
                if (call != null){
                    {
                        // The request is sent only when the wanted state differs from the current
                        // one: asking to hold a CONFIRM call sends it, asking to hold a call
                        // already in HOLD sends nothing and still returns true.
                        if (_hold != (call.StateId == EStateId.HOLD))
                            resources.CallManager.OnUserHoldRetrieve(call.Session);
                        ret = true;
                    }
                }
            }catch (Exception e){
                CYVADEX.App._T_Log._MessageError("pjsip:hold:"+e.Message);
                ret = false;
            }
            return ret;
        }
        //----------------------------------------------------------------------------------------
        //----------------------------------------------------------------------------------------
        //----------------------------------------------------------------------------------------
        //----------------------------------------------------------------------------------------
        //----------------------------------------------------------------------------------------
        //----------------------------------------------------------------------------------------
        //----------------------------------------------------------------------------------------
        //----------------------------------------------------------------------------------------
        //----------------------------------------------------------------------------------------
        private IStateMachine GetICall(object _callId)
        {
            if (resources == null) {
                return null;
            }

            IStateMachine ret;

            // The call is looked up by the session of the stored state machine, not by reference,
            // so a line whose call has already been removed from CallList gets null.
            if (resources.CallManager.CallList.TryGetValue(((IStateMachine)_callId).Session, out ret)) {
                return ret;
            }
            return null;
        }

        private void RecordingOnMixerLineChanged(WaveLib.AudioMixer.Mixer _mixer, WaveLib.AudioMixer.MixerLine _line)
        {
        }

        private void PlaybackOnMixerLineChanged(WaveLib.AudioMixer.Mixer _mixer, WaveLib.AudioMixer.MixerLine _line)
        {
        }

        protected override int getMicrophoneValue(){
            try{
                if (mMixers != null && mMixers.Recording != null && mMixers.Recording.UserLines != null)
                {
                    WaveLib.AudioMixer.MixerLine line = mMixers.Recording.UserLines.GetMixerFirstLineByComponentType(WaveLib.AudioMixer.MIXERLINE_COMPONENTTYPE.SRC_MICROPHONE);
                    if (line != null)
                    {
                        // Volume as a percentage of the maximum: 32768 out of 65535 gives 50.0008,
                        // which Convert.ToInt32 rounds to 50; a maximum of 0 makes the double NaN
                        // or infinite, Convert throws, and 0 is returned.
                        return Convert.ToInt32((Convert.ToDouble(line.Volume) / Convert.ToDouble(line.VolumeMax)) * 100);
                    }
                }
                // Without mixers or a microphone line the value reads as 0.
                return 0;
            }catch(Exception e){
                CYVADEX.App._T_Log._MessageError("pjsip:getMicrophoneValue:"+e.Message);
                return 0;
            }
        }
        protected override void setMicrophoneValue(int _value)
        {
            try
            {
                // Held true while the volume is written, and reset in the finally block.
                mAvoidEventsRecording = true;
                if (mMixers != null && mMixers.Recording != null && mMixers.Recording.UserLines != null)
                {
                    WaveLib.AudioMixer.MixerLine line = mMixers.Recording.UserLines.GetMixerFirstLineByComponentType(WaveLib.AudioMixer.MIXERLINE_COMPONENTTYPE.SRC_MICROPHONE);
                    if (line != null)
                    {
                        // Multiplying before dividing keeps precision: a maximum of 65535 and 50
                        // percent gives 3276750 / 100, about 32767; the input is not clamped to
                        // 0..100.
                        line.Volume = (line.VolumeMax * _value) / 100;
                    }
                }
                return;
            }
            catch (Exception e)
            {
                CYVADEX.App._T_Log._MessageError("pjsip:setMicrophoneValue:" + e.Message);
                return;
            }finally{
                mAvoidEventsRecording = false;
            }
        }
        //----------------------------------------------------------------------------------------
        protected override int getSpeakerValue()
        {
            try
            {
                if (mMixers != null && mMixers.Playback != null && mMixers.Playback.UserLines != null)
                {
                    WaveLib.AudioMixer.MixerLine line = mMixers.Playback.UserLines.GetMixerFirstLineByComponentType(WaveLib.AudioMixer.MIXERLINE_COMPONENTTYPE.SRC_WAVEOUT);
                    if (line != null)
                    {
                        // Same percentage conversion as for the microphone, applied to the
                        // wave-out playback line.
                        return Convert.ToInt32((Convert.ToDouble(line.Volume) / Convert.ToDouble(line.VolumeMax)) * 100);
                    }
                }
                return 0;
            }
            catch (Exception e)
            {
                CYVADEX.App._T_Log._MessageError("pjsip:getSpeakerValue:" + e.Message);
                return 0;
            }
        }
        //----------------------------------------------------------------------------------------
        protected override void setSpeakerValue(int _value)
        {
            try
            {
                mAvoidEventsPlayback = true;
                if (mMixers != null && mMixers.Playback != null && mMixers.Playback.UserLines != null)
                {
                    WaveLib.AudioMixer.MixerLine line = mMixers.Playback.UserLines.GetMixerFirstLineByComponentType(WaveLib.AudioMixer.MIXERLINE_COMPONENTTYPE.SRC_WAVEOUT);
                    if (line != null)
                    {
                        // Same scaling as setMicrophoneValue, applied to the wave-out line.
                        line.Volume = (line.VolumeMax * _value) / 100;
                    }
                }
                return;
            }
            catch (Exception e)
            {
                CYVADEX.App._T_Log._MessageError("pjsip:setSpeakerValue:"+e.Message);
                return;
            }finally{
                mAvoidEventsPlayback = false;
            }
        }
        //----------------------------------------------------------------------------------------

        //----------------------------------------------------------------------------------------
        //----------------------------------------------------------------------------------------
        #region Call control callback handlers
        //----------------------------------------------------------------------------------------
        private void PlayDialStart()
        {
           if (resources == null){
                return;
            }

            if (resources.MediaProxy == null){
                return;
            }
            // Plays the dial tone only when a media proxy exists; unlike PlayDialStop, a failure
            // here is not caught.
            resources.MediaProxy.playTone(Sipek.Common.ETones.DialTone);
        }
        //----------------------------------------------------------------------------------------
        private void PlayDialStop()
        {
            if (resources == null){
               return;
           }

           if (resources.MediaProxy == null){
               return;
           }
           // A failure to stop the tone is only logged, so the state handler that calls this keeps
           // running.
           try{
               resources.MediaProxy.stopTone();
           }
            catch(Exception e){
                CYVADEX.App._T_Log._MessageError("pjsip:playDialStop:"+e.Message);
            }
        }
        //----------------------------------------------------------------------------------------
        private void CallManagerOnIncomingCallNotification(int _sessionId, string _number, string _info)
        {
            try{
                // While asleep or unregistering, the call is released at once and no Line is
                // created.
                if(!isSleep && !unregistering){
                // The number is normalized to SIP form: "1234" becomes "sip:1234@", while
                // "sip:1234@host" stays unchanged because it already holds both parts.
                string retNumber = ((!_number.Contains("sip:"))?"sip:":"")
                    + _number + ((!_number.Contains("@")) ? "@":"");
                Line l = new Line(resources.CallManager.CallList[_sessionId],retNumber,CallDirection.Incoming, false, _info);
                l.State = LineState.Ringing;
                lines.Add(l);
                onIncomeCall(l);
                }else{
                    // Rejecting by session id keeps the stack from leaving an unanswered call
                    // behind.
                    resources.CallManager.OnUserRelease(_sessionId);
                }
            }
            catch(Exception e){
                CYVADEX.App._T_Log._MessageError("pjsip:client_OnIncomingCall:"+e.Message);
            }

        }

        void CallManagerOnCallStateRefresh(int _sessionId)
        {
            // State changes caused by the releases in unregister are ignored, so Lines are not
            // updated during that time.
            if (unregistering) {
                return;
            }
            IStateMachine call;
            // Events for sessions no longer in CallList are ignored, for example after hangup and
            // removal.
            if (!resources.CallManager.CallList.TryGetValue(_sessionId, out call))
            {
                return;
            }
            try
            {
                EStateId callState = call.StateId;
                switch (callState)
                {
                    // CONFIRM marks the call's Line Connected and reports it; a call with no Line
                    // is skipped.
                    case EStateId.CONFIRM: 
                            Line l = getLine(call);
                        if (l != null) {
                            l.State = LineState.Connected;
                            onCallStatus(l);
                        }
                        break;
                    // These three states all end a call: the Line is marked Hangup, removed and
                    // reported, and the call is always taken out of CallList, even if it had no
                    // Line.
                    case EStateId.DISCONFIRM:// hangup
                    case EStateId.DISCONNECTED:
                    case EStateId.TERMINATED:
                        Line line = this.getLine(call);
                        if (line != null) {
                            line.State = LineState.Hangup;
                            lines.Remove(line);
                            this.onCallStatus(line);
                        }
                        // After removal, later refresh events for this session stop at the lookup
                        // above.
                        resources.CallManager.CallList.Remove(call.Session);
                        break;
                    case EStateId.EARLY:
                        // Early-state calls whose calling name starts with this prefix are skipped
                        // and not reported as ringing.
                        if (!call.CallingName.StartsWith(@"sip:0000000000000000000@"))
                        {
                            Line l2 = getLine(call);
                            if (l2 != null)
                            {
                                l2.State = LineState.Ringing;
                                this.onCallStatus(l2);
                            }else{
                                CYVADEX.App._T_Log._MessageError( "pjsip line is null!");
                            }
                        }
                        break;
                    case EStateId.HOLD:
                        {
                            Line l1 = getLine(call);
                            if(l1!=null){
                                l1.State = LineState.Hold;
                                this.onCallStatus(l1);
                            }
                        }
                        break;
                }
                // Runs after every handled state: once no outgoing line is ringing, the tone is
                // stopped.
                if (getRingingLine(CallDirection.Outgoing) == null) PlayDialStop();
            }
            catch (Exception e)
            {
                // The log line adds the call's name, number and state, and the exception stops
                // here so the stack's event dispatch is not interrupted.
                CYVADEX.App._T_Log._MessageError("pjsip:client_OnCallStatus:" + e.Message + " " + call.CallingName + " " + call.CallingNumber + " " + call.StateId);
            }
        }

        //----------------------------------------------------------------------------------------
        #endregion

    }
} //namespace
