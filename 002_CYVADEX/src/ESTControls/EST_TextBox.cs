/*
 * A masked text box for phone-number input that picks its mask from PhList by matching the typed
 * characters, stripped of separators, against each pattern's Filter. The Text setter,
 * OnTextChanged and OnKeyPress each call get_Pattern and replace Mask when the chosen pattern
 * differs. The Mask setter carries the typed characters across the swap and raises bMaskChanging
 * so OnTextChanged does not react to it. When PhList is null, key presses are checked against the
 * RxList regexes instead. TextOrigin is what Escape restores and what IsChanged compares with, and
 * evChoiceComplete fires at most once per focus visit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Linq;

using CYVADEX.UserControls;
using cyvadex.core.Storages;
using cyvadex.core.Data;
using cyvadex.core.Utils;

namespace CYVADEX.ESTControls
{
    public class EST_TextBox : MaskedTextBox, _I_EST_Control
    {
        bool bTextIsHint;
        /// <summary>
        /// True only while setText runs; it stops EST_TextBox_TextChanged from passing base text
        /// changes on to the public TextChanged event.
        /// </summary>
        bool flagInternalUpdate;
        private List<_ST_Regex> listRX;
        /// <summary>
        /// Guards OnEvChoiceComplete so the event fires at most once; OnEnter and Clear reset it.
        /// </summary>
        private bool bChoiceComplete;
        private bool bMaskChanging;

        private ToolTip ttInfo = new ToolTip();

        string sTextHint = "";

        private bool bAutoTrimStart;

        /// <summary>
        /// Copies e.Handled from the last OnKeyDown, so a character whose key-down was already
        /// handled is swallowed in OnKeyPress.
        /// </summary>
        private bool bPreventKeyPress;

        /// <summary>
        /// OnKeyPress compares the full displayed length, mask literals and prompts included, minus
        /// the selected length. With 100 characters shown and nothing selected a key is refused;
        /// selecting one character brings it to 99 and the key is allowed.
        /// </summary>
        [DefaultValue(100)]
        public int MaxTextLength { get; set; } = 100;

        #region Events
        /// <summary>
        /// Subscribers get this event through EST_TextBox_TextChanged, which relays the base
        /// TextChanged except during setText.
        /// </summary>
        public event EventHandler TextChanged;

        public event _EH_ControlChoiceComplete evChoiceComplete;
        /// <summary>
        /// The flag is set before the handlers run, so a second Enter or Validated in the same
        /// focus visit raises nothing.
        /// </summary>
        protected void OnEvChoiceComplete(bool _bValidated)
        {
            if (!bChoiceComplete)
            {
                bChoiceComplete = true;
                if (evChoiceComplete != null)
                {
                    evChoiceComplete(this, _bValidated);
                }
            }
        }

        public event KeyPressEventHandler evKeyPress;
        /// <summary>
        /// Raised before any filtering, so handlers also see keys that are then refused.
        /// </summary>
        protected void OnEvKeyPress(KeyPressEventArgs e)
        {
            if (evKeyPress != null)
            {
                evKeyPress(this, e);
            }
        }
        #endregion

        /// <summary>
        /// Set by OnEnter when the mask is complete; Cancel restores it and IsChanged compares
        /// against it.
        /// </summary>
        public string TextOrigin { get; set; } = "";

        public EST_TextBox()
        {
            Init();
        }

        void Init()
        {
            // OnTextChanged does the mask selection; this relay only feeds the public event.
            base.TextChanged += new EventHandler(EST_TextBox_TextChanged);
            // Copy and cut then yield only the typed characters, without prompts or literals.
            CutCopyMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            InitStyle();
        }

        void InitStyle()
        {
            // The flag is Text.Length == 0, so these paint styles are on while the box is empty,
            // which lets the hint be drawn, and off once it has text. OnTextChanged calls this
            // again after every change.
            SetStyle(ControlStyles.UserPaint |
              ControlStyles.ResizeRedraw |
              ControlStyles.AllPaintingInWmPaint |
              ControlStyles.OptimizedDoubleBuffer,
              Text.Length == 0);

        }

        [DefaultValue(false)]
        public bool AutoTrimStart
        {
            get
            {
                return bAutoTrimStart;
            }

            set
            {
                bAutoTrimStart = value;
            }
        }

        public new string Mask
        {
            get
            {
                return base.Mask;
            }

            set
            {
                // The flag makes OnTextChanged ignore the text change the base class raises while
                // the mask is replaced, which would otherwise pick a pattern again in the middle
                // of the change.
                // As in .NET's MaskedTextBox, the same mask changes nothing and a new one keeps the
                // typed characters and the text format, as the callers expect; mono's empties the
                // text (or leaves prompts when the mask goes) and resets the format.
                if (value == base.Mask)
                    return;
                bMaskChanging = true;
                // MaskedTextProvider.ToString(false, false) drops prompts and literals. For
                // example, with the mask "(000) 000" and the text "(12_) ___" it yields "12",
                // which the new mask then lays out again.
                string sTyped = base.Mask.Length == 0 ? base.Text : MaskedTextProvider.ToString(false, false);
                MaskFormat format = TextMaskFormat;
                base.Mask = value;
                TextMaskFormat = format;
                base.Text = sTyped;
                bMaskChanging = false;
            }
        }

        public new bool ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }
            set
            {
                base.ReadOnly = value;
            }
        }

        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }

            set
            {
                base.BackColor = value;
            }
        }

        /// <summary>
        /// Compares the displayed text, literals included according to TextMaskFormat, so the same
        /// digits in a different mask count as a change.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return TextOrigin != Text;
            }
        }

        [DefaultValue(false)]
        public bool CheckRegexOnExit { get; set; }

        /// <summary>
        /// Empty string when no pattern is current.
        /// </summary>
        public string TemplateName {
            get
            {
                if (PhListCurrent != null)
                {
                    return PhListCurrent.Name;
                }
                return "";
            }
        }

        public PhoneNumberPattern PhListCurrent { get; set; }

        public List<PhoneNumberPattern> PhList { get; set; }

        /// <summary>
        /// PhList must already be set. Equality is decided by Contains, so an item that appears
        /// twice in rangeList is added once, and the count reflects only the new entries.
        /// </summary>
        public int PhListAddRangeExcludeContains(List<PhoneNumberPattern> rangeList)
        {
            int nAdded = 0;
            foreach (PhoneNumberPattern pattern in rangeList)
            {
                if (!PhList.Contains(pattern))
                {
                    PhList.Add(pattern);
                    nAdded++;
                }
            }

            return nAdded;
        }

        /// <summary>
        /// The order matters because get_Pattern returns the first match in list order. Priority
        /// ascends with a null entry counted as 0, and ties go by Name; priorities 2, 0, 1 come out
        /// as 0, 1, 2. If the sort throws, the error is logged and PhList keeps its old order,
        /// since the assignment is never reached.
        /// </summary>
        public void SortPhList()
        {
            // Sort by property
            try
            {
                IOrderedEnumerable<PhoneNumberPattern> sorted = PhList.OrderBy(_base => _base?.Priority ?? 0)
                    .ThenBy(_base => _base?.Name);
                PhList = sorted.ToList();
            }
            catch (Exception e)
            {
                string sMessage = "<EST_TextBox::PhListSort> " + e.Message;
                Global.Logger.MessageError(sMessage);
                Global.Logger.MessageExceptionToRemoteServer(e, "<EST_TextBox::PhListSort> ");
            }
        }

        /// <summary>
        /// Only consulted by OnKeyPress when PhList is null.
        /// </summary>
        public List<_ST_Regex> RxList
        {
            get
            {
                return this.listRX;
            }
            set
            {
                // The previous list is cleared before being replaced, which also empties it for
                // any other holder of the same list instance; the same list given again is kept.
                if (this.listRX != null && this.listRX != value)
                {
                    this.listRX.Clear();

                }
                this.listRX = value;
            }
        }

        public bool AllTextDiaplayed
        {
            get
            {
                // Measures base.Text, which includes mask literals and prompts, in the current
                // font against the control width.
                SizeF sf = CreateGraphics().MeasureString(base.Text, this.Font);
                return this.Width >= sf.Width;
            }
        }

        [Localizable(true)]
        public string TextHint
        {
            get
            {
                return sTextHint;
            }

            set
            {
                sTextHint = value;
            }
        }

        public override string Text
        {
            get
            {
                return bTextIsHint ? "" : base.Text;
            }

            set
            {
                // Clearing also drops the mask, so the next input starts unmasked.
                if (string.IsNullOrEmpty(value))
                {
                    base.Text = "";
                    Mask = "";
                    return;
                }


                // The current characters without separators are compared with the new value below
                // to decide whether the text or the mask is applied first.
                string sText = base.Text;
                sText = get_DeletePathSimbols(sText);
                if (InsertKeyMode != InsertKeyMode.Overwrite)
                    sText = sText.Replace("_", "");
                // The pattern is chosen from the new value, not from the current text.
                PhListCurrent = get_Pattern(get_DeletePathSimbols(value));

                if (PhListCurrent != null)
                {
                    // Если маска не установлена
                    if (Mask != PhListCurrent.Mask)
                    {
                        // With no mask yet, the text goes in first and the mask is applied to it,
                        // so the Mask setter carries the characters into the layout.
                        if (Mask.Length == 0)
                        {
                            base.Text = value;
                            Mask = PhListCurrent.Mask;
                            return;
                        }
                        // The new value is no longer than the current content, so the text is set
                        // before the mask and the caret is put back. If the current digits are
                        // "12345" and the value is "123", the text shrinks first.
                        if (sText.Length >= value.Length)
                        {
                            int selectionStart = SelectionStart;
                            base.Text = value;
                            Mask = PhListCurrent.Mask;
                            this.SelectionStart = selectionStart;
                            return;
                        }
                        else
                        {
                            // The new value is longer, for example "12" becoming "123456", so the
                            // mask comes first and the value is then laid into it.
                            int selectionStart = this.SelectionStart;
                            Mask = PhListCurrent.Mask;
                            base.Text = value;
                        }
                     }
                    else
                    {
                        base.Text = value;
                    }
                 }
                else
                {
                    // No pattern fits, so the value is shown raw without a mask.
                    Mask = "";
                    base.Text = value;
                }
                // A text set into a mask leaves the caret after its last character, as .NET's
                // MaskedTextBox does (mono's leaves it at 0).
                if (Mask.Length > 0)
                    SelectionStart = MaskedTextProvider.LastAssignedPosition + 1;
            }
        }

        [DefaultValue(true)]
        public new bool Enabled
        {
            // Disabling also makes the box read-only and enabling clears read-only, overriding any
            // earlier ReadOnly setting.
            set
            {
                base.Enabled = value;
                base.ReadOnly = !value;
            }
            get
            {
                return base.Enabled;
            }
        }

        protected override void OnTextAlignChanged(EventArgs e)
        {
            base.OnTextAlignChanged(e);
            // Sends the native control a handle to the current font after the alignment change, as
            // OnFontChanged does.
            App.api.SendMessage(Handle, App.api.WM_SETFONT, Font.ToHfont().ToInt32(), 0);
        }

        protected override void OnReadOnlyChanged(EventArgs e)
        {
            base.OnReadOnlyChanged(e);
        }

        /// <summary>
        /// With CheckRegexOnExit set, focus cannot leave while a mask is partly filled; an empty
        /// box passes. Only MaskCompleted is checked here.
        /// </summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            if (this.CheckRegexOnExit)
            {
                e.Cancel = (Text.Length > 0 && !this.MaskCompleted);
            }
            base.OnValidating(e);
        }

        protected override void OnValidated(EventArgs e)
        {
            this.OnEvChoiceComplete(true);
            base.OnValidated(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            App.api.SendMessage(Handle, App.api.WM_SETFONT, Font.ToHfont().ToInt32(), 0);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            DrawTextHint(e.Graphics);
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            base.WndProc(ref m);
            // mono's text box paints its text area over what OnPaintBackground drew: the hint is drawn once it is painted
            if (m.Msg == App.api.WM_PAINT)
                using (var g = CreateGraphics())
                    DrawTextHint(g);
        }

        /// <summary>
        /// The hint is drawn at the top-left in gray with a regular style, only while Text is
        /// empty. The font and brush are disposed after each draw.
        /// </summary>
        void DrawTextHint(Graphics g)
        {
            using (var drawFont = new Font(this.Font.FontFamily, this.Font.Size, System.Drawing.FontStyle.Regular))
            {
                using (var drawBrush = new SolidBrush(System.Drawing.SystemColors.GrayText))
                {
                    if (Text.Length == 0)
                    {
                        g.DrawString(TextHint, drawFont, drawBrush, new PointF(0, 0));

                    }
                }
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            try
            {
                if (bMaskChanging)
                    return;

                // Assigning Text raises the change again and re-enters this method. The trimmed
                // text then equals its own TrimStart, so the recursion stops after one level.
                if(AutoTrimStart && Text != Text.TrimStart())
                {
                    Text = Text.TrimStart();
                    this.Invalidate();
                }

                // Only the typed characters count. A lone "+" is treated as empty, so a leftover
                // plus sign drops the mask.
                string sText = Text;
                sText = get_DeletePathSimbols(sText);
                if (InsertKeyMode != InsertKeyMode.Overwrite)
                {
                    sText = sText.Replace("_", "");
                    if (sText == "+")
                        sText = "";
                }
                if (sText.Length == 0)
                {
                    Mask = "";
                }
                else
                {
                    // When no pattern matches, the current mask and its layout stay as they are.
                    PhListCurrent = this.get_Pattern(sText);
                    if (PhListCurrent != null)
                    {
                        if (Mask != PhListCurrent.Mask)
                        {
                            Mask = PhListCurrent.Mask;
                        }
                    }
                }

                InitStyle();
                this.Invalidate();
                base.OnTextChanged(e);
            }
            catch (Exception ex)
            {
                Global.Logger.MessageError("<EST_TextBox :: OnTextChanged> " + ex.Message + " '" + Text + "'\n"+ ex.StackTrace);
                Global.Logger.MessageExceptionToRemoteServer(ex, "<EST_TextBox :: OnTextChanged> ");
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            // The original text is restored on key-up; OnKeyPress only swallows the Escape
            // character.
            if (e.KeyCode == Keys.Escape)
            {
                this.Cancel();
            }

            string sText = get_DeletePathSimbols(Text);
            // Once no typed characters remain, the mask and pattern are dropped so the next input
            // picks a pattern from scratch.
            if ( sText.Length == 0)
            {
                Mask = "";
                PhListCurrent = null;
            }
        }

        /// <summary>
        /// The choice flag is reset on every entry. TextOrigin is updated only when the mask is
        /// complete, otherwise it keeps the value from an earlier visit.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            // Сбросит флаг подтверждения выбора, иначе контрол не сработает на событие ChoiceComplete если был выбор
            bChoiceComplete = false;
            if (MaskCompleted)
                this.TextOrigin = this.Text;
            base.OnEnter(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if(bPreventKeyPress)
            {
                e.Handled = true;
                return;
            }

            OnEvKeyPress(e);

            try
            {
                if (ReadOnly)
                    return;

                // Swallowed here; the text is restored in OnKeyUp.
                if (Convert.ToInt32(e.KeyChar) == Convert.ToInt32(Keys.Escape))
                {
                    e.Handled = true;
                    return;
                }

                // Back пропускаем
                if (e.KeyChar == (char)8)
                {
                    // mono's masked box erases on the key press (.NET's on the key down)
                    if (Mask.Length > 0)
                        base.OnKeyPress(e);
                    return;
                }

                // Copy
                if (e.KeyChar == (char)3)
                {
                    return;
                }

                // Paste
                if (e.KeyChar == (char)22)
                {
                    string sText1 = this.Text.Substring(0, this.SelectionStart);
                    string sText2 = this.Text.Substring(this.SelectionStart, this.SelectionLength);
                    sText1 = get_DeletePathSimbols(sText1);
                    sText2 = get_DeletePathSimbols(sText2);
                    return;
                }
                // Cut
                if (e.KeyChar == (char)24)
                {
                    return;
                }

                // Enter is marked handled but still goes through the checks below.
                if (e.KeyChar == '\r')
                    e.Handled = true;

                bool bMatch = false;
                // The selection is kept, as .NET's SelectionStart setter does (mono's drops it).
                this.Select(Math.Min(this.SelectionStart, this.Text.Length), this.SelectionLength);
                int sSelectionStart = this.SelectionStart;
                // The candidate is built from the characters before the selection, the new key,
                // and the characters after it, so the selection is replaced. For "12|34" with '5'
                // typed this gives "12534". In overwrite mode the first following character is
                // dropped and the result is "1254".
                string sText3 = get_DeletePathSimbols(this.Text.Substring(0, this.SelectionStart));
                string sText4 = get_DeletePathSimbols(this.Text.Substring(this.SelectionStart + this.SelectionLength));

                if (this.InsertKeyMode == InsertKeyMode.Overwrite && sText4.Length > 0)
                {
                    sText4 = sText4.Substring(1);
                }

                string sTemplate = sText3 + e.KeyChar.ToString() + sText4;

                if (this.Text.Length - this.SelectionLength >= MaxTextLength)
                {
                    e.Handled = true;
                    return;
                }

                // In pattern mode the character is accepted only if some pattern fits the whole
                // candidate.
                if (this.PhList != null)
                {
                    sTemplate = get_DeletePathSimbols(sTemplate);
                    if (InsertKeyMode != InsertKeyMode.Overwrite)
                        sTemplate = sTemplate.Replace("_", "");
                    PhoneNumberPattern pTemplate = this.get_Pattern(sTemplate);

                    // The base handling runs before the decision. Its e.Handled result decides
                    // below whether the caret is moved.
                    base.OnKeyPress(e);
                    // Если шаблон НЕ подходящий, запрещает ввод
                    if (pTemplate != null)
                    {
                        PhListCurrent = pTemplate;
                        // Если номер был заменен, поэтому сразу переходим на шаблон подставляя 
                        // туда получившийся номер с преобразованиями маски
                        if (Mask != pTemplate.Mask || sTemplate == "")
                        {
                            int nInsertAtPos = sText3.Length + 1;
                            string sConverted = ListPhoneNumberPattern.convert_TextToMaskText(sTemplate, pTemplate.Mask, pTemplate.MaskSeparator, ref nInsertAtPos);
                            Text = sConverted;
                            if (!e.Handled)
                            {
                                this.SelectionStart = nInsertAtPos;
                            }
                        }
                        else
                        {
                            if (!e.Handled)
                            {
                                // The text is set up to the new character and the caret goes right
                                // after it (the last assigned mask place; mono's masked box leaves
                                // it at 0), then the full text with the trailing digits is set and
                                // the caret restored.
                                Text = sText3 + e.KeyChar.ToString();
                                int nOldCurPosition = Mask.Length == 0 ? TextLength : MaskedTextProvider.LastAssignedPosition + 1;
                                Text = sText3 + e.KeyChar.ToString() + sText4;
                                this.SelectionStart = nOldCurPosition;
                            }
                        }

                        // The caret is never left at 0 after an accepted key.
                        int nSelectionStart = this.SelectionStart;
                        this.SelectionStart = nSelectionStart > 0 ? nSelectionStart : 1;
                    
                        // Every branch that reaches here has already written the text itself, so
                        // the base handling must not insert the character again (mono's masked box
                        // inserts it even when handled).
                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        // No pattern fits, so the key is refused and the caret is put back where
                        // it was before the Select call.
                        e.Handled = true;
                        this.SelectionStart = sSelectionStart;
                        return;
                    }
                }
                else
                {
                    if (this.listRX != null)
                    {
                        // Uses Match, not a full match, so a regex matching any part of the
                        // candidate accepts the key. An empty list matches nothing and refuses
                        // every key.
                        foreach (_ST_Regex rxTemp in listRX)
                        {
                            if (rxTemp.rx.Match(sTemplate).Success)
                            {
                                bMatch = true;
                                break;
                            }
                        }
                        if (!bMatch)
                        {
                            e.Handled = true;
                            return;
                        }
                        if (e.Handled)
                        {
                            return;
                        }
                    }
                }
            }
            catch
            {
            }
            base.OnKeyPress(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Enter completes the choice without validation (false), unlike OnValidated.
            if ((e.KeyCode & Keys.KeyCode) == Keys.Enter)
            {
                this.OnEvChoiceComplete(false);
            }

            bPreventKeyPress = e.Handled;
        }

        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
        {
            if (InsertKeyMode == InsertKeyMode.Overwrite)
            {
                // Only in overwrite mode with prompts in the text are Backspace and Delete
                // replaced by typing the prompt character through OnKeyPress.
                if (TextMaskFormat == MaskFormat.IncludePromptAndLiterals || TextMaskFormat == MaskFormat.IncludePrompt)
                {
                    SelectionStart = SelectionStart > Text.Length ? Text.Length : SelectionStart;
                    char cPrompt = '_';


                    if ((keyData & Keys.KeyCode) == Keys.Back && this.SelectionStart > 0)
                    {

                        // Steps left over separator characters to the nearest typed one. With
                        // "(12) 3" and the caret at 4, it passes ')' and stops at '2' (index 2).
                        // The two characters "2)" are removed from the caret, and the prompt is
                        // typed over the '2'.
                        int i = this.SelectionStart - 1;
                        for (; (i >= 0 && get_DeletePathSimbols(this.Text.Substring(i, 1)).Length == 0); i--)
                            ;
                        if (i < 0)
                        {
                            // Only separators lie to the left, so the key is left to normal
                            // processing.
                            return false;
                        }

                        string sRemoved = this.Text.Substring(i, this.SelectionStart - i);
                        string sChars = get_DeletePathSimbols(this.Text.Substring(i, this.SelectionStart - i));
                        if (this.SelectionStart >= sRemoved.Length)
                        {

                            this.SelectionStart-= sRemoved.Length;
                            OnKeyPress(new KeyPressEventArgs(cPrompt));
                        }

                        if (this.SelectionStart > 0)
                        {
                            if (Text.Length >= this.SelectionStart)
                            {
                                // Also steps over a prompt just before the caret, so repeated
                                // Backspace keeps moving left.
                                if (Text[this.SelectionStart - 1] == cPrompt)
                                {
                                    this.SelectionStart -= 1;
                                }
                            }
                        }
                        return true;
                    }
                    else
                    {
                        if ((keyData & Keys.KeyCode) == Keys.Delete)
                        {
                            OnKeyPress(new KeyPressEventArgs(cPrompt));
                            return true;
                        }
                    }
                }
            }

            if ((keyData & Keys.KeyCode) == Keys.Tab)
            {
                // A key-down is synthesized before focus moves. For plain Tab it is Enter, so
                // OnKeyDown completes the choice.
                this.OnKeyDown((keyData & Keys.Shift) == Keys.Shift ? new KeyEventArgs(Keys.LButton | Keys.MButton | Keys.Back | Keys.Shift ) : new KeyEventArgs(Keys.Enter));
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            App.api.CreateCaret(this.Handle, (IntPtr)0, 0, 15);
            App.api.ShowCaret(this.Handle);
            App.api.SetCaretPos(50, 50);
        }

        /// <summary>
        /// True only when a pattern is found and that pattern's own Regex also matches the stripped
        /// text.
        /// </summary>
        private bool check_TextOnRegex(string _sText)
        {
            PhoneNumberPattern plistTest = this.get_Pattern(_sText);
            return (plistTest != null && plistTest.Regex.Match(get_DeletePathSimbols(_sText)).Success);
        }

        /// <summary>
        /// Removes spaces, hyphens, underscores, dots, colons, brackets and parentheses; digits and
        /// '+' stay. For example, "+7 (123) 45-6_" becomes "+7123456".
        /// </summary>
        private static string get_DeletePathSimbols(string _sText)
        {
            return _sText.Replace(" ", "").Replace("-", "").Replace("_","").Replace(".", "").Replace(":", "").Replace("[", "").Replace("]", "").Replace("(", "").Replace(")", "");
        }

        /// <summary>
        /// Returns the first pattern in list order whose Filter's first match covers the whole
        /// stripped text. For a masked pattern, the text is also tried in a throwaway
        /// MaskedTextBox, and the pattern is skipped if the mask would lose or alter characters.
        /// Returns null when PhList is null or nothing fits.
        /// </summary>
        private PhoneNumberPattern get_Pattern(string _sText)
        {
            if (PhList != null)
            {
                string sText = get_DeletePathSimbols(_sText);

                using (MaskedTextBox maskTest = new MaskedTextBox())
                {
                    foreach (PhoneNumberPattern ph3Temp in PhList)
                    {
                        Match mResult = Regex.Match(sText, ph3Temp.Filter);
                        if (mResult.Success && mResult.Value == sText)
                        {
                            if (ph3Temp.Mask.Length > 0 && sText.Length > 0)
                            {
                                maskTest.Mask = ph3Temp.Mask;
                                maskTest.Text = _sText;
                                if(get_DeletePathSimbols(maskTest.Text) != sText)
                                {
                                    continue;
                                }
                            }

                            return ph3Temp;
                        }
                    }
                }


            }
            return null;
        }

        public void Cancel()
        {
            // Goes through setText, so the public TextChanged is not raised, and the restored text
            // ends up fully selected.
            setText(TextOrigin, 0, TextOrigin.Length);
            this.Invalidate();
        }

        public void Clear()
        {
            // Through the Text setter, this also drops the mask. The choice flag is reset so the
            // event can fire again.
            Text = "";
            bChoiceComplete = false;
        }

        private void EST_TextBox_TextChanged(object sender, EventArgs e)
        {
            if (flagInternalUpdate)
                return;

            if (TextChanged != null)
                TextChanged(this, e);

            return;
        }

        public void setText(string _sText, int _iSelectBegin, int _iSelectLength)
        {
            // Only the public event is suppressed; OnTextChanged still runs and picks a mask for
            // the new text.
            flagInternalUpdate = true;
            Text = _sText;
            this.SelectionStart = _iSelectBegin;
            this.SelectionLength = _iSelectLength;
            flagInternalUpdate = false;
        }
    }
}
