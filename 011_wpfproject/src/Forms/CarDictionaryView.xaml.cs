/*
 * Code-behind for the car list window. It makes a CarDictionaryViewModel the DataContext and turns
 * clicks on column header text into sort keys on the default collection view of lvCars. Each of
 * the five header handlers passes a fixed property name to AddSortDescription. That method either
 * flips the direction of an existing key in place or appends a new key. Clicks on several headers
 * therefore build a multi-key sort, and the button handler removes every key.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using wpf_project.ViewModels;

namespace wpf_project.Forms
{
    /// <summary>
    /// Interaction logic for CarDictionaryView.xaml
    /// </summary>
    public partial class CarDictionaryView : Window
    {
        CarDictionaryViewModel _viewModel = null;

        public CarDictionaryView()
        {
            InitializeComponent();

            _viewModel = new CarDictionaryViewModel();
            base.DataContext = _viewModel;
        }

        private void TextBlock_PreviewMouseDown_1(object sender, MouseButtonEventArgs e)
        {
            AddSortDescription("Id");
        }

        private void TextBlock_PreviewMouseDown_2(object sender, MouseButtonEventArgs e)
        {
            AddSortDescription("Regnum");
        }

        private void TextBlock_PreviewMouseDown_3(object sender, MouseButtonEventArgs e)
        {
            AddSortDescription("Name");
        }

        private void TextBlock_PreviewMouseDown_4(object sender, MouseButtonEventArgs e)
        {
            AddSortDescription("Model");
        }

        private void TextBlock_PreviewMouseDown_5(object sender, MouseButtonEventArgs e)
        {
            AddSortDescription("Color");
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            ClearSortDescriptions();
        }

        /// <summary>
        /// Добавляет столбец для сортировки
        /// </summary>
        /// <param name="field"> Имя столбца </param>
        public void AddSortDescription(string field)
        {
            try
            {
                // The sort keys are set on the default view shared by the ItemsSource, so every
                // control bound to that same source shows the same order. A null ItemsSource or a
                // view that is not a CollectionView raises an exception here, which the catch
                // below reports.
                CollectionView view = (CollectionView)CollectionViewSource.GetDefaultView(lvCars.ItemsSource);
                bool fieldFound = false;

                // Ищем столбец
                for (int i = 0; i < view.SortDescriptions.Count; i++)
                {
                    // Removing the key and inserting its replacement at the same index keeps the
                    // column's priority. For example, keys [Name asc, Color desc] followed by a
                    // click on Name give [Name desc, Color desc].
                    if (view.SortDescriptions[i].PropertyName == field)
                    {
                        fieldFound = true;
                        if (view.SortDescriptions[i].Direction == ListSortDirection.Ascending)
                        {
                            // Если была сортировка по возрастанию => меняем на убывание
                            view.SortDescriptions.RemoveAt(i);
                            if (view.SortDescriptions.Count == 0)
                                view.SortDescriptions.Add(
                                    new SortDescription(field, ListSortDirection.Descending)
                                );
                            else
                                view.SortDescriptions.Insert(i,
                                    new SortDescription(field, ListSortDirection.Descending)
                                );
                        }
                        else
                        {
                            // если была сортировка по убыванию, то меняем на возрастание
                            SortDescription sd = new SortDescription(field, ListSortDirection.Ascending);
                            view.SortDescriptions.RemoveAt(i);
                            if (view.SortDescriptions.Count == 0)
                                view.SortDescriptions.Add(sd);
                            else
                                view.SortDescriptions.Insert(i, sd);
                        }
                    }
                }

                // A column that is not yet sorted starts as descending and becomes the
                // lowest-priority key. A second click on it switches it to ascending.
                if (!fieldFound)
                {
                    // Если не нашли => добавляем столбец в конец списка
                    view.SortDescriptions.Add(
                        new SortDescription(field, ListSortDirection.Descending)
                    );
                }
            }
            catch (Exception Ex)
            {
                // Any failure is shown in a message box, so it does not propagate out of the mouse
                // handler.
                System.Windows.MessageBox.Show(Ex.Message);
            }
        }

        /// <summary>
        /// Очищает список столбцов для сортировки
        /// </summary>
        public void ClearSortDescriptions()
        {
            // After the keys are cleared, the view shows the items in their source order.
            CollectionView view = (CollectionView)CollectionViewSource.GetDefaultView(lvCars.ItemsSource);
            view.SortDescriptions.Clear();
        }

    }
}
