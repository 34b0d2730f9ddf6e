/*
 * Shows a building's address, purpose, floor count and name in stacked, top-docked labels. The
 * address and the name are each wrapped onto at most two labels, using word widths measured in the
 * label's font. The constructor and SetInfo both fill the labels from a CBuildingObject, and
 * SetInfo also resizes the control to fit. Labels that are not needed are shrunk to a height of 1
 * or 0 rather than hidden. SetTextAdress and SetTextName share GetLinesFromText, which splits text
 * on spaces and packs words greedily into lines.
 */
using SelneRio.ObjectImplementation;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SysaZa.Controls.InfoPanels
{
    public partial class ucBuildingInfo : UserControl
    {
        public ucBuildingInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Unlike SetInfo, this does not recompute the control's height, so it keeps the designer
        /// size.
        /// </summary>
        public ucBuildingInfo(CBuildingObject _pBuilding)
        {
            InitializeComponent();

            SetTextAdress(_pBuilding.FullAdressesString);

            l_Purpose.Text = _pBuilding.Purpose == null ? "" : _pBuilding.Purpose;
            if (_pBuilding.NumFloors > 0)
            {
                l_Floors.Text = "Этажность: " + _pBuilding.NumFloors;
                l_Floors.Height = 15;
            }
            else
                l_Floors.Height = 1;


            if(_pBuilding.Name.Trim().Length > 0)
            {
                SetTextName(_pBuilding.Name);

                l_NameLine1.Height = 15;
            }
            else
            {
                l_NameLine1.Height = 1;
                l_NameLine2.Height = 1;
            }
        }

        public void SetInfo(CBuildingObject _pBuilding)
        {
            // A null building clears every label and returns before the height recompute, so the
            // control keeps its previous height.
            if (_pBuilding == null)
            {
                SetTextAdress("");
                l_Purpose.Text = "";
                l_Floors.Text = "";
                l_Floors.Height = 1;
                // An empty name yields no lines, so SetTextName sets both name labels to height 1,
                // and the next two lines lower them to 0.
                SetTextName("");
                l_NameLine1.Height = 0;
                l_NameLine2.Height = 0;
                return;
            }

            SetTextAdress(_pBuilding.FullAdressesString);

            l_Purpose.Text = _pBuilding.Purpose == null ? "" : _pBuilding.Purpose;
            if (_pBuilding.NumFloors > 0)
            {
                l_Floors.Text = "Этажность: " + _pBuilding.NumFloors;
                l_Floors.Height = 15;
            }
            else
            {
                l_Floors.Text = "";
                l_Floors.Height = 1;
            }

            if (_pBuilding.Name.Trim().Length > 0)
            {
                SetTextName(_pBuilding.Name);
                l_NameLine1.Height = 15;
            }
            else
            {
                l_NameLine1.Height = 0;
                l_NameLine2.Height = 0;
            }

            // l_Purpose's height is never changed, so it stays at its designer value of 18. For
            // example, a one-line address with floors, a one-line name and purpose gives
            // 15+1+15+15+1+18 = 65, plus 5 for a Fixed3D border.
            int newHeight = l_AdressLine1.Height + l_AdressLine2.Height + l_Floors.Height + l_NameLine1.Height + l_NameLine2.Height + l_Purpose.Height;
            if (this.BorderStyle == BorderStyle.Fixed3D)
                newHeight += 5;

            this.Height = newHeight;
        }

        void SetTextAdress(string _sText)
        {
            // The labels are docked to the top, so Left is 0; with the designer width of 244, the
            // address wraps at 224 pixels.
            string[] lines = GetLinesFromText(_sText, l_AdressLine1, Width - l_AdressLine1.Left-20);
            if (lines.Length == 1)
            {
                // A single line keeps the original, untrimmed text.
                l_AdressLine1.Text = _sText;
                l_AdressLine1.Height = 15;
                l_AdressLine2.Height = 1;
            }
            else if (lines.Length > 1)
            {
                l_AdressLine1.Text = lines[0].Trim();
                // Because words are rejoined with single spaces, lines[0] matches the start of the
                // original text, so the rest goes to the second label. Any third or later line
                // also lands there.
                l_AdressLine2.Text = _sText.Remove(0, lines[0].Length).Trim();
                l_AdressLine1.Height = 15;
                l_AdressLine2.Height = 15;
            }
            else
            {
                l_AdressLine1.Text = "";
                l_AdressLine2.Text = "";
                l_AdressLine1.Height = 1;
                l_AdressLine2.Height = 1;
            }
        }

        void SetTextName(string _sText)
        {
            // Names use the full width, with no 20-pixel margin.
            string[] lines = GetLinesFromText(_sText, l_NameLine1, Width - l_NameLine1.Left);
            if (lines.Length == 1)
            {
                l_NameLine1.Text = _sText;
                l_NameLine2.Height = 1;
                l_NameLine1.Height = 15;
            }
            else if (lines.Length > 1)
            {
                l_NameLine1.Text = lines[0].Trim();
                l_NameLine2.Text = _sText.Remove(0, lines[0].Length).Trim();
                l_NameLine1.Height = 15;
                l_NameLine2.Height = 15;
            }
            else
            {
                l_NameLine1.Text = "";
                l_NameLine2.Text = "";
                l_NameLine1.Height = 1;
                l_NameLine2.Height = 1;
            }
        }

        string[] GetLinesFromText(string _sText, Control _pControl, int _iWidth)
        {
            string sText = _sText;

            List<string> lines = new List<string>();
            // StringSplitOptions.None keeps empty entries, so consecutive spaces still add
            // measured space widths. An empty string becomes one empty word.
            string[] words = sText.Split(new String[] { " " }, StringSplitOptions.None);
            if (words.Length < 1)
                return new string[0];
            float fCurrWidth = 0;
            Graphics gr = _pControl.CreateGraphics();
            string sCurrStr = "";
            for (int i = 0; i < words.Length; i++)
            {
                SizeF size = gr.MeasureString(words[i] + " ", _pControl.Font);
                // If the first word alone is wider than the limit, an empty string is added as the
                // first line.
                if (fCurrWidth + size.Width > _iWidth)
                {
                    lines.Add(sCurrStr);
                    sCurrStr = words[i] + " ";
                    fCurrWidth = size.Width;
                }
                else
                {
                    fCurrWidth += size.Width;
                    sCurrStr += words[i] + " ";
                }
            }
            // A lone " " left by an empty word is not counted as a line, so empty text returns an
            // empty array.
            if (sCurrStr.Length > 1)
                lines.Add(sCurrStr);

            gr.Dispose();
            return lines.ToArray();
        }
    }
}
