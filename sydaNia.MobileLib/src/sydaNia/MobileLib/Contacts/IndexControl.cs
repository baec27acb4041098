/*
 * A popup that shows one large index character, '#' or A to Z, and lets the user step through the
 * characters with the Up and Down keys. ShowIndexControl steps once and starts m_TimerDrawNext,
 * which keeps stepping every 200 ms in the last direction until a key is released. Releasing a key
 * enables m_Timer, and 1000 ms later HideIndexControl hides the popup and raises IndexSelected
 * with the position that IndexTable reports for the chosen character.
 */
using sydaNia.MobileLib;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace sydaNia.MobileLib.Contacts
{
    internal class IndexControl : UserControl
    {
        /// <summary>
        /// Highest valid index into m_labels, not its length: the array holds 27 chars, so
        /// wrap-around treats 26 ('Z') as the last position.
        /// </summary>
        private const int m_labelMaxCount = 26;
        /// <summary>
        /// Set while a key or ShowIndexControl drives the stepping. OnKeyDown swallows further
        /// key-downs until OnKeyUp clears it, so repeats come only from m_TimerDrawNext.
        /// </summary>
        private bool bPressed;
        private IContainer components;
        private int m_currentLetter;
        private int m_delay = 200;
        private int m_displaytimeOut = 1000;
        private IndexTable m_IndexTable;
        private int m_lastDrift;
        private char[] m_labels = new char[]
        {
            '#', 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 
            'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 
            'T', 'U', 'V', 'W', 'X', 'Y', 'Z'
        };

        private int m_offsetVGA;
        private Timer m_Timer;
        private Timer m_TimerDrawNext;
        private IndexSelectedHandler OnIndexSelected;

        public IndexControl()
        {
            InitializeComponent();

            // 192 DPI gives 1, which widens the border pen in OnPaint from 1 to 2 pixels; any
            // other DPI keeps 0.
            m_offsetVGA = (this.CreateGraphics().DpiX == 192) ? 1 : 0;

            m_Timer.Interval = m_displaytimeOut;
            m_TimerDrawNext.Interval = m_delay;

            m_IndexTable = new IndexTable();
        }

        public char CurrentLetter
        {
            get
            {
                return m_labels[m_currentLetter];
            }
            // Lower-case letters work because the value is upper-cased first: 'c' becomes 'C', 67
            // - 65 + 1 = 3, and m_labels[3] is 'C'. Any char other than '#' or a letter leaves the
            // position unchanged.
            set
            {
                if (value == '#')
                {
                    m_currentLetter = 0;
                    return;
                }

                string str = Convert.ToString(value);

                str = str.ToUpper();
                if ((str[0] >= 'A') && (str[0] <= 'Z'))
                {
                    m_currentLetter = str[0] - 65 + 1;  // A = 65 (ASCII)
                }                
            }
        }
        
        public int CurrentLetterIndex
        {            
            get
            {
                return m_currentLetter;
            }
            // Accepts 0 to 25 only, because MaxLabels is 26 and the test is strict; index 26 ('Z')
            // can still be reached through stepping or CurrentLetter.
            set
            {
                if (value >= 0 && value < MaxLabels)
                    m_currentLetter = value;
            }
        }

        public int MaxLabels
        {            
            get
            {
                return m_labelMaxCount;
            }
        }

        public event IndexSelectedHandler IndexSelected
        {
            add
            {
                OnIndexSelected = (IndexSelectedHandler) Delegate.Combine(OnIndexSelected, value);
            }
            remove
            {
                OnIndexSelected = (IndexSelectedHandler) Delegate.Remove(OnIndexSelected, value);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            m_Timer = new Timer();
            m_TimerDrawNext = new Timer();
            base.SuspendLayout();

            m_Timer.Tick += new EventHandler(OnTimerTick);
            m_TimerDrawNext.Tick += new EventHandler(OnTimerDrawNextTick);

            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            base.Name = "IndexControl";
            base.Size = new Size(100, 100);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Stops the hide timer first so it cannot fire again, then hides the popup and returns
        /// focus before reporting the choice. '#' always reports position 0. A letter is reported
        /// only when IndexTable returns 0 or more; otherwise no event is raised.
        /// </summary>
        public void HideIndexControl()
        {
            m_Timer.Enabled = false;
            Visible = false;
            this.SendToBack();
            Parent.Focus();
            Refresh();

            if (OnIndexSelected != null)
            {
                char index = m_labels[m_currentLetter];
                int startPos = m_IndexTable.GetIndexOfItem(index);

                if (index == '#')
                {
                    IndexSelectedEventArgs e = new IndexSelectedEventArgs('#', 0);
                    OnIndexSelected(this, e);
                }
                else if (startPos >= 0)                                
                {
                    IndexSelectedEventArgs e = new IndexSelectedEventArgs(index, (uint)startPos);
                    OnIndexSelected(this, e);
                }
            }
        }

        /// <summary>
        /// Wraps at both ends: -1 from '#' (0) lands on 'Z' (26), and +1 from 'Z' gives 27, which
        /// becomes 0. The drift is stored so that LetterNext can repeat it.
        /// </summary>
        private void LetterIncDec(int drift)
        {
            m_lastDrift = drift;

            m_currentLetter += drift;
            if (m_currentLetter < 0)
            {
                m_currentLetter = m_labelMaxCount;
            }

            if (m_currentLetter > m_labelMaxCount)
            {
                m_currentLetter = 0;
            }
        }

        private void LetterNext()
        {
            m_currentLetter += m_lastDrift;
            if (m_currentLetter < 0)
            {
                m_currentLetter = m_labelMaxCount;
            }

            if (m_currentLetter > m_labelMaxCount)
            {
                m_currentLetter = 0;
            }
        }

        /// <summary>
        /// The first key-down steps once, stops any pending hide and starts the repeat timer. While
        /// bPressed is set, further key-downs are marked handled and ignored.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (bPressed == false)
            {
                switch (e.KeyCode)
                {
                    case Keys.Up:
                        LetterIncDec(-1);
                        Refresh();
                        bPressed = true;
                        e.Handled = true;
                        
                        m_Timer.Enabled = false;
                        m_TimerDrawNext.Enabled = true;
                        break;

                    case Keys.Down:
                        LetterIncDec(1);
                        Refresh();
                        bPressed = true;
                        e.Handled = true;

                        m_Timer.Enabled = false;
                        m_TimerDrawNext.Enabled = true;
                        break;
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Runs on every key release and enables the hide timer, so the popup hides about 1000 ms
        /// later unless Up or Down is pressed again.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            m_TimerDrawNext.Enabled = false;
            bPressed = false;
            m_Timer.Enabled = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Pen pen = new Pen(Color.Black, (1 + m_offsetVGA));

            // Shrinking by 1 keeps the right and bottom lines of DrawRectangle inside the client
            // area. The character is then centred: on a 100 by 100 control, a 40 by 60 string is
            // drawn at x 29.5, y 19.5.
            Rectangle rect = ClientRectangle;
            rect.Width -= 1;
            rect.Height -= 1;

            e.Graphics.DrawRectangle(pen, rect);
 
            char index = m_labels[m_currentLetter];
            string s = Convert.ToString(index);

            Font font = new Font("Arial", 64, FontStyle.Bold);
            SizeF strSize = e.Graphics.MeasureString(s, font);

            float x = (rect.Width - strSize.Width) / 2;
            float y = (rect.Height - strSize.Height) / 2;

            e.Graphics.DrawString(s, font, new SolidBrush(Color.Black), x, y);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);            
        }

        /// <summary>
        /// Each tick repeats the last step and restarts the 200 ms countdown.
        /// </summary>
        private void OnTimerDrawNextTick(object sender, EventArgs e)
        {
            LetterNext();
            ResetTimerDrawNext();
            Refresh();
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            HideIndexControl();
        }

        private void ResetTimer()
        {
            m_Timer.Enabled = false;
            m_Timer.Enabled = true;
        }

        private void ResetTimerDrawNext()
        {
            m_TimerDrawNext.Enabled = false;
            m_TimerDrawNext.Enabled = true;
        }

        /// <summary>
        /// Steps once by drift and then acts as if a key were held: bPressed stays set, and
        /// stepping continues every 200 ms until a key-up arrives.
        /// </summary>
        public void ShowIndexControl(int drift)
        {
            LetterIncDec(drift);
            Visible = true;
            this.BringToFront();
            Focus();

            Refresh();
            
            bPressed = true;
            m_TimerDrawNext.Enabled = true;
        }

        public delegate void IndexSelectedHandler(object sender, IndexSelectedEventArgs e);
    }
}
