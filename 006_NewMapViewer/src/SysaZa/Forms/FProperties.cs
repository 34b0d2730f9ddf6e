/*
 * A dialog edits four flags of a shared CConfigMap. The constructor loads the flags into check
 * boxes. OK writes them back into the same object, saves it with WriteConfigInReg, raises
 * OnChangeParams, and closes. Cancel only closes, leaving the object unchanged.
 */
using System;
using System.Windows.Forms;
using SysaZa.Map.MapParams;

namespace SysaZa.Forms
{
    /// <summary>
    /// Set Params
    /// </summary>
    public partial class FProperties : Form
    {
        /// <summary>
        /// Делегат смена параметров ЕСТ
        /// </summary>
        public delegate void OnChangeParamsHandle();

        /// <summary>
        /// Текущие параметры
        /// </summary>
        private CConfigMap pLoadedConfig;

        /// <summary>
        /// Смена параметров ЕСТ
        /// </summary>
        public event OnChangeParamsHandle OnChangeParams;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="_pLoadedConfig"></param>
        public FProperties(CConfigMap _pLoadedConfig)
        {
            // The button images are set after InitializeComponent has created the buttons.
            InitializeComponent();
            //Props
            this.ucRound3DCancel.BackgroundImage = global::SysaZa.Properties.Resources.button_cancel;
            this.ucButton3DOK.BackgroundImage = global::SysaZa.Properties.Resources.button_ok;

            // The object is kept by reference, so OK changes the caller's instance in place.
            pLoadedConfig=_pLoadedConfig;
            cB_SmothingLines.Checked = pLoadedConfig.IsSmothingMode;
            cB_DrawMapMoving.Checked = pLoadedConfig.IsDrawMapInMoving;
            cB_AutoRefreshVersions.Checked= pLoadedConfig.IsAutoRefreshAll;
            this.FixedScale.Checked = pLoadedConfig.FixedScale;
        }

        /// <summary>
        /// ОК
        /// </summary>
        private void ucButton3DOK_Click(object sender, EventArgs e)
        {
            // The config is changed and saved only when OnChangeParams has a subscriber; otherwise
            // OK just closes the form.
            if (OnChangeParams != null)
            {
                pLoadedConfig.IsSmothingMode = cB_SmothingLines.Checked;
            
                pLoadedConfig.IsDrawMapInMoving = cB_DrawMapMoving.Checked;
                pLoadedConfig.IsAutoRefreshAll = cB_AutoRefreshVersions.Checked;
                pLoadedConfig.FixedScale = FixedScale.Checked;
                // The config is saved before subscribers are notified.
                pLoadedConfig.WriteConfigInReg();
                OnChangeParams();
            }
            //CloseForm
            this.Close();
        }

        /// <summary>
        /// Отмена
        /// </summary>
        private void ucRound3DCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ucButton3DOK_Load(object sender, EventArgs e)
        {

        }
    }
}
