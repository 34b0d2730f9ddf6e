/*
 * Attached property that fills in placeholder text only inside the visual designer. Setting
 * DesignTime.Text on a TextBox or TextBlock copies the value into that element's Text while the
 * designer is running. At run time it changes nothing, so real bindings on Text stay in effect.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace wpf_project.core.utils
{
    /// <summary>
    /// Шаблон для вывода текстовых сообщений в дизайнер
    /// В XAML:
    /// xmlns:core="clr-namespace:wpf_project.core.utils"
    /// core:DesignTime.Text="Текст который будет выводиться в дизайнер"
    /// </summary>
    /// <example>
    ///   <TextBlock Text="{Binding CaptionJournal}" core:DesignTime.Text="Журнал событий" />
    /// 
    /// </example>
    public static class DesignTime
    {
        #region The Text Dependency Property
        /// <summary>
        /// The default value is the empty string. TextPropertyChanged runs on each later change, so
        /// an element without the attribute is never touched.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.RegisterAttached("Text", typeof(string), typeof(DesignTime),
            new PropertyMetadata(string.Empty, TextPropertyChanged));

        /// <summary>
        /// These attributes list the property in the designer's property grid under Common
        /// Properties.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Category("Common Properties")]
        [Description("Gets or sets the Design-Time Text property")]
        public static string GetText(FrameworkElement textBox)
        {
            return (string)textBox.GetValue(TextProperty);
        }

        public static void SetText(FrameworkElement textBox, string value)
        {
            textBox.SetValue(TextProperty, value);
        }

        /// <summary>
        /// Only TextBox and TextBlock are handled. On any other element the value is stored but
        /// nothing is shown, and a null new value leaves the current text as it is.
        /// </summary>
        private static void TextPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            //Нас интересует только DesignMode
            if (!DesignerProperties.GetIsInDesignMode(o))
                return;

            TextBox textBox = o as TextBox;
            if (textBox != null)
            {
                if (e.NewValue != null)
                {
                    string input = e.NewValue.ToString();
                    textBox.Text = input;
                }
            }

            TextBlock textBlock = o as TextBlock;
            if (textBlock != null)
            {
                if (e.NewValue != null)
                {
                    string input = e.NewValue.ToString();
                    textBlock.Text = input;
                }
            }
        }
        #endregion
    }
}
