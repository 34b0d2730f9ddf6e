using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace SysaZa.Controls.Containers
{
    /// <summary>
    /// Контрол для отображения строки, бегущей справа налево с возможностью задать строковый список, отображаемый в ней.
    /// </summary>
    public class ucBottomStringAdvertising : UserControl
    {
        /// <summary>
        /// Список для отображения.
        /// </summary>
        private List<string> pListAdvertising;

        /// <summary>
        /// Время задержки между шагами.
        /// </summary>
        private int iTimeOffset = 100;

        /// <summary>
        /// Время задержки между шагами.
        /// </summary>
        public int TimeOffset
        {
            get 
            { 
                return iTimeOffset; 
            }
            set 
            { 
                iTimeOffset = value;

                // Init recreates the timer with the new interval. While no messages are set, Init
                // returns early and the interval is only stored.
                Init();
            }
        }

        /// <summary>
        /// Скорость смещения = количество пикселей.
        /// </summary>
        private int iSpeedOffset = 100;

        /// <summary>
        /// Скорость смещения = количество пикселей.
        /// </summary>
        public int SpeedOffset
        {
            get { return iSpeedOffset; }
            // Pixels per second. The step per tick is SpeedOffset * TimeOffset / 1000, so 100 px/s
            // at 100 ms moves 10 px per tick. The value is read on every step, so a change applies
            // without restarting the timer.
            set { iSpeedOffset = value; }
        }

        /// <summary>
        /// Таймер для смещения списка сообщений по X (справа налево). Интервал по умолчанию 100 мс.
        /// </summary>
        private System.Windows.Forms.Timer pTimerOffset;

        /// <summary>
        /// Текущий индекс отображаемого сообщение.
        /// </summary>
        private int iIdxCurString;

        /// <summary>
        /// Текущее смещение.
        /// </summary>
        private int iCurOffset;

        /// <summary>.
        /// Размер текущего сообщения.
        /// </summary>
        private SizeF pSizeCurString = SizeF.Empty;

        /// <summary>
        /// Текущее смещение.
        /// </summary>
        private Point pCurPointOffset = Point.Empty;

        /// <summary>
        /// Изображение текущего сообщения.
        /// </summary>
        private Image pCurStringImage;

        /// <summary>
        /// Y-координата отображаемого текста.
        /// </summary>
        private int iYPosText;

        /// <summary>
        /// Компоненты контрола.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Объект синхронизации шагов смещения.
        /// </summary>
        private readonly object pStepLock = new object();

        /// <summary>
        /// Конструктор по умолчанию, инициализирует контрол пустым списком объявлений.
        /// </summary>
        public ucBottomStringAdvertising()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            pListAdvertising = null;
            iIdxCurString = 0;

            // Text starts at the right edge, which is 480 px with the designer size. This
            // constructor starts no timer, so nothing scrolls until Init(list) is called.
            iCurOffset = this.Width;
        }

        /// <summary>
        /// Конструктор для вызова контрола со списком объявлений.
        /// </summary>
        /// <param name="_pListAdvertising">Список объявлений для вывода (выводятся слева-направо).</param>
        public ucBottomStringAdvertising(List<string> _pListAdvertising)
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            pListAdvertising = _pListAdvertising;

            // Начальный индекс и смещение.
            iIdxCurString = 0;
            iCurOffset = this.Width;

            Init();
        }

        /// <summary>
        /// Подготовить отображение текущего списка объявлений и запустить таймер смещения.
        /// </summary>
        public void Init()
        {
            if (pListAdvertising == null)
            {
                return;
            }

            if (pListAdvertising.Count < 1)
            {
                return;
            }
            
            // Текущее сообщение.
            string strCurString = pListAdvertising[iIdxCurString];

            // Длиннна строки, в пикселях.
            Graphics g = this.CreateGraphics();
            // Only the message at the current index is measured. This stored width decides when
            // StepNext wraps to the next message.
            pSizeCurString = g.MeasureString(strCurString, this.Font);
            
            // Вычислись высоты строки.

            // Координата по Y (координата точки, в которую мы будем рисовать строку,
            // неизменна для всех отображаемых сообщений).
            iYPosText = (int)(this.Height - pSizeCurString.Height) / 2;
            g.Dispose();

            // Запуск таймера осуществляем только тогда, когда мы уведомим о наборе сообщений.
            if (pTimerOffset != null)
            {
                // The old timer is released so a TimeOffset change does not leave two timers
                // ticking.
                pTimerOffset.Dispose();
            }

            pTimerOffset = new System.Windows.Forms.Timer();
            pTimerOffset.Interval = iTimeOffset;
            pTimerOffset.Tick += new EventHandler(pTimerOffset_Tick);
            pTimerOffset.Start();
        }

        /// <summary>
        /// Задать список объявлений для отображения.
        /// </summary>
        /// <param name="_pListAdvertising">Список объявлений для вывода (выводятся слева-направо).</param>
        public void Init(List<string> _pListAdvertising)
        {
            if (pTimerOffset != null)
            {
                pTimerOffset.Stop();
                pTimerOffset.Dispose();
                pTimerOffset = null;
            }

            pListAdvertising = _pListAdvertising;
            // The index and offset are reset so the new list starts with its first message at the
            // right edge. An index left over from a longer old list therefore cannot exceed the
            // new one.
            iIdxCurString = 0;
            iCurOffset = this.Width;

            Init();
        }

        /// <summary>
        /// Главное событие контрола - таймерный тик таймера, отвечающего за смещение строки влево.
        /// </summary>
        private void pTimerOffset_Tick(object sender, EventArgs e)
        {
            try
            {
                if (pTimerOffset != null)
                {
                    pTimerOffset.Stop();
                }

                // Each tick runs StepNext on a new thread. The timer restarts as soon as the
                // thread is started, not when the step ends.
                // If the previous step is still running, the new thread skips this step.
                Thread pThread = new Thread(() => { if (Monitor.TryEnter(pStepLock)) { try { StepNext(); } finally { Monitor.Exit(pStepLock); } } });
                pThread.Start();

                if (pTimerOffset != null)
                {
                    pTimerOffset.Start();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Перейти на следующий шаг.
        /// </summary>
        private void StepNext()
        {
            // Подсчитываем длину пути, которую должно пройти сообщение.
            int iAddOffset = Convert.ToInt32(iSpeedOffset * iTimeOffset / 1000d);
            // The offset moves left before the list check, even when there are no messages.
            iCurOffset -= iAddOffset;
            if (pListAdvertising == null)
            {
                return;
            }

            string strCurString = pListAdvertising[iIdxCurString];
            // Once the text has moved more than the stored width past the left edge, it restarts
            // at the right edge with the next message, wrapping from the last message to the
            // first.
            if (-iCurOffset > pSizeCurString.Width)
            {
                iCurOffset = this.Width;
                if (iIdxCurString < pListAdvertising.Count - 1)
                {
                    iIdxCurString++;
                }
                else
                {
                    iIdxCurString = 0;
                }
            }

            // Integer centering: a control height of 25 and a text height of 14.5 give (int)10.5 /
            // 2 = 5.
            int iYPoint = (int)(this.Height - pSizeCurString.Height) / 2;
            pCurPointOffset = new Point(iCurOffset, iYPoint);
            if (pListAdvertising == null)
            {
                return;
            }

            #region Рисуем объявление.

            if (this.Disposing)
            {
                return;
            }

            try
            {
                // Drawing goes straight to the screen rather than through Paint, so a repaint of
                // the control clears the text until the next step.
                Graphics g = this.CreateGraphics();
                // The width of the message now current decides when it wraps.
                pSizeCurString = g.MeasureString(pListAdvertising[iIdxCurString], this.Font);
                g.Clear(this.BackColor);
                using (Brush aBrush = new SolidBrush(this.ForeColor))
                {
                    g.DrawString(strCurString, this.Font, aBrush, iCurOffset, iYPoint);
                }

                g.Dispose();

                #endregion
            }
            catch (Exception _e)
            {
                // Drawing errors are only logged, and the next tick tries again.
                Console.WriteLine("SysaZa.Controls.Containers.ucBottomBannersAdvertising::StepNext[" + _e.Message + "]");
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

            if (disposing && pTimerOffset != null)
            {
                pTimerOffset.Stop();
                pTimerOffset.Dispose();
                pTimerOffset = null;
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
            this.DoubleBuffered = true;
            this.Name = "ucBottomStringAdvertising";
            this.Size = new Size(480, 25);
            this.ResumeLayout(false);
        }
    }
}
