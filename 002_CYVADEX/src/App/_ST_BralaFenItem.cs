/*
 * Holds a named, colored item that carries an arbitrary tag object, a display text, an id, a
 * completion flag and two priority numbers. Constructors fill subsets of these fields, and Text
 * chooses the string to display. CopyOf and Clone copy the fields, apart from the disposed flag,
 * into another instance. Disposing the item also disposes its tag when the tag implements
 * IDisposable.
 */
using System;
using System.Drawing;
namespace CYVADEX.App
{
    public class _ST_BralaFenItem : IDisposable
    {
        /// <summary>
        /// Set once disposal has run, so later Dispose calls do nothing.
        /// </summary>
        private bool bDisposed = false;

        public string Name = "";
        /// <summary>
        /// Display text; when it is empty, Text falls back to Name.
        /// </summary>
        private string sAppendToText = "";
        public Color Color = System.Drawing.Color.White;
        protected string sId = "";
        public object oTag;

        public bool bComplete = false;
        public int _iGroupPriority = 0;
        public int _iPriority = 0;

        public _ST_BralaFenItem()
        {
        }
        /// <summary>
        /// Uses the name as the display text, so Text returns Name.
        /// </summary>
        public _ST_BralaFenItem(string sName, object _oTag)
        {
            Name = sName; oTag = _oTag;
            sAppendToText = Name;
        }
        public _ST_BralaFenItem(string sName,string _sAppendToText, object _oTag)
        {
            Name = sName; 
            sAppendToText = _sAppendToText;
            oTag = _oTag;
        }
        public _ST_BralaFenItem(string sName, object _oTag, Color color)
        {
            Name = sName; oTag = _oTag; Color = color;
            sAppendToText = Name;
        }
        public _ST_BralaFenItem(string sName, string _sAppendToText, object _oTag, Color color)
        {
            Name = sName; 
            sAppendToText = _sAppendToText;
            oTag = _oTag; Color = color;
        }
        /// <summary>
        /// Stores name, display text, tag, color and group priority; _iPriority keeps its default
        /// of 0.
        /// </summary>
        public _ST_BralaFenItem(string sName, string _sAppendToText,string _sToString, object _oTag, Color color, int iGroupPriority)
        {
            Name = sName; 
            sAppendToText = _sAppendToText;
            oTag = _oTag; Color = color; _iGroupPriority=iGroupPriority;
        }

        public _ST_BralaFenItem(string sName, string _sAppendToText, object _oTag, Color color, int iGroupPriority, int iPriority)
        {
            Name = sName;
            sAppendToText = _sAppendToText;
            oTag = _oTag; Color = color; _iGroupPriority = iGroupPriority;
            _iPriority = iPriority;
        }
        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the public Dispose calls this, always passing true, so the tag is disposed on that
        /// call. The flag is set either way.
        /// </summary>
        private void Dispose(bool _bDisposing)
        {
            if (!this.bDisposed)
            {
                if (_bDisposing)
                {
                    IDisposable disposableTag = oTag as IDisposable;
                    if(disposableTag != null)
                    {
                        disposableTag.Dispose();
                    }
                    disposableTag = null;
                }
                this.bDisposed = true;
            }
        }

        #endregion

        #region Attributes
        public string Id
        {
            get
            {
                return this.sId;
            }
            set
            {
                this.sId = value;
            }
        }
        /// <summary>
        /// For example, an item built with the parameterless constructor has empty display text, so
        /// Text returns Name.
        /// </summary>
        public string Text
        {
            get
            {
                if (sAppendToText.Length ==0) return Name;
                return sAppendToText;
            }
        }
        #endregion

        public override string ToString()
        {
            return Name;
        }



        /// <summary>
        /// Copies field by field. oTag is assigned by reference, so both items then share one tag
        /// object, and disposing either item disposes that tag.
        /// </summary>
        public void CopyOf(_ST_BralaFenItem _stItem)
        {
            bComplete = _stItem.bComplete;
            Color = _stItem.Color;
            sId = _stItem.sId;

            _iGroupPriority = _stItem._iGroupPriority;
            _iPriority = _stItem._iPriority;

            oTag = _stItem.oTag;

            sAppendToText = _stItem.sAppendToText;
            Name = _stItem.Name;
        }

        /// <summary>
        /// Creates an empty item and fills it through CopyOf, so the clone shares the source's tag
        /// object.
        /// </summary>
        public _ST_BralaFenItem Clone()
        {
            var _stTemp = new _ST_BralaFenItem();
            _stTemp.CopyOf(this);

            return _stTemp;
        }
    }


}
