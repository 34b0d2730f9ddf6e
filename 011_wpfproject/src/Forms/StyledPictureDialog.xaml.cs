using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using wpf_project.Controls;
using wpf_project.ViewModels;

namespace wpf_project.Forms
{
    /// <summary>
    /// Interaction logic for StyledPictureDialog.xaml
    /// </summary>
    public partial class StyledPictureDialog : Window
    {
        /// <summary>
        /// Желаемое соотношение сторон
        /// </summary>
        public double WidthToHeight
        {
            // This is width divided by height of the crop area, so 4:3 is about 1.333.
            get;
            set;
        }

        /// <summary>
        /// Объект адорнера обрезки изображения
        /// </summary>
        private CroppingAdorner _clp;


        /// <summary>
        /// Holds the adorner fill taken right after SetClipColor, which is the translucent black
        /// brush.
        /// </summary>
        private Brush _brOriginal;


        /// <summary>
        /// This is the element that currently carries the crop adorner. It stays null until
        /// cropping is first switched on.
        /// </summary>
        private FrameworkElement _felCur = null;


        /// <summary>
        /// Passed to the adorner. Only the constructors that take a ratio set it to true.
        /// </summary>
        bool _ProportionsFixed = false;

        public StyledPictureDialog()
        {
            InitializeComponent();

            _ProportionsFixed = false;
            // The ratio of 1 still reaches the adorner, but with ProportionsFixed false.
            WidthToHeight = 1;

            // выбирается файл с новой картинкой
            System.Windows.Forms.OpenFileDialog OpenF = new System.Windows.Forms.OpenFileDialog();
            OpenF.Filter = "Image files|*.jpg;*.jpeg;*.png|All files|*.*";
            OpenF.FilterIndex = 1;
            OpenF.CheckFileExists = true;
            OpenF.RestoreDirectory = true;
            OpenF.Multiselect = false;
            // If the file dialog is cancelled, CurrentImage stays null and no DataContext is set.
            // The rotate handlers and the crop in Accept do nothing when no image is present.
            if (OpenF.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                CurrentImage = new CarPhotoViewModel(OpenF.FileName);
                this.DataContext = CurrentImage;
            }
        }

        /// <summary>
        /// Конструктор с выбором файла для картинки и фиксированным соотношением сторон обрезки.
        /// </summary>
        /// <param name="WidthToHeight"> Ширина / Высота области обрезки</param>

        public StyledPictureDialog(double WidthToHeight)
        {
            InitializeComponent();

            _ProportionsFixed = true;

            this.WidthToHeight = WidthToHeight;

            // выбирается файл с новой картинкой
            System.Windows.Forms.OpenFileDialog OpenF = new System.Windows.Forms.OpenFileDialog();
            OpenF.Filter = "Image files|*.jpg;*.jpeg;*.png|All files|*.*";
            OpenF.FilterIndex = 1;
            OpenF.CheckFileExists = true;
            OpenF.RestoreDirectory = true;
            OpenF.Multiselect = false;
            if (OpenF.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                CurrentImage = new CarPhotoViewModel(OpenF.FileName);
                this.DataContext = CurrentImage;
            }
        }

        /// <summary>
        /// Takes a photo that is already loaded, so no file dialog is shown.
        /// </summary>
        public StyledPictureDialog(double WidthToHeight, CarPhotoViewModel viewModel)
        {
            InitializeComponent();

            _ProportionsFixed = true;

            this.WidthToHeight = WidthToHeight;

            CurrentImage = viewModel;
            this.DataContext = viewModel;
        }

        /// <summary>
        /// True while crop mode is on. Accept applies the crop only in this state.
        /// </summary>
        bool Crop = false;

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Свойство для связывания с объектом содержащим Bitmap картинку
        /// </summary>
        public CarPhotoViewModel CurrentImage
        {
            get;
            set;
        }

        /// <summary>
        /// Сохраняет картинку в выбранный файл и закрывает окно.
        /// Если выбор файла отменён, окно остаётся открытым
        /// </summary>
        ///
        private void Save_PreviewMouseDown_1(object sender, MouseButtonEventArgs e)
        {
            if (CurrentImage != null)
            {
                // выбирается файл для сохранения картинки
                System.Windows.Forms.SaveFileDialog SaveF = new System.Windows.Forms.SaveFileDialog();

                SaveF.Filter = "Image files|*.jpg;*.jpeg|All files|*.*";
                SaveF.FilterIndex = 1;
                SaveF.RestoreDirectory = true;

                // Cancelling here keeps the window open. Otherwise the window closes without
                // setting DialogResult, so ShowDialog returns false.
                if (SaveF.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;

                // OpenFile creates the chosen file, or truncates it if it exists, before the
                // write.
                Stream stream = SaveF.OpenFile();

                // On a write error the message is shown, the stream is still closed and the
                // window stays open.
                try
                {
                    byte[] arrImage = CurrentImage.ToArray();
                    stream.Write(arrImage, 0, arrImage.Length);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
                finally
                {
                    stream.Close();
                }
            }
            this.Close();
        }

        /// <summary>
        /// Поворачивает изображение на 90 градусов против часовой стрелки
        /// </summary>
        ///
        private void RotateLeft_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // 270 is three quarter turns clockwise, which equals one quarter turn
            // counter-clockwise.
            if (CurrentImage == null)
                return;
            CurrentImage.RotateDown(270);
        }

        /// <summary>
        /// Поворачивает изображение на 90 градусов по часовой стрелке
        /// </summary>
        ///
        private void RotateRight_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (CurrentImage == null)
                return;
            CurrentImage.RotateDown(90);
        }

        /// <summary>
        /// Обработчик нажатия кнопки обрезки
        /// Включает или выключает режим обрезки
        /// </summary>

        private void CropOk_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Each press toggles crop mode. A border thickness of 3 marks the mode as on, and 0
            // marks it as off.
            Crop = !Crop;

            if (Crop)
            {
                btnCrop.BorderThickness = new System.Windows.Thickness(3);
                // With no originalImage, crop mode is flagged on but no adorner is attached.
                if (originalImage != null)
                {
                    AddCropToElement(originalImage);
                    _brOriginal = _clp.Fill;
                }

            }
            else
            {
                btnCrop.BorderThickness = new System.Windows.Thickness(0);
                RemoveCropFromCur();
            }

        }

        /// <summary>
        /// При нажатии применяется обрезка (если включена), окно закрывается и возвращается результат true
        /// </summary>

        private void Accept_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Crop && CurrentImage != null)
            {
                // The cropped result replaces the photo. The adorner is removed before
                // DialogResult is set, because setting DialogResult closes the window.
                CurrentImage.WpfPhoto = _clp.BpsCrop();
                RemoveCropFromCur();

                Crop = false;
            }

            this.DialogResult = true;
        }


        /// <summary>
        /// Убирает адорнер обрезки с текущего объекта
        /// </summary>
        ///
        private void RemoveCropFromCur()
        {
            AdornerLayer layerCur = AdornerLayer.GetAdornerLayer(_felCur);
            layerCur.Remove(_clp);
        }

        /// <summary>
        /// Устанавливает форматы, подключает адорнер обрезки и обработчик обрезки (сообщений)
        /// к переданному UIElement'у
        /// </summary>

        private void AddCropToElement(FrameworkElement fel)
        {
            // Only one crop adorner is kept, so any earlier one is removed from its element first.
            if (_felCur != null)
            {
                RemoveCropFromCur();
            }

            // The initial crop area is the central 60% of the element. For example, 500x400 gives
            // a 300x240 box at (100, 80). It reads ActualWidth and ActualHeight, so the element
            // must already be laid out.
            Rect inside = new Rect(fel.ActualWidth * 0.2,
                fel.ActualHeight * 0.2,
                fel.ActualWidth * 0.6,
                fel.ActualHeight * 0.6);

            AdornerLayer layer = AdornerLayer.GetAdornerLayer(fel);

            _clp = new CroppingAdorner(fel, inside);
            layer.Add(_clp);

            // The handler is attached after the adorner is added, and the fill and proportions are
            // set last.
            _clp.CropChanged += new RoutedEventHandler(CropChanged);

            _felCur = fel;

            SetClipColor();

            _clp.ProportionsFixed = _ProportionsFixed;

            _clp.Proportions = WidthToHeight;
        }

        /// <summary>
        /// Задаёт у адорнера обрезки свойство .Fill
        /// </summary>
        private void SetClipColor()
        {
            if (_clp != null)
            {
                Color clpcol = Colors.Black;
                // An alpha of 110 out of 255 makes the black fill about 43% opaque.
                clpcol.A = 110;
                _clp.Fill = new SolidColorBrush(clpcol);
            }
        }


        /// <summary>
        /// Обработчик изменения обрезки (сообщения)
        /// </summary>
        private void CropChanged(object sender, RoutedEventArgs rea)
        {
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }

    }


}
