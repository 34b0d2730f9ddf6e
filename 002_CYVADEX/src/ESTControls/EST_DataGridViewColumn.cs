/*
 * Column type whose cells are EST_DataGridViewCell instances. The constructor installs that
 * template and the CellTemplate setter refuses other cell types. EditingControlRxList reads and
 * writes the regex list on the template through the column interface. Disposal releases the
 * template before the base column.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CYVADEX.ESTControls
{
    public class EST_DataGridViewColumn : DataGridViewColumn, CYVADEX.UserControls._I_EST_DataGridViewColumn, IDisposable
    {
        private bool bDisposed = false;

        public EST_DataGridViewColumn()
        {
            this.CellTemplate = new EST_DataGridViewCell();
        }



        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Passes for null or when EST_DataGridViewCell can be assigned to the value's
                // runtime type; a type derived from EST_DataGridViewCell fails this test and
                // throws.
                if ((value != null) &&
                    !value.GetType().IsAssignableFrom(typeof(EST_DataGridViewCell)))
                {
                    throw new InvalidCastException("Must be a EST_DataGridViewCell");
                }
                base.CellTemplate = value;
            }
        }

        public List<CYVADEX._ST_Regex> EditingControlRxList
        {
            get
            {
                // The cast throws if the template is null, for example after disposal, or does not
                // implement the interface.
                return ((CYVADEX.UserControls._I_EST_DataGridViewColumn)CellTemplate).EditingControlRxList;
            }
            set
            {
                ((CYVADEX.UserControls._I_EST_DataGridViewColumn)CellTemplate).EditingControlRxList = value;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected override void Dispose(bool _bDisposing)
        {
            // bDisposed makes repeated calls do nothing; the template is disposed and cleared only
            // when called with true.
            if (!bDisposed)
            {
                if (_bDisposing)
                {
                    if (CellTemplate != null)
                    {
                        CellTemplate.Dispose();
                    }
                    CellTemplate = null;
                }

                bDisposed = true;
                // bDisposed is true at this point, so the base always receives true.
                base.Dispose(bDisposed);
            }
        }
    }
}
