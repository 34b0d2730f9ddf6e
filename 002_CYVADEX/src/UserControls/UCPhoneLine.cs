/*
 * Runs an operator's phone panel: a grid of incoming calls (dGV_Line), a call history grid that
 * keeps rows for one hour (dGV_LineHistory), two line buttons for outgoing calls, buttons to dial,
 * recall, transfer and hang up, and microphone and speaker sliders. Events from Global.phone drive
 * it: evIncomeCall makes add_Call classify the caller, hang up unwanted calls and insert a row
 * placed by PhoneLine.Rating, while evCallStatus updates buttons and flags and removes rows. A 500
 * ms timer started in Init reveals delayed rows, drops rows that hung up two minutes ago or more,
 * picks the ring sound, prunes history and refreshes which buttons are visible. Grid rows carry
 * PhoneLine objects in their Tag and line buttons carry Line objects, and most handlers cast these
 * back without checks. Phone mode shows the call grid, and MessageBox mode shows the embedded
 * UC_OrderCall dialog until its close event returns the control to Phone mode.
 */
#region

using System;
using System.Diagnostics;
using System.Drawing;
using System.Media;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using CYVADEX.CYVADEXControls;
using CYVADEX.CYVADEX_Phone;
using CYVADEX.Properties;
using CYVADEX.UserControls;
using cyvadex.core.Commands;
using cyvadex.core.Data;
using cyvadex.core.Enums;
using cyvadex.core.Storages;
using cyvadex.core.Utils;
using cyvadex.core.ZeroMQ;
using CYVADEX.ESTControls;
using CYVADEX_Log = CYVADEX.App._T_Log;
using CYVADEX_Config = CYVADEX.App._T_Config;
using Global = CYVADEX.App._T_GLOBAL;
using CommonStrings = LocalizationStrings.CommonStrings;
using ColumnName = LocalizationStrings.ColumnName;

#endregion

namespace CYVADEX.UserControls
{
    /// <summary>
    /// Subscribes seven handlers to Global.phone in Init, and shutdown and Dispose both detach the
    /// same seven. All grid and button updates run on the control's own handlers and its WinForms
    /// timer.
    /// </summary>
    public class UCPhoneLine : UserControl
    {
        #region CallType enum

        /// <summary>
        /// The numeric order matters: timer_Tick picks the ring sound by keeping the largest value
        /// among ringing rows, so Internal beats Driver, which beats Barter, which beats Client.
        /// add_Call only stores Client, Barter, Driver or Internal on a PhoneLine. Outgoing and
        /// Connected serve only as sound states in timer_Tick.
        /// </summary>
        public enum CallType
        {
            None = 0,
            Client = 1,
            Barter = 2,
            Driver = 3,
            Internal = 4,
            Outgoing = 5,
            Connected = 6
        }

        #endregion

        #region Nested type: PhoneLine

        /// <summary>
        /// Wraps one Line with the classification that add_Call works out. It is the Tag of a row
        /// in dGV_Line and in dGV_LineHistory. incomeTime is fixed when the object is built and
        /// drives both the two-minute removal of hung-up rows and the one-hour pruning of history.
        /// </summary>
        public class PhoneLine
        {
            public readonly Line line;
            public readonly DateTime incomeTime = DateTime.Now;
            /// <summary>
            /// When set on a driver or user row, add_Call and dGV_Line_CellPainting paint the row
            /// in the disconnect colours.
            /// </summary>
            public bool isDisconnectDriver;
            /// <summary>
            /// Set by add_Call when the caller's number matches a staff member who is a driver. It
            /// makes the row a Driver call, gives it the execute icon, enables the right-click
            /// cancel menu, and makes the cancel button redial the number.
            /// </summary>
            public bool isDriver;
            /// <summary>
            /// Set by add_Call for HardDevice numbers. Rows with this flag get the same cancel,
            /// redial and hang-up rules as driver rows.
            /// </summary>
            public bool isUser;

            /// <summary>
            /// Set true for driver rows when they are inserted, and cleared when the cancel button
            /// hangs up and redials.
            /// </summary>
            public bool isUsedExternal;
            /// <summary>
            /// Set when the line reaches Connected. RefreshHistory uses it to separate accepted
            /// incoming calls from missed ones.
            /// </summary>
            public bool isWasConnected;
            /// <summary>
            /// On an incoming Hangup, true makes phone_evCallStatus remove the row at once. When
            /// false, driver and user rows are removed only by the dispatcher rule, or else by the
            /// timer's two-minute sweep. add_Call sets it true for every row that is neither driver
            /// nor user, and a Connected status sets it true for every row.
            /// </summary>
            public bool possibleDeleteCall;
            public CallType type;
            /// <summary>
            /// The row stays hidden until this time. add_Call moves it DelayShowCall seconds ahead,
            /// or one hour ahead for calls from another schema until GetData's answer sets it to
            /// now.
            /// </summary>
            public DateTime showTime = DateTime.Now;

            /// <summary>
            /// Answer of the context request started by GetData. The answer callback writes it.
            /// </summary>
            public cyvadex.core.Commands.PCZMQGetCallContext.Answer CallContext { get; set; }

            /// <summary>
            /// Staff Id of the matched driver, filled by add_Call.
            /// </summary>
            public string driverId = "";

            /// <summary>
            /// Text shown for the caller. add_Call fills it, and it is copied into the history row
            /// even when the call grid hides the number.
            /// </summary>
            public string caption = "";

            /// <summary>
            /// Cache for Rating. Once computed, the value does not change for the life of the
            /// object.
            /// </summary>
            private int? _rating;

            public PhoneLine(Line _line)
            {
                line = _line;
            }

            /// <summary>
            /// Computed on first read and cached, so type must be set before anything reads it;
            /// add_Call sets type before it uses Rating to place the row. A Client call takes the
            /// CallPriority of the first call office whose prefix matches, and a null priority or
            /// no match gives 0. For example, a Client call to an office with priority 500 rates
            /// 500, a Barter call rates 10214, an Internal call 10220 and a Driver call 11111.
            /// Higher ratings sort higher in the grid and are answered first by Space.
            /// </summary>
            public int Rating
            {
                get
                {
                    if (_rating != null) return (int)_rating;
                    var rating = 0;
                    if (type == CallType.Client)
                    {
                        if (line != null)
                        {
                            foreach (var lineOffice in ListOffice.Get())
                            {
                                if (!lineOffice.IsCallOffice) continue;
                                if (line.Prefix_() != lineOffice.PhonePrefix_()) continue;
                                // The first office with a matching prefix decides the result, even
                                // when its priority is null.
                                if (lineOffice.CallPriority == null) break;
                                rating = (int)lineOffice.CallPriority;
                                break;
                            }
                        }
                    }
                    else if (type == CallType.Internal) rating = 10220;
                    else if (type == CallType.Driver) rating = 11111;
                    else if (type == CallType.Barter) rating = 10214;
                    _rating = rating;
                    return (int)_rating;
                }
            }

            /// <summary>
            /// Sends the context request on a thread-pool task so that add_Call does not wait for
            /// it. The results come back only through the two callbacks below, which change fields
            /// of this PhoneLine that the timer reads later.
            /// </summary>
            public void GetData()
            {
                Task.Factory.StartNew(
                    () =>
                        {
                            // The request is scoped to the line's schema and carries its prefix
                            // and number.
                            new PCZMQGetCallContext(ProcessAnswerPCZMQGetCallContext,
                                                    ProcessExceptionPCZMQGetCallContext, line.SchemaName)
                                {
                                    PhonePrefix = line.Prefix,
                                    PhoneNumber = line.Number
                                }.invoke(true);
                        });
            }

            /// <summary>
            /// A failed request marks the call as removable on hang-up. showTime stays where
            /// add_Call left it, so a call from another schema stays hidden.
            /// </summary>
            private void ProcessExceptionPCZMQGetCallContext(Exception _exception)
            {
                possibleDeleteCall = true;
                Console.WriteLine("PhoneLine GetData ProcessExceptionPCZMQGetCallContext {0}", _exception.Message);
            }

            /// <summary>
            /// A null answer leaves showTime one hour ahead, as add_Call set it, so the row stays
            /// hidden. A real answer makes the row visible on the next timer tick.
            /// </summary>
            private void ProcessAnswerPCZMQGetCallContext(PCZMQGetCallContext.Answer _answer)
            {
                CallContext = _answer;
                if (CallContext != null)
                {
                    showTime = DateTime.Now;
                }
            }
        }

        #endregion

        #region Nested type: SoundCounter

        /// <summary>
        /// Per-kind counters that del_Call decrements when it removes a driver, internal
        /// (three-digit) or external call.
        /// </summary>
        private class SoundCounter
        {
            public int callExternal;
            public int callInternal;
            public int driverCall;
        }

        #endregion

        #region Nested type: CallAcceptHandle

        /// <summary>
        /// Signature of evCallAccept, which receives the grid's PhoneLine for an incoming call that
        /// became connected.
        /// </summary>
        public delegate void CallAcceptHandle(PhoneLine _pline);

        #endregion

        #region Delegates

        /// <summary>
        /// Raised from phone_evCallStatus when an incoming line found in the call grid reaches
        /// Connected.
        /// </summary>
        public event CallAcceptHandle evCallAccept;

        /// <summary>
        /// Raises evCallAccept only when a handler is attached.
        /// </summary>
        protected void onCallAccept(PhoneLine _pline)
        {
            if (evCallAccept != null)
            {
                evCallAccept(_pline);
            }
        }

        #endregion

        /// <summary>
        /// Number entry box. Init builds it in code and hosts it at the right end of tS_Top, and it
        /// is not part of the designer layout.
        /// </summary>
        private readonly EST_TextBox CYVADEX_tB_PhoneNum = new EST_TextBox();

        /// <summary>
        /// Dialog shown in MessageBox mode. Init docks it at the bottom of panel_Client, and
        /// setMode shows or hides it.
        /// </summary>
        private readonly UC_OrderCall ucOrderCall = new UC_OrderCall();
        /// <summary>
        /// The two line buttons. Each Tag holds the outgoing Line on that button, or null when the
        /// button is free. getFreeButtonLine and getButtonLine search this array.
        /// </summary>
        private readonly ToolStripButton[] bLines = new ToolStripButton[2];
        /// <summary>
        /// WinForms timer, so timer_Tick runs on the UI thread every 500 ms from Init until
        /// Dispose.
        /// </summary>
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Drop-down filled by Init with a number box, an optional fixed-number item and a staff
        /// item. transferMenu_Click handles its selections.
        /// </summary>
        private readonly ContextMenuStrip transferMenu = new ContextMenuStrip();
        /// <summary>
        /// Number box inside transferMenu. It shares the main box's key and text handlers, which
        /// tell the two boxes apart by sender.
        /// </summary>
        private readonly EST_TextBox transfNumber = new EST_TextBox();
        /// <summary>
        /// Counters that del_Call lowers. No shown code reads them.
        /// </summary>
        private readonly SoundCounter sndCounter = new SoundCounter();
        /// <summary>
        /// Serializes ring playback. thread_playSound waits only 1 ms for it, so a sound request
        /// that arrives while another thread holds the mutex is dropped rather than queued.
        /// </summary>
        private Mutex soundEvent = new Mutex();

        /// <summary>
        /// Callback that ucOrderCall_evCloseDialog invokes with stArgs, the result and the dialog's
        /// description.
        /// </summary>
        private _Delegate_Call_DialogResult delDialogResult;

        /// <summary>
        /// Current mode. It is read through Mode and changed only at the end of setMode.
        /// </summary>
        private _ET_PhoneLineMode etMode;
        /// <summary>
        /// When the last ring sound was started. timer_Tick repeats ring sounds after 4 s and
        /// outgoing sounds after 1 s.
        /// </summary>
        private DateTime lastSoundTime = DateTime.MinValue;
        /// <summary>
        /// Sound state of the previous tick. A change of type restarts the ring at once, and
        /// leaving Outgoing stops the ringback.
        /// </summary>
        private CallType lastSoundType = CallType.None;

        /// <summary>
        /// Counts the sounds started while calls keep ringing, and drops to 0 on a tick with no
        /// call. thread_playSound uses it to choose a louder ring step.
        /// </summary>
        private int lastSoundLevel;
        /// <summary>
        /// Set before the microphone slider's value is sent to the phone, so that the volume event
        /// which follows does not reset the slider. phone_evMicrophoneVolume clears it.
        /// </summary>
        private bool microphoneChanging;
        /// <summary>
        /// Toggled by tSB_Mute. While true, play_sound starts nothing.
        /// </summary>
        private bool soundOff;
        private bool bIsShowCallsFromDriver;
        private int iDelayShowCall;
        /// <summary>
        /// Order lock handed in by other code. HangupActiveLine stops it and clears it.
        /// </summary>
        public _ST_LockOrder Lock;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private CYVADEX_ProgressBar CYVADEX_PrB_Speaker;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel_Main;
        private System.Windows.Forms.ToolStripLabel tSL_PhoneInfo;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ToolStrip tS_Lines;
        private System.Windows.Forms.ToolStripButton tSB_line1;
        private System.Windows.Forms.ToolStripButton tSB_line2;
        private System.Windows.Forms.ToolStripButton tSB_ShowHistory;
        private System.Windows.Forms.Panel panel5;

        /// <summary>
        /// Arguments of the pending dialog. action_DialogResult sets them before it switches to
        /// MessageBox mode, and setMode and ucOrderCall_evCloseDialog read them.
        /// </summary>
        private _ST_Call_DialogResultArgs stArgs;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
        private System.Windows.Forms.Panel panel_History;
        private System.Windows.Forms.Panel panel_Client;
        /// <summary>
        /// InitRinging loads these players. A player whose resource fails to load is left null.
        /// </summary>
        private SoundPlayer pSoundPlayerStep1;
        private SoundPlayer pSoundPlayerStep2;
        private SoundPlayer pSoundPlayerStep3;
        private SoundPlayer pSoundPlayerStep4;
        private SoundPlayer pSoundPlayerHomeNet;
        private SoundPlayer pSoundPlayerHomeNetIsActive;
        private SoundPlayer pSoundRingback;
        private SoundPlayer pSoundBusy;
        /// <summary>
        /// The player chosen by thread_playSound. It is shared between threads, and timer_Tick
        /// checks it before it stops the ringback.
        /// </summary>
        private SoundPlayer curPlayer;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ContextMenuStrip cMS_CancelCall;
        private System.Windows.Forms.ToolStripMenuItem tSMI_CancelCall;
        private System.Windows.Forms.ToolStripButton tSB_StatusPhone;
        /// <summary>
        /// Speaker counterpart of microphoneChanging: the slider handler sets it, and
        /// phone_evSpeakerVolume clears it.
        /// </summary>
        private bool speakerChanging;
        private System.Windows.Forms.ToolStripButton tSB_Mute;
        private System.Windows.Forms.ToolStripSplitButton toolStripButtonService;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemSubscribe;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemRegister;
        private System.Windows.Forms.DataGridView dGV_LineHistory;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton_HistoryOutgoing;
        private System.Windows.Forms.ToolStripButton toolStripButton_HistoryAccepted;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButton_HistoryMissed;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel_HistoryCount;
        private System.Windows.Forms.ToolStripButton toolStripButton_911;
        private System.Windows.Forms.ToolStripButton tSB_BasicTransfer;

        /// <summary>
        /// Designer layout first, then the switch to Phone mode, then Init, which adds columns,
        /// hosts the number boxes and subscribes to phone events.
        /// </summary>
        public UCPhoneLine()
        {
            InitializeComponent();
            setMode(_ET_PhoneLineMode.Phone);
            Init();
        }

        /// <summary>
        /// When false, add_Call may hang up driver calls, depending on who is on shift (see
        /// add_Call).
        /// </summary>
        public bool IsShowCallsFromDriver
        {
            get { return bIsShowCallsFromDriver; }
            set { bIsShowCallsFromDriver = value; }
        }

        /// <summary>
        /// Seconds a new incoming row stays hidden. Any nonzero value makes new rows start hidden
        /// even when their showTime has already passed, and the next tick then reveals them.
        /// </summary>
        public int DelayShowCall
        {
            get { return iDelayShowCall; }
            set { iDelayShowCall = value; }
        }

        /// <summary>
        /// Builds everything the designer does not create: the timer, the grid columns, the hosted
        /// number boxes, the transfer menu and the phone event subscriptions. It reads
        /// ListOffice.CurrentOffice and its Organization, so a null value there throws from the
        /// constructor.
        /// </summary>
        private void Init()
        {
            // Sound players are loaded before the timer starts, because the first tick may already
            // play a ring.
            InitRinging();

            tSB_Transfer.Visible = false;
            tSB_BasicTransfer.Visible = false;
            // Ticks every 500 ms on the UI thread.
            timer.Interval = 500;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();
            tSB_Recall.Enabled = false;
            // The designer sets these Tags to an empty string. A null Tag is what
            // getFreeButtonLine and SetLineStatusShow treat as a free line.
            tSB_line1.Tag = null;
            tSB_line2.Tag = null;
            bLines[0] = tSB_line1;
            bLines[1] = tSB_line2;
            panel_History.Visible = false;
            // The history panel is moved into panel_Main and filled so that it can cover the call
            // area when it is shown.
            panel_History.Parent = panel_Main;
            panel_History.Dock = DockStyle.Fill;
            tSL_PhoneInfo.Text = "";

            ucOrderCall.Visible = false;
            ucOrderCall.Enabled = false;
            ucOrderCall.Parent = panel_Client;
            ucOrderCall.Dock = DockStyle.Bottom;
            // Closing the dialog is the only way back from MessageBox mode apart from an explicit
            // setMode call.
            ucOrderCall.evCloseDialog += ucOrderCall_evCloseDialog;

            dGV_Line.Dock = DockStyle.Fill;
            dGV_Line.BringToFront();
            tS_Top.Renderer = new _Renderer_ToolStrip(tS_Top);
            CYVADEX_tB_PhoneNum.PreviewKeyDown += CYVADEX_tB_PhoneNum_PreviewKeyDown;
            CYVADEX_tB_PhoneNum.KeyDown += CYVADEX_tB_PhoneNum_KeyDown;
            CYVADEX_tB_PhoneNum.KeyUp += CYVADEX_tB_PhoneNum_KeyUp;
            CYVADEX_tB_PhoneNum.TextChanged += new EventHandler(CYVADEX_tB_PhoneNum_TextChanged);
            CYVADEX_tB_PhoneNum.TextHint = ColumnName.CN_PDA_PROFILE_PHONE_NUMBER;
            CYVADEX_tB_PhoneNum.Name = "CYVADEX_tB_PhoneNum";
            CYVADEX_tB_PhoneNum.Width = 110;
            // mono's tool strip gives a hosted text box its preferred width (4) even when the host is not auto-sized
            CYVADEX_tB_PhoneNum.MinimumSize = new Size(110, 0);
            // Hosts the box at the right of tS_Top at a fixed width of 110; the second argument is
            // the host item's name.
            var ctr = new ToolStripControlHost(CYVADEX_tB_PhoneNum, App._T_Options.DB_ACTION_ORDER_SET_IDLE_TIME.sCaption)
                          {
                              Alignment = ToolStripItemAlignment.Right,
                              AutoSize = false,
                              Width = 110
                          };
            tS_Top.Items.Add(ctr);
            // The number box formats input from the phone patterns of the current office's town
            // and city, sorted with PhonePatternComparer.
            CYVADEX_tB_PhoneNum.PhList = ListPhoneNumberPattern.getList(ListOffice.CurrentOffice.Organization.TownId, ListOffice.CurrentOffice.Organization.CityId);
            CYVADEX_tB_PhoneNum.PhList.Sort(new PhonePatternComparer());
            // The call grid gets two columns: a button cell with the caller text, which fills the
            // width, and an image cell for the cancel icon. nCol holds the index of each new
            // column so that the cancel column's width can be set.
            var btn = new DataGridViewButtonColumn {Name = App._T_Options.CN_PHONE_NUMBER.Name, HeaderText = App._T_Options.CN_PHONE_NUMBER.Name, DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleLeft }};
            int nCol;
            nCol = dGV_Line.Columns.Add(btn);

            var columnBtn = new DataGridViewImageColumn { Name = App._T_Options.CN_PHONE_CANCEL.Name, HeaderText = App._T_Options.CN_PHONE_CANCEL.Name };
            nCol = dGV_Line.Columns.Add(columnBtn);
            dGV_Line.Columns[nCol].Width = App._T_Options.CN_PHONE_CANCEL.Width;
            dGV_Line.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;


            // The history grid has one button column. AddHistory and add_Call write into it by the
            // same column name.
            btn = new DataGridViewButtonColumn {Name = App._T_Options.CN_PHONE_NUMBER.Name, HeaderText = App._T_Options.CN_PHONE_NUMBER.Name, DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleLeft }};
            btn.FlatStyle = FlatStyle.Popup;
            dGV_LineHistory.Columns.Add(btn);
            dGV_LineHistory.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;


            transferMenu.AutoSize = true;

            // The transfer box shares the main box's handlers. KeyDown tells them apart by sender,
            // and TextChanged does nothing for this box.
            transfNumber.Enabled = true;
            transfNumber.PreviewKeyDown += CYVADEX_tB_PhoneNum_PreviewKeyDown;
            transfNumber.KeyDown += CYVADEX_tB_PhoneNum_KeyDown;
            transfNumber.KeyUp += CYVADEX_tB_PhoneNum_KeyUp;
            transfNumber.TextChanged += new EventHandler(CYVADEX_tB_PhoneNum_TextChanged);
            transfNumber.TextHint = ColumnName.CN_PDA_PROFILE_PHONE_NUMBER;
            transfNumber.Width = 110;
            // mono's tool strip gives a hosted text box its preferred width (4) even when the host is not auto-sized
            transfNumber.MinimumSize = new Size(110, 0);
            transfNumber.PhList = ListPhoneNumberPattern.getList(ListOffice.CurrentOffice.Organization.TownId, ListOffice.CurrentOffice.Organization.CityId);
            transfNumber.PhList.Sort(new PhonePatternComparer());

            ctr = new ToolStripControlHost(transfNumber, "number")
                      {
                          Alignment = ToolStripItemAlignment.Right,
                          AutoSize = false,
                          Width = 110
                      };
            transferMenu.Items.Add(ctr);

            // Only for the organization with Id "47", the menu gets a separator and an item whose
            // Tag "300" is the number that transferMenu_Click transfers to.
            if (ListOffice.CurrentOffice.OrganizationId == "47")
            {
                transferMenu.Items.Add(new ToolStripSeparator());

                ToolStripItem item = new ToolStripMenuItem(CommonStrings.BUSINESS_PREMISES)
                                         {
                                             Name = CommonStrings.BUSINESS_PREMISES,
                                             Tag = "300"
                                         };
                item.Click += transferMenu_Click;
                transferMenu.Items.Add(item);
            }

            // The staff item's Tag is a string, but no click handler is attached to it here.
            ToolStripItem item2 = new ToolStripMenuItem(CommonStrings.STAFF) { Name = CommonStrings.STAFF, Tag = CommonStrings.STAFF };
            transferMenu.Items.Add(item2);
            // All seven handlers are attached only when a phone exists at construction time.
            // shutdown and Dispose detach the same set.
            if (Global.phone != null)
            {
                Global.phone.evIncomeCall += phone_evIncomCall;
                Global.phone.evCallStatus += phone_evCallStatus;
                Global.phone.evAccountStatus += phone_evAccountStatus;
                Global.phone.evMicrophoneLevel += phone_evMicrophoneLevel;
                Global.phone.evSpeakerLevel += phone_evSpeakerLevel;
                Global.phone.evMicrophoneVolume += phone_evMicrophoneVolume;
                Global.phone.evSpeakerVolume += phone_evSpeakerVolume;
            }

            CYVADEX_PrB_Mic.evTrackValueChanged += CYVADEX_PrB_Mic_evTrackValueChanged;
            CYVADEX_PrB_Speaker.evTrackValueChanged += CYVADEX_PrB_Speaker_evTrackValueChanged;

            // Subscribe depends on the PHONE_SUBSCRIBE config value being nonzero, and Register is
            // always disabled. The service split button is shown only when one of its items is
            // enabled.
            ToolStripMenuItemSubscribe.Enabled = CYVADEX_Config.Get("PHONE_SUBSCRIBE").ValueInteger != 0;
            ToolStripMenuItemRegister.Enabled = false;
            toolStripButtonService.Visible = ToolStripMenuItemSubscribe.Enabled || ToolStripMenuItemRegister.Enabled;
        }

        /// <summary>
        /// Detaches the phone handlers without stopping the timer. timer_Tick still queries
        /// Global.phone afterwards but no longer receives call events.
        /// </summary>
        public void shutdown()
        {
            if (Global.phone != null)
            {
                Global.phone.evIncomeCall -= phone_evIncomCall;
                Global.phone.evCallStatus -= phone_evCallStatus;
                Global.phone.evAccountStatus -= phone_evAccountStatus;
                Global.phone.evMicrophoneLevel -= phone_evMicrophoneLevel;
                Global.phone.evSpeakerLevel -= phone_evSpeakerLevel;
                Global.phone.evMicrophoneVolume -= phone_evMicrophoneVolume;
                Global.phone.evSpeakerVolume -= phone_evSpeakerVolume;
            }
        }

        /// <summary>
        /// Обработчик соновной меню перевода звонка
        /// </summary>
        /// <param name="sender">ToolStripMenuItem, EST_TextBox</param>
        /// <param name="e"></param>
        private void transferMenu_Click(object sender, EventArgs e)
        {
            // The number comes from the sender's Tag: a menu item's fixed Tag, or the transfer
            // box's Tag, which KeyDown fills with the converted number just before calling here.
            // The type checks are exact, so subclasses of either type leave the number empty.
            if (Global.phone != null)
            {
                var strNum = "";
                if (sender.GetType() == typeof (ToolStripMenuItem))
                {
                    strNum = (string) ((ToolStripMenuItem) sender).Tag;
                }
                else if (sender.GetType() == typeof (EST_TextBox))
                {
                    strNum = (string) ((EST_TextBox) sender).Tag;
                }

                // Transfers the connected incoming line, or else the held incoming line. Nothing
                // happens when neither exists or when the number is null or empty.
                var line = Global.phone.getConnectedLine(CallDirection.Incoming, true);
                if (line == null)
                {
                    line = Global.phone.getHoldLine(CallDirection.Incoming);
                }
                if (line != null && strNum != null && strNum.Length > 0)
                {
                    Global.phone.transfer(line, strNum);
                }
            }
        }

        /// <summary>
        /// Starts a new thread for each sound so that playing and beeping never block the timer.
        /// Connected and None produce no sound, and mute suppresses every sound.
        /// </summary>
        private void play_sound(CallType _soundType)
        {
            if (_soundType != CallType.Connected && _soundType != CallType.None && !soundOff)
            {
                var t = new Thread(thread_playSound);
                t.Start(_soundType);
            }
        }

        /// <summary>
        /// Plays only if the mutex is free within 1 ms. Client, Barter and Driver rings choose a
        /// player by lastSoundLevel (0 or 1 gives Step2, 2 gives Step3, 3 or more gives Step4) and
        /// also start ConsoleBeep on another thread. Internal uses the HomeNet player. The chosen
        /// player is played and then cleared, and a player that failed to load is null and plays
        /// nothing.
        /// </summary>
        private void thread_playSound(object _data)
        {
            if (soundEvent.WaitOne(1, false))
            {
                try
                {
                    var _soundType = (CallType) _data;
                    if (_soundType == CallType.Client || _soundType == CallType.Barter ||
                        _soundType == CallType.Driver)
                    {
                        curPlayer = pSoundPlayerStep4;
                        if (lastSoundLevel > 3)
                            curPlayer = pSoundPlayerStep4;
                        else if (lastSoundLevel > 2)
                            curPlayer = pSoundPlayerStep4;
                        else if (lastSoundLevel > 1)
                            curPlayer = pSoundPlayerStep3;
                        else
                            curPlayer = pSoundPlayerStep2;
                        var TC = new Thread(ConsoleBeep);
                        TC.Start();
                    }
                    else if (_soundType == CallType.Internal)
                    {
                        curPlayer = pSoundPlayerHomeNet;
                    }

                    if (curPlayer != null)
                    {
                        curPlayer.Play();
                        curPlayer = null;
                    }
                }
                finally
                {
                    // Released in finally, so an exception while playing does not leave the mutex
                    // held.
                    soundEvent.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Runs every 500 ms on the UI thread and does nothing without a phone. Each tick maintains
        /// the grid, chooses and repeats the ring sound, prunes history, and recomputes which
        /// buttons are visible. The whole body is inside one try block, so an exception only skips
        /// the rest of that tick.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (Global.phone == null)
            {
                return;
            }

            // Takes the same lock that add_Call uses while it inserts a row.
            lock (dGV_Line)
            {
                try
                {
                    // Sound priority: any connected line means Connected (silence), then a ringing
                    // outgoing line means Outgoing, and otherwise the highest CallType among
                    // visible, unanswered, not hung-up rows.
                    var nSoundType = CallType.None;
                    if (Global.phone.existConnectedLine())
                    {
                        nSoundType = CallType.Connected;
                    }
                    var lineOut = Global.phone.getRingingLine(CallDirection.Outgoing);
                    if (nSoundType == CallType.None)
                    {
                        if ((lineOut != null) &&
                            (lineOut.State == LineState.Ringing))
                        {
                            nSoundType = CallType.Outgoing;
                        }
                    }

                    if (dGV_Line.Rows.Count > 0)
                    {
                        // Runs backwards so that del_Call's RemoveAt does not shift rows this loop
                        // has not visited yet.
                        for (int i = dGV_Line.Rows.Count - 1; i >= 0; i--)
                        {
                            // A hung-up row is removed once two minutes have passed since the call
                            // arrived, not since it hung up. A call that arrived at 10:00:00 and
                            // hung up at 10:00:30 is removed on the first tick at or after
                            // 10:02:00.
                            if (((PhoneLine)dGV_Line.Rows[i].Tag).line.State == LineState.Hangup && DateTime.Now.Subtract(((PhoneLine)dGV_Line.Rows[i].Tag).incomeTime) >= TimeSpan.FromMinutes(2))
                            {
                                del_Call((PhoneLine)dGV_Line.Rows[i].Tag);
                                dGV_Line_RowsCountChanged();
                                continue;
                            }
                            // Hidden rows whose showTime has passed become visible. The count
                            // label is refreshed because RowsAdded counted the row while it was
                            // still hidden.
                            if (((PhoneLine)dGV_Line.Rows[i].Tag).showTime <= DateTime.Now)
                            {
                                if (!dGV_Line.Rows[i].Visible)
                                {
                                    dGV_Line.ClearSelection();
                                    dGV_Line.Rows[i].Visible = true;            
                                    dGV_Line_RowsCountChanged();
                                }
                                if (nSoundType != CallType.Outgoing)
                                {
                                    if (nSoundType != CallType.Connected)
                                    {
                                        if (((PhoneLine)dGV_Line.Rows[i].Tag).line.State != LineState.Hangup)
                                        {
                                            // Uses the enum order, so with a Client and a Driver
                                            // both ringing the Driver ring wins. Rows the phone
                                            // already reports as connected do not count.
                                            if (nSoundType < ((PhoneLine)dGV_Line.Rows[i].Tag).type)
                                            {
                                                if (!Global.phone.isConnected(((PhoneLine)dGV_Line.Rows[i].Tag).line))
                                                {
                                                    nSoundType = ((PhoneLine)dGV_Line.Rows[i].Tag).type;
                                                }
                                            }
                                        }
                                    }
                                }                                
                            }
                        }
                    }
                    // History is filtered and pruned on every tick, not only when the filter
                    // buttons are clicked.
                    RefreshHistory();

                    // Stops the ringback when the state leaves Outgoing, but only when curPlayer
                    // is not null at that moment.
                    if ((lastSoundType == CallType.Outgoing) && (nSoundType != CallType.Outgoing) && (curPlayer != null))
                    {
                        pSoundRingback.Stop();
                    }

                    switch (nSoundType)
                    {
                        case CallType.None:
                            break;
                        case CallType.Outgoing:
                            break;
                        default:
                            // A ring type sounds when it differs from the last tick's type, or
                            // again after 4 s. With a Client ringing from t=0, sounds start at t=0
                            // and t=4; if a Driver call starts ringing at t=1.5, the next tick
                            // plays at once because the type changed.
                            if ((lastSoundType != nSoundType) || ((DateTime.Now.Subtract(lastSoundTime) >= TimeSpan.FromSeconds(4.0))))
                            {
                                play_sound(nSoundType);
                                lastSoundTime = DateTime.Now;
                                if (nSoundType != CallType.None)
                                    ++lastSoundLevel;
                                else
                                    lastSoundLevel = 0;
                            }
                            break;
                    }

                    // Outgoing is handled apart from the switch, with a 1 s repeat instead of 4 s.
                    if (nSoundType == CallType.Outgoing)
                    {
                        if (DateTime.Now.Subtract(lastSoundTime) >= TimeSpan.FromSeconds(1))
                        {
                            play_sound(nSoundType);
                            lastSoundTime = DateTime.Now;
                            if (nSoundType != CallType.None)
                                ++lastSoundLevel;
                            else
                                lastSoundLevel = 0;
                        }
                    }

                    // Stored after the sound checks, so the next tick compares against this tick's
                    // choice.
                    lastSoundType = nSoundType;
                    if (nSoundType == CallType.None)
                    {
                        lastSoundLevel = 0;
                    }

                    // Attended transfer is shown only while one line is held and an outgoing line
                    // is connected.
                    tSB_Transfer.Visible = IsEnableTransfer();
                    // enabled with its visibility: under mono the number box's TextChanged reads the text with its prompts
                    tSB_BasicTransfer.Visible = tSB_BasicTransfer.Enabled = IsEnableBasicTransfer();
                    // Recolours every row from its line state, so a hold or connect made outside
                    // this control still shows.
                    for (int i = 0; i < dGV_Line.Rows.Count; i++)
                    {
                        update_LineState((PhoneLine) dGV_Line.Rows[i].Tag);
                    }

                    // The hang-up button is shown exactly when HangupActiveLine would find a line
                    // to hang up.
                    tSB_Hangup.Visible = (Global.phone.getConnectedLine(CallDirection.Outgoing, true) != null ||
                                          Global.phone.getConnectedLine(CallDirection.Incoming, true) != null ||
                                          Global.phone.getHoldLine(CallDirection.Outgoing) != null ||
                                          Global.phone.getHoldLine(CallDirection.Incoming) != null ||
                                          Global.phone.getRingingLine(CallDirection.Outgoing) != null);
                }
                catch (Exception ex)
                {
                    // Logged at debug level only. The next tick tries again from the start.
                    CYVADEX_Log._MessageDebug(10, "UC_PhoneLine::timer_Tick<" + ex.Message + ">");
                }
            }
        }

        /// <summary>
        /// Read-only. It changes only through setMode.
        /// </summary>
        public _ET_PhoneLineMode Mode
        {
            get { return etMode; }
        }

        /// <summary>
        /// True only when the number box itself or the control itself has focus. Focus on any other
        /// child, such as the grid, does not count.
        /// </summary>
        public bool IsContainFocus
        {
            get
            {
                if (CYVADEX_tB_PhoneNum.Focused)
                {
                    return true;
                }
                if (Focused)
                {
                    return true;
                }
                return false;
            }
        }


        /// <summary>
        /// Switches mode without a caption for the dialog.
        /// </summary>
        public void setMode(_ET_PhoneLineMode _etMode)
        {
            setMode(_etMode, null);
        }

        /// <summary>
        /// Requesting the current mode logs and returns without any change, so calling it again in
        /// MessageBox mode does not reload the dialog. Every other call closes the history view and
        /// shows both tool strips. The first switch works on the mode being left and the second on
        /// the mode being entered, and etMode is changed last.
        /// </summary>
        public void setMode(_ET_PhoneLineMode _etMode, object _obj)
        {
            if (Mode == _etMode)
            {
                CYVADEX_Log._SetLastAction(EnumLogType.Info, "UC_PhoneLine::setMode::Wrong mode. Mode=" + (int)_etMode);
                return;
            }

            tSB_ShowHistory.Checked = false;
            tS_Top.Visible = true;
            tS_Bottom.Visible = true;
            panel_History.Visible = false;
            switch (Mode)
            {
                case _ET_PhoneLineMode.Phone:
                    break;
                // Leaving MessageBox mode hides and disables the dialog.
                case _ET_PhoneLineMode.MessageBox:
                    ucOrderCall.Visible = false;
                    ucOrderCall.Enabled = false;
                    break;
            }
            switch (_etMode)
            {
                case _ET_PhoneLineMode.Phone:
                    {
                    // Returning to Phone mode clears the typed number and allows editing again.
                    CYVADEX_tB_PhoneNum.Text = "";
                    CYVADEX_tB_PhoneNum.ReadOnly = false;
                    dGV_Line.Visible = true;
                    dGV_Line.Enabled = true;
                    break;
                    }
                case _ET_PhoneLineMode.MessageBox:
                    {
                    // Shows the dialog's number read-only. stArgs must already be set, which
                    // action_DialogResult does before it calls here.
                    CYVADEX_tB_PhoneNum.Text = stArgs.sPhoneNum;
                    CYVADEX_tB_PhoneNum.ReadOnly = true;

                    switch (_etMode)
                    {
                        case _ET_PhoneLineMode.MessageBox:
                            // The dialog is loaded with the order from stArgs and the caption
                            // passed as _obj, which must be a string or null, and it gets focus.
                            ucOrderCall.Init(stArgs.stOrder);
                            ucOrderCall.setText((string) _obj);
                            ucOrderCall.Description = "";
                            ucOrderCall.Visible = true;
                            ucOrderCall.Enabled = true;
                            ucOrderCall.Focus();
                            break;
                    }
                    break;
                }
            }
            etMode = _etMode;

        }

        /// <param name="_stArgs">для совместного чпользования диалога при входящем вызове, автоматически(авторазделение) и через FormCall</param>
        /// <param name="_delResult"></param>
        public void action_DialogResult(_ST_Call_DialogResultArgs _stArgs, _Delegate_Call_DialogResult _delResult)
        {
            // A second dialog request while one is open is refused and logged, so the open dialog
            // keeps its arguments.
            if (Mode != _ET_PhoneLineMode.Phone)
            {
                CYVADEX_Log._SetLastAction(EnumLogType.Info, CommonStrings.ACTION_UNACCEPTABLE);
                return;
            }

            stArgs = _stArgs;
            // отзеркаливание реальной формы, обработки в UC_OrderCall
            if (stArgs.bIsHandly)
            {
                ucOrderCall.BackColor = Color.LightYellow;
            }
            else
            {
                ucOrderCall.BackColor = SystemColors.Control;
            }
            delDialogResult = _delResult;
            var caption = "";
            // Only driver-assign and driver-arrive actions have captions. Any other action opens
            // the dialog with an empty caption.
            switch (_stArgs.enumDBAction)
            {
                case EnumDBAction.ORDER_CALL_DRIVER_ASSIGN:
                        caption = CommonStrings.DRIVER_ASSIGN;
                    break;
                case EnumDBAction.ORDER_CALL_DRIVER_ARRIVE:
                        caption = CommonStrings.DRIVER_ARRIVE;
                    break;
            }
            setMode(_ET_PhoneLineMode.MessageBox, caption);
        }

        /// <summary>
        /// Returns false without a phone, outside Phone mode, or when makeCall fails. On success it
        /// records an outgoing history row and switches the dial, recall and hang-up buttons for a
        /// call in progress.
        /// </summary>
        public bool action_MakeCall(string _sPhoneNum, string _sPrefix)
        {
            if (Global.phone == null)
            {
                return false;
            }

            // during MessageBox mode we has to waiting 
            if (Mode != _ET_PhoneLineMode.Phone)
            {
                CYVADEX_Log._SetLastAction(EnumLogType.Info, CommonStrings.ACTION_UNACCEPTABLE);
                return false;
            }

            // Makes the prefix end with "*": "12" becomes "12*" and "12*" stays as it is. A null
            // prefix stays null. An empty prefix also stays empty, because LastIndexOf returns -1,
            // which equals Length - 1.
            if (_sPrefix != null && _sPrefix.LastIndexOf("*") != _sPrefix.Length - 1)
            {
                _sPrefix += "*";
            }
            if (Global.phone.makeCall(_sPhoneNum, _sPrefix))
            {
                tSL_CurrentNumber.Text = "< " + ListPhoneNumberPattern.convert_DBToPattern(_sPhoneNum, "", null);
                // The history row gets its own Line built from the dialled values. It is not the
                // Line object the phone uses for the call.
                var lineOutgoing = new PhoneLine(new Line(null,_sPhoneNum,_sPrefix,CallDirection.Outgoing,false));

                AddHistory(lineOutgoing);

                // Stores the number in its converted form. tSB_Dial_Click then replaces this with
                // the typed text when it is the caller.
                tSB_Recall.Tag = _sPhoneNum;

                tSB_Dial.Enabled = false;

                // Recall stays disabled until phone_evCallStatus or tSB_Dial_Click recomputes it
                // from isFreeLine.
                tSB_Recall.Enabled = false;

                tSB_Hangup.Enabled = true;

                return true;
            }
            return false;
        }


        public void activatePhoneNum()
        {
            CYVADEX_tB_PhoneNum.Focus();
        }

        /// <summary>
        /// Hangs up through the same search as the hang-up button, and also stops Lock.
        /// </summary>
        public bool cancelCall()
        {
            return HangupActiveLine();
        }

        /// <summary>
        /// Hotkeys forwarded from the hosting form. It returns true when the key was used: Escape
        /// only when it cancelled an edit, Space whenever no line is connected, and any other key
        /// returns false.
        /// </summary>
        public bool action_KeyDown(Keys _key)
        {
            var bReturn = false;

            var kCode = _key & Keys.KeyCode;
            switch (kCode)
            {
                case Keys.Escape: // remove text if wrong input
                    switch (Mode)
                    {
                        case _ET_PhoneLineMode.Phone:
                            {
                            // Escape in Phone mode only undoes an edited number when focus is
                            // inside this control. In MessageBox mode it closes the dialog as
                            // Cancel.
                            if (ContainsFocus)
                            {
                                if (CYVADEX_tB_PhoneNum.IsChanged)
                                {
                                    CYVADEX_tB_PhoneNum.Cancel();
                                    bReturn = true;
                                }
                            }
                            break;
                            }
                        case _ET_PhoneLineMode.MessageBox:
                            ucOrderCall_evCloseDialog(DialogResult.Cancel);
                            break;
                    }
                    break;
                case Keys.Space:
                    try
                    {
                        // Space does not answer while a line is already connected, and returns
                        // false so the key can be used elsewhere.
                        if (Global.phone != null && Global.phone.existConnectedLine())
                        {
                            return false;
                        }
                        // search visible call
                        // ( incoming direction AND ringing state )
                        // more higher priority if there any call
                        PhoneLine pLine = null;
                        // Among visible rows of incoming ringing calls, takes the highest Rating.
                        // On equal ratings the upper row wins, because only a strictly larger
                        // rating replaces the current choice.
                        for (int i = 0; i < dGV_Line.Rows.Count; i++)
                        {
                            if (dGV_Line.Rows[i].Visible)
                            {
                                var pl = (PhoneLine) dGV_Line.Rows[i].Tag;
                                if (pl.line.Direction == CallDirection.Incoming && pl.line.State == LineState.Ringing)
                                {
                                    if (pLine == null)
                                    {
                                        pLine = pl;
                                    }
                                    else if (pLine.Rating < pl.Rating)
                                    {
                                        pLine = pl;
                                    }
                                }
                            }
                        }

                        if (pLine != null)
                        {
                            // Builds a log line from SIP headers. Each pattern captures the header
                            // name and its value up to the first character outside letters,
                            // digits, underscore, '.', ',', '<', '>', ':', '@', '*' or space; for
                            // example "Call-ID: a1@host" gives "Call-ID: " and "a1@host".
                            var s = Clock.DBDateTime.ToLongTimeString();
                            var regex = new Regex("(Call-ID: )([\\w\\.,<>:@\\*\\ ]*).*", RegexOptions.IgnoreCase);
                            Match m = regex.Match(pLine.line.SipMessageContent);
                            
                            if (m.Success)
                               s += (s == ""? "":" ") + m.Groups[1].Value + m.Groups[2].Value;

                            regex = new Regex("(Original-Phone-Number: )([\\w\\.,<>:@\\*\\ ]*).*", RegexOptions.IgnoreCase);
                            m = regex.Match(pLine.line.SipMessageContent);
                            if (m.Success)
                            {    
                                s += (s == "" ? "" : " ") + m.Groups[1].Value + m.Groups[2].Value;
                                // Flags the call when the Original-Phone-Number header is not
                                // exactly "<" + Prefix + Number + ">".
                                if (m.Groups[2].Value != "<" + pLine.line.Prefix + pLine.line.Number + ">")
                                  s += " not the same number!!! <" + pLine.line.Prefix + pLine.line.Number + ">"; 
                            }

                            regex = new Regex("(Contact: )([\\w\\.,<>:@\\*\\ ]*).*", RegexOptions.IgnoreCase);
                            m = regex.Match(pLine.line.SipMessageContent);
                            if (m.Success)
                                s += (s == "" ? "" : " ") + m.Groups[1].Value + m.Groups[2].Value;

                            regex = new Regex("(Date: )([\\w\\.,<>:@\\*\\ ]*).*", RegexOptions.IgnoreCase);
                            m = regex.Match(pLine.line.SipMessageContent);
                            if (m.Success)
                                s += (s == "" ? "" : " ") + m.Groups[1].Value + m.Groups[2].Value;
                            // A flagged mismatch is logged as an error, and anything else at debug
                            // level. The call is answered in both cases.
                            if (s.Contains(" not the same number!!!"))
                            {
                                CYVADEX_Log._MessageError("UC_PhoneLine::KeyDown::<call accepted " + ((pLine.line == null) ? "null" : "'" + pLine.line.Remote + "' prefix='" + pLine.line.Prefix + "' number='" + pLine.line.Number + "' ") + s + ">");

                            }
                            else
                            {
                                CYVADEX_Log._MessageDebug(0, "UC_PhoneLine::KeyDown::<call accepted " + ((pLine.line == null) ? "null" : "'" + pLine.line.Remote + "' prefix='" + pLine.line.Prefix + "' number='" + pLine.line.Number + "' ") + s + ">");
                            }
                            Global.phone.answer(pLine.line);
                        }
                    }
                    catch (Exception ex)
                    {
                        CYVADEX_Log._SetLastAction(EnumLogType.Debug,
                                               "UC_PhoneLine::action_KeyDown::Space::<" + ex.Message + ">");
                    }
                    bReturn = true;
                    break;
            }
            return bReturn;
        }

        /// <summary>
        /// Custom painting for the line buttons: the back colour, then a black border one pixel
        /// inside the clip, then the text in 14 pt bold monospace. The single-int Point constructor
        /// takes x from the low 16 bits and y from the high 16 bits, so for usual coordinates the
        /// text is drawn at y = 0.
        /// </summary>
        private void tSB_line_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                var btn = (ToolStripButton) sender;
                var realRect = new Rectangle(e.ClipRectangle.Location,
                                             new Size(e.ClipRectangle.Size.Width - 1, e.ClipRectangle.Size.Height - 1));

                using (Brush brs = new SolidBrush(btn.BackColor))
                {
                    e.Graphics.FillRectangle(brs, e.ClipRectangle);
                }
                using (Pen p = new Pen(Color.Black))
                {
                    e.Graphics.DrawRectangle(p, realRect);
                }
                using (Brush brs = new SolidBrush(Color.Black))
                {
                    using (var fFamily = FontFamily.GenericMonospace)
                    {
                        using (var fnt = new Font(fFamily, 14F, FontStyle.Bold))
                        {
                            e.Graphics.DrawString(btn.Text, fnt, brs, new Point(e.ClipRectangle.Location.X + 3));
                        }
                    }
                }
            }
            catch
            {
                // A painting error is only noted as a debug action, so the button can stay partly
                // drawn.
                CYVADEX_Log._SetLastAction(EnumLogType.Debug, "UC_PhoneLine::tSB_line_Paint");
            }
        }

        /// <summary>
        /// Показать / скрыть историю
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tSB_ShowHistory_Click(object sender, EventArgs e)
        {
            // Скрываем историю
            if (panel_History.Visible)
            {
                // The same button hides the history. While history is shown both tool strips are
                // hidden, so this button and the history grid are the only controls left.
                tSB_ShowHistory.Checked = false;
                tS_Top.Visible = true;
                tS_Bottom.Visible = true;
                panel_History.Visible = false;
                return;
            }
            // Показываем историю
            tSB_ShowHistory.Checked = true;
            tS_Top.Visible = false;
            tS_Bottom.Visible = false;
            panel_History.Visible = true;
            panel_History.Dock = DockStyle.Fill;
            panel_History.BringToFront();
        }

        /// <summary>
        /// Закрывает историю
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void b_CloseHistory_Click(object sender, EventArgs e)
        {
            // Restores the tool strips without clearing tSB_ShowHistory.Checked.
            tS_Top.Visible = true;
            tS_Bottom.Visible = true;
            panel_History.Visible = false;
        }

        /// <summary>
        /// Добавление звонка в историю
        /// </summary>
        /// <param name="phoneLine"></param>
        private void AddHistory(PhoneLine phoneLine)
        {
            lock (dGV_LineHistory)
            {

                var row = new DataGridViewRow();
                dGV_LineHistory.Rows.Insert(0, row);

                dGV_LineHistory[App._T_Options.CN_PHONE_NUMBER.Name, 0].Value = (DateTime.Now.ToLongTimeString() + " " +
                                                        (phoneLine.line.Direction == CallDirection.Outgoing
                                                             ? ">>"
                                                             : "<<") + " " +
                                                        ListPhoneNumberPattern.convert_DBToPattern(
                                                            phoneLine.line.Number, "", null));

                var nClr = BACKCOLOR_NORMAL_CALL;
                var fClr = FORECOLOR_NORMAL_CALL;
                var prefix = phoneLine.line.Prefix;
                // The colour key is the prefix's last four characters: "9003*" gives "003*" and
                // SkyBlue. A prefix shorter than four characters is compared whole, so "3*"
                // matches no case and keeps the normal grey.
                if (prefix != null && prefix.Length >= 4)
                {
                    prefix = prefix.Substring(prefix.Length - 4, 4);
                }
                if (prefix != null)
                    switch (prefix)
                    {
                        case "001*":
                            nClr = Color.LawnGreen;
                            break;
                        case "002*":
                            nClr = Color.OrangeRed;
                            break;
                        case "003*":
                            nClr = Color.SkyBlue;
                            break;
                        case "004*":
                            nClr = Color.DeepPink;
                            break;
                        case "005*":
                            nClr = Color.PaleTurquoise;
                            break;
                        case "006*":
                            nClr = Color.Gold;
                            break;
                        case "007*":
                            nClr = Color.MediumOrchid;
                            break;
                        case "011*":
                            nClr = Color.Violet;
                            break;
                        case "015*":
                            nClr = Color.Yellow;
                            break;
                    }
                dGV_LineHistory[App._T_Options.CN_PHONE_NUMBER.Name, 0].Style.SelectionBackColor = nClr;
                dGV_LineHistory[App._T_Options.CN_PHONE_NUMBER.Name, 0].Style.BackColor = nClr;
                dGV_LineHistory[App._T_Options.CN_PHONE_NUMBER.Name, 0].Style.SelectionForeColor = fClr;
                dGV_LineHistory[App._T_Options.CN_PHONE_NUMBER.Name, 0].Style.ForeColor = fClr;

                dGV_LineHistory.Rows[0].Tag = phoneLine;
            }
        }

        /// <summary>
        /// Checks the number box only, unlike IsContainFocus, which also accepts the control
        /// itself.
        /// </summary>
        public bool bIsPhoneFocused()
        {
            return CYVADEX_tB_PhoneNum.Focused;
        }

        private void tSB_Mute_Click(object sender, EventArgs e)
        {
            // Only changes play_sound's gate. A sound that is already playing is not stopped.
            soundOff = !soundOff;
            if (soundOff)
            {
                tSB_Mute.Text = "X";
                tSB_Mute.ToolTipText = CommonStrings.INCOMING_CALL_RING_ON;
            }
            else
            {
                tSB_Mute.Text = "";
                tSB_Mute.ToolTipText = CommonStrings.INCOMING_CALL_RING_OFF;
            }
        }

        /// <summary>
        /// Colours a line button from its Line: Ringing yellow, Connected or HoldOff lime, Hold
        /// deep sky blue, and any other state or a free button light grey.
        /// </summary>
        private void SetLineStatusShow(ToolStripButton _btn)
        {
            if (_btn.Tag == null)
            {
                _btn.BackColor = Color.LightGray;
                _btn.ToolTipText = CommonStrings.LINE_IS_AVAILABLE;
            }
            else
            {
                var stLine = (Line) _btn.Tag;
                if (stLine.State == LineState.Ringing)
                {
                    _btn.BackColor = Color.Yellow;
                }
                else if (stLine.State == LineState.Connected || stLine.State == LineState.HoldOff)
                {
                    _btn.BackColor = Color.Lime;
                }
                else if (stLine.State == LineState.Hold)
                {
                    _btn.BackColor = Color.DeepSkyBlue;
                }
                else
                {
                    _btn.BackColor = Color.LightGray;
                }
            }
        }

        /// <summary>
        /// Recolours the caller cell of the row holding this PhoneLine. The first matching rule
        /// wins: Hold, then connected, then Hangup, then transfer. With no match the colour set by
        /// add_Call stays. A null argument matches no row, because every row carries a PhoneLine.
        /// </summary>
        private void update_LineState(PhoneLine _pLine)
        {
            for (int i = 0; i < dGV_Line.Rows.Count; i++)
            {
                if (dGV_Line.Rows[i].Tag == _pLine)
                {
                    Color backColor = Color.Empty; 
                    if (_pLine.line.State == LineState.Hold)
                    {
                        backColor = Color.LightBlue;
                    }
                    else if (Global.phone != null && Global.phone.isConnected(_pLine.line))
                    {
                        backColor = Color.Green;
                    }
                    else if(_pLine.line.State == LineState.Hangup) 
                    {
                        backColor = BACKCOLOR_DISCONNECT_DRIVER_CALL;
                    }
                    else if (_pLine.line.transfer) 
                    {
                        backColor = Color.Purple;
                    }
                    if (backColor != Color.Empty)
                    {
                        dGV_Line[App._T_Options.CN_PHONE_NUMBER.Name, i].Style.BackColor = backColor;
                        dGV_Line[App._T_Options.CN_PHONE_NUMBER.Name, i].Style.SelectionBackColor = backColor;
                        break;
                    }
                }
            }
        }

        #region Phone Event Handler


        /// <summary>
        /// Colours the status button pale green when subscribed and pink otherwise.
        /// </summary>
        private void _T_Phone_evSubscribe(bool _bIsSubscribe)
        {
            if (_bIsSubscribe)
            {
                tSB_StatusPhone.BackColor = Color.PaleGreen;
            }
            else
            {
                tSB_StatusPhone.BackColor = Color.Pink;
            }
        }

        /// <summary>
        /// Registered status shows the green icon and the on text; any other status shows the red
        /// icon and the off text.
        /// </summary>
        private void phone_evAccountStatus(AccountStatus _status)
        {
            if (_status == AccountStatus.Register)
            {
                tSB_StatusPhone.Image = Resources.phone_button_green_256x256;
                tSB_StatusPhone.Text = CommonStrings.PHONE_STATE + ": " + CommonStrings.PHONE_ON;
            }
            else
            {
                tSB_StatusPhone.Image = Resources.phone_button_red_256x256;
                tSB_StatusPhone.Text = CommonStrings.PHONE_STATE + ": " + CommonStrings.PHONE_OFF;
            }
        }

        /// <summary>
        /// Passes every new line to add_Call, which ignores lines that are not incoming.
        /// </summary>
        private void phone_evIncomCall(Line _line)
        {
            add_Call(_line);
        }

        /// <summary>
        /// Matches by reference, so it finds the button only for the same Line object the phone
        /// reported.
        /// </summary>
        private ToolStripButton getButtonLine(Line _line)
        {
            foreach (var b in bLines)
            {
                if (b.Tag == _line)
                {
                    return b;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null when both buttons are busy. A third outgoing line then gets no button.
        /// </summary>
        private ToolStripButton getFreeButtonLine()
        {
            foreach (var b in bLines)
            {
                if (b.Tag == null)
                {
                    return b;
                }
            }
            return null;
        }

        /// <summary>
        /// Handles every line state change from the phone. It finds the grid row by Line reference
        /// and then reacts by state. Rows are never added here, so a line that add_Call did not
        /// insert, or that it hung up, has pline null. Both line buttons are recoloured at the end.
        /// </summary>
        private void phone_evCallStatus(Line _line)
        {
            if (Global.phone == null)
            {
                return;
            }
            Console.WriteLine("UC_PhoneLine:phone_evCallStatus: " + (_line != null ? _line.Remote + " " + _line.State : "null"));
            CYVADEX_Log._MessageDebug(2, "UC_PhoneLine:phone_evCallStatus: " + (_line != null ? _line.Remote + " " + _line.State : "null"));
            if (_line == null)
            {
                return;
            }

            PhoneLine pline = null;
            int i;
            for (i = 0; i < dGV_Line.Rows.Count; i++)
            {
                if (dGV_Line.Rows[i].Tag != null)
                {
                    var plineX = (PhoneLine)dGV_Line.Rows[i].Tag;
                    if (plineX.line == _line)
                    {
                        pline = plineX;
                        break;
                    }
                }
            }

            switch (_line.State)
            {
                case LineState.Ringing:
                    {
                        var sPhoneNumber = _line.Number;
                        // A ringing outgoing line takes its existing button, or else the first
                        // free one. Dial and recall are re-enabled only while the phone still
                        // reports a free outgoing line.
                        if (_line.Direction == CallDirection.Outgoing)
                        {
                            Console.WriteLine("Ringing.OUT."+ sPhoneNumber);
                            ToolStripButton b = getButtonLine(_line);
                            if (b == null)
                            {
                                b = getFreeButtonLine();
                            }
                            if (b != null)
                            {
                                b.Tag = _line;
                                b.BackColor = Color.Yellow;
                                tSB_Dial.Enabled = Global.phone.isFreeLine(CallDirection.Outgoing);
                                tSB_Recall.Enabled = tSB_Dial.Enabled;
                            }
                        }
                        // Shows "> number" for ringing lines in either direction.
                        tSL_CurrentNumber.Text = "> " + ListPhoneNumberPattern.convert_DBToPattern(_line.Number, "", null);
                    }
                    break;
                case LineState.Hangup:
                    {
                        var stopwatch = new Stopwatch();
                        stopwatch.Start();
                        switch (_line.Direction)
                        {
                            case CallDirection.Incoming:
                                if (pline != null)
                                {
                                    // Ordinary calls are removed as soon as they hang up. Driver
                                    // and user rows need the dispatcher check below, and if it
                                    // fails they wait for the timer's two-minute sweep.
                                    if (pline.possibleDeleteCall)
                                    {
                                        del_Call(pline);
                                    }
                                    else if (pline.isDriver || pline.isUser)
                                    {
                                        var isAnyDispatcher = false;
                                        var userShift = _List_UserShift.getByUserId(cyvadex.core.Utils.Global.UserId);
                                        // The search runs only when the current user is not a
                                        // dispatcher or assistant dispatcher, or has no shift or
                                        // role. The row is removed only if some dispatcher or
                                        // assistant has a shift status other than CallIn;
                                        // otherwise it stays for this user to see.
                                        if (userShift == null || userShift.Role == null || (!(userShift.Role.prpIsDispatcher || userShift.Role.prpIsAssistantDispatcher)))
                                        {
                                            foreach (_ST_UserShift us in _List_UserShift.FindAll())
                                            {
                                                if (us.Role != null)
                                                {
                                                    if (us.Role.prpIsDispatcher || us.Role.prpIsAssistantDispatcher)
                                                    {
                                                        if (us.UserShiftStatus != _ET_UserShiftStatus.CallIn)
                                                        {
                                                            isAnyDispatcher = true;
                                                            userShift = us;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        if (isAnyDispatcher)
                                        {
                                            del_Call(pline);
                                        }
                                    }
                                }
                                break;
                            case CallDirection.Outgoing:
                                {
                                    // Frees the outgoing line's button and recomputes dial and
                                    // recall.
                                    ToolStripButton b = getButtonLine(_line);
                                    if (b != null)
                                    {
                                        b.Tag = null;
                                        b.BackColor = Color.LightGray;
                                        tSB_Dial.Enabled = Global.phone.isFreeLine(CallDirection.Outgoing);
                                        tSB_Recall.Enabled = tSB_Dial.Enabled;
                                    }
                                }
                                break;
                        }
                        tSB_Transfer.Enabled = IsEnableTransfer();
                        tSB_BasicTransfer.Enabled = IsEnableBasicTransfer();
                        // Clears the current-number label only when the line that hung up is the
                        // phone's active line.
                        if (Global.phone.isActiveLine(_line))
                        {
                            tSL_CurrentNumber.Text = "";
                        }
                        stopwatch.Stop();
                        Console.WriteLine("UC_PhoneLine:phone_evCallStatus: Total millisec: " + stopwatch.ElapsedMilliseconds);
                    }
                    break;
                case LineState.Connected:
                    {
                        // Raises the microphone to 50 when it is lower. The slider handler then
                        // pushes the value to the phone when the phone is registered.
                        if (CYVADEX_PrB_Mic.Value < 50)
                        {
                            CYVADEX_PrB_Mic.Value = 50;
                        }
                        var prefix = "";
                        switch (_line.Direction)
                        {
                            case CallDirection.Incoming:
                                CYVADEX_Log._MessageDebug(0,"UC_PhoneLine::phone_evCallStatus::1:: " + _line.Remote+" State="+(int)_line.State);
                                if (pline != null)
                                {
                                    CYVADEX_Log._MessageDebug(0, "UC_PhoneLine::phone_evCallStatus::2:: " + pline.line.Remote + " State=" + (int)pline.line.State);
                                    // Listeners receive the grid's PhoneLine, with its
                                    // classification, and not the raw Line.
                                    onCallAccept(pline);
                                }
                                
                                break;
                            case CallDirection.Outgoing:
                                {
                                prefix = "< ";
                                ToolStripButton b = getButtonLine(_line);
                                if (b != null)
                                {
                                    b.BackColor = Color.Lime;
                                    tSB_Dial.Enabled = Global.phone.isFreeLine(CallDirection.Outgoing);
                                    tSB_Recall.Enabled = tSB_Dial.Enabled;
                                }
                                    break;
                                }
                        }
                        tSB_Transfer.Enabled = IsEnableTransfer();
                        tSB_BasicTransfer.Enabled = IsEnableBasicTransfer();
                        // The label shows "< number" for connected outgoing calls and the plain
                        // number for incoming ones.
                        tSL_CurrentNumber.Text = prefix + ListPhoneNumberPattern.convert_DBToPattern(_line.Number, "", null);

                        update_LineState(pline);


                        if (pline != null)
                        {
                            // Once a call has connected, its later hang-up removes the row at
                            // once, and history counts it as accepted.
                            pline.possibleDeleteCall = true;
                            pline.isWasConnected = true;
                        }
                    }
                    break;
                case LineState.Hold:
                    switch (_line.Direction)
                    {
                        case CallDirection.Outgoing:
                            break;
                        case CallDirection.Incoming:
                            // Hold and HoldOff only recolour incoming rows. Outgoing holds show
                            // through SetLineStatusShow below.
                            update_LineState(pline);
                            break;
                    }
                    break;
                case LineState.HoldOff:
                    switch (_line.Direction)
                    {
                        case CallDirection.Incoming:
                            update_LineState(pline);
                            break;
                        case CallDirection.Outgoing:
                            break;
                    }
                    break;
            }
            foreach (var b in bLines)
            {
                SetLineStatusShow(b);
            }
        }

        private void phone_evSpeakerLevel(int _level)
        {
            // The phone's signal level drives the meter part of the slider. It is separate from
            // the slider's volume Value.
            CYVADEX_PrB_Speaker.Procent = (uint) _level;
        }

        private void phone_evMicrophoneLevel(int _level)
        {
            CYVADEX_PrB_Mic.Procent = (uint) _level;
        }

        /// <summary>
        /// Skips exactly one volume event after the user moves the slider. For example, dragging to
        /// 70 sets speakerChanging, the phone echoes 70, that event is ignored and the flag clears,
        /// and later volume events move the slider again.
        /// </summary>
        private void phone_evSpeakerVolume(int _volume)
        {
            if (!speakerChanging)
            {
                CYVADEX_PrB_Speaker.Value = _volume;
            }
            speakerChanging = false;
        }

        /// <summary>
        /// Same echo suppression for the microphone slider.
        /// </summary>
        private void phone_evMicrophoneVolume(int _volume)
        {
            if (!microphoneChanging)
            {
                CYVADEX_PrB_Mic.Value = _volume;
            }
            microphoneChanging = false;
        }

        #endregion

        /// <summary>
        /// Turns a new incoming line into a grid row: it classifies the caller, decides the caption
        /// and colours, may hang up the call, adds a history row, then inserts the call at a
        /// position chosen by Rating. Outgoing lines do nothing here. Exceptions in each stage are
        /// logged and the next stage still runs.
        /// </summary>
        private void add_Call(Line _stLine)
        {
            PhoneNumberPattern phonePattern = null;
            if (Global.phone == null) return;

            var bIsReincarnation = false;
            if (_stLine.Direction == CallDirection.Incoming)
            {
                // reincarnation
                lock (dGV_Line.Rows)
                {
                    try
                    {
                        for (int i = 0; i < dGV_Line.Rows.Count; i++)
                        {
                            var linePCX = (PhoneLine)dGV_Line.Rows[i].Tag;
                            if (_stLine.SipCallId == linePCX.line.SipCallId)
                            {
                                del_Call(linePCX);
                                bIsReincarnation = true;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        CYVADEX_Log._MessageError("UC_PhoneLine::add_Call[0]::<" + ex.Message + ">");
                    }
                }

                var foreColor = FORECOLOR_NORMAL_CALL;

                string sValueHRow = null;
                var pLine = new PhoneLine(_stLine);
                Office office = null;
                try
                {
                     pLine.isDriver = false;
                     pLine.isUser = false;
                     pLine.isDisconnectDriver = false;
                    var bTransfer = false;
                    // Every call starts as removable on hang-up. Later branches clear this for
                    // remote, user and driver calls.
                    pLine.possibleDeleteCall = true;
                    if (!bIsReincarnation)
                    {
                        pLine.showTime = DateTime.Now.AddSeconds(DelayShowCall);

                    }
                    // Calls tagged with a schema other than the local one skip all local
                    // classification. They are hung up when the number is empty or at most three
                    // characters, or when the proxy connection is not open.
                    if (!String.IsNullOrEmpty(_stLine.SchemaName) && _stLine.SchemaName != cyvadex.core.Utils.Global.Commander.LocalSchema)
                    {
                        if (String.IsNullOrEmpty(_stLine.Number) || _stLine.Number.Length <= 3)
                        {
                            Global.phone.hangup(pLine.line);
                            Console.WriteLine("UC_PhoneLine::add_Call::[Hangup: unknown number <{0},{1},{2}>]", _stLine.SchemaName, _stLine.Prefix, _stLine.Number);
                            return;
                        }
                        else if(ProxyDealer.Default.ConnectionState != System.Data.ConnectionState.Open)
                        {
                            Global.phone.hangup(pLine.line);
                            Console.WriteLine("UC_PhoneLine::add_Call::[Hangup: there isn't connection to proxy <{0},{1},{2}>]", _stLine.SchemaName, _stLine.Prefix, _stLine.Number);
                            return;
                        }
                        // Commander Office
                        
                        pLine.possibleDeleteCall = false;
                        // A remote call stays hidden for up to an hour unless GetData returns a
                        // context, which makes it visible.
                        pLine.showTime = DateTime.Now.AddHours(1);
                        sValueHRow = _stLine.Number;
                        pLine.type = CallType.Client;
                        pLine.GetData(); // get phone feature
                    }
                    else
                    {
                        // Finds the call office whose prefix matches the line's prefix. The first
                        // match is used, and it may remain null.
                        foreach (var officeRow2 in ListOffice.Get())
                        {
                            if (officeRow2.IsCallOffice && _stLine.Prefix_() == officeRow2.PhonePrefix_())
                            {
                                office = officeRow2;
                                break;
                            }
                        }

                        // этот телефон может быть пользовательским
                        var ePhoneType = default(EnumPhoneType);
                        if (_stLine.Number.Trim().Length > 0)
                        {
                            // Formats the number with the office's city and organization and
                            // returns the matching pattern, whose PhoneType decides the branch
                            // below.
                            sValueHRow = ListPhoneNumberPattern.convert_DBToPattern(_stLine.Number,
                                office == null ? "" : office.CityId, office == null ? null : office.Organization,
                                                                                    out phonePattern);
                            if (phonePattern != null)
                            {
                                ePhoneType = phonePattern.PhoneType;
                            }
                            // Only City and Cell (client) numbers are checked against contractor
                            // phones. A match sets bTransfer, which later makes the call a Barter
                            // call and skips the driver lookup.
                            if (ePhoneType == EnumPhoneType.City || ePhoneType == EnumPhoneType.Cell)
                            {
                                // client
                                ListPhoneNumberPattern.convert_DBToPattern(_stLine.Number,
                                office == null ? "" : office.CityId, office == null ? null : office.Organization, out phonePattern);
                                // The contractor search needs an office. The number is converted
                                // to its stored form with the office organization's city and
                                // compared with contractor phones of the same organization.
                                if (office != null)
                                {
                                    // поиск контрагента
                                    var stopwatch = new Stopwatch();
                                    stopwatch.Start();
                                    var sContractorPhone = ListPhoneNumberPattern.convert_PatternToDB(_stLine.Number,
                                                                                              office.Organization == null ? "" : office.Organization.CityId,
                                                                                              office.Organization);
                                    foreach (var contrPhone in ListContractorPhone.FindAll())
                                    {
                                        if (contrPhone.Contractor == null) continue;
                                        if (office.OrganizationId != contrPhone.Contractor.OrganizationId) continue;
                                        if (sContractorPhone == contrPhone.Number)
                                        {
                                            try
                                            {
                                                // The first matching phone ends the search, even
                                                // when the contractor itself is not found by Id; in
                                                // that case the formatted number stays as the
                                                // caption.
                                                bTransfer = true;
                                                var ctrId = contrPhone.ContractorId;
                                                var ctr = ListContractor.Get().Find(ctrId);
                                                if (ctr != null)
                                                {
                                                    sValueHRow = ctr.Name;
                                                    // PERCENT contractors are drawn in green (31, 143,
                                                    // 22) and BONUS contractors in blue. Other tariff
                                                    // types keep the normal text colour.
                                                    switch (ctr.TariffPayType)
                                                    {
                                                        case EnumTariffPayType.PERCENT:
                                                            foreColor = Color.FromArgb(31, 143, 22);
                                                            break;
                                                        case EnumTariffPayType.BONUS:
                                                            foreColor = Color.Blue;
                                                            break;
                                                    }
                                                }
                                                break;
                                            }
                                            catch (Exception ex)
                                            {
                                                Console.WriteLine("CYVADEX.UC_PhoneLine::add_Call[" + ex.Message + "]");
                                                break;
                                            }
                                        }
                                    }
                                    stopwatch.Stop();
                                    Console.WriteLine("UCPhoneLine add_call loop contractor phone = {0} мс", stopwatch.ElapsedMilliseconds);
                                }
                            }
                            else if (ePhoneType == EnumPhoneType.HardDevice)
                            {
                                var stopwatch = new Stopwatch();
                                // A device number is looked up among staff of the current
                                // organization when the line has no orgid, and of that
                                // organization otherwise. The caption gains " - name", " - name
                                // (organization)" or " - organization name".
                                if (String.IsNullOrEmpty(_stLine.orgid))
                                {
                                    stopwatch.Start();
                                    var staff = ListStaff.Get().GetStafByUserPhoneNumber(_stLine.Number, ListOffice.CurrentOffice.OrganizationId);
                                    stopwatch.Stop();
                                    Console.WriteLine("UCPhoneLine add_call loop staff by current org phone = {0} мс", stopwatch.ElapsedMilliseconds);
                                    if (staff != null)
                                    {
                                        sValueHRow += " - " + staff.prpFullName;
                                    }
                                }
                                else
                                {
                                    stopwatch.Start();
                                    var staff = ListStaff.Get().GetStafByUserPhoneNumber(_stLine.Number, _stLine.orgid);
                                    stopwatch.Stop();
                                    Console.WriteLine("UCPhoneLine add_call loop staff by id_org phone = {0} мс", stopwatch.ElapsedMilliseconds);
                                    var org = ListOrganization.Get().Find(_stLine.orgid);
                                    if (staff != null)
                                    {
                                        sValueHRow += " - " + staff.prpFullName + " (" + staff.Organization + ")";
                                    }
                                    else if (org != null)
                                    {
                                        sValueHRow += " - " + org.Name;
                                    }
                                }
                                // Device calls are user calls. They stay after hang-up, and
                                // clearing office stops the office name from being appended.
                                pLine.possibleDeleteCall = false;
                                pLine.isUser = true;
                                office = null;
                            }
                            else
                            {
                                // Unknown number types show NOT_DEFINED. The office is dropped
                                // only when the line has no prefix, so the office name can still
                                // be appended.
                                sValueHRow = CommonStrings.NOT_DEFINED;
                                if (String.IsNullOrEmpty(_stLine.Prefix))
                                {
                                    office = null;
                                }
                            }
                        }
                        else
                        {
                            sValueHRow = CommonStrings.NOT_DEFINED;
                            if (String.IsNullOrEmpty(_stLine.Prefix))
                            {
                                office = null;
                            }
                        }
                        if (office != null)
                        {
                            // Appends the office name in brackets, for example "NOT_DEFINED text
                            // (office name)".
                            sValueHRow = sValueHRow + " (" + office.Name + ")";
                        }

                        // HardDevice (user) and GLOBAL numbers skip this check. Any other call must reach a
                        // call office of a supervised organization, or it is hung up and never
                        // shown.
                        if (ePhoneType != EnumPhoneType.HardDevice && ePhoneType != EnumPhoneType.GLOBAL) // check self office call
                        {
                            // The prefix must match a call office whose organization is
                            // supervised; otherwise the call is hung up and no row is created.
                            var bCallToCurrentTaxiSruvice = false;
                            foreach (var officeRow2 in ListOffice.Get())
                            {
                                if (officeRow2.IsCallOffice && (officeRow2.PhonePrefix_() == _stLine.Prefix_()))
                                {
                                    if (ListOrganization.IsSupervised(officeRow2.OrganizationId)) // Is taxi park supervised
                                    {
                                        bCallToCurrentTaxiSruvice = true;
                                        break;
                                    }
                                }
                            }
                            if (!bCallToCurrentTaxiSruvice)
                            {
                                pLine.possibleDeleteCall = true;
                                Global.phone.hangup(pLine.line);
                                Console.WriteLine("UC_PhoneLine::add_Call::[Hangup: call to someone else's taxi service <{0}>]", _stLine.Remote);
                                return;
                            }

                        }

                        // Contractor calls skip the driver lookup, so a number that matches both a
                        // contractor and a driver becomes a Barter call.
                        if (!bTransfer)
                        {
                            Staff driver = null;
                            if (_stLine.Number.Trim().Length > 0)
                            {
                                var stopwatch = new Stopwatch();
                                stopwatch.Start();
                                 // Converts the number with the office organization's city, or
                                 // with no city when no office matched, then looks up staff by
                                 // that stored number.
                                 var sStaffPhone = ListPhoneNumberPattern.convert_PatternToDB(_stLine.Number,
                                                                                              office == null || office.Organization == null ? "" : office.Organization.CityId,
                                                                                              office == null ? null : office.Organization);
                                driver = ListStaff.Get().GetStaffByPhoneNumber(sStaffPhone, false);
                                stopwatch.Stop();
                                Console.WriteLine("UCPhoneLine add_call loop drivers by phone = {0} мс", stopwatch.ElapsedMilliseconds);
                            }

                            if (driver != null)
                            {
                                // The staff member counts only if their organization is supervised
                                // or is the office's own organization. Otherwise the caption stays
                                // as already built.
                                if (ListOrganization.IsSupervised(driver.OrganizationId) || (office != null && driver.OrganizationId == office.OrganizationId))
                                {
                                    sValueHRow = driver.LastName + " " + driver.FirstName;
                                    // Only staff flagged as drivers become driver calls. Other
                                    // staff only replace the caption with their name.
                                    if (driver.IsDriver)
                                    {
                                        // Uses the same dispatcher rule as the Hangup branch of
                                        // phone_evCallStatus. When the setting is off, the current
                                        // user is not a dispatcher, and some other dispatcher or
                                        // assistant is on shift and not in CallIn, the driver's
                                        // call is hung up.
                                        if (!bIsShowCallsFromDriver)
                                        {
                                            var isAnyDispatcherActive =
                                                false;
                                            var userShift = _List_UserShift.getByUserId(cyvadex.core.Utils.Global.UserId);
                                            if (userShift == null || userShift.Role == null || (!(userShift.Role.prpIsDispatcher || userShift.Role.prpIsAssistantDispatcher)))
                                            {
                                                foreach (_ST_UserShift us in _List_UserShift.FindAll())
                                                {
                                                    if (us.Role != null)
                                                    {
                                                        if (us.Role.prpIsDispatcher || us.Role.prpIsAssistantDispatcher)
                                                        {
                                                            if (us.UserShiftStatus !=
                                                                _ET_UserShiftStatus.CallIn)
                                                            {
                                                                isAnyDispatcherActive = true;
                                                                userShift = us;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            if (isAnyDispatcherActive)
                                            {
                                                pLine.possibleDeleteCall = true;
                                                Global.phone.hangup(pLine.line);
                                                CYVADEX_Log._MessageInfo(
                                                "UC_PhoneLine::add_Call::[Hangup: do not take calls from drivers <" + _stLine.Remote + ">, dispatcher found: " + (userShift == null ? "null" : userShift.UserName) + "]"); 
                                                return;
                                            }
                                        }
                                        pLine.isDriver = true;
                                        pLine.driverId = driver.Id;
                                        // Driver caption becomes "callsign - last first".
                                        sValueHRow = driver.prpCallsignNameFull + " - " + sValueHRow;
                                        pLine.possibleDeleteCall = false;
                                    }
                                }
                            }
                        }

                        
                        // Type precedence: contractor, then driver, then any three-character
                        // number, then client. "105" without a driver match is Internal and "1050"
                        // is Client.
                        if (bTransfer)
                        {
                            pLine.type = CallType.Barter;
                        }
                        else if (pLine.isDriver)
                        {
                            pLine.type = CallType.Driver;
                        }
                        else if (_stLine.Number.Length == 3)
                        {
                            pLine.type = CallType.Internal;
                        }
                        else
                        {
                            pLine.type = CallType.Client;
                        }
                    }
                }
                catch (Exception ex)
                {
                    CYVADEX_Log._MessageError("UC_PhoneLine::add_Call[2]::<" + ex.Message + ">");
                    // After an error the caption falls back to the raw number. The type may still
                    // be None, which the timer never uses as a ring.
                    sValueHRow = _stLine.Number;
                }
                var bColor = BACKCOLOR_NORMAL_CALL;
                var prefix = _stLine.Prefix;
                // Same prefix colour key as AddHistory: the last four characters of the prefix
                // choose the background.
                if (prefix != null && prefix.Length >= 4)
                {
                    prefix = prefix.Substring(prefix.Length - 4, 4);
                }
                if (prefix != null)
                    switch (prefix)
                    {
                        case "001*":
                            bColor = Color.LawnGreen;
                            break;
                        case "002*":
                            bColor = Color.OrangeRed;
                            break;
                        case "003*":
                            bColor = Color.SkyBlue;
                            break;
                        case "004*":
                            bColor = Color.DeepPink;
                            break;
                        case "005*":
                            bColor = Color.PaleTurquoise;
                            break;
                        case "006*":
                            bColor = Color.Gold;
                            break;
                        case "007*":
                            bColor = Color.MediumOrchid;
                            break;
                        case "011*":
                            bColor = Color.Violet;
                            break;
                        case "015*":
                            bColor = Color.Yellow;
                            break;
                    }
                if (pLine.isDriver || pLine.isUser)
                {
                    if (pLine.isDisconnectDriver)
                    {
                        bColor = BACKCOLOR_DISCONNECT_DRIVER_CALL;
                        foreColor = FORECOLOR_DISCONNECT_DRIVER_CALL;
                    }
                }
                pLine.caption = sValueHRow;
                try
                {
                    // The history row is inserted at the top, hidden by the same rule as the call
                    // row. RefreshHistory decides its visibility again on the next tick.
                    dGV_LineHistory.ClearSelection();
                    var nRowIndex = 0;
                    var dataGridViewRow = new DataGridViewRow();
                    dataGridViewRow.Visible = DelayShowCall == 0 && !bIsReincarnation && pLine.showTime <= DateTime.Now;
                    dGV_LineHistory.Rows.Insert(nRowIndex, dataGridViewRow);

                    // Цвет в столбце "Имя абонента"
                    dGV_LineHistory[App._T_Options.CN_PHONE_NUMBER.Name, nRowIndex].Style.SelectionBackColor = bColor;
                    dGV_LineHistory[App._T_Options.CN_PHONE_NUMBER.Name, nRowIndex].Style.BackColor = bColor;
                    dGV_LineHistory[App._T_Options.CN_PHONE_NUMBER.Name, nRowIndex].Style.SelectionForeColor = foreColor;
                    dGV_LineHistory[App._T_Options.CN_PHONE_NUMBER.Name, nRowIndex].Style.ForeColor = foreColor;

                    dGV_LineHistory[App._T_Options.CN_PHONE_NUMBER.Name, nRowIndex].Value = (DateTime.Now.ToLongTimeString() + " << " + pLine.caption);

                    dGV_LineHistory.Rows[nRowIndex].Tag = pLine;

                    // Number hiding happens after the history row is written, so history keeps the
                    // real caption. The call grid shows INCOMING_CALL in normal colours when the
                    // user is a junior operator, is not found as staff, or belongs to an
                    // organization that hides client numbers and lacks role "1".
                    if (pLine.type == CallType.Client || pLine.type == CallType.Driver || pLine.type == CallType.Barter)
                    {
                        var us = ListStaff.Get().Find(cyvadex.core.Utils.Global.UserId);
                        if (cyvadex.core.Utils.Global.IsJuniorOperator || us == null || ((us.Organization != null && us.Organization.HideClientPhoneNumber) && (!us.Roles.Contains("1"))))
                        {
                            sValueHRow = CommonStrings.INCOMING_CALL;
                            bColor = BACKCOLOR_NORMAL_CALL;
                            foreColor = FORECOLOR_NORMAL_CALL;
                        }
                    }
                }
                catch (Exception ex)
                {
                    CYVADEX_Log._MessageError("UC_PhoneLine::add_Call[3]::<" + ex.Message + ">");
                }
                lock (dGV_Line)
                {
                    try
                    {
                        // Inserts before the first row with a lower Rating, or at the end. With
                        // existing ratings 11111, 10220 and 0, a Barter call (10214) goes to index
                        // 2. Equal ratings go below the rows already there, so calls of the same
                        // rating keep arrival order.
                        var nCt = dGV_Line.Rows.Count;
                        for (var i = 0; i < dGV_Line.Rows.Count; i++)
                        {
                            if (dGV_Line.Rows[i].Tag != null)
                            {
                                if (dGV_Line.Rows[i].Tag.GetType() == typeof(PhoneLine))
                                {
                                    var line = (PhoneLine)dGV_Line.Rows[i].Tag;
                                    if (pLine.Rating > line.Rating)
                                    {
                                        nCt = i;
                                        break;
                                    }
                                }
                            }
                        }
                        dGV_Line.ClearSelection();
                        var dataGridViewRow = new DataGridViewRow();
                        // The row is visible at once only with no delay, no reincarnation and a
                        // showTime already reached. Otherwise the timer reveals it.
                        dataGridViewRow.Visible = DelayShowCall == 0 && !bIsReincarnation && pLine.showTime <= DateTime.Now;
                        dataGridViewRow.Tag = pLine;
                        dGV_Line.Rows.Insert(nCt, dataGridViewRow);
                        dGV_Line[App._T_Options.CN_PHONE_NUMBER.Name, nCt].Value = sValueHRow;
                        dGV_Line[App._T_Options.CN_PHONE_NUMBER.Name, nCt].Style.SelectionBackColor = bColor;
                        dGV_Line[App._T_Options.CN_PHONE_NUMBER.Name, nCt].Style.BackColor = bColor;
                        dGV_Line[App._T_Options.CN_PHONE_NUMBER.Name, nCt].Style.SelectionForeColor = foreColor;
                        dGV_Line[App._T_Options.CN_PHONE_NUMBER.Name, nCt].Style.ForeColor = foreColor;

                        ((DataGridViewButtonCell)dGV_Line[App._T_Options.CN_PHONE_NUMBER.Name, nCt]).FlatStyle = FlatStyle.Popup;



                        // Driver and user rows get the execute icon, and their cancel button hangs
                        // up and redials. Every other row gets the cancel icon and is marked
                        // removable on hang-up.
                        if (pLine.isDriver)
                        {
                            pLine.isUsedExternal = true;
                            dGV_Line[App._T_Options.CN_PHONE_CANCEL.Name, nCt].Value =
                                Resources.order_status_execute;
                        }
                        else if (pLine.isUser)
                        {
                            dGV_Line[App._T_Options.CN_PHONE_CANCEL.Name, nCt].Value =
                                Resources.order_status_execute;
                        }
                        else
                        {
                            pLine.possibleDeleteCall = true;
                            dGV_Line[App._T_Options.CN_PHONE_CANCEL.Name, nCt].Value =
                                Resources.order_status_cancel;
                        }
                    }
                    catch (Exception ex)
                    {
                        CYVADEX_Log._MessageError("UC_PhoneLine::add_Call[4]::<" + ex.Message + ">");
                    }
                }
                // Builds the same SIP header summary as action_KeyDown, but writes it to the log
                // only when the Original-Phone-Number header does not match the line's prefix and
                // number.
                var s = Clock.DBDateTime.ToLongTimeString();
                var regex = new Regex("(Call-ID: )([\\w\\.,<>:@\\*\\ ]*).*", RegexOptions.IgnoreCase);
                var m = regex.Match(pLine.line.SipMessageContent);
                if (m.Success)
                    s += (s == "" ? "" : " ") + m.Groups[1].Value + m.Groups[2].Value;
                regex = new Regex("(Original-Phone-Number: )([\\w\\.,<>:@\\*\\ ]*).*", RegexOptions.IgnoreCase);
                m = regex.Match(pLine.line.SipMessageContent);
                if (m.Success)
                {
                    s += (s == "" ? "" : " ") + m.Groups[1].Value + m.Groups[2].Value;
                    if (m.Groups[2].Value != "<" + pLine.line.Prefix + pLine.line.Number + ">")
                        s += " not the same number!!! <" + pLine.line.Prefix + pLine.line.Number + ">";
                }

                regex = new Regex("(Contact: )([\\w\\.,<>:@\\*\\ ]*).*", RegexOptions.IgnoreCase);
                m = regex.Match(pLine.line.SipMessageContent);
                if (m.Success)
                    s += (s == "" ? "" : " ") + m.Groups[1].Value + m.Groups[2].Value;

                regex = new Regex("(Date: )([\\w\\.,<>:@\\*\\ ]*).*", RegexOptions.IgnoreCase);
                m = regex.Match(pLine.line.SipMessageContent);
                if (m.Success)
                    s += (s == "" ? "" : " ") + m.Groups[1].Value + m.Groups[2].Value;
                s = "CYVADEX.UC_PhoneLine::add_Call " + Clock.DBDateTime.ToLongTimeString() + " " + pLine.caption + " " + s;
                
                if (s.Contains(" not the same number!!!"))
                {
                    CYVADEX_Log._MessageError(s);
                }
            }
        }

        /// <summary>
        /// Removes the first row whose line has the same callId. If the two objects' SIP Call-ID
        /// headers differ, both values are logged as an error. RemoveAt raises RowsRemoved, which
        /// refreshes the count label. Nothing happens when no row matches.
        /// </summary>
        private void del_Call(PhoneLine _phoneLine)
        {
            for (int i = 0; i < dGV_Line.Rows.Count; i++)
            {
                var pLine = (PhoneLine) dGV_Line.Rows[i].Tag;
                if (pLine.line.callId == _phoneLine.line.callId)
                {
                    var s1 = "";
                    var s2 = "";
                    var regex = new Regex("(Call-ID: )([\\w\\.,<>:@\\*\\ ]*).*", RegexOptions.IgnoreCase);
                    var m = regex.Match(pLine.line.SipMessageContent);
                    if (m.Success)
                        s1 = m.Groups[2].Value;
                   
                    regex = new Regex("(Call-ID: )([\\w\\.,<>:@\\*\\ ]*).*", RegexOptions.IgnoreCase);
                    m = regex.Match(_phoneLine.line.SipMessageContent);
                    if (m.Success)
                        s2 = m.Groups[2].Value;
                    if (s1 != s2)
                    {
                        CYVADEX_Log._MessageError("UC_PhoneLine::del_Call<" + Clock.DBDateTime.ToLongTimeString() + " " + s1 + " " + s2 + ">");
                    }
                    // The counter is chosen the same way add_Call chooses the type: driver first,
                    // then a three-character number, then external.
                    if (pLine.isDriver)
                    {
                        sndCounter.driverCall--;
                    }
                    else if (pLine.line.Number.Length == 3)
                    {
                        sndCounter.callInternal--;
                    }
                    else
                    {
                        sndCounter.callExternal--;
                    }
                    dGV_Line.Rows.RemoveAt(i);
                    
                    return;
                }
            }
        }

        /// <summary>
        /// Attended transfer needs a held line (incoming checked first, then outgoing) and a
        /// connected outgoing line.
        /// </summary>
        private bool IsEnableTransfer()
        {
            if (Global.phone == null)
            {
                return false;
            }
            Line lineHold = Global.phone.getHoldLine(CallDirection.Incoming);
            if (lineHold == null)
            {
                lineHold = Global.phone.getHoldLine(CallDirection.Outgoing);
            }

            var lineConnectedOut = Global.phone.getConnectedLine(CallDirection.Outgoing, true);
            if (lineHold == null || lineConnectedOut == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Blind transfer is offered only with a connected or held incoming line and a typed number
        /// whose stored form has 2 or 3 characters. For example, "105" enables it and "1050" does
        /// not.
        /// </summary>
        private bool IsEnableBasicTransfer()
        {
            if (Global.phone == null)
            {
                return false;
            }
            var sPhoneNumber = ListPhoneNumberPattern.convert_PatternToDB(CYVADEX_tB_PhoneNum.Text, "",
                                                                          null);

            var lineConnectedInc = Global.phone.getConnectedLine(CallDirection.Incoming, true);
            if (lineConnectedInc == null)
            {
                lineConnectedInc = Global.phone.getHoldLine(CallDirection.Incoming);
            }

            if (lineConnectedInc == null || sPhoneNumber == null || sPhoneNumber.Length < 2 || sPhoneNumber.Length > 3)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Right-click opens the cancel menu only for driver and user rows. Left-click on the
        /// caller cell answers a call that is not connected, or toggles hold on one that is.
        /// Left-click on the icon cell cancels the call. Selection is cleared after every
        /// left-click.
        /// </summary>
        private void dGV_Line_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (Global.phone == null)
            {
                return;
            }
            try
            {
                var pLine = (PhoneLine) dGV_Line.Rows[e.RowIndex].Tag;
                if (e.Button == MouseButtons.Right)
                {
                    // только для водиков, юзеров
                    if (pLine.isDriver || pLine.isUser)
                    {
                        // The menu item remembers the row's PhoneLine, which tSMI_CancelCall_Click
                        // reads.
                        tSMI_CancelCall.Tag = dGV_Line.Rows[e.RowIndex].Tag;
                        var r = dGV_Line.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                        var pt = new Point(r.X + e.Location.X, r.Y + e.Location.Y);
                        cMS_CancelCall.Show(dGV_Line.PointToScreen(pt));
                    }
                }
                if (e.Button == MouseButtons.Left)
                {
                    try
                    {
                        if (dGV_Line.Columns[e.ColumnIndex].Name == App._T_Options.CN_PHONE_NUMBER.Name)
                        {
                            if (!Global.phone.isConnected(pLine.line))
                            {

                                var s = Clock.DBDateTime.ToLongTimeString();
                                if (pLine.line != null)
                                {
                                    var regex = new Regex("(Call-ID: )([\\w\\.,<>:@\\*\\ ]*).*", RegexOptions.IgnoreCase);
                                    Match m = regex.Match(pLine.line.SipMessageContent);
                                    if (m.Success)
                                        s += (s == "" ? "" : " ") + m.Groups[1].Value + m.Groups[2].Value;

                                    regex = new Regex("(Original-Phone-Number: )([\\w\\.,<>:@\\*\\ ]*).*", RegexOptions.IgnoreCase);
                                    m = regex.Match(pLine.line.SipMessageContent);
                                    if (m.Success)
                                    {
                                        s += (s == "" ? "" : " ") + m.Groups[1].Value + m.Groups[2].Value;
                                        if (m.Groups[2].Value != "<" + pLine.line.Prefix + pLine.line.Number + ">")
                                            s += " not the same number!!! <" + pLine.line.Prefix + pLine.line.Number +
                                                 ">";
                                    }

                                    regex = new Regex("(Contact: )([\\w\\.,<>:@\\*\\ ]*).*", RegexOptions.IgnoreCase);
                                    m = regex.Match(pLine.line.SipMessageContent);
                                    if (m.Success)
                                        s += (s == "" ? "" : " ") + m.Groups[1].Value + m.Groups[2].Value;

                                    regex = new Regex("(Date: )([\\w\\.,<>:@\\*\\ ]*).*", RegexOptions.IgnoreCase);
                                    m = regex.Match(pLine.line.SipMessageContent);
                                    if (m.Success)
                                        s += (s == "" ? "" : " ") + m.Groups[1].Value + m.Groups[2].Value;
                                }
                                if (s.Contains(" not the same number!!!"))
                                {
                                    CYVADEX_Log._MessageError("UC_PhoneLine::MouseDown::<call accepted " + ((pLine.line == null) ? "null" : "'" + pLine.line.Remote + "' prefix='" + pLine.line.Prefix + "' number='" + pLine.line.Number + "'") + " " + s + ">");
                                }
                                else
                                {
                                    CYVADEX_Log._MessageDebug(0, "UC_PhoneLine::MouseDown::<call accepted " + ((pLine.line == null) ? "null" : "'" + pLine.line.Remote + "' prefix='" + pLine.line.Prefix + "' number='" + pLine.line.Number + "'") + " " + s + ">");

                                }
                                Global.phone.answer(pLine.line);
                            }
                            else
                            {
                                Global.phone.holdToggle(pLine.line);
                            }
                        }
                        // Clicking the cancel icon cell.
                        if (dGV_Line.Columns[e.ColumnIndex].Name == App._T_Options.CN_PHONE_CANCEL.Name)
                            // after the grid's own handling of the press, which under mono clicks the pressed row after this handler: the hang-up removes the row
                            BeginInvoke((MethodInvoker)delegate
                        {
                            bool isDriver = pLine.isDriver;
                            bool isSocialst = pLine.isUser;

                            // первое - сброс, второе - удаление строки
                            if (isDriver || isSocialst)
                            {
                                // Driver and user calls are cancelled only when an outgoing line
                                // is free, because the number is dialled straight back. Otherwise
                                // the click does nothing.
                                if (Global.phone.isFreeLine(CallDirection.Outgoing))
                                {                                  
                                    if (pLine.line.State != LineState.Hangup)
                                    {
                                        Global.phone.hangup(pLine.line);
                                        CYVADEX_Log._MessageInfo("UC_PhoneLine::dGV_Line_CellMouseDown::[Hangup: \"Cancel\" button pressed <" + pLine.line.Remote + ">]");
                                    }
                                    else
                                    {
                                        // A row that has already hung up is removed directly. A
                                        // live call is hung up, and its row leaves through
                                        // phone_evCallStatus or the timer.
                                        del_Call(pLine);
                                    }
                                    pLine.possibleDeleteCall = true;
                                    pLine.isUsedExternal = false;

                                    // Waits one second on the UI thread before it puts the
                                    // caller's number in the box and dials through tSB_Dial_Click.
                                    System.Threading.Thread.Sleep(1000);
                                    CYVADEX_tB_PhoneNum.Text = pLine.line.Number;
                                    tSB_Dial_Click(sender, null);
                                    
                                }
                            }
                            else
                            {
                                if (pLine.line.State != LineState.Hangup)
                                {
                                    Global.phone.hangup(pLine.line);
                                    CYVADEX_Log._MessageInfo("UC_PhoneLine::dGV_Line_CellMouseDown::[Hangup: \"Cancel\" button pressed <" + pLine.line.Remote + ">]");
                                }
                                // Other calls are hung up if still live, and their row is always
                                // removed at once.
                                del_Call(pLine);
                            }
                        });
                    }
                    catch (Exception ex)
                    {
                        CYVADEX_Log._SetLastAction(EnumLogType.Debug, "UC_PhoneLine::dGV_Line_CellMouseDown[0]::<" + ex.Message + ">");
                    }
                    dGV_Line.ClearSelection();
                }
            }
            catch (Exception ex)
            {
                CYVADEX_Log._MessageError("UC_PhoneLine::dGV_Line_CellMouseDown[1]::<" + ex.Message + ">");
            }
        }

        /// <summary>
        /// Reapplies the disconnect colours to every painted cell of a driver or user row that has
        /// isDisconnectDriver set. Errors are logged and painting continues.
        /// </summary>
        private void dGV_Line_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                var pLine = (PhoneLine) dGV_Line.Rows[e.RowIndex].Tag;
                if (pLine.isDriver || pLine.isUser)
                {
                    // обиженные 
                    if (pLine.isDisconnectDriver)
                    {
                        dGV_Line[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = BACKCOLOR_DISCONNECT_DRIVER_CALL;
                        dGV_Line[e.ColumnIndex, e.RowIndex].Style.BackColor = BACKCOLOR_DISCONNECT_DRIVER_CALL;
                        dGV_Line[e.ColumnIndex, e.RowIndex].Style.SelectionForeColor = FORECOLOR_DISCONNECT_DRIVER_CALL;
                        dGV_Line[e.ColumnIndex, e.RowIndex].Style.ForeColor = FORECOLOR_DISCONNECT_DRIVER_CALL;
                    }
                }
            }
            catch(Exception ex)
            {
                CYVADEX_Log._MessageError("UC_PhoneLine::dGV_Line_CellPainting::<" + ex.Message + ">");
            }
        }

        /// <summary>
        /// Colours shared by add_Call, AddHistory, update_LineState and CellPainting: misty rose
        /// for disconnected driver rows, light grey for normal rows, and black text for both.
        /// </summary>
        private readonly Color BACKCOLOR_DISCONNECT_DRIVER_CALL = Color.FromKnownColor(KnownColor.MistyRose);
        private readonly Color BACKCOLOR_NORMAL_CALL = Color.FromKnownColor(KnownColor.LightGray);
        private readonly Color FORECOLOR_DISCONNECT_DRIVER_CALL = Color.Black;
        private readonly Color FORECOLOR_NORMAL_CALL = Color.Black;

        private void tSMI_CancelCall_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancels the row chosen by right-click: a live call is hung up, and a row that
                // has already hung up is removed.
                var pLine = (PhoneLine) tSMI_CancelCall.Tag;
                pLine.possibleDeleteCall = true;
                if (pLine != null && Global.phone != null)
                {
                    if (pLine.line.State != LineState.Hangup)
                    {
                        Global.phone.hangup(pLine.line);
                        CYVADEX_Log._MessageInfo("UC_PhoneLine::tSMI_CancelCall_Click::[Hangup: popup menu - cancel call <" + pLine.line.Remote + ">]");
                    }
                    else
                    {
                        del_Call(pLine);
                    }
                }
            }
            catch
            {
                CYVADEX_Log._SetLastAction(EnumLogType.Debug, "UC_PhoneLine::tSMI_CancelCall_Click");
            }
        }


      

        /// <summary>
        /// Enter in the main box dials only when dialling is enabled and the mask is complete.
        /// Enter in the transfer box stores the converted number in its Tag, closes the menu and
        /// transfers.
        /// </summary>
        private void CYVADEX_tB_PhoneNum_KeyDown(object sender, KeyEventArgs e)
        {
                var key = e.KeyCode;
                switch (key)
                {
                    case Keys.Enter:
                        if (sender == CYVADEX_tB_PhoneNum)
                        {
                            if (tSB_Dial.Enabled &&
                                CYVADEX_tB_PhoneNum.MaskCompleted)
                            {
                                tSB_Dial_Click(this, EventArgs.Empty);
                            }
                        }
                        else if (sender == transfNumber)
                        {
                            transfNumber.Tag = ListPhoneNumberPattern.convert_PatternToDB(transfNumber.Text, "",
                                                                                          null);
                            transferMenu.Hide();
                            transferMenu_Click(sender, EventArgs.Empty);
                        }
                        break;
                }
        }

        private void CYVADEX_tB_PhoneNum_KeyUp(object sender, KeyEventArgs e)
        {
         
        }

        /// <summary>
        /// Marks Escape as an input key, so the box's own key handling receives it instead of the
        /// form.
        /// </summary>
        private void CYVADEX_tB_PhoneNum_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    e.IsInputKey = true;
                    break;
            }
        }

        /// <summary>
        /// Only the main box updates the info label (template name and mask) and the blind transfer
        /// button, because these depend on the typed number.
        /// </summary>
        private void CYVADEX_tB_PhoneNum_TextChanged(object sender, EventArgs e)
        {
            if (sender == CYVADEX_tB_PhoneNum)
            {
                tSL_PhoneInfo.Text = CYVADEX_tB_PhoneNum.TemplateName + " " + CYVADEX_tB_PhoneNum.Mask;
                tSB_BasicTransfer.Enabled = IsEnableBasicTransfer();
            }
        }

        #region Action ucOrderCall

        /// <summary>
        /// Every close hangs up the active line first. Abort then returns and keeps MessageBox mode
        /// without a callback. Other results switch back to Phone mode first, which clears the
        /// number box, and then report the result and description.
        /// </summary>
        private void ucOrderCall_evCloseDialog(DialogResult _result)
        {
            cancelCall();
            if (_result == DialogResult.Abort) return;
            setMode(_ET_PhoneLineMode.Phone);
            if (delDialogResult != null)
            {
                delDialogResult(stArgs, _result, ucOrderCall.Description);
            }
        }

        #endregion

        #region Кнопки Набора номера

        #region Сбросить
        /// <summary>
        /// Dials the typed number. The prefix comes from the organization's client prefix, or else
        /// its driver prefix. It is dropped unless the number matches a City or Cell pattern.
        /// </summary>
        private void tSB_Dial_Click(object sender, EventArgs e)
        {
            if (Global.phone == null)
            {
                return;
            }
            if (CYVADEX_tB_PhoneNum.Text == null) return;
            if (CYVADEX_tB_PhoneNum.Text.Trim().Length <= 0) return;

            // The organization's client prefix is preferred, and its driver prefix is used when
            // the client prefix is empty.
            var prefix = "";
            if (String.IsNullOrEmpty(prefix))
            {
                var org = ListOrganization.GetAllowableOrganization(ListOffice.CurrentOffice.OrganizationId);
                if (org != null)
                {
                    prefix = org.ClientPhonePrefix;
                }
            }
            if (String.IsNullOrEmpty(prefix))
            {
                var org = ListOrganization.GetAllowableOrganization(ListOffice.CurrentOffice.OrganizationId);
                if (org != null)
                {
                    prefix = org.DriverPhonePrefix;
                }
            }

                tSB_Recall.ToolTipText = (String) tSB_Recall.Tag;
                PhoneNumberPattern phonePattern;
                // Converts the typed text to the stored number and returns the pattern it matched.
                var sPhoneNumber = ListPhoneNumberPattern.convert_PatternToDB(CYVADEX_tB_PhoneNum.Text,
                                                                              "",
                                                                              null, out phonePattern);
                
                // The prefix is kept only for City and Cell numbers. Internal, device or unmatched
                // numbers are dialled with an empty prefix, which action_MakeCall leaves without
                // "*".
                if (phonePattern == null || phonePattern.PhoneType != EnumPhoneType.City && phonePattern.PhoneType != EnumPhoneType.Cell)
                {
                    prefix = "";
                }

                action_MakeCall(sPhoneNumber, prefix);
            
            // Recomputed after the call attempt, so the buttons stay enabled while another
            // outgoing line is free.
            tSB_Dial.Enabled = Global.phone.isFreeLine(CallDirection.Outgoing);
            tSB_Recall.Enabled = tSB_Dial.Enabled;
            // Recall keeps the typed text, which tSB_Recall_Click puts back into the box.
            tSB_Recall.Tag = CYVADEX_tB_PhoneNum.Text;
            CYVADEX_tB_PhoneNum.Text = "";
            CYVADEX_tB_PhoneNum.Mask = "";
            tSB_Recall.ToolTipText = (String)tSB_Recall.Tag;
            tT_ReCallNumber.ShowAlways = true;
            foreach (var b in bLines)
            {
                SetLineStatusShow(b);
            }
        }

        private void tSB_Hangup_Click(object sender, EventArgs e)
        {
            HangupActiveLine();
        }

        /// <summary>
        /// Hangs up the first line found in this order: connected outgoing, connected incoming,
        /// held outgoing, held incoming, ringing outgoing. A ringing incoming call is never hung up
        /// here. Lock is stopped and cleared even when no line was found, and the return value says
        /// whether a line was hung up.
        /// </summary>
        private bool HangupActiveLine()
        {
            if (Global.phone == null)
            {
                return false;
            }
            var bReturn = false;
            var line = (Line)null;
            if (line == null)
            {
                line = Global.phone.getConnectedLine(CallDirection.Outgoing, true);
            }
            if (line == null)
            {
                line = Global.phone.getConnectedLine(CallDirection.Incoming, true);
            }
            if (line == null)
            {
                line = Global.phone.getHoldLine(CallDirection.Outgoing);
            }
            if (line == null)
            {
                line = Global.phone.getHoldLine(CallDirection.Incoming);
            }
            if (line == null)
            {
                line = Global.phone.getRingingLine(CallDirection.Outgoing);
            }
            if (line != null)
            {
                Global.phone.hangup(line);
                CYVADEX_Log._MessageInfo("UC_PhoneLine::HangupActiveLine::[Hangup: Cancel call <" + line.Remote + ">]");
                bReturn = true;
            }

            if (Lock != null)
            {
                Lock.Stop();
                Lock = null;
            }

            return bReturn;
        }

        #endregion

        #region Перезвон

        /// <summary>
        /// Puts the last dialled text back into the box and dials it through the normal dial path.
        /// It does nothing before the first dial.
        /// </summary>
        private void tSB_Recall_Click(object sender, EventArgs e)
        {
            if (tSB_Recall.Tag == null)
            {
                return;
            }
            CYVADEX_tB_PhoneNum.Text = (String)tSB_Recall.Tag;
            tSB_Dial_Click(sender, e);
        }

        #endregion

        #region Перевод

        /// <summary>
        /// Joins the held line (incoming first) with the connected outgoing line. It uses the same
        /// conditions as IsEnableTransfer.
        /// </summary>
        private void tSB_Transfer_Click(object sender, EventArgs e)
        {
            if (Global.phone == null)
            {
                return;
            }
            // outgoing transfer
            Line lineHold = Global.phone.getHoldLine(CallDirection.Incoming);
            if (lineHold == null)
            {
                lineHold = Global.phone.getHoldLine(CallDirection.Outgoing);
            }
            var lineConnectedOut = Global.phone.getConnectedLine(CallDirection.Outgoing, true);
            if (lineHold == null || lineConnectedOut == null)
            {
                return;
            }
            Global.phone.transfer(lineHold, lineConnectedOut);
        }

        /// <summary>
        /// Transfers the connected or held incoming call to the typed number. This handler accepts
        /// any non-empty number, while the button is shown only for 2 or 3 characters.
        /// </summary>
        private void tSB_BasicTransfer_Click(object sender, EventArgs e)
        {
            if (Global.phone == null)
            {
                return;
            }
            // incomming transfer
            var sPhoneNumber = ListPhoneNumberPattern.convert_PatternToDB(CYVADEX_tB_PhoneNum.Text, "",
                                                                          null);

            Line lineConnectedInc = Global.phone.getConnectedLine(CallDirection.Incoming, true);
            if (lineConnectedInc == null)
            {
                lineConnectedInc = Global.phone.getHoldLine(CallDirection.Incoming);
            }

            if (lineConnectedInc != null && sPhoneNumber != null && sPhoneNumber.Length > 0)
            {
                Global.phone.transfer(lineConnectedInc, sPhoneNumber);
            }
        }

        #endregion

        #endregion

        #region CYVADEX buttons

        /// <summary>
        /// Sends the slider's value to the phone and marks the next speaker volume event as an echo
        /// to ignore.
        /// </summary>
        private void CYVADEX_PrB_Speaker_evTrackValueChanged(object sender, EventArgs e)
        {
            if (Global.phone == null)
            {
                return;
            }
            speakerChanging = true;
            Global.phone.SpeakerValue = CYVADEX_PrB_Speaker.Value;
        }

        private void CYVADEX_PrB_Mic_evTrackValueChanged(object sender, EventArgs e)
        {
            if (Global.phone == null)
            {
                return;
            }
            // Microphone changes are sent only while the phone is registered. Unlike the speaker,
            // no echo flag is set when it returns early.
            if (!Global.phone.IsRegistered)
            {
                return;
            }

            microphoneChanging = true;
            Global.phone.MicrophoneValue = CYVADEX_PrB_Mic.Value;
        }

        /// <summary>
        /// Acts only on a button that holds a line the phone reports as connected. Right-click
        /// opens a one-item menu to hang up that line, and left-click toggles hold and recolours
        /// the button.
        /// </summary>
        private void tSB_line_MouseUp(object sender, MouseEventArgs e)
        {
            if (Global.phone == null)
            {
                return;
            }
            var btn = (ToolStripButton) sender;
            var line = (Line) btn.Tag;
            if (line != null)
            {
                switch (e.Button)
                {
                    case MouseButtons.Right:
                        // additional reset
                        if (Global.phone.isConnected(line))
                        {
                            var cm = new ContextMenuStrip();
                            var item1 = new ToolStripMenuItem();
                            item1.Text = CommonStrings.HANGUP_CALL + " (" +
                                         ListPhoneNumberPattern.convert_DBToPattern(line.Number, "", null) +
                                         ")";
                            item1.Click += item_Click;
                            item1.Tag = sender;
                            cm.Items.Add(item1);
                            cm.Show(PointToScreen(e.Location));
                        }
                        break;
                    case MouseButtons.Left:
                        if (Global.phone.isConnected(line))
                        {
                            Global.phone.holdToggle(line);
                            SetLineStatusShow(btn);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Follows menu item, then button, then Line, with exact type checks, and hangs up only
        /// when the phone still reports the line as connected.
        /// </summary>
        private void item_Click(object sender, EventArgs e)
        {
            if (sender == null || sender.GetType() != typeof (ToolStripMenuItem))
            {
                return;
            }
            var item1 = (ToolStripMenuItem) sender;
            if (item1.Tag == null || item1.Tag.GetType() != typeof (ToolStripButton))
            {
                return;
            }

            var btn = (ToolStripButton) item1.Tag;
            if (btn.Tag == null || btn.Tag.GetType() != typeof (Line))
            {
                return;
            }

            var line = (Line) btn.Tag;
            if (line != null && Global.phone != null)
            {
                if (Global.phone.isConnected(line))
                {
                    Global.phone.hangup(line);
                    CYVADEX_Log._MessageInfo("UC_PhoneLine::item_Click::[Hangup: Right mouse button reset <" + line.Remote + ">]");
                    SetLineStatusShow(btn);
                }
            }
        }

        private void ToolStripMenuItemSubscribe_Click(object sender, EventArgs e)
        {
            if (Global.phone == null)
            {
                return;
            }

            // Sends the subscribe request for the fixed code "*100".
            Global.phone.subscribe("*100");
        }

        private void ToolStripMenuItemRegister_Click(object sender, EventArgs e)
        {
            if (Global.phone == null)
            {
                return;
            }
            // Registers with the current staff member's phone number as login. The password is the
            // PHONE_PASSWORD_PREFIX config value followed by that number. The server comes from
            // app settings, or from the PHONE_SERVER config value when the setting is blank. An
            // unknown user or an empty number does nothing.
            var user = ListStaff.Get().Find(cyvadex.core.Utils.Global.UserId);
            if (user == null)
            {
                return;
            }
            var login = user.UserPhoneNumber;
            if (login.Length == 0)
            {
                return;
            }
            var password = CYVADEX_Config.Get("PHONE_PASSWORD_PREFIX").ValueChar + login;
            var server = App.Settings.PhoneServer.Trim();
            if (server.Length == 0)
            {
                server = CYVADEX_Config.Get("PHONE_SERVER").ValueChar;
            }
            Global.phone.register(login, password, server);
        }

        #endregion ebd

        protected override void OnEnter(EventArgs e)
        {
            ((_Renderer_ToolStrip)tS_Top.Renderer).Selected = true;
            // Entering the control highlights the top strip and puts focus in the number box, so
            // typing starts a number.
            CYVADEX_tB_PhoneNum.Focus();
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            ((_Renderer_ToolStrip)tS_Top.Renderer).Selected = false;
            base.OnLeave(e);
        }

        /// <summary>
        /// Loads each sound synchronously and on its own. A resource that fails leaves only that
        /// player null, and the players are used after null checks.
        /// </summary>
        private void InitRinging()
        {
            try
            {
                pSoundPlayerStep1 = new SoundPlayer(Resources.ringOutStep1);
                pSoundPlayerStep1.Load();
            }
            catch
            {
                pSoundPlayerStep1 = null;
            }

            try
            {
                pSoundPlayerStep2 = new SoundPlayer(Resources.ringOutStep2);
                pSoundPlayerStep2.Load();
            }
            catch
            {
                pSoundPlayerStep2 = null;
            }

            try
            {
                pSoundPlayerStep3 = new SoundPlayer(Resources.ringOutStep3);
                pSoundPlayerStep3.Load();
            }
            catch
            {
                pSoundPlayerStep3 = null;
            }

            try
            {
                pSoundPlayerStep4 = new SoundPlayer(Resources.ringOutStep4);
                pSoundPlayerStep4.Load();
            }
            catch
            {
                pSoundPlayerStep4 = null;
            }

            try
            {
                pSoundPlayerHomeNet = new SoundPlayer(Resources.ringHomeStep1);
                pSoundPlayerHomeNet.Load();
            }
            catch
            {
                pSoundPlayerHomeNet = null;
            }

            try
            {
                pSoundPlayerHomeNetIsActive = new SoundPlayer(Resources.ringhomeInActive);
                pSoundPlayerHomeNetIsActive.Load();
            }
            catch
            {
                pSoundPlayerHomeNetIsActive = null;
            }

            try
            {
                pSoundRingback = new SoundPlayer(Resources.russian_ringing);
                pSoundRingback.Load();
            }
            catch
            {
                pSoundRingback = null;
            }

            try
            {
                pSoundBusy = new SoundPlayer(Resources.russian_busy);
                pSoundBusy.Load();
            }
            catch
            {
                pSoundBusy = null;
            }
        }

        /// <summary>
        /// Plays a fixed sequence of console tones with pauses, about 2.4 s in total, blocking the
        /// calling thread.
        /// </summary>
        private void ConsoleBeepHomeNet()
        {
            // music score:
            // notes on 3rd octave
            // - E - D - C quarters
            Console.Beep(330, 100);
            Thread.Sleep(50);
            Console.Beep(294, 100);
            Thread.Sleep(50);
            Console.Beep(247, 100);
            Thread.Sleep(50);
            // - G halves
            Console.Beep(392, 500);
            Thread.Sleep(200);
            // - E - D - C quarters
            Console.Beep(330, 100);
            Thread.Sleep(50);
            Console.Beep(294, 100);
            Thread.Sleep(50);
            Console.Beep(247, 100);
            Thread.Sleep(50);
            // - G wholes
            Console.Beep(392, 500);
            Thread.Sleep(50);
            Console.Beep(392, 200);
            Thread.Sleep(50);
        }

        /// <summary>
        /// Plays the internal-call sound only when its player exists and has finished loading.
        /// </summary>
        private void SpeakerBeepHomeNet()
        {
            if (pSoundPlayerHomeNet != null && pSoundPlayerHomeNet.IsLoadCompleted)
            {
                pSoundPlayerHomeNet.Play();
            }
        }

        /// <summary>
        /// Five pairs of alternating 1200 Hz and 600 Hz beeps, then a final 1200 Hz beep, about 430
        /// ms in total. thread_playSound starts it on its own thread.
        /// </summary>
        private void ConsoleBeep()
        {
            for (var i = 0; i < 5; i++)
            {
                Console.Beep(1200, 30);
                Thread.Sleep(10);
                Console.Beep(600, 30);
                Thread.Sleep(10);
            }
            Console.Beep(1200, 30);
        }

        #region выход для нормальной реализации событий

      

        private void dGV_Line_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            dGV_Line_RowsCountChanged();
        }

        private void dGV_Line_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            dGV_Line_RowsCountChanged();
        }

        /// <summary>
        /// Counts only visible rows, so hidden delayed calls do not appear in the label. Any error
        /// is ignored.
        /// </summary>
        private void dGV_Line_RowsCountChanged()
        {
            try
            {
                var cnt = 0;
                for (var i = 0; i < dGV_Line.Rows.Count; i++)
                {
                    if (dGV_Line.Rows[i].Visible)
                    {
                        cnt++;
                    }
                }
                tSL_CallsCount.Text = cnt.ToString();
            }
            catch
            {
            }
        }

        /// <summary>
        /// CheckOnClick has already flipped the filter, so the refresh applies the new filter, and
        /// then the first visible row is selected.
        /// </summary>
        private void toolStripButton_HistoryAccepted_Click(object sender, EventArgs e)
        {
            RefreshHistory();
            LocateRowHistory();
        }

        private void toolStripButton_HistoryMissed_Click(object sender, EventArgs e)
        {
            RefreshHistory();
            LocateRowHistory();
        }

        private void toolStripButton_HistoryOutgoing_Click(object sender, EventArgs e)
        {
            RefreshHistory();
            LocateRowHistory();
        }

        /// <summary>
        /// Selects and scrolls to the first visible history row. It does nothing when none is
        /// visible.
        /// </summary>
        private void LocateRowHistory()
        {
            for (var i = 0; i < dGV_LineHistory.Rows.Count; i++)
            {
                if (dGV_LineHistory.Rows[i].Visible)
                {
                    dGV_LineHistory.Rows[i].Selected = true;
                    dGV_LineHistory.FirstDisplayedScrollingRowIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Runs backwards so that removals do not skip rows. It removes rows older than one hour
        /// and shows a row only when its kind is checked (accepted incoming, missed incoming, or
        /// outgoing) and its showTime has passed. For example, with Missed unchecked, an incoming
        /// row with isWasConnected false is hidden. The label counts the visible rows.
        /// </summary>
        private void RefreshHistory()
        {
            var cntVisible = 0;
            try
            {
                if (dGV_LineHistory.Rows.Count > 0)
                {
                    dGV_LineHistory.ClearSelection();

                    for (var i = dGV_LineHistory.Rows.Count - 1; i >= 0; i--)
                    {
                        var phoneLine = (PhoneLine)dGV_LineHistory.Rows[i].Tag;
                        if (DateTime.Now.Subtract(phoneLine.incomeTime) >= TimeSpan.FromHours(1))
                        {
                            dGV_LineHistory.Rows.RemoveAt(i);
                        }
                        else
                        {
                            var v = toolStripButton_HistoryAccepted.Checked &&
                                    phoneLine.line.Direction == CallDirection.Incoming && phoneLine.isWasConnected ||
                                    toolStripButton_HistoryMissed.Checked &&
                                    phoneLine.line.Direction == CallDirection.Incoming && !phoneLine.isWasConnected ||
                                    (toolStripButton_HistoryOutgoing.Checked &&
                                     phoneLine.line.Direction == CallDirection.Outgoing);
                            v &= (phoneLine.showTime <= DateTime.Now);
                            // A row that is being hidden loses any selection first.
                            if (!v && dGV_LineHistory.Rows[i].Selected)
                            {
                                dGV_LineHistory.ClearSelection();
                            }
                            dGV_LineHistory.Rows[i].Visible = v;

                            if (dGV_LineHistory.Rows[i].Visible)
                            {
                                cntVisible++;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CYVADEX_Log._MessageError("UC_PhoneLine::RefreshHistory::<" + ex.Message + ">");
            }
            toolStripLabel_HistoryCount.Text = cntVisible.ToString();
        }

        /// <summary>
        /// Clicking a history row redials it only for City, Cell and HardDevice numbers, and closes
        /// the history view first.
        /// </summary>
        private void dGV_LineHistory_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                var pLine = (PhoneLine) dGV_LineHistory.Rows[e.RowIndex].Tag;
                switch (e.Button)
                {
                    case MouseButtons.Left:
                        try
                        {
                            // The type is found from the number alone, without office city or
                            // organization.
                            var ePhoneType = ListPhoneNumberPattern.get_PhoneType(pLine.line.Number, "", null);

                            if (ePhoneType != EnumPhoneType.City && ePhoneType != EnumPhoneType.Cell &&
                                ePhoneType != EnumPhoneType.HardDevice) return;
                            tSB_ShowHistory.Checked = false;
                            tS_Top.Visible = true;
                            tS_Bottom.Visible = true;
                            panel_History.Visible = false;
                            dGV_LineHistory.ClearSelection();
                            // Redials with the stored prefix. action_MakeCall adds the trailing
                            // "*" and refuses outside Phone mode.
                            action_MakeCall(pLine.line.Number, pLine.line.Prefix);
                        }
                        catch (Exception ex)
                        {
                            CYVADEX_Log._SetLastAction(EnumLogType.Debug,
                                                   "UC_PhoneLine::dGV_LineHistory_CellMouseDown[0]::<" + ex.Message +
                                                   ">");
                        }
                        break;
                
                }
            }
            catch (Exception ex)
            {
                CYVADEX_Log._MessageError("UC_PhoneLine::dGV_LineHistory_CellMouseDown[1]::<" + ex.Message + ">");
            }
        }

        #endregion

        /// <summary>
        /// Asks for confirmation, then dials "911" through tSB_Dial_Click, which keeps the
        /// organization prefix only when the number matches a City or Cell pattern.
        /// </summary>
        private void toolStripButton_911_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Вы действительно хотите обратиться в техподдержку?", "Подтверждение звонка в техподдержку",
                                MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            CYVADEX_tB_PhoneNum.Text = "911";
            tSB_Dial_Click(sender, e);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStrip tS_Top;
        private System.Windows.Forms.ToolStrip tS_Bottom;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripLabel tSL_CallsCount;
        private System.Windows.Forms.DataGridView dGV_Line;
        private System.Windows.Forms.ToolStripButton tSB_Dial;
        private System.Windows.Forms.ToolStripButton tSB_Hangup;
        private System.Windows.Forms.ToolStripButton tSB_Recall;
        private System.Windows.Forms.ToolStripButton tSB_Transfer;
        private System.Windows.Forms.ToolTip tT_ReCallNumber;
        private System.Windows.Forms.ToolStripLabel tSL_CurrentNumber;
        private CYVADEX_ProgressBar CYVADEX_PrB_Mic;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Stops the 500 ms timer, closes the ring mutex and detaches phone events before the
            // controls are disposed.
            if (disposing)
            {
                if (timer != null)
                    timer.Dispose();
                if (soundEvent != null)
                {
                    // The mutex is closed and the field set to null, so later sound threads see no
                    // mutex.
                    soundEvent.Close();
                    soundEvent = null;
                }
                if (Global.phone != null)
                {
                    Global.phone.evIncomeCall -= phone_evIncomCall;
                    Global.phone.evCallStatus -= phone_evCallStatus;
                    Global.phone.evAccountStatus -= phone_evAccountStatus;
                    Global.phone.evMicrophoneLevel -= phone_evMicrophoneLevel;
                    Global.phone.evSpeakerLevel -= phone_evSpeakerLevel;
                    Global.phone.evMicrophoneVolume -= phone_evMicrophoneVolume;
                    Global.phone.evSpeakerVolume -= phone_evSpeakerVolume;
                }
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof (UCPhoneLine));
            var dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            var dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            var dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            var dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            var dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            var dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.tS_Top = new System.Windows.Forms.ToolStrip();
            this.tSB_Mute = new System.Windows.Forms.ToolStripButton();
            this.tSB_Hangup = new System.Windows.Forms.ToolStripButton();
            this.tSB_Dial = new System.Windows.Forms.ToolStripButton();
            this.tSB_Recall = new System.Windows.Forms.ToolStripButton();
            this.tSB_BasicTransfer = new System.Windows.Forms.ToolStripButton();
            this.tSB_Transfer = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_911 = new System.Windows.Forms.ToolStripButton();
            this.tS_Bottom = new System.Windows.Forms.ToolStrip();
            this.tSB_StatusPhone = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tSL_CallsCount = new System.Windows.Forms.ToolStripLabel();
            this.tSL_CurrentNumber = new System.Windows.Forms.ToolStripLabel();
            this.tSL_PhoneInfo = new System.Windows.Forms.ToolStripLabel();
            this.dGV_Line = new System.Windows.Forms.DataGridView();
            this.tT_ReCallNumber = new System.Windows.Forms.ToolTip(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.CYVADEX_PrB_Mic = new CYVADEX.CYVADEXControls.CYVADEX_ProgressBar();
            this.panel2 = new System.Windows.Forms.Panel();
            this.CYVADEX_PrB_Speaker = new CYVADEX.CYVADEXControls.CYVADEX_ProgressBar();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel_Main = new System.Windows.Forms.Panel();
            this.panel_Client = new System.Windows.Forms.Panel();
            this.panel_History = new System.Windows.Forms.Panel();
            this.dGV_LineHistory = new System.Windows.Forms.DataGridView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_HistoryAccepted = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_HistoryMissed = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_HistoryOutgoing = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel_HistoryCount = new System.Windows.Forms.ToolStripLabel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.tS_Lines = new System.Windows.Forms.ToolStrip();
            this.tSB_line1 = new System.Windows.Forms.ToolStripButton();
            this.tSB_line2 = new System.Windows.Forms.ToolStripButton();
            this.tSB_ShowHistory = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonService = new System.Windows.Forms.ToolStripSplitButton();
            this.ToolStripMenuItemSubscribe = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemRegister = new System.Windows.Forms.ToolStripMenuItem();
            this.panel5 = new System.Windows.Forms.Panel();
            this.cMS_CancelCall = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tSMI_CancelCall = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.tS_Top.SuspendLayout();
            this.tS_Bottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_Line)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel_Main.SuspendLayout();
            this.panel_Client.SuspendLayout();
            this.panel_History.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_LineHistory)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tS_Lines.SuspendLayout();
            this.panel5.SuspendLayout();
            this.cMS_CancelCall.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem7,
            this.toolStripMenuItem6,
            this.toolStripMenuItem8,
            this.toolStripMenuItem9,
            this.toolStripMenuItem10});
            this.contextMenuStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Table;
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            resources.ApplyResources(this.toolStripMenuItem9, "toolStripMenuItem9");
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            resources.ApplyResources(this.toolStripMenuItem10, "toolStripMenuItem10");
            // 
            // tS_Top
            // 
            this.tS_Top.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tS_Top.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.tS_Top.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSB_Mute,
            this.tSB_Hangup,
            this.tSB_Dial,
            this.tSB_Recall,
            this.tSB_BasicTransfer,
            this.tSB_Transfer,
            this.toolStripButton_911});
            resources.ApplyResources(this.tS_Top, "tS_Top");
            this.tS_Top.Name = "tS_Top";
            // 
            // tSB_Mute
            // 
            this.tSB_Mute.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.tSB_Mute, "tSB_Mute");
            this.tSB_Mute.ForeColor = System.Drawing.Color.Red;
            this.tSB_Mute.Image = global::CYVADEX.Properties.Resources.phone_volume_speaker;
            this.tSB_Mute.Margin = new System.Windows.Forms.Padding(0);
            this.tSB_Mute.Name = "tSB_Mute";
            this.tSB_Mute.Click += new System.EventHandler(this.tSB_Mute_Click);
            // 
            // tSB_Hangup
            // 
            this.tSB_Hangup.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tSB_Hangup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tSB_Hangup, "tSB_Hangup");
            this.tSB_Hangup.ForeColor = System.Drawing.Color.White;
            this.tSB_Hangup.Image = global::CYVADEX.Properties.Resources.phone_button_hangup;
            this.tSB_Hangup.Name = "tSB_Hangup";
            this.tSB_Hangup.Click += new System.EventHandler(this.tSB_Hangup_Click);
            // 
            // tSB_Dial
            // 
            this.tSB_Dial.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tSB_Dial.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tSB_Dial, "tSB_Dial");
            this.tSB_Dial.ForeColor = System.Drawing.Color.White;
            this.tSB_Dial.Image = global::CYVADEX.Properties.Resources.phone_button_dial;
            this.tSB_Dial.Name = "tSB_Dial";
            this.tSB_Dial.Click += new System.EventHandler(this.tSB_Dial_Click);
            // 
            // tSB_Recall
            // 
            this.tSB_Recall.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.tSB_Recall, "tSB_Recall");
            this.tSB_Recall.ForeColor = System.Drawing.Color.Orange;
            this.tSB_Recall.Image = global::CYVADEX.Properties.Resources.phone_button_dial;
            this.tSB_Recall.Name = "tSB_Recall";
            this.tSB_Recall.Click += new System.EventHandler(this.tSB_Recall_Click);
            // 
            // tSB_BasicTransfer
            // 
            this.tSB_BasicTransfer.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.tSB_BasicTransfer, "tSB_BasicTransfer");
            this.tSB_BasicTransfer.ForeColor = System.Drawing.Color.Orange;
            this.tSB_BasicTransfer.Image = global::CYVADEX.Properties.Resources.phone_button_transfer;
            this.tSB_BasicTransfer.Name = "tSB_BasicTransfer";
            this.tSB_BasicTransfer.Click += new System.EventHandler(this.tSB_BasicTransfer_Click);
            // 
            // tSB_Transfer
            // 
            this.tSB_Transfer.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.tSB_Transfer, "tSB_Transfer");
            this.tSB_Transfer.ForeColor = System.Drawing.Color.Orange;
            this.tSB_Transfer.Image = global::CYVADEX.Properties.Resources.phone_button_transfer;
            this.tSB_Transfer.Name = "tSB_Transfer";
            this.tSB_Transfer.Click += new System.EventHandler(this.tSB_Transfer_Click);
            // 
            // toolStripButton_911
            // 
            resources.ApplyResources(this.toolStripButton_911, "toolStripButton_911");
            this.toolStripButton_911.ForeColor = System.Drawing.Color.Red;
            this.toolStripButton_911.Image = global::CYVADEX.Properties.Resources.telterio_911_32px;
            this.toolStripButton_911.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripButton_911.Name = "toolStripButton_911";
            this.toolStripButton_911.Click += new System.EventHandler(this.toolStripButton_911_Click);
            // 
            // tS_Bottom
            // 
            resources.ApplyResources(this.tS_Bottom, "tS_Bottom");
            this.tS_Bottom.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tS_Bottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSB_StatusPhone,
            this.toolStripLabel1,
            this.tSL_CallsCount,
            this.tSL_CurrentNumber,
            this.tSL_PhoneInfo});
            this.tS_Bottom.Name = "tS_Bottom";
            // 
            // tSB_StatusPhone
            // 
            this.tSB_StatusPhone.BackColor = System.Drawing.Color.Pink;
            this.tSB_StatusPhone.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tSB_StatusPhone.Image = global::CYVADEX.Properties.Resources.phone_button_red_256x256;
            resources.ApplyResources(this.tSB_StatusPhone, "tSB_StatusPhone");
            this.tSB_StatusPhone.Margin = new System.Windows.Forms.Padding(0);
            this.tSB_StatusPhone.Name = "tSB_StatusPhone";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // tSL_CallsCount
            // 
            this.tSL_CallsCount.Name = "tSL_CallsCount";
            resources.ApplyResources(this.tSL_CallsCount, "tSL_CallsCount");
            // 
            // tSL_CurrentNumber
            // 
            this.tSL_CurrentNumber.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this.tSL_CurrentNumber, "tSL_CurrentNumber");
            this.tSL_CurrentNumber.ForeColor = System.Drawing.Color.Blue;
            this.tSL_CurrentNumber.Name = "tSL_CurrentNumber";
            // 
            // tSL_PhoneInfo
            // 
            resources.ApplyResources(this.tSL_PhoneInfo, "tSL_PhoneInfo");
            this.tSL_PhoneInfo.ForeColor = System.Drawing.Color.Blue;
            this.tSL_PhoneInfo.Name = "tSL_PhoneInfo";
            // 
            // dGV_Line
            // 
            this.dGV_Line.AllowUserToAddRows = false;
            this.dGV_Line.AllowUserToDeleteRows = false;
            this.dGV_Line.AllowUserToResizeColumns = false;
            this.dGV_Line.AllowUserToResizeRows = false;
            this.dGV_Line.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_Line.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dGV_Line.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_Line.ColumnHeadersVisible = false;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_Line.DefaultCellStyle = dataGridViewCellStyle2;
            this.dGV_Line.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dGV_Line.GridColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.dGV_Line, "dGV_Line");
            this.dGV_Line.MultiSelect = false;
            this.dGV_Line.Name = "dGV_Line";
            this.dGV_Line.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_Line.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dGV_Line.RowHeadersVisible = false;
            this.dGV_Line.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dGV_Line_CellMouseDown);
            this.dGV_Line.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dGV_Line_CellPainting);
            this.dGV_Line.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dGV_Line_RowsAdded);
            this.dGV_Line.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dGV_Line_RowsRemoved);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.CYVADEX_PrB_Mic);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // CYVADEX_PrB_Mic
            // 
            resources.ApplyResources(this.CYVADEX_PrB_Mic, "CYVADEX_PrB_Mic");

            this.CYVADEX_PrB_Mic.Name = "CYVADEX_PrB_Mic";
            this.CYVADEX_PrB_Mic.Procent = ((uint)(10u));

            this.CYVADEX_PrB_Mic.TrackImage = global::CYVADEX.Properties.Resources.phone_volume_mic;
            this.CYVADEX_PrB_Mic.Value = 50;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.CYVADEX_PrB_Speaker);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // CYVADEX_PrB_Speaker
            // 
            resources.ApplyResources(this.CYVADEX_PrB_Speaker, "CYVADEX_PrB_Speaker");
            this.CYVADEX_PrB_Speaker.Name = "CYVADEX_PrB_Speaker";
            this.CYVADEX_PrB_Speaker.Procent = ((uint)(10u));
            this.CYVADEX_PrB_Speaker.TrackImage = global::CYVADEX.Properties.Resources.phone_volume_speaker;
            this.CYVADEX_PrB_Speaker.Value = 92;
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // panel_Main
            // 
            this.panel_Main.Controls.Add(this.panel_Client);
            this.panel_Main.Controls.Add(this.panel4);
            this.panel_Main.Controls.Add(this.panel5);
            resources.ApplyResources(this.panel_Main, "panel_Main");
            this.panel_Main.Name = "panel_Main";
            // 
            // panel_Client
            // 
            this.panel_Client.Controls.Add(this.dGV_Line);
            this.panel_Client.Controls.Add(this.panel_History);
            resources.ApplyResources(this.panel_Client, "panel_Client");
            this.panel_Client.Name = "panel_Client";
            // 
            // panel_History
            // 
            this.panel_History.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel_History.Controls.Add(this.dGV_LineHistory);
            this.panel_History.Controls.Add(this.toolStrip1);
            resources.ApplyResources(this.panel_History, "panel_History");
            this.panel_History.Name = "panel_History";
            // 
            // dGV_LineHistory
            // 
            this.dGV_LineHistory.AllowUserToAddRows = false;
            this.dGV_LineHistory.AllowUserToDeleteRows = false;
            this.dGV_LineHistory.AllowUserToResizeColumns = false;
            this.dGV_LineHistory.AllowUserToResizeRows = false;
            this.dGV_LineHistory.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_LineHistory.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dGV_LineHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_LineHistory.ColumnHeadersVisible = false;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV_LineHistory.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.dGV_LineHistory, "dGV_LineHistory");
            this.dGV_LineHistory.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dGV_LineHistory.GridColor = System.Drawing.Color.Black;
            this.dGV_LineHistory.MultiSelect = false;
            this.dGV_LineHistory.Name = "dGV_LineHistory";
            this.dGV_LineHistory.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV_LineHistory.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dGV_LineHistory.RowHeadersVisible = false;
            this.dGV_LineHistory.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dGV_LineHistory_CellMouseDown);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_HistoryAccepted,
            this.toolStripSeparator2,
            this.toolStripButton_HistoryMissed,
            this.toolStripSeparator3,
            this.toolStripButton_HistoryOutgoing,
            this.toolStripLabel_HistoryCount});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripButton_HistoryAccepted
            // 
            this.toolStripButton_HistoryAccepted.Checked = true;
            this.toolStripButton_HistoryAccepted.CheckOnClick = true;
            this.toolStripButton_HistoryAccepted.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripButton_HistoryAccepted.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton_HistoryAccepted, "toolStripButton_HistoryAccepted");
            this.toolStripButton_HistoryAccepted.Name = "toolStripButton_HistoryAccepted";
            this.toolStripButton_HistoryAccepted.Click += new System.EventHandler(this.toolStripButton_HistoryAccepted_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripButton_HistoryMissed
            // 
            this.toolStripButton_HistoryMissed.Checked = true;
            this.toolStripButton_HistoryMissed.CheckOnClick = true;
            this.toolStripButton_HistoryMissed.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripButton_HistoryMissed.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton_HistoryMissed, "toolStripButton_HistoryMissed");
            this.toolStripButton_HistoryMissed.Name = "toolStripButton_HistoryMissed";
            this.toolStripButton_HistoryMissed.Click += new System.EventHandler(this.toolStripButton_HistoryMissed_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripButton_HistoryOutgoing
            // 
            this.toolStripButton_HistoryOutgoing.Checked = true;
            this.toolStripButton_HistoryOutgoing.CheckOnClick = true;
            this.toolStripButton_HistoryOutgoing.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripButton_HistoryOutgoing.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton_HistoryOutgoing, "toolStripButton_HistoryOutgoing");
            this.toolStripButton_HistoryOutgoing.Name = "toolStripButton_HistoryOutgoing";
            this.toolStripButton_HistoryOutgoing.Click += new System.EventHandler(this.toolStripButton_HistoryOutgoing_Click);
            // 
            // toolStripLabel_HistoryCount
            // 
            this.toolStripLabel_HistoryCount.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel_HistoryCount.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripLabel_HistoryCount.Name = "toolStripLabel_HistoryCount";
            resources.ApplyResources(this.toolStripLabel_HistoryCount, "toolStripLabel_HistoryCount");
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.tS_Lines);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // tS_Lines
            // 
            resources.ApplyResources(this.tS_Lines, "tS_Lines");
            this.tS_Lines.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tS_Lines.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSB_line1,
            this.tSB_line2,
            this.tSB_ShowHistory,
            this.toolStripSeparator1,
            this.toolStripButtonService});
            this.tS_Lines.Name = "tS_Lines";
            // 
            // tSB_line1
            // 
            resources.ApplyResources(this.tSB_line1, "tSB_line1");
            this.tSB_line1.BackColor = System.Drawing.Color.LightGray;
            this.tSB_line1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tSB_line1.Image = global::CYVADEX.Properties.Resources.Line1;
            this.tSB_line1.Margin = new System.Windows.Forms.Padding(2, 0, 1, 0);
            this.tSB_line1.Name = "tSB_line1";
            this.tSB_line1.Padding = new System.Windows.Forms.Padding(0, 1, 3, 4);
            this.tSB_line1.Tag = "";
            this.tSB_line1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tSB_line_MouseUp);
            this.tSB_line1.Paint += new System.Windows.Forms.PaintEventHandler(this.tSB_line_Paint);
            // 
            // tSB_line2
            // 
            resources.ApplyResources(this.tSB_line2, "tSB_line2");
            this.tSB_line2.BackColor = System.Drawing.Color.LightGray;
            this.tSB_line2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tSB_line2.Image = global::CYVADEX.Properties.Resources.Line2;
            this.tSB_line2.Margin = new System.Windows.Forms.Padding(1, 0, 1, 2);
            this.tSB_line2.Name = "tSB_line2";
            this.tSB_line2.Tag = "";
            this.tSB_line2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tSB_line_MouseUp);
            this.tSB_line2.Paint += new System.Windows.Forms.PaintEventHandler(this.tSB_line_Paint);
            // 
            // tSB_ShowHistory
            // 
            this.tSB_ShowHistory.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tSB_ShowHistory.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tSB_ShowHistory.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tSB_ShowHistory, "tSB_ShowHistory");
            this.tSB_ShowHistory.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.tSB_ShowHistory.Name = "tSB_ShowHistory";
            this.tSB_ShowHistory.Click += new System.EventHandler(this.tSB_ShowHistory_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripButtonService
            // 
            this.toolStripButtonService.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonService.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonService.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemSubscribe,
            this.ToolStripMenuItemRegister});
            resources.ApplyResources(this.toolStripButtonService, "toolStripButtonService");
            this.toolStripButtonService.Name = "toolStripButtonService";
            // 
            // ToolStripMenuItemSubscribe
            // 
            this.ToolStripMenuItemSubscribe.Name = "ToolStripMenuItemSubscribe";
            resources.ApplyResources(this.ToolStripMenuItemSubscribe, "ToolStripMenuItemSubscribe");
            this.ToolStripMenuItemSubscribe.Click += new System.EventHandler(this.ToolStripMenuItemSubscribe_Click);
            // 
            // ToolStripMenuItemRegister
            // 
            this.ToolStripMenuItemRegister.Name = "ToolStripMenuItemRegister";
            resources.ApplyResources(this.ToolStripMenuItemRegister, "ToolStripMenuItemRegister");
            this.ToolStripMenuItemRegister.Click += new System.EventHandler(this.ToolStripMenuItemRegister_Click);
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.panel2);
            this.panel5.Controls.Add(this.panel1);
            this.panel5.Name = "panel5";
            // 
            // cMS_CancelCall
            // 
            this.cMS_CancelCall.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSMI_CancelCall});
            this.cMS_CancelCall.Name = "cMS_CancelCall";
            resources.ApplyResources(this.cMS_CancelCall, "cMS_CancelCall");
            // 
            // tSMI_CancelCall
            // 
            this.tSMI_CancelCall.Name = "tSMI_CancelCall";
            resources.ApplyResources(this.tSMI_CancelCall, "tSMI_CancelCall");
            this.tSMI_CancelCall.Click += new System.EventHandler(this.tSMI_CancelCall_Click);
            // 
            // UCPhoneLine
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.panel_Main);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.tS_Bottom);
            this.Controls.Add(this.tS_Top);
            this.Name = "UCPhoneLine";
            this.contextMenuStrip1.ResumeLayout(false);
            this.tS_Top.ResumeLayout(false);
            this.tS_Top.PerformLayout();
            this.tS_Bottom.ResumeLayout(false);
            this.tS_Bottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_Line)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel_Main.ResumeLayout(false);
            this.panel_Main.PerformLayout();
            this.panel_Client.ResumeLayout(false);
            this.panel_History.ResumeLayout(false);
            this.panel_History.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_LineHistory)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.tS_Lines.ResumeLayout(false);
            this.tS_Lines.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.cMS_CancelCall.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
        #endregion
}
