/*
 * Adapts a VellaNix SIP phone object to the application's BasePhone contract, so the rest of the
 * program registers, dials, answers, holds, transfers and hangs up calls through one interface.
 * Calls are mirrored by Line objects kept in the inherited lines list; a Line stores the SDK call
 * object itself as callId, and getICall finds the live call again by reference. SDK events arrive
 * through the client_On* handlers, update Line states and the registered flag, and are passed on
 * through the inherited on* notifiers. The unregistering flag makes status events, incoming calls
 * and the connected-line check stand down while calls and the account are torn down. The trailing
 * classes implement Sipek timer, account, configuration and tone-player interfaces with plain
 * in-memory state.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using System.Net.Sockets;
using System.Globalization;    

using System.Diagnostics;

// #### VellaNix ####
using VellaNix;
using CYVADEX.App;

namespace CYVADEX.CYVADEX_Phone
{
    /// <summary>
    /// Most operations return false or null instead of throwing, because exceptions are logged
    /// through App._T_Log and swallowed. The SDK's Accounts and Calls collections are addressed
    /// from index 1, which is why the loops run i from Count-1 down to 0 and read Calls[i + 1].
    /// </summary>
    public class  MeltaFenPhone : BasePhone 
    {
        /// <summary>
        /// Null until init succeeds, and null again after shutdown or a failed init; methods that
        /// touch the SDK check it directly or through getICall.
        /// </summary>
        private VellaNix.Phone client;        

        // *************************
        // *** BASE PHONE methods ***
        // *************************
        
        private ISoundClipToken clipToken;
        /// <summary>
        /// Set by unregister before calls are torn down and cleared only by register; while true,
        /// status events are ignored, incoming calls are rejected and existConnectedLine reports
        /// false.
        /// </summary>
        private Boolean unregistering = false;

        /// <summary>
        /// Takes the SDK object made by `new VellaNix.Phone()`, subscribes the client_On* handlers
        /// to its events and starts it. False when it is no VellaNix phone or does not start.
        /// </summary>
        public override Boolean init(object _obj)
        {
            // The cast throws InvalidCastException for any object that is not a VellaNix.Phone,
            // which lands in the catch. Handlers are attached before Start so that events raised
            // during or right after Start reach them.
            try
            {
                client = (VellaNix.Phone)_obj;
                client.OnAccountStatus += client_OnAccountStatus;
                client.OnIncomingCall += client_OnIncomingCall;
                client.OnCallStatus += client_OnCallStatus;
                client.OnMicrophoneLevelChanged += client_OnMicrophoneLevelChanged;
                client.OnSpeakerLevelChanged += client_OnSpeakerLevelChanged;
                client.OnMicrophoneVolumeChange += client_OnMicrophoneVolumeChange;
                client.OnSpeakerVolumeChange += client_OnSpeakerVolumeChange;
                client.Start();
                return true;
            }
            catch (Exception e)
            {
                // Reset so later calls see no client, also when the failure came after a
                // successful cast, for example from Start.
                client = null;
                App._T_Log._MessageError("MeltaFenPhone:init:" + e.Message);
                return false;
            }
        }

        public override Boolean shutdown()
        {
            try
            {
                // A second shutdown finds client null and just returns true.
                if (client != null)
                {
                    client.Stop();
                    client = null;
                }
                return true;
            }
            catch (Exception e)
            {

                App._T_Log._MessageError("MeltaFenPhone:shutdown:" + e.Message);
                return false;
            }

        }


        /// <summary>
        /// Регистрация телефона на АТС
        /// </summary>
        public override Boolean register(String _name, String _pass, String _server)
        {
            // Without a client there is nothing to configure, so registration reports failure.
            if (client == null)
            {
                return false;
            }

            bool result;
            try
            {
                //-- регистрируем первый аккаунт
                if (client.Accounts.Count == 0)
                    client.Accounts.Add();
                else
                {
                    // An existing account is disabled and applied before it is reconfigured, so it
                    // drops its current registration before the new name, server and password take
                    // effect on the second Apply.
                    client.Accounts[1].Enabled = false;
                    client.Accounts[1].Apply();
                    Thread.Sleep(0); //отдаем управление другим потокам
                }

                // Account 1 is the only account this class uses, and the user name doubles as the
                // display name. Re-registration every 30 seconds over UDP is set through the
                // account's string-keyed settings.
                client.Accounts[1].DisplayName = _name;
                client.Accounts[1].Domain = _server;
                client.Accounts[1].Username = _name;
                client.Accounts[1].Password = _pass;
                client.Accounts[1].Enabled = true;               
                client.Accounts[1]["reregister_in_seconds"] = "30";
                client.Accounts[1]["transport"] = "udp";
                client.Accounts[1].Apply();

                // A successful register wakes the phone and clears unregistering, the only place
                // that flag is reset. The inherited registered flag is not set here;
                // client_OnAccountStatus sets it when the SDK reports Ready.
                isSleep = false;
                unregistering = false;
                result = true;
            }
            catch (Exception e)
            {

                App._T_Log._MessageError("MeltaFenPhone:register:" + e.Message);
                result = false;
            }
            // The codec list is written to the console whether or not configuration succeeded;
            // client is known to be non-null at this point.
            System.Console.WriteLine("Supported codecs:");
            foreach (IAudioCodec codec in client.AudioCodecs)
                System.Console.WriteLine("{0} {1}", codec.Name, codec.SamplingRate);

            return result;
        }


        /// <summary>
        /// Снятие регистрации телефона на АТС
        /// </summary>
        public override Boolean unregister()
        {
            if (client == null)
            {
                return false;
            }
            bool result = false;
            try
            {
                // With no account there is nothing to remove, and the method returns false.
                if (client.Accounts.Count > 0)
                {
                    // Raised before the loop so the status events caused by hanging up are ignored
                    // by client_OnCallStatus instead of editing lines at the same time as this
                    // loop.
                    unregistering = true;
                    //-- удаляем все звонки
                    for (int c = client.Calls.Count; c > 0; c--)
                    {
                        // Connected or held calls are hung up, and anything else, such as a
                        // ringing incoming call, is rejected with code 0. Walking from the highest
                        // index down means each deletion only touches an index already visited.
                        if ((client.Calls[c].Status == ECallStatus.ECS_Connected) ||
                     (client.Calls[c].Status == ECallStatus.ECS_OnHold))
                            client.Calls[c].Hangup();
                        else client.Calls[c].Reject(0);
                        // The matching Line is dropped here directly, since client_OnCallStatus
                        // does not remove lines while unregistering is set.
                        Line staleLine = getLine(client.Calls[c]);
                        if (staleLine != null) lines.Remove(staleLine);
                        client.Calls.Delete(client.Calls[c]);
                    }
                    //-- удаляем аккаунт
                    client.Accounts[1].Enabled = false;
                    // The account is disabled and applied before it is deleted, the same order
                    // register uses when replacing credentials.
                    client.Accounts[1].Apply();
                    client.Accounts.Delete(client.Accounts[1]);

                    result = true;
                }
            }
            catch (Exception e)
            {

                App._T_Log._MessageError("MeltaFenPhone:unRegister:" + e.Message);
                result = false;
            }
            return result;
        }

        public override Boolean makeCall(String _number, String _prefix)
        {
            if (client == null)
            {
                return false;
            }
            // When the account is not registered or the phone is asleep, nothing is dialed and the
            // result stays false.
            Boolean result = false;
            try
            {
                //--- формируем вызов
                if (registered && !isSleep)
                {
                    // Outgoing lines are counted, and the request is refused if one of them is
                    // still ringing or if two outgoing lines already exist. Example: one outgoing
                    // connected line plus one incoming held line gives callcount 1, so the call
                    // proceeds; a further attempt then counts 2 and returns false.
                    int callcount = 0;

                    for (int i = lines.Count - 1; i >= 0; i--)
                    {
                        Line line = lines[i];
                        if (line.Direction == CallDirection.Outgoing)
                        {
                            callcount++;
                        }

                        if (line.Direction == CallDirection.Outgoing && line.State == LineState.Ringing)
                        {
                            return false; // выразим порицание оператору что не дождался начала вызова
                        }
                    }

                    if (callcount >= 2)
                    {
                        return false;
                    }

                    // Every connected or off-hold line is put on hold first; delay is true when at
                    // least one hold was requested.
                    Boolean delay = ToHoldAllConnectedLine();

                    // The Line is added to lines before Dial so the Dialing status raised for this
                    // call can find it through getLine and start the ringtone.
                    ICall _call = client.Calls.Add();
                    Line newLine = new Line(_call, _number, _prefix, CallDirection.Outgoing, false);

                    lines.Add(newLine);

                    // The 500 ms pause happens only when something was put on hold, so a call made
                    // with no other active line dials at once.
                    if (delay)
                    {
                        System.Threading.Thread.Sleep(500);
                    }
                    try
                    {
                        // The dialed string is the prefix followed by the number, so prefix "9"
                        // and number "5551234" dial "95551234". Calls always go out on account 1.
                        _call.Dial(client.Accounts[1], _prefix + _number, EConnectivityMode.ECM_Bidirectional, EConnectivityMode.ECM_None);
                    }
                    catch
                    {
                        // When Dial fails, the Line and the SDK call are removed again so lines
                        // holds no entry without a call, and the rethrow lets the outer catch log
                        // the error and return false.
                        lines.Remove(newLine);
                        client.Calls.Delete(_call);
                        throw;
                    }
                    result = true;
                }
            }
            catch (Exception e)
            {

                App._T_Log._MessageError("MeltaFenPhone:makeCall:" + e.Message);
                result = false;
            }
            return result;
        }

        public override Boolean transfer(Line _line, String _number)
        {
            Boolean result = false;
            try
            {
                // Blind transfer of the call behind _line to _number; the result is false when
                // that call is no longer in client.Calls.
                ICall call = getICall(_line.callId);
                if (call != null)
                {
                    call.BasicTransfer(_number);
                    result = true;
                }
            }
            catch (Exception e)
            {

                App._T_Log._MessageError("MeltaFenPhone:transfer:" + e.Message);
                result = false;
            }
            return result;
        }

        public override Boolean transfer(Line _line1, Line _line2)
        {
            Boolean result = false;
            try
            {
                // Both calls must still be found in client.Calls; otherwise the method returns
                // false without acting.
                ICall call1 = getICall(_line1.callId);
                ICall call2 = getICall(_line2.callId);
                if (call1 != null && call2 != null)
                {
                    call1.AttendedTransfer(call2);
                    result = true;
                }
            }
            catch (Exception e)
            {

                App._T_Log._MessageError("MeltaFenPhone:transfer:" + e.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// ПРоверка существует ли activeline
        /// </summary>
        public override Boolean existConnectedLine()
        {
            // Returns false outright when not registered or during unregister, before any call is
            // inspected.
            if (client == null || !registered || unregistering)
            {
                return false;
            }
            bool result = false;

            try
            {
                // A missing Calls collection gives -1, which skips the scan.
                int callcount = (client != null && client.Calls != null) ? client.Calls.Count : -1;
                if (callcount >= 0 && client != null && client.Calls != null)
                {
                    for (int i = callcount - 1; i >= 0; i--)
                    {
                        if (client != null)
                        {
                            ICall call = client.Calls[i + 1];
                            if (call != null)
                            {
                                // A call counts when it is talking, held or taken off hold; the
                                // first match ends the scan.
                                if (call.Status == ECallStatus.ECS_Connected || call.Status == ECallStatus.ECS_OnHold || call.Status == ECallStatus.ECS_OffHold)
                                {
                                    result = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {

                App._T_Log._MessageError("MeltaFenPhone:existConnectedLine:" + e.Message + "\n" + e.StackTrace);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// ответ на вызов
        /// </summary>
        public override Boolean answer(Line _line)
        {
            if (_line == null)
            {
                return false;
            }
            Boolean result = false;
            try
            {
                // Answering is refused while any outgoing line is still ringing, the same rule
                // makeCall applies.
                for (int i = lines.Count - 1; i >= 0; i--)
                {

                    Line line = lines[i];
                    if (line.Direction == CallDirection.Outgoing && line.State == LineState.Ringing)
                    {
                        return false; // выразим порицание оператору что не дождался начала вызова
                    }


                }

                // Active lines are held before answering, but unlike makeCall there is no pause
                // afterwards.
                ToHoldAllConnectedLine();

                ICall call = getICall(_line.callId);
                if (call != null)
                {

                    // The Line state is not changed here; it becomes Connected when the SDK
                    // reports ECS_Connected.
                    call.Answer(EConnectivityMode.ECM_Bidirectional, EConnectivityMode.ECM_None);
                    result = true;
                }
            }
            catch (Exception e)
            {

                App._T_Log._MessageError("MeltaFenPhone:answer:" + e.Message);
                result = false;
            }
            return result;
        }

        public override Line getActiveLine()
        {
            if (client == null)
            {
                return null;
            }
            Line result = null;
            try
            {
                // Scans from the highest index down and returns the Line of the first Connected
                // call; held calls do not count, and the result is null when no call is connected.
                for (int i = client.Calls.Count - 1; i >= 0; i--)
                {
                    ICall call = client.Calls[i + 1];
                    if (call.Status == ECallStatus.ECS_Connected)
                    {
                        result = getLine(call);
                        break;
                    }
                }

            }
            catch (Exception e)
            {

                App._T_Log._MessageError("MeltaFenPhone:getActiveLine:" + e.Message);
                result = null;
            }
            return result;
        }

        public override Boolean hangup(Line _line)
        {
            if (_line == null)
            {
                return false;
            }
            Boolean result = false;
            try
            {
                ICall call = getICall(_line.callId);
                if (call != null)
                {
                    // An incoming call that was never connected is rejected with code 0; every
                    // other call, including an outgoing call still ringing, is hung up.
                    if (_line.Direction == CallDirection.Incoming && call.Status != ECallStatus.ECS_Connected)
                        call.Reject(0);
                    else
                        call.Hangup();

                    // The state is set to Hangup, the line leaves lines and listeners are notified
                    // right away, without waiting for the SDK's Disconnected status.
                    _line.State = LineState.Hangup;
                    if (lines != null)
                    {
                        lines.Remove(_line);
                    }
                    onCallStatus(_line);
                    result = true;
                }

            }
            catch (Exception e)
            {

                App._T_Log._MessageError("MeltaFenPhone:hangup:" + e.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Удержание вызова     
        /// на выходе - true если в холде, false - если без холда
        /// </summary>
        public override Boolean holdToggle(Line _line)
        {
            Boolean result = false;
            try
            {
                // The new hold state is the opposite of the SDK's LocalHold flag. The return value
                // reports whether the request was made, not whether the call ends up held, and a
                // null _line throws inside the try and ends as a logged false.
                ICall call = getICall(_line.callId);
                if (call != null)
                {
                    call.Hold(!call.LocalHold);
                    result = true;
                }
            }
            catch (Exception e)
            {

                App._T_Log._MessageError("MeltaFenPhone:holdToggle:" + e.Message);
                result = false;
            }
            return result;
        }

        public override Boolean hold(Line _line, bool _hold)
        {
            Boolean result = false;
            try
            {
                // Sets hold on or off explicitly and is what ToHoldAllConnectedLine calls;
                // Line.State changes later through ECS_OnHold or ECS_OffHold.
                ICall call = getICall(_line.callId);
                if (call != null)
                {

                    call.Hold(_hold);
                    result = true;
                }
            }
            catch (Exception e)
            {

                App._T_Log._MessageError("MeltaFenPhone:hold:" + e.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Громкость записи с гарнитуры
        /// </summary>
        protected override int getMicrophoneValue()
        {
            try
            {
                // Returns 0 when there is no client or microphone and after any error.
                if (client != null && client.Microphone != null)
                {
                    return client.Microphone.Volume;
                }
                else return 0;
            }
            catch (Exception e)
            {

                App._T_Log._MessageError("MeltaFenPhone:getMicrophoneValue:" + e.Message);
                return 0;
            }
        }

        protected override void setMicrophoneValue(int _value)
        {
            try
            {
                // Without a client or microphone the value is dropped; the range the SDK accepts
                // is not checked here.
                if (client != null && client.Microphone != null)
                {
                    client.Microphone.Volume = _value;
                }
            }
            catch (Exception e)
            {

                App._T_Log._MessageError("MeltaFenPhone:setMicrophoneValue:" + e.Message);
            }
        }

	    
		/// <summary>
        /// Громкость корпусных динамиков моноблока
        /// </summary>
        protected override int getSpeakerValue()
        {
            try
            {
                // Returns 0 when there is no client or speaker and after any error.
                if (client != null && client.Speaker != null)
                {
                    return client.Speaker.Volume; 
                }
                else return 0;
		    }
            catch (Exception e)
            {

                App._T_Log._MessageError("MeltaFenPhone:getSpeakerValue:" + e.Message);
                return 0;
            }
        }

        protected override void setSpeakerValue(int _value)
         {
            try
            {
                // Without a client or speaker the value is dropped; no range check happens here.
                if (client != null && client.Speaker != null)
                {
                    client.Speaker.Volume = _value;
                }
            }
            catch (Exception e)
            {

                App._T_Log._MessageError("MeltaFenPhone:setSpeakerValue:" + e.Message);
            }          
        }

        private void SetDateTime(SYSTEMTIME _stCurrentTime)
        {
            APIDateTime.SetLocalTime(ref _stCurrentTime);
            APIDateTime.SetLocalTime(ref _stCurrentTime);
        }

        //------------------------------------------------------------------------------
        private ICall getICall(object _callId)
        {
            if (client == null)
            {
                return null;
            }
            ICall result = null;
            try
            {
                // Line.callId holds the ICall itself, so this reference comparison confirms the
                // call still exists in client.Calls. The result is null when the call is gone or
                // there is no client.
                for (int i = client.Calls.Count - 1; i >= 0; i--)
                {
                    ICall call = client.Calls[i + 1];
                    if (call == _callId)
                    {
                        result = call;
                        break;
                    }
                }

            }
            catch (Exception e)
            {

                App._T_Log._MessageError("MeltaFenPhone:getICall:" + e.Message);
                result = null;
            }
            return result;
        }

        //------------------------------------------------------------------------------
        private void PlayDialStart()
        {
            if (client == null)
            {
                return;
            }
            if (client.Speaker == null)
            {
                return;
            }
            if (client.SoundClips == null)
            {
                return;
            }


            // The ringtone clip plays on the speaker and its token is kept in clipToken for
            // PlayDialStop; a second start before a stop replaces the stored token. This call has
            // no try, so an error here propagates to client_OnCallStatus, which logs it.
            clipToken = client.Speaker.Play(client.SoundClips.FindByType(ESoundClipType.ESCT_RingTone), true);


        }

        //------------------------------------------------------------------------------
        private void PlayDialStop()
        {
            if (client == null)
            {
                return;
            }
            try
            {
                // Only a clip started by PlayDialStart is stopped, and the token is cleared so
                // repeated stops do nothing.
                if (clipToken != null)
                {
                    client.Speaker.Stop(clipToken);
                    clipToken = null;
                }
            }
            catch (Exception e)
            {

                App._T_Log._MessageError("MeltaFenPhone:playDialStop:" + e.Message);
            }
        }

        private Boolean ToHoldAllConnectedLine()
        {
            Boolean delay = false;
            // Holds each line in the Connected or HoldOff state, since a line taken off hold is
            // active again, and leaves held lines as they are. Returns true if any hold was
            // requested, which makeCall turns into its 500 ms pause.
            for (int i = lines.Count - 1; i >= 0; i--)
            {
                Line line = lines[i];
                if (line.State == LineState.Connected || line.State == LineState.HoldOff)
                {
                    hold(line, true);
                    delay = true;
                }
            }
            return delay;
        }


        /// <summary>
        /// событие статуса регистрации
        /// </summary>
        private void client_OnAccountStatus(IAccount _account, EAccountStatus _status, int _sipResponseCode, string _sipResponseReason)
        {
            // Ready marks the phone registered. Registering is an in-between state and changes
            // nothing; any other status clears registered and reports RegisterFailed.
            if (_status == EAccountStatus.EAS_Ready)
            {
                registered = true;
                //--
                //-- отправляем положение регистрации
                onAccountStatus(AccountStatus.Register);
            }
            else if (_status != EAccountStatus.EAS_Registering)
            {
                registered = false;
                //--
                //-- отправляем положение регистрации
                onAccountStatus(AccountStatus.RegisterFailed);
            }
        }

        /// <summary>
        /// событие входящего вызова
        /// </summary>
        private void client_OnIncomingCall(ICall _call, ISipSignal _sip)
        {
            try
            {
                // While asleep or unregistering, every incoming call is rejected with code 0 and
                // no Line is created.
                if (!isSleep && !unregistering)
                {
                    // The raw SIP message text goes to the incoming Line constructor, which reads
                    // headers from it; an empty string is passed when no message is available, so
                    // every header lookup fails and only the remote address is parsed.
                    Line line = new Line(_call, _call.RemoteAddress, CallDirection.Incoming, _call.Transfering, (_sip != null && _sip.SipMessage != null) ? _sip.SipMessage.Content : "");
                    line.State = LineState.Ringing;
                    lines.Add(line);

                    // Ringback is sent before listeners hear of the call, so the caller hears
                    // ringing while the application reacts.
                    _call.SendRingback();

                    onIncomeCall(line);
                }
                else
                {
                    _call.Reject(0);
                }
            }

            catch (Exception e)
            {
                CYVADEX.App._T_Log._MessageError("MeltaFenPhone:client_OnIncomingCall:" + e.Message);
            }

        }


        /// <summary>
        /// событие статуса исходящего вызова
        /// </summary>
        private void client_OnCallStatus(ICall _call, ECallStatus _status)
        {
            System.Console.WriteLine("MeltaFenPhone:client_OnCallStatus: " + _call.RemoteAddress + " " + ((int)_status).ToString(CultureInfo.InvariantCulture));
            CYVADEX.App._T_Log._MessageDebug(2, "MeltaFenPhone:client_OnCallStatus: " + _call.RemoteAddress + " " + ((int)_status).ToString(CultureInfo.InvariantCulture));
            // During unregister, status changes are ignored entirely, including the deletion of
            // disconnected calls, because unregister removes calls itself.
            if (unregistering)
            {
                return;
            }
            // Measures how long one status event takes to handle; the finally block reports it.
            Stopwatch stw = new Stopwatch();
            stw.Start();
            try
            {
                switch (_status)
                {
                    case ECallStatus.ECS_Connected:
                        {
                            Line line = getLine(_call);
                            if (line != null)
                            {
                                line.State = LineState.Connected;
                                onCallStatus(line);
                            }
                            break;
                        }
                    case ECallStatus.ECS_Disconnected:
                        {
                            // A disconnected call is deleted from the SDK even when no Line maps
                            // to it, so the Calls collection does not keep finished calls.
                            Line line = getLine(_call);
                            if (line != null)
                            {
                                line.State = LineState.Hangup;
                                lines.Remove(line);
                                onCallStatus(line);
                            }
                            client.Calls.Delete(_call);
                            break;
                        }
                    case ECallStatus.ECS_Dialing:
                        {
                            // Исключаем дозвон на абонента 0000000000000000000
                            if (!_call.RemoteAddress.StartsWith("sip:0000000000000000000@"))
                            {
                                // The Ringing state set here blocks makeCall and answer until the
                                // call connects or ends, and the ringtone starts with it.
                                Line line = getLine(_call);
                                if (line != null)
                                {
                                    line.State = LineState.Ringing;
                                    PlayDialStart();
                                    onCallStatus(line);
                                }
                                else
                                {
                                    CYVADEX.App._T_Log._MessageError("EST.PHONE.MeltaFenPhone line is null!");
                                }
                            }
                            break;
                        }
                    case ECallStatus.ECS_OnHold:
                        {
                            // Hold reports from the SDK are mirrored into the Line; HoldOff lines
                            // are treated as active again by ToHoldAllConnectedLine.
                            Line line = getLine(_call);
                            if (line != null)
                            {
                                line.State = LineState.Hold;
                                onCallStatus(line);
                            }
                            break;
                        }
                    case ECallStatus.ECS_OffHold:
                        {
                            Line line = getLine(_call);
                            if (line != null)
                            {
                                line.State = LineState.HoldOff;
                                onCallStatus(line);
                            }
                            break;


                        }
                    // Media negotiation failure and account-not-ready leave the Line untouched,
                    // and any status not listed falls through the switch with no effect.
                    case ECallStatus.ECS_MediaNegotiationFailed:
                        break;
                    case ECallStatus.ECS_AccountNotReady:
                        break;
                }

                // After every status the ringtone stops once no outgoing line is left Ringing, for
                // example when the call connects or is removed.
                if (getRingingLine(CallDirection.Outgoing) == null)
                {
                    PlayDialStop();
                }
            }
            catch (Exception e)
            {

                CYVADEX.App._T_Log._MessageError("MeltaFenPhone:client_OnCallStatus:" + e.Message + " " + _call.RemoteAddress + " " + ((int)_status).ToString(CultureInfo.InvariantCulture));
                System.Console.WriteLine("MeltaFenPhone:client_OnCallStatus:" + e.Message + " " + _call.RemoteAddress + " " + ((int)_status).ToString(CultureInfo.InvariantCulture));
            }
            finally
            {

                // Elapsed time in seconds, formatted with the current culture; above 1200 ms a
                // warning suffix is added. Example: 1500 ms prints 1.5 (or 1,5 in cultures with a
                // decimal comma) followed by the warning.
                String ss = (stw.ElapsedMilliseconds / 1000f).ToString();
                if (stw.ElapsedMilliseconds > 1200)
                {
                    ss += "   !!! СЛИШКОМ ДОЛГО !!!";
                }
                stw.Stop();

                System.Console.WriteLine("MeltaFenPhone:client_OnCallStatus:  END Total sec: " + ss);
            }
        }

        /// <summary>
        /// событие изменения громкости записи с гарнитуры
        /// </summary>
        private void client_OnMicrophoneLevelChanged(int _level)
        {
            // Level and volume events from the SDK are forwarded unchanged to the inherited
            // notifiers, here and in the three handlers below.
            onMicrophoneLevel(_level);
        }

        

        /// <summary>
        /// событие изменения громкости динамиков моноблока
        /// </summary>
        private void client_OnSpeakerLevelChanged(int _level)
        {
            onSpeakerLevel(_level);
        }

        /// <summary>
        /// событие изменения громкости записи с гарнитуры
        /// </summary>
        private void client_OnMicrophoneVolumeChange(int _volume)
        {
            onMicrophoneVolume(_volume);
        }
        
        
        /// <summary>
        /// событие изменения громкости динамиков моноблока
        /// </summary>
        private void client_OnSpeakerVolumeChange(int _volume)
        {
            onSpeakerVolume(_volume);
        }
    }

    /// <summary>
    /// Описание вызова
    /// </summary>
    public class Line
	{

		/// <summary>
		/// Describes one call for the application. The two constructors split by direction and each
		/// throws for the other one, so an outgoing Line comes from dial input and an incoming one
		/// from the SIP address and headers. callId holds the SDK call object, which getICall
		/// compares by reference; only orgid, SchemaName and State can change after construction.
		/// </summary>
		public readonly object callId;
		public readonly string remote;
        public readonly string prefix;
        public readonly string number;
		public readonly CallDirection dir;
		public readonly bool transfer;
		public readonly String SipMessageContent;
        public readonly String SipCallId;

        public String orgid;	// идентификатор организации, выделяется из телефонного номера для исходящего вызова и из From для входящего
        public String SchemaName { get; set; }

        public readonly String XOfficePhoneNumber;
		private LineState state;

        /// <summary>
        /// Address patterns read by the incoming constructor: an optional prefix of one to five
        /// digits ending in '*', an optional organisation part made of a 0, digits and '_', then
        /// the number up to '@'.
        /// </summary>
        Regex rx_ST_Line_PhoneNumber = new Regex("^*sip\\:(0\\d+_)?(\\+?\\d+)\\@");
        Regex rx_ST_Line_PhoneNumber_Prefix = new Regex("^*sip\\:(\\d{1,5}\\*)(0\\d+_)?(\\+?\\d*){1}\\@");
        Regex rx_ST_Line_PhoneNumber_PrefixUnknown = new Regex("^(sip\\:)?(\\d{1,5}\\*)?(.*?)\\@.*$");
        Regex rx_ST_Line_PhoneNumber_Subscribe = new Regex("^*sip\\:(\\*\\d{1,3})\\@");

        /// <summary>
        /// Used by the outgoing constructor; matches a dial string that starts with '*' and one to
        /// three digits, such as "*21".
        /// </summary>
        Regex rx_ST_Line_PhoneNumber_SubscribeOut = new Regex("^(\\*\\d{1,3})");

		public Line(object _callId, string _number, string _prefix, CallDirection _dir, bool _transfer)
		{
            // Outgoing constructor: remote and number start as the dialed string and prefix as the
            // given prefix.
            if (_dir == CallDirection.Incoming)
            {
                throw new Exception("Incoming call forbidden");
            }
            
			callId = _callId;
			remote = _number;
			dir = _dir;
			transfer = _transfer;
			prefix = _prefix;
            number = _number;


            // A '*' service code such as "*21" is stored as number "subscribe" with no prefix,
            // while remote keeps "*21".
            if (rx_ST_Line_PhoneNumber_SubscribeOut.Match(_number).Success)
            {
                prefix = null;
                number = "subscribe";
            }


            // orgid is taken between the first character and the first '_' when the underscore
            // sits at index 2 or later: "0345_5551234" has '_' at index 4, so orgid is "345".
            // "subscribe" contains no '_' and leaves orgid null.
            int i = number.IndexOf("_", 0);
            if (number.Length > 2 && i > 1)
            {
                orgid = number.Substring(1, i - 1);
            }
        }

		public Line(object _callId, string _number, CallDirection _dir, bool _transfer, String _sSipMessageContent)
		{
            if (_dir == CallDirection.Outgoing)
            {
                throw new Exception("Outgoing call forbidden");
            }
            SipMessageContent = _sSipMessageContent;

            // Call-ID is copied from the SIP text when that header is present; group 2 keeps word
            // characters, dots, commas, angle brackets, colons, '@', '*' and spaces up to the
            // first other character.
            Regex rx_CallId = new Regex("(Call-ID: )([\\w\\.,<>:@\\*\\ ]*).*", RegexOptions.IgnoreCase);
            Match m1 = rx_CallId.Match(_sSipMessageContent);
            if (m1.Success)
            {
                SipCallId = m1.Groups[2].Value;
            }


            callId = _callId;
			remote = _number;
			dir = _dir;
			transfer = _transfer;

            // The source-schema header decides the path: when it is present and the dial-number
            // header yields a non-empty number, the constructor returns early and skips the
            // office-number header, the address parsing and the number blanking below.
            Regex rx_SchemaName = new Regex(@"(X-allerix-source-schema: )([\w_]*).*", RegexOptions.IgnoreCase);
            m1 = rx_SchemaName.Match(_sSipMessageContent);
            if (m1.Success)
            {
                SchemaName = m1.Groups[2].Value;

                Regex rx_CallNumber = new Regex(@"(X-allerix-dial-number: )([\+\d\*]*)", RegexOptions.IgnoreCase);
                m1 = rx_CallNumber.Match(_sSipMessageContent);
                if (m1.Success)
                {
                    String _sSipTo = m1.Groups[2].Value;
                    // Example: a dial number "123*5551234" gives prefix "123*" and number
                    // "5551234"; without a three-digit prefix, prefix becomes an empty string.
                    Regex rx_prefix = new Regex(@"^(\d{3}\*)?(\+?\d*){1}$", RegexOptions.IgnoreCase);
                    m1 = rx_prefix.Match(_sSipTo);
                    if (m1.Success)
                    {
                        prefix = m1.Groups[1].Value;
                        number = m1.Groups[2].Value;

                        // An empty number falls through to the address parsing below, which
                        // overwrites prefix and number while SchemaName stays set.
                        if (!String.IsNullOrEmpty(number)) return;
                    }
                }
            }


            // The office phone number header is read only on paths that did not return early.
            Regex rx_XOfficePhoneNumber = new Regex(@"(X-office-phone-number: )([\+\d\*]*)", RegexOptions.IgnoreCase);
            m1 = rx_XOfficePhoneNumber.Match(_sSipMessageContent);
            if (m1.Success)
            {
                XOfficePhoneNumber = m1.Groups[2].Value;
            }



            //-- разбор телефонного номера
            Match m = rx_ST_Line_PhoneNumber_Prefix.Match(_number);
            Match m2;

            // Example: "sip:12*0345_5551234@host" gives prefix "12*", orgid "345" (the leading 0
            // and the '_' dropped) and number "5551234". The length check leaves orgid unset when
            // the organisation part is absent or just "0_".
            if (m.Success)
            {
                prefix = m.Groups[1].Value;
                if (m.Groups[2].Value.Length > 2)
                {
                    orgid = m.Groups[2].Value.Substring(1, m.Groups[2].Value.Length - 2);
                }
                number = m.Groups[3].Value;
            }
            else
            {

                // Without a prefix, "sip:0345_5551234@host" gives the same orgid and number, with
                // prefix null.
                m2 = rx_ST_Line_PhoneNumber.Match(_number);
                if (m2.Success)
                {
                    this.prefix = null;
                    if (m2.Groups[1].Value.Length > 2)
                    {
                        orgid = m2.Groups[1].Value.Substring(1, m2.Groups[1].Value.Length - 2);
                    }
                    number = m2.Groups[2].Value;
                }
                else
                {
					// Last pattern: everything before the first '@', with an optional "sip:" and
					// prefix stripped, so "alice@host" gives number "alice" and an empty prefix.
					// An address with no '@' is kept whole as the number.
					m2 = rx_ST_Line_PhoneNumber_PrefixUnknown.Match(_number);
                    if (m2.Success)
                    {
                        prefix = m2.Groups[2].Value;
                        number = m2.Groups[3].Value; 
                    }
                    else
                    {

                    	this.prefix = null;
                    	number = _number;
                    }
				}
            }

            // Four fixed numbers are blanked to an empty string on every path that reaches this
            // point.
            if (number == "80005550100")
                number = "";
            
            if (number == "5550100")
                number = "";

            if (number == "5550199")
                number = "";

            if (number == "80005550199")
                number = "";
        }

        public String Remote
        {
            get
            {
                return remote;
            }
        }

        public String Number { get { return number; } }
        public String Prefix { get { return prefix; } }
        /// <summary>
        /// Returns an empty string instead of null, so callers can concatenate the prefix directly.
        /// </summary>
        public String Prefix_()
        {
            return (prefix == null ? "" : prefix);
        }
        public CallDirection Direction { get { return dir; } }
        
        /// <summary>
        /// Mutable so the phone can move the line through Ringing, Connected, Hold, HoldOff and
        /// Hangup as SDK statuses arrive.
        /// </summary>
        public LineState State { get { return state; } set { state = value; } }

	}
        
    /// <summary>
    /// Adapts System.Timers.Timer to the Sipek ITimer interface. The timer is created enabled with
    /// a 100 ms interval and its Elapsed handler stops it, so after each Start it fires once and
    /// stays stopped until Start is called again.
    /// </summary>
    public class GUITimer : Sipek.Common.ITimer
    {
        private System.Timers.Timer _guiTimer;
        private int _interval;
        private Sipek.Common.TimerExpiredCallback _elapsed;

        public GUITimer()
        {
            _guiTimer = new System.Timers.Timer();

            if (Interval > 0)
            {
                _guiTimer.Interval = Interval;
            }

            // The interval ends at 100 ms here whatever the check above did; only the Interval
            // setter changes it afterwards.
            _guiTimer.Interval = 100.0;
            _guiTimer.Enabled = true;
            _guiTimer.Elapsed += _guiTimer_Tick;
        }

        private void _guiTimer_Tick(Object sender, EventArgs e)
        {
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so this stop runs away
            // from the thread that called Start.
            _guiTimer.Stop();
        }

        /// <summary>
        /// Эта функция запускает таймер
        /// </summary>
        /// <returns></returns>
        public bool Start()
        {
            _guiTimer.Start();
            return true;
        }

        /// <summary>
        /// Эта функция останавливает таймер
        /// </summary>
        /// <returns></returns>
        public bool Stop()
        {
            _guiTimer.Stop();
            return true;
        }

        /// <summary>
        /// Свойство - интервал работы таймера
        /// </summary>
        public int Interval
        {
            get
            {
                return _interval;
            }
            set
            {
                // The value is also pushed to the underlying timer, and System.Timers.Timer throws
                // ArgumentException for zero or negative intervals, after _interval has already
                // been updated.
                _interval = value;
                _guiTimer.Interval = value;
            }
        }

        public Sipek.Common.TimerExpiredCallback Elapsed
        {
            set
            {
                // Write-only property that keeps the callback in _elapsed.
                _elapsed = value;
            }
        }
    }

    /// <summary>
    /// Plain account record for the Sipek interface. The constructor fills every string with an
    /// empty string so readers never get null, while Enabled, RegState and TransportMode keep their
    /// default values.
    /// </summary>
    public class SipekAccount : Sipek.Common.IAccount
    {
        private int index;

        public bool Enabled { get; set; }

        public SipekAccount(int _index)
        {
            ProxyAddress = "";
            DomainName = "";
            DisplayName = "";
            Password = "";
            UserName = "";
            Id = "";
            HostName = "";
            AccountName = "";
            index = _index;
        }

        #region IAccount Members

        public String AccountName { get; set; }
        public String HostName { get; set; }
        public String Id { get; set; }
        public String UserName { get; set; }
        public String Password { get; set; }
        public String DisplayName { get; set; }
        public String DomainName { get; set; }
        
        public int RegState { get; set; }
        public int Index { get { return index; } set { index = value; } }
        public String ProxyAddress { get; set; }
        public Sipek.Common.ETransportMode TransportMode { get; set; }

        #endregion
    }

    /// <summary>
    /// Sipek Configuration
    /// </summary>
    public class SipekConfigurator : Sipek.Common.IConfiguratorInterface
    {
        /// <summary>
        /// Starts with empty strings for the name server, STUN server and forwarding numbers; flags
        /// and numeric settings keep false and 0, and CodecList stays null until set.
        /// </summary>
        public SipekConfigurator()
        {
            NameServer = "";
            StunServerAddress = "";
            CFBNumber = "";
            CFNRNumber = "";
            CFUNumber = "";
        }

        /// <summary>
        /// Always reports a real configuration object to the Sipek side.
        /// </summary>
        public bool IsNull { get { return false; } }

        #region IConfiratorInterface Members

        public bool CFUFlag { get; set; }
        public String CFUNumber { get; set; }
        public bool CFNRFlag { get; set; }
        public String CFNRNumber { get; set; }
        public bool DNDFlag { get; set; }
        public bool AAFlag { get; set; }
        public bool CFBFlag { get; set; }
        public String CFBNumber { get; set; }
        public int SIPPort { get; set; }
        public bool PublishEnabled { get; set; }
        public String StunServerAddress { get; set; }
        public Sipek.Common.EDtmfMode DtmfMode { get; set; }
        public int Expires { get; set; }
        public int ECTail { get; set; }
        public bool VADEnabled { get; set; }
        public String NameServer { get; set; }
        public int DefaultAccountIndex { get; set; }

        private List<Sipek.Common.IAccount> accList;
        public List<Sipek.Common.IAccount> Accounts
        {
            get
            {
                // The account list is built on first read with five SipekAccount entries, indices
                // 0 to 4, and the same list is returned afterwards, so changes to it last as long
                // as this object.
                if (accList == null)
                {
                    accList = new List<Sipek.Common.IAccount>();

                    for (int i = 0; i < 5; i++)
                    {
                        Sipek.Common.IAccount acc = new SipekAccount(i);
                        accList.Add(acc);
                    }
                }
                return accList;
            }
        }

        /// <summary>
        /// Nothing is persisted; settings live only in this object.
        /// </summary>
        public void Save()
        {

        }

        public List<String> CodecList { get; set; }

        #endregion
    }

    public class CMediaPlayerProxy : Sipek.Common.IMediaProxyInterface
    {


        #region IMediaPlayer Members

        /// <summary>
        /// One SoundPlayer is shared, so starting a tone replaces whatever tone was looping.
        /// </summary>
        private System.Media.SoundPlayer player = new System.Media.SoundPlayer();

        public int playTone(Sipek.Common.ETones toneId)
        {
            System.IO.UnmanagedMemoryStream stream;
            // Each known tone maps to an embedded resource stream: dial, congestion, ringback, and
            // ring for an incoming call.
            switch (toneId)
            {
                case Sipek.Common.ETones.DialTone:
                    stream = global::CYVADEX.Properties.Resources.dial;
                    break;
                case Sipek.Common.ETones.CongestionTone:
                    stream = global::CYVADEX.Properties.Resources.congestion;
                    break;
                case Sipek.Common.ETones.RingbackTone:
                    stream = global::CYVADEX.Properties.Resources.ringback;
                    break;
                case Sipek.Common.ETones.IncomingCall:
                    stream = global::CYVADEX.Properties.Resources.ring;
                    break;
                default:
                    stream = null;
                    break;
            }

            // Unknown tones return 0 and leave any current tone playing.
            if (stream == null)
                return 0;

            player.Stream = stream;
            // Load reads the stream synchronously before PlayLooping repeats it until stopTone or
            // the next tone.
            player.Load();
            player.PlayLooping();
            return 1;
        }

        public int stopTone()
        {
            // Stops whatever is playing and returns 1 even when nothing was.
            player.Stop();
            return 1;
        }
        #endregion
    } //end of class CMediaPlayerProxy
}
