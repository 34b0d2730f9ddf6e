using System.Windows.Controls;

namespace wpf_project.gui.Views
{
    /// <summary>
    /// The dictionary editor: filters, toolbar, grid and the properties panel of the current row.
    /// </summary>
    public partial class DictionaryEditorView : UserControl
    {
        public DictionaryEditorView()
        {
            InitializeComponent();
        }
    }
}
