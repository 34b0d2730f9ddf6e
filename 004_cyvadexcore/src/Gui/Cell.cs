using System;
using System.Drawing;
using System.Windows.Forms;
using cyvadex.core.Enums;

namespace cyvadex.core.Gui
{
    /// <summary>
    /// An image shown in a grid cell; the Id names the picture, so two images with the same Id
    /// look the same.
    /// </summary>
    public class CellImage
    {
        public string Id { get; set; } = "";

        public Image Image { get; set; }

        public int Width => Image == null ? 0 : Image.Width;

        public int Height => Image == null ? 0 : Image.Height;

        public CellImage() { }

        public CellImage(Image _image, string _sId)
        {
            Image = _image;
            Id = _sId;
        }
    }

    /// <summary>
    /// What one grid cell shows: text, images, colours, tooltip and the value it sorts by. The
    /// lists keep a cell in the grid and copy a new one over it only when it looks different.
    /// </summary>
    public class Cell : IDisposable
    {
        public EnumCellDataType DataType = EnumCellDataType.None;
        public string sText = "";
        public string sTextForSort = "";
        public string sToolTip = "";
        public long iSortValue;
        public CellImage Image;
        public CellImage ImageAlt;
        // images drawn after the text (order source, spam, rating)
        public CellImage Image2;
        public CellImage Image3;
        // part of the cell's width filled with its colour (a countdown), 0..100
        public int iFillProcent;
        public bool bBlink;
        public Color backColor = Color.Empty;
        public Color backColorAlt = Color.Empty;
        // the lists draw the text in these colours as they stand (Empty would be invisible)
        public Color foreColor = Color.Black;
        public Color foreColorSelected = Color.Black;
        public TextFormatFlags tfFlag = TextFormatFlags.Left | TextFormatFlags.VerticalCenter;

        /// <summary>
        /// True when the other cell shows the same: same type, texts, images (by Id), colours,
        /// fill, blinking and sort value.
        /// </summary>
        public bool CheckVisualEquals(object _obj)
        {
            var st = _obj as Cell;
            if (st == null) return false;
            return DataType == st.DataType && sText == st.sText && sTextForSort == st.sTextForSort && sToolTip == st.sToolTip
                && iSortValue == st.iSortValue && ImageId(Image) == ImageId(st.Image) && ImageId(ImageAlt) == ImageId(st.ImageAlt)
                && ImageId(Image2) == ImageId(st.Image2) && ImageId(Image3) == ImageId(st.Image3) && iFillProcent == st.iFillProcent
                && bBlink == st.bBlink && backColor == st.backColor && backColorAlt == st.backColorAlt && foreColor == st.foreColor
                && foreColorSelected == st.foreColorSelected && tfFlag == st.tfFlag;
        }

        private static string ImageId(CellImage _image)
        {
            return _image == null ? null : _image.Id;
        }

        public override bool Equals(object _obj)
        {
            return CheckVisualEquals(_obj);
        }

        public override int GetHashCode()
        {
            return (sText ?? "").GetHashCode() ^ iSortValue.GetHashCode();
        }

        public void CopyOf(Cell _stCell)
        {
            DataType = _stCell.DataType;
            sText = _stCell.sText;
            sTextForSort = _stCell.sTextForSort;
            sToolTip = _stCell.sToolTip;
            iSortValue = _stCell.iSortValue;
            Image = _stCell.Image;
            ImageAlt = _stCell.ImageAlt;
            Image2 = _stCell.Image2;
            Image3 = _stCell.Image3;
            iFillProcent = _stCell.iFillProcent;
            bBlink = _stCell.bBlink;
            backColor = _stCell.backColor;
            backColorAlt = _stCell.backColorAlt;
            foreColor = _stCell.foreColor;
            foreColorSelected = _stCell.foreColorSelected;
            tfFlag = _stCell.tfFlag;
        }

        /// <summary>
        /// The images are shared with other cells and the resources, so they are only let go of.
        /// </summary>
        public void Dispose()
        {
            Image = null;
            ImageAlt = null;
            Image2 = null;
            Image3 = null;
        }

        public override string ToString()
        {
            return sText;
        }
    }
}
