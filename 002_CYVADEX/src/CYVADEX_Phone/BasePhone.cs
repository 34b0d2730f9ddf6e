/*
 * Defines the shared base for a phone engine. Subclasses supply call control (init, register,
 * makeCall, transfer, hold and so on) and volume access, and they keep their calls as Line objects
 * in the protected lines list. The base class searches that list from the end, so the most
 * recently added matching line wins. It also drives subscribe and unsubscribe through makeCall and
 * keeps the registration, subscription and sleep flags. Subclasses report activity through the
 * protected on* helpers, which raise the public events. The public lookups lock lines while they
 * search; getLine walks the list without taking that lock.
 */
using System;
using System.Collections.Generic;

namespace CYVADEX.CYVADEX_Phone
{

    /// <summary>
    /// Event signatures: call events pass the affected Line, account events pass the new status,
    /// and level and volume events pass an int.
    /// </summary>
    public delegate void IncomCallHandle(Line _line);
    public delegate void CallStatusHandle(Line _line);
    public delegate void AccountStatusHandle(AccountStatus _status);
    public delegate void MicrophoneLevelChangedHandle(int _level);
    public delegate void SpeakerLevelChangedHandle(int _level);
    public delegate void MicrophoneVolumeChangedHandle(int _level);
    public delegate void SpeakerVolumeChangedHandle(int _level);

    public abstract class BasePhone
    {
        /// <summary>
        /// Gates subscribe and unsubscribe; nothing in this class sets it to true, so subclasses
        /// must set it when registration succeeds.
        /// </summary>
        protected bool registered = false;
        protected bool isSubscribe = false;
        /// <summary>
        /// Only stored by sleep() and read back through IsSleep; the base class does not act on it.
        /// </summary>
        protected bool isSleep = false;

        public abstract bool init(object _obj);
        public abstract bool shutdown();
        public abstract bool register(string _name, string _pass, string _server);
        public abstract bool unregister();

        public abstract bool makeCall(string _number, string _prefix);
        public abstract bool transfer(Line _line, string _number);
        public abstract bool transfer(Line _line1, Line _line2);
        public abstract bool existConnectedLine();
        public abstract bool answer(Line _line);
        public abstract bool hangup(Line _line);
        public abstract bool holdToggle(Line _line);
        public abstract bool hold(Line _line, bool _hold);
        public abstract Line getActiveLine();
        /// <summary>
        /// Abstract accessors behind the MicrophoneValue and SpeakerValue properties; any range
        /// checking is left to the subclass.
        /// </summary>
        abstract protected int getMicrophoneValue();
        abstract protected void setMicrophoneValue(int _value);
        abstract protected int getSpeakerValue();
        abstract protected void setSpeakerValue(int _value);
        
        
        public void sleep(bool _sleep) { isSleep = _sleep; }
        /// <summary>
        /// Subscribing places a call to _number with an empty prefix. It happens only while
        /// registered, and the flag is set only when makeCall reports success.
        /// </summary>
        public bool subscribe(string _number)
        {
            if (registered)
            {
                if (makeCall(_number, ""))
                {
                    isSubscribe = true;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Unsubscribing also places a call to the same number. When not registered or not
        /// subscribed it returns false without calling, and isSubscribe stays true if makeCall
        /// fails.
        /// </summary>
        public bool unsubscribe(string _number)
        {
            if (registered && isSubscribe)
            {
                if (makeCall(_number, ""))
                {
                    isSubscribe = false;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Makes two newest-first passes over lines in the given direction. The first takes a
        /// Connected or HoldOff line; only if none is found does the second accept any isConnected
        /// line. By then only Hold lines can match, and _ignoreHoldLine rejects those. Example: [A
        /// Hold, B Connected] returns B; [A Hold] returns A, or null when _ignoreHoldLine is true.
        /// </summary>
        public Line getConnectedLine(CallDirection _dir, bool _ignoreHoldLine)
        {
            Line line = null;
            lock (lines)
            {
                // приоритет для состояния Connected 
                for (int idx = lines.Count-1; idx >= 0; idx--)
                {
                    Line tmp = lines[idx];
                    if (_dir == tmp.Direction)
                    {
                        if (tmp.State == LineState.Connected || tmp.State == LineState.HoldOff)
                        {
                            line = tmp;
                            break;
                        }
                    }
                }

                // приоритет для состояния CONFIRMED
                if (line==null)
                {
                    for (int idx = lines.Count - 1; idx >= 0; idx--)
                    {
                        Line tmp = lines[idx];
                        if (_dir == tmp.Direction && isConnected(tmp))
                        {
                            if (_ignoreHoldLine)
                            {
                                if (tmp.State != LineState.Hold)
                                {
                                    line = tmp;
                                    break;
                                }
                            }
                            else 
                            {
                                line = tmp;
                                break;
                            }
                        }
                    }
                }
            }
            return line;
        }

        /// <summary>
        /// Returns the newest Ringing line in the given direction, or null when there is none.
        /// </summary>
        public Line getRingingLine(CallDirection _dir)
        {
            Line line = null;
            lock (lines)
            {
                for (int idx = lines.Count-1; idx >= 0; idx--)
                {
                    Line tmp = lines[idx];
                    if (tmp.Direction == _dir && tmp.State==LineState.Ringing)
                    {
                        line = tmp;
                        break;
                    }
                }
            }
            return line;
        }

        /// <summary>
        /// Returns the newest line on Hold in the given direction, or null when there is none.
        /// </summary>
        public Line getHoldLine(CallDirection _dir)
        {
            Line result = null;
            lock (lines)
            {
                for (int idx = lines.Count-1; idx >= 0; idx--)
                {
                    Line tmp = lines[idx];
                    if (_dir == tmp.Direction && tmp.State == LineState.Hold)
                    {
                        result = tmp;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Hold and HoldOff count as connected, so a held call still occupies its line for
        /// getConnectedLine's second pass.
        /// </summary>
        public bool isConnected(Line _line) { return  _line.State == LineState.Connected ||  _line.State == LineState.Hold || _line.State == LineState.HoldOff; }
        public bool isFreeLine(CallDirection _dir)
        {
            return true;
        }
        public bool isActiveLine(Line _line){
            return false;
        }

        public bool IsRegistered { get { return registered; } }
        public bool IsSubscribe { get { return isSubscribe; } }
        public bool IsSleep { get { return isSleep; } }
        public int MicrophoneValue { get { return getMicrophoneValue(); } set { setMicrophoneValue(value); } }
        public int SpeakerValue { get { return getSpeakerValue(); } set { setSpeakerValue(value); } }


        public event IncomCallHandle evIncomeCall;
        /// <summary>
        /// Each on* helper raises its event synchronously on the caller's thread, and only when at
        /// least one handler is attached.
        /// </summary>
        protected void onIncomeCall(Line _line) { if (evIncomeCall != null) evIncomeCall(_line); }

        public event CallStatusHandle evCallStatus;
        protected void onCallStatus(Line _line) { if (evCallStatus != null) evCallStatus(_line); }

        public event AccountStatusHandle evAccountStatus;
        protected void onAccountStatus(AccountStatus _status) { if (evAccountStatus != null) evAccountStatus(_status); }

        public event MicrophoneLevelChangedHandle evMicrophoneLevel;
        protected void onMicrophoneLevel(int _level) { if (evMicrophoneLevel != null) evMicrophoneLevel(_level); }

        public event SpeakerLevelChangedHandle evSpeakerLevel;
        protected void onSpeakerLevel(int _level) { if (evSpeakerLevel != null) evSpeakerLevel(_level); }

        public event MicrophoneVolumeChangedHandle evMicrophoneVolume;
        protected void onMicrophoneVolume(int _volume) { if (evMicrophoneVolume != null) evMicrophoneVolume(_volume); }
        
        public event SpeakerVolumeChangedHandle evSpeakerVolume;
        protected void onSpeakerVolume(int _volume) { if (evSpeakerVolume != null) evSpeakerVolume(_volume); }

        /// <summary>
        /// Matches by callId.Equals, newest first, and returns null when nothing matches. Each
        /// line's callId must be non-null, or the comparison throws. It takes no lock, unlike the
        /// public lookups.
        /// </summary>
        protected Line getLine(object _callId)
        {
            Line line = null;
            for (int idx = lines.Count - 1; idx >= 0; idx--)
            {
                Line tmp = lines[idx];
                if (tmp.callId.Equals(_callId))
                {
                    line = tmp;
                    break;
                }
            }
            return line;    
        }

        /// <summary>
        /// Kept in insertion order, which is why every search runs from the end; the public lookups
        /// use the list itself as their lock object.
        /// </summary>
        protected List<Line> lines = new List<Line>();
    }

}
