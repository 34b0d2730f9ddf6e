/*
 * Holds one named entry with an arbitrary tag object, a color and two priority values, plus an
 * optional display text that Text prefers over the name while ToString always returns the name.
 * Disposing the item also disposes its tag when the tag implements IDisposable, so the item acts
 * as the tag's owner. CopyOf and Clone copy every field by assignment, so a clone holds the same
 * tag reference as its source, and disposing either one disposes the tag the other still holds.
 */
using System;
using System.Drawing;

namespace SysaZa.Controls
{
    public class _ST_BralaFenItem : IDisposable
    {
        bool bDisposed = false;
        public object oTag = null;
        public string sName = "";
        public bool bComplete = false;
        public int iGroupPriority = 0;
        public int iPriority = 0;
        public Color color = Color.White;

        string sAppendToText = "";
        protected string sId = "";

        /// <summary>
        /// Leaves sAppendToText empty, so Text falls back to sName; Clone relies on this
        /// constructor and then fills every field through CopyOf.
        /// </summary>
        public _ST_BralaFenItem()
        {
        }

        /// <summary>
        /// The name also becomes the append text, so Text and ToString both return it until the
        /// fields are changed.
        /// </summary>
        public _ST_BralaFenItem(string _sName, object _oTag)
        {
            sName = _sName;
            oTag = _oTag;

            sAppendToText = _sName;
        }

        public _ST_BralaFenItem(string _sName, string _sAppendToText, object _oTag)
        {
            sName = _sName;
            sAppendToText = _sAppendToText;
            oTag = _oTag;
        }

        public _ST_BralaFenItem(string _sName, string _sAppendToText, string _sToString, object _oTag)
        {
            sName = _sName;
            sAppendToText = _sAppendToText;
            oTag = _oTag;
        }

        public _ST_BralaFenItem(string _sName, object _oTag, Color _color)
        {
            sName = _sName;
            sAppendToText = _sName;
            oTag = _oTag;
            color = _color;
        }

        public _ST_BralaFenItem(string _sName, string _sAppendToText, object _oTag, Color _color)
        {
            sName = _sName;
            sAppendToText = _sAppendToText;
            oTag = _oTag;
            color = _color;
        }

        public _ST_BralaFenItem(string _sName, string _sAppendToText, string _sToString, object _oTag, Color _color, int _iGroupPriority)
        {
            sName = _sName;
            sAppendToText = _sAppendToText;
            oTag = _oTag;
            color = _color;
            iGroupPriority = _iGroupPriority;
        }

        public _ST_BralaFenItem(string _sName, string _sAppendToText, string _sToString, object _oTag, Color _color, int _iGroupPriority, int _iPriority)
        {
            sName = _sName;
            sAppendToText = _sAppendToText;
            oTag = _oTag;
            color = _color;
            iGroupPriority = _iGroupPriority;
            iPriority = _iPriority;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The bDisposed guard makes repeated Dispose calls do nothing, so the tag is disposed at
        /// most once through this item; with false only the flag is set and the tag is left alone.
        /// </summary>
        private void Dispose(bool _bDisposing)
        {
            if (!bDisposed)
            {
                if (_bDisposing)
                {
                    IDisposable disposableTag = oTag as IDisposable;

                    if (disposableTag != null)
                    {
                        disposableTag.Dispose();
                    }
                }

                bDisposed = true;
            }
        }

        public string Id
        {
            set
            {
                sId = value;
            }
            get
            {
                return sId;
            }
        }

        /// <summary>
        /// Returns sAppendToText unless it is empty: name "Road" with append text "" gives "Road",
        /// while append text "Road (2)" gives "Road (2)".
        /// </summary>
        public string Text
        {
            get
            {
                if (sAppendToText.Length > 0)
                {
                    return sAppendToText;
                }
                else
                {
                    return sName;
                }
            }
        }

        public override string ToString()
        {
            return sName;
        }

        /// <summary>
        /// Overwrites every field except bDisposed, so copying into an already disposed item does
        /// not make it usable again.
        /// </summary>
        public void CopyOf(_ST_BralaFenItem _stItem)
        {
            bComplete = _stItem.bComplete;
            color = _stItem.color;
            sId = _stItem.sId;
            iGroupPriority = _stItem.iGroupPriority;
            iPriority = _stItem.iPriority;
            oTag = _stItem.oTag;
            sAppendToText = _stItem.sAppendToText;
            sName = _stItem.sName;
        }

        public _ST_BralaFenItem Clone()
        {
            _ST_BralaFenItem stItem = new _ST_BralaFenItem();
            stItem.CopyOf(this);

            return stItem;
        }
    }
}
