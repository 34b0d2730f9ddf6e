/*
 * Modal dialog that shows an order description and asks for a bonus sum; the caller checks whether
 * the result is Yes, then reads BonusSum, which parses the text box on each read.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace CYVADEX.Forms
{
    public partial class FormClientBonusOrderHands : Form
    {
        public FormClientBonusOrderHands(string _sOrderInfo)
        {
            InitializeComponent();

            // Appends to the caption loaded from resources rather than replacing it.
            label_OrderInfo.Text += ": " + _sOrderInfo;

            Init();
        }

        private void Init()
        {
            // Puts focus on the input so the user can type the sum right away.
            textBox_BonusSum.Select();
        }

        public int BonusSum
        {
            get 
            {
                try
                {
                    return Convert.ToInt32(textBox_BonusSum.Text);
                }
                catch
                {
                    // Empty, non-numeric or out-of-range text such as "12a" gives 0 instead of an
                    // exception.
                    return 0;
                }
            }
        }

        private void FormClientBonusOrderHands_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) // При нажатии кнопки [ESC]
            {
                // Setting DialogResult closes the modal dialog.
                DialogResult = DialogResult.Cancel;
            }
        }
    }
}
