/*
 * Shows a dictionary in a WPF editor view hosted inside this Windows Forms window. The constructor
 * builds the designer layout first. InitWPF then wraps the dictionary in a model, creates the view
 * and its view model, sizes and titles the form from the dictionary, and docks the view in an
 * ElementHost.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using wpf_project.core.mvvm.model;
using wpf_project.core.interfaces;
using wpf_project.gui.ViewModels;
using wpf_project.gui.Views;

namespace CYVADEX.Forms
{
    public partial class FormDictionaryEditor : FormWPF
    {
        DictionaryEditorView view;
        DictionaryEditorViewModel viewModel;
        /// <summary>
        /// Hosts the WPF view; it is created only when a dictionary is given.
        /// </summary>
        ElementHost host;
        /// <summary>
        /// Форма редактора справочника
        /// </summary>
        /// <param name="DictionaryObject">Редактируемый справочник</param>
        public FormDictionaryEditor(DictionaryOfBase DictionaryObject)
        {
            InitializeComponent();
            InitWPF(DictionaryObject);
        }

        /// <summary>
        /// Инициализация WPF
        /// </summary>
        /// <param name="DictionaryObject"></param>
        private void InitWPF(DictionaryOfBase DictionaryObject)
        {
            DictionaryEditorModel dictionaryEditorModel = new DictionaryEditorModel();
            dictionaryEditorModel.DictionaryObject = DictionaryObject;
            // With no dictionary, nothing is hosted and the form keeps its designer size and
            // title.
            if (DictionaryObject != null)
            {
                view = new DictionaryEditorView();
                viewModel = new DictionaryEditorViewModel(dictionaryEditorModel, view);
                // The view binds to the view model through DataContext.
                view.DataContext = viewModel;

                // The size and title come from the view model's dictionary and override the
                // designer values.
                this.Width = viewModel.DictionaryObject.FormWidth;
                this.Height = viewModel.DictionaryObject.FormHeight;
                this.Text = viewModel.DictionaryObject.Title;


                host = new System.Windows.Forms.Integration.ElementHost();
                host.Dock = DockStyle.Fill;
                host.Child = view;
                host.AutoSize = true;
                this.Controls.Add(host);
                host.BringToFront();
            }
        }
        /// <summary>
        /// Загрузка формы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormDictionaryEditor_Load(object sender, EventArgs e)
        {
            // Replaces the designer's tool-window border with a dialog border once the form loads.
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
        }
    }
}
