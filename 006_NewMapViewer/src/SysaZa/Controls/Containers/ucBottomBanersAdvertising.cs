using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SelneRio.Advertising;

namespace SysaZa.Controls.Containers
{
    /// <summary>
    /// Контрол для вывода рекламных баннеров.
    /// </summary>
    public class ucBottomBanersAdvertising : UserControl
    {
        /// <summary>
        /// Each banner box is 180 px wide, and at least 20 px of the width is kept free. The box
        /// count is (Width - 20) / 180, so 600 px gives 3 boxes and 199 px gives none.
        /// </summary>
        private const int I_WIDTH_ONE_IMAGE      = 180;
        private const int I_MIN_SPACE_IMAGES     = 20;
        /// <summary>
        /// Period of the banner change in milliseconds, that is 9 s.
        /// </summary>
        private const int I_INTERVAL_REFRESH_BANERS = 9000;
        
        /// <summary>
        /// Список всех баннеров.
        /// </summary>
        private List<CBaner> pListBaners;

        /// <summary>
        /// Текущий (отображаемый) список баннеров.
        /// </summary>
        private List<PictureBox> pB_ListCurImages;

        /// <summary>
        /// Таймер для смены баннеров (по умолчанию, период смены баннеров - 9 с.).
        /// </summary>
        private Timer pTimerRefreshBaners;

        /// <summary>
        /// Признак того, что InitBaners был вызван без баннеров (контрол свернут до 1 пикселя).
        /// </summary>
        private bool bIsEmptyBaners = false;

        /// <summary>
        /// Компоненты контрола.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Конструктор по умолчанию. После определения контрола, необходимо вызвать InitBaners для инициализации контрола баннерами из БД,
        /// и запуска таймера для смен баннеров.
        /// </summary>
        public ucBottomBanersAdvertising()
        {
            InitializeComponent();

            // Самый минимальный размер контрола.
            this.Height = 1;

            this.DoubleBuffered = true;
            // The handler is attached only after the height is set above, so the constructor calls
            // RefreshImages itself once. With the designer width of 600 this builds three boxes
            // and sets the height back to 40.
            this.Resize += new EventHandler(ucBottomBanersAdvertising_Resize);
            RefreshImages();
        }

        /// <summary>
        /// При ресайзинге контрола, перерисовывает картинки баннеров, с учетом новой ширины.
        /// </summary>
        private void ucBottomBanersAdvertising_Resize(object sender, EventArgs e)
        {
            // RefreshImages changes Height, which can raise Resize and re-enter it. The nested
            // call sees the same width and box count, so it does not keep looping.
            RefreshImages();
        }

        /// <summary>
        /// Инициализировать баннеры и запустить таймер для смены баннеров.
        /// В случае, если баннеров < 1, то таймер запущен не будет (даже если список баннеров задан).
        /// </summary>
        public void InitBaners(List<CBaner> _pListBaners)
        {
            // пересоздание изображений (!!)
            RefreshImages();

            // The list is stored only after RefreshImages, so any banners refilled inside that
            // call still come from the previous list. The RefreshBaners call at the end shows the
            // new one.
            pListBaners = _pListBaners;
            bIsEmptyBaners = pListBaners == null || pListBaners.Count < 1;
            // The previous timer is stopped and released, so repeated calls never leave two timers
            // changing banners.
            if (pTimerRefreshBaners != null)
            {
                pTimerRefreshBaners.Stop();
                pTimerRefreshBaners.Dispose();
            }

            // With no banners the control shrinks to 1 px and every box is emptied. No timer is
            // created, so nothing changes until InitBaners is called again with banners.
            if (pListBaners == null || pListBaners.Count < 1)
            {
                this.Height = 1;

                RefreshBaners();

                // Скрываем все баннеры,
                for (int i = 0; i < pB_ListCurImages.Count; i++)
                {
                    pB_ListCurImages[i].Image = null;
                }

                return;
            }
            else
            {
                pTimerRefreshBaners = new Timer();
                pTimerRefreshBaners.Tick += new EventHandler(pTimerRefreshBaners_Tick);
                pTimerRefreshBaners.Interval = I_INTERVAL_REFRESH_BANERS;

                if (pListBaners == null)
                {
                    this.Height = 1;
                }
                else 
                {
                    if (pListBaners.Count < 1)
                    {
                        this.Height = 1;
                    }
                    else
                    {
                        // Баннеры, по умолчанию, выводим в контрол высотой 40 пикселей.
                        this.Height = 40;

                        // The timer is started only for a non-empty list.
                        pTimerRefreshBaners.Start();
                    }
                }
            }

            // The first set is shown right away instead of after the first 9 s tick.
            RefreshBaners();
        }

        /// <summary>
        /// Делегат для обновления баннеров.
        /// </summary>
        private delegate void RefreshBanersHandle();

        /// <summary>
        /// Срабатывает по тику таймера смены баннеров.
        /// </summary>
        private void pTimerRefreshBaners_Tick(object sender, EventArgs e)
        {
            // Stopping and restarting around the refresh makes the next change come a full 9 s
            // after this tick.
            pTimerRefreshBaners.Stop();
            try
            {
                // BeginInvoke throws when the control has no window handle. The error is only
                // written to the console, and the timer keeps running.
                this.BeginInvoke(new RefreshBanersHandle(RefreshBaners));
            }
            catch (Exception _e)
            {
                Console.WriteLine("SysaZa.Controls.Containers.ucBottomBannersAdvertising::pTimerRefreshBaners_Tick[" + _e.Message + "]");
            }
            pTimerRefreshBaners.Start();
        }

        // Обновить баннеры (баннеры, показавшиеся  в последний раз, более не смогут появиться в текущей итерации).
        private void RefreshBaners()
        {
            // Each box in turn gets a banner chosen at random among those placed the fewest times
            // so far in this call. The counts start at zero on every call. With 5 banners and 3
            // boxes all three differ; with 2 banners and 3 boxes the first two boxes show both
            // banners and the third shows either one.
            if (pListBaners == null || pB_ListCurImages == null)
            {
                return;
            }

            if (pListBaners.Count < 1 || pB_ListCurImages.Count < 1)
            {
                return;
            }

            // Создаем массив и заполняем нулями.
            int[] arrShowedTimes = new int[pListBaners.Count];
            for (int i = 0; i < arrShowedTimes.Length; i++)
            {
                arrShowedTimes[i] = 0;
            }

            // Выполняем для каждой картинки, отображаемой в контроле.
            for (int i = 0; i < pB_ListCurImages.Count; i++)
            {
                // Список с индексами наименее отображаемых баннеров.
                List<_s_PairInt> lstMinUsedIndexes = new List<_s_PairInt>();

                // Определяем индекс, самого непоказывающегося баннера (пара Индекс баннера - количество его показов).
                lstMinUsedIndexes.Add(new _s_PairInt(0, arrShowedTimes[0]));

                // Смотрим до конца всех баннеров и если находим баннер, который показывался менее, чем lstMinUsedIndexes[0].Value,
                // то переносим все индексы в lstMinUsedIndexes[0].Value.
                for (int j = 1; j < arrShowedTimes.Length; j++)
                {
                    // Если в списке lstMinUsedIndexes Все баннеры, показывающиеся макимально реже в текущий момент, меньше текущего значения.
                    // То очищаем списки и вставляем новые, меньшие по показу баннеры.
                    if (arrShowedTimes[j] < lstMinUsedIndexes[0].Value)
                    {
                        // A strictly smaller count replaces all candidates and an equal count
                        // joins them, so the list always holds every index sharing the minimum.
                        lstMinUsedIndexes.Clear();
                        lstMinUsedIndexes.Add(new _s_PairInt(j, arrShowedTimes[j]));
                    }
                    else if (arrShowedTimes[j] == lstMinUsedIndexes[0].Value)
                    {
                        // Если нашли точно такой же баннер, то также включаем его в список.
                        lstMinUsedIndexes.Add(new _s_PairInt(j, arrShowedTimes[j]));
                    }
                }

                // Случайским образом определим текущий баннер
                Random pRandom = new Random((int)(DateTime.Now.TimeOfDay.TotalMilliseconds));
                // -1 marks that no candidate has been drawn yet.
                int iCurRandomIdx = -1;

                // Задача, пробегаемся по диапазону арнг значений баннеров, и выбирает среди них какой-нибудь рандомный, с наименьшей истории показов.
                while (true)
                {
                    // Draws over all banners and retries until the number is a candidate. The loop
                    // ends because the candidate list is never empty; with 10 banners and one
                    // candidate it takes 10 draws on average.
                    int iRndNum = pRandom.Next(pListBaners.Count);
                    for (int k = 0; k < lstMinUsedIndexes.Count; k++)
                    {
                        if (iRndNum == lstMinUsedIndexes[k].Number)
                        {
                            iCurRandomIdx = iRndNum;
                            break;
                        }
                    }

                    if (iCurRandomIdx > -1)
                    {
                        break;
                    }
                }

                // Counting the banner here makes the next boxes prefer the others.
                arrShowedTimes[iCurRandomIdx]++; // ++ потому, что мы его только что таки используем.
                pB_ListCurImages[i].Image = pListBaners[iCurRandomIdx].ImageBaner;
            }
        }

        /// <summary>
        /// Обновить картинки, в контроле в зависимости от ширины контрола.
        /// </summary>
        private void RefreshImages()
        {
            // Обновили ли картинки.
            bool bIsRefresh = false;

            int iCurCountPanels = (this.Width - I_MIN_SPACE_IMAGES) / I_WIDTH_ONE_IMAGE;
            // Below 200 px no box fits. The height collapses to 1 px and any existing boxes are
            // left as they are.
            if (iCurCountPanels < 1)
            {
                this.Height = 1;
                return;
            }
            else
            {
                this.Height = bIsEmptyBaners ? 1 : 40;
            }
            // Boxes are created the first time or when their count changes; otherwise they are
            // only moved.
            if (pB_ListCurImages == null)
            {
                pB_ListCurImages = new List<PictureBox>();
                for (int i = 0; i < iCurCountPanels; i++)
                {
                    pB_ListCurImages.Add(new PictureBox());
                }

                bIsRefresh = true;
                this.Controls.Clear();
                this.Controls.AddRange(pB_ListCurImages.ToArray());
            }
            else if (iCurCountPanels != pB_ListCurImages.Count)
            {
                pB_ListCurImages.Clear();
                for (int i = 0; i < iCurCountPanels; i++)
                {
                    pB_ListCurImages.Add(new PictureBox());
                }

                bIsRefresh = true;
                this.Controls.Clear();
                this.Controls.AddRange(pB_ListCurImages.ToArray());
            }

            // Расположение.
            float fSpace = this.Width;
            // Leftover width is split into Count + 1 equal gaps: before, between and after the
            // boxes. For 600 px, (600 - 540) / 4 = 15, so the boxes start at 15, 210 and 405.
            fSpace -= iCurCountPanels * I_WIDTH_ONE_IMAGE;
            fSpace /= pB_ListCurImages.Count + 1;
            float fSpaceX = fSpace;
            for (int i = 0; i < pB_ListCurImages.Count; i++)
            {
                pB_ListCurImages[i].Left = Convert.ToInt32(fSpaceX);
                // A box of height 37 at top 2 fits inside the 40 px control height.
                pB_ListCurImages[i].Top = 2;
                pB_ListCurImages[i].Width = I_WIDTH_ONE_IMAGE; 
                pB_ListCurImages[i].Height = 37;
                pB_ListCurImages[i].BorderStyle = BorderStyle.None;

                fSpaceX += fSpace + I_WIDTH_ONE_IMAGE;
            }

            // Если мы перегенерировали картинку, то надо бы и баннеры обновить.
            if (bIsRefresh)
            {
                // New boxes are empty, so banners are picked again only when the boxes were
                // recreated.
                RefreshBaners();
            }
        }

        /// <summary>
        /// Освободить используемые ресурсы.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            if (disposing && pTimerRefreshBaners != null)
            {
                pTimerRefreshBaners.Stop();
                pTimerRefreshBaners.Dispose();
                pTimerRefreshBaners = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Инициализация компонентов контрола.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "ucBottomBanersAdvertising";
            this.Size = new Size(600, 40);
            this.ResumeLayout(false);
        }
    }
}
