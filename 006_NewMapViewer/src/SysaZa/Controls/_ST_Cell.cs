/*
 * Describes one grid cell's display state: text, sort keys, tooltip, colors, fill percent, blink
 * flag, data type and two images. Equals compares content and sort fields plus the primary image
 * id, while CheckVisualEquals compares only what affects drawing, including both image ids and the
 * selected fore color. CheckVisualEquals records its result in a flag that IsNeedUpdate reports
 * until seStateUpdated clears it. The cell owns its two _ST_Image instances: Dispose disposes
 * them, and CopyOf fills them through _ST_Image.CopyOf, which gives each cell its own cloned
 * bitmaps.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SysaZa.Controls
{
    public class _ST_Cell : IDisposable
    {
        bool bDisposed = false;

        /// <summary>
        /// dtLastUpdate is stamped only when DataType changes and dtLastPaint only by SetPaintTime;
        /// both start at DateTime.MinValue, and neither takes part in either equality check.
        /// </summary>
        DateTime dtLastUpdate = DateTime.MinValue;
        DateTime dtLastPaint = DateTime.MinValue;
        _ST_Image stImage = new _ST_Image();
        _ST_Image stImageAlt = new _ST_Image();
        public long iSortValue = 0;
        public string sText = "";
        public string sTextForSort = "";
        public string sToolTip = "";
        /// <summary>
        /// Percent of the cell to fill, 100 by default; the four-color constructor is the only
        /// constructor that sets it.
        /// </summary>
        public int iFillProcent = 100;
        public Color backColor = Color.White;
        public Color backColorAlt = Color.White;
        public Color foreColor = Color.Black;
        public Color foreColorSelected = Color.White;
        public TextFormatFlags tfFlag = TextFormatFlags.VerticalCenter;
        _ET_CellDataType etType = default(_ET_CellDataType);
        public bool bBlink = false;
        int iWeight = 0;
        /// <summary>
        /// Set by CheckVisualEquals to true when the compared cell looks different, cleared by
        /// seStateUpdated, and copied by CopyOf.
        /// </summary>
        bool bNeedInvalidate = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The bDisposed guard makes repeated Dispose calls do nothing, so each owned image is
        /// disposed at most once through this cell.
        /// </summary>
        private void Dispose(bool _bDisposing)
        {
            if (!bDisposed)
            {
                if (_bDisposing)
                {
                    stImage.Dispose();
                    stImageAlt.Dispose();
                }

                bDisposed = true;
            }
        }

        public _ST_Cell()
        {
        }

        public _ST_Cell(string _sText)
        {
            sText = _sText;
        }

        public _ST_Cell(Color _backColor)
        {
            backColor = _backColor;
        }

        public _ST_Cell(Color _backColor, Color _foreColor)
        {
            backColor = _backColor;
            foreColor = _foreColor;
        }

        public _ST_Cell(Color _backColor, Color _backColorAlt, Color _foreColor, int _iFillProcent)
        {
            backColor = _backColor;
            backColorAlt = _backColorAlt;
            foreColor = _foreColor;
            iFillProcent = _iFillProcent;
        }

        /// <summary>
        /// Images are copied through _ST_Image.CopyOf rather than by reference, so after the copy
        /// each cell holds its own image clones and disposing one cell leaves the other's images
        /// intact.
        /// </summary>
        public void CopyOf(_ST_Cell _stCell)
        {
            backColor = _stCell.backColor;
            backColorAlt = _stCell.backColorAlt;
            bBlink = _stCell.bBlink;
            dtLastPaint = _stCell.dtLastPaint;
            dtLastUpdate = _stCell.dtLastUpdate;
            etType = _stCell.etType;
            foreColor = _stCell.foreColor;
            foreColorSelected = _stCell.foreColorSelected;
            iFillProcent = _stCell.iFillProcent;
            iSortValue = _stCell.iSortValue;
            iWeight = _stCell.iWeight;
            sText = _stCell.sText;
            sTextForSort = _stCell.sTextForSort;
            stImage.CopyOf(_stCell.stImage);
            stImageAlt.CopyOf(_stCell.stImageAlt);
            sToolTip = _stCell.sToolTip;
            tfFlag = _stCell.tfFlag;
            bNeedInvalidate = _stCell.bNeedInvalidate;
        }

        public _ST_Cell Clone()
        {
            _ST_Cell stCell = new _ST_Cell();
            stCell.CopyOf(this);

            return stCell;
        }

        /// <summary>
        /// Falls back to the tooltip when the text is empty; the implicit conversion to string uses
        /// this result.
        /// </summary>
        public override string ToString()
        {
            if (sText.Length == 0)
            {
                return sToolTip;
            }
            else
            {
                return sText;
            }
        }

        /// <summary>
        /// Reference identity is checked first, then nulls, and only two non-null distinct objects
        /// reach Equals.
        /// </summary>
        public static bool operator ==(_ST_Cell _obj1, _ST_Cell _obj2)
        {
            if ((object)_obj1 == (object)_obj2)
            {
                return true;
            }

            if ((object)_obj1 == null && (object)_obj2 == null)
            {
                return true;
            }

            if ((object)_obj1 == null || (object)_obj2 == null)
            {
                return false;
            }

            return _obj1.Equals(_obj2);
        }

        public static bool operator !=(_ST_Cell _obj1, _ST_Cell _obj2)
        {
            return !(_obj1 == _obj2);
        }

        /// <summary>
        /// The exact type check means an instance of a derived class never equals a _ST_Cell. Only
        /// the primary image id is compared here, not ImageAlt, foreColorSelected, tfFlag, the
        /// timestamps or the need-update flag.
        /// </summary>
        public override bool Equals(object _obj)
        {
            if (_obj == null) { return false; }
            if (_obj.GetType() != typeof(_ST_Cell)) { return false; }

            bool bEqual = Image.Id == ((_ST_Cell)_obj).Image.Id;

            bEqual = bEqual && etType == ((_ST_Cell)_obj).etType && backColor == ((_ST_Cell)_obj).backColor &&
                backColorAlt == ((_ST_Cell)_obj).backColorAlt && foreColor == ((_ST_Cell)_obj).foreColor && iFillProcent == ((_ST_Cell)_obj).iFillProcent &&
                iSortValue == ((_ST_Cell)_obj).iSortValue && sText == ((_ST_Cell)_obj).sText && sTextForSort == ((_ST_Cell)_obj).sTextForSort &&
                bBlink == ((_ST_Cell)_obj).bBlink && iWeight == ((_ST_Cell)_obj).iWeight && sToolTip == ((_ST_Cell)_obj).sToolTip;

            return bEqual;
        }

        /// <summary>
        /// Unlike Equals, this includes the ImageAlt id and foreColorSelected but skips iSortValue,
        /// sTextForSort and iWeight. A null argument or one of another type returns false without
        /// touching the need-update flag.
        /// </summary>
        public bool CheckVisualEquals(object _stCell)
        {
            if (_stCell == null) { return false; }
            if (_stCell.GetType() != typeof(_ST_Cell)) { return false; }

            bool bEqual = Image.Id == ((_ST_Cell)_stCell).Image.Id;
            bEqual &= ImageAlt.Id == ((_ST_Cell)_stCell).ImageAlt.Id;
            bEqual &= etType == ((_ST_Cell)_stCell).etType && backColor == ((_ST_Cell)_stCell).backColor &&
                backColorAlt == ((_ST_Cell)_stCell).backColorAlt && bBlink == ((_ST_Cell)_stCell).bBlink && foreColor == ((_ST_Cell)_stCell).foreColor && foreColorSelected == ((_ST_Cell)_stCell).foreColorSelected &&
                iFillProcent == ((_ST_Cell)_stCell).iFillProcent &&
                sText == ((_ST_Cell)_stCell).sText  && sToolTip == ((_ST_Cell)_stCell).sToolTip;

            // Two cells that differ only in iSortValue compare as visually equal, so the flag
            // becomes false; a different backColor makes it true.
            bNeedInvalidate = !bEqual;

            return bEqual;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// A null cell throws NullReferenceException here, because ToString is called on it.
        /// </summary>
        public static implicit operator string(_ST_Cell _stCell)
        {
            return _stCell.ToString();
        }

        public static explicit operator _ST_Cell(string _sText)
        {
            return new _ST_Cell(_sText);
        }

        public void seStateUpdated()
        {
            bNeedInvalidate = false;
        }

        /// <summary>
        /// An empty sort text falls back to the display text: sText "10" with sTextForSort "" gives
        /// "10", and sTextForSort "0010" gives "0010".
        /// </summary>
        public string TextForSort
        {
            get
            {
                if (sTextForSort.Length > 0)
                {
                    return sTextForSort;
                }
                else
                {
                    return sText;
                }
            }
        }

        public bool IsNeedUpdate
        {
            get
            {
                return bNeedInvalidate;
            }
        }

        public _ET_CellDataType DataType
        {
            get
            {
                return etType;
            }
            // Only a real change stamps dtLastUpdate; the setter does not set the need-update
            // flag, which only CheckVisualEquals sets.
            set
            {
                if (etType != value)
                {
                    ChangeUpdateFlag();

                    etType = value;
                }
            }
        }

        /// <summary>
        /// Returns the owned instance itself, so callers change the image in place rather than
        /// replacing it.
        /// </summary>
        public _ST_Image Image
        {
            get
            {
                return stImage;
            }
        }

        public _ST_Image ImageAlt
        {
            get
            {
                return stImageAlt;
            }
        }

        public void SetPaintTime()
        {
            dtLastPaint = DateTime.Now;
        }

        private void ChangeUpdateFlag()
        {
            dtLastUpdate = DateTime.Now;
        }
    }
}
