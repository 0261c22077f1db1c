// Stand-in for the unavailable framework: the filmstrip of a results queue's slots, coloured by
// pass/reject, with a save button. Touching a slot freezes the queue on it; touching it again resumes.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Controls
{
    public class TelvarenFilmstrip : TelvarenControl, ITelvarenServiceProvider, ITelvarenFilmstripGuiService
    {
        const int SaveButtonWidth = 80;
        ITelvarenResultsQueueService _queue;
        bool _saveImagesVisible = true;

        public event EventHandler SaveImagesClicked;

        public Image ButtonBackgroundImage { get; set; }
        public bool HideButtons { get; set; }
        public bool SaveImagesEnabled { get; set; }
        public bool ShowEmptyFilmstrip { get; set; }
        public bool ShowThumbnailImages { get; set; }
        public Color NoStatusColor { get; set; }
        public Color PassColor { get; set; }
        public Color RejectColor { get; set; }
        public Color WarnColor { get; set; }
        public TelvarenStatusLevelStyle StatusLevelStyle { get; set; }

        public bool SaveImagesVisible
        {
            get { return _saveImagesVisible; }
            set { _saveImagesVisible = value; Invalidate(); }
        }

        public ITelvarenResultsQueueService ResultsQueue
        {
            get { return _queue; }
            set
            {
                if (_queue != null)
                {
                    _queue.FrozenChanged -= Queue_Changed;
                    var n = _queue as INotifyPropertyChanged;
                    if (n != null) n.PropertyChanged -= Queue_Changed;
                }
                _queue = value;
                if (_queue != null)
                {
                    _queue.FrozenChanged += Queue_Changed;
                    var n = _queue as INotifyPropertyChanged;
                    if (n != null) n.PropertyChanged += Queue_Changed;
                }
                Invalidate();
            }
        }

        public new object GetService(Type serviceType)
        {
            return serviceType.IsInstanceOfType(this) ? this : null;
        }

        /// <summary>The save button shows while SaveImagesVisible and the buttons are not hidden.</summary>
        public bool SaveButtonShown { get { return _saveImagesVisible && !HideButtons; } }

        void Queue_Changed(object sender, EventArgs e)
        {
            if (IsDisposed) return;
            if (InvokeRequired) BeginInvoke(new MethodInvoker(Invalidate));
            else Invalidate();
        }

        Rectangle SlotBounds(int i, int count)
        {
            int width = Width - (SaveButtonShown ? SaveButtonWidth : 0);
            int w = Math.Max(1, width / Math.Max(1, count));
            return new Rectangle(i * w + 1, 1, w - 2, Height - 2);
        }

        Rectangle SaveButtonBounds { get { return new Rectangle(Width - SaveButtonWidth + 2, 2, SaveButtonWidth - 4, Height - 4); } }

        /// <summary>Freezes the queue on the slot, or resumes when it is frozen there already.</summary>
        public void SelectSlot(int index)
        {
            if (_queue == null) return;
            if (_queue.IsFrozen && _queue.ResultsIndex == index)
            {
                _queue.IsFrozen = false;
            }
            else
            {
                _queue.ResultsIndex = index;
                if (!_queue.IsFrozen) _queue.IsFrozen = true;
            }
            Invalidate();
        }

        /// <summary>A tap on the save button.</summary>
        public void PressSaveImages()
        {
            if (SaveButtonShown && SaveImagesEnabled && SaveImagesClicked != null)
                SaveImagesClicked(this, EventArgs.Empty);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (SaveButtonShown && SaveButtonBounds.Contains(e.Location))
            {
                PressSaveImages();
                return;
            }
            if (_queue == null) return;
            ITelvarenTaskResult[] slots = _queue.GetStatus();
            for (int i = 0; i < slots.Length; i++)
                if (SlotBounds(i, slots.Length).Contains(e.Location)) SelectSlot(i);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            if (_queue != null)
            {
                ITelvarenTaskResult[] slots = _queue.GetStatus();
                for (int i = 0; i < slots.Length; i++)
                {
                    Rectangle r = SlotBounds(i, slots.Length);
                    Color c = slots[i].SequenceNumber == 0 ? NoStatusColor : slots[i].Passed ? PassColor : RejectColor;
                    using (Brush b = new SolidBrush(c)) g.FillRectangle(b, r);
                    if (_queue.IsFrozen && _queue.ResultsIndex == i)
                        using (Pen p = new Pen(Color.White, 3)) g.DrawRectangle(p, r.X + 1, r.Y + 1, r.Width - 3, r.Height - 3);
                    string label = slots[i].SequenceNumber == 0 ? "" :
                        StatusLevelStyle == TelvarenStatusLevelStyle.Textual ? slots[i].SequenceNumber + (slots[i].Passed ? " Pass" : " Fail") : slots[i].SequenceNumber.ToString();
                    using (Brush f = new SolidBrush(ForeColor)) g.DrawString(label, Font, f, r, format);
                }
            }
            if (SaveButtonShown)
            {
                Rectangle r = SaveButtonBounds;
                using (Brush b = new SolidBrush(_queue != null && _queue.IsFrozen ? Color.SteelBlue : Color.DimGray)) g.FillRectangle(b, r);
                using (Brush f = new SolidBrush(ForeColor)) g.DrawString("Save", Font, f, r, format);
            }
        }
    }

    /// <summary>Shows the connected system's name and state.</summary>
    public class TelvarenSystemStatusDisplay : TelvarenControl
    {
        ITelvarenSystem _system;
        TelvarenStatusLevelStyle _style;
        readonly Timer _refresh = new Timer();

        public TelvarenSystemStatusDisplay()
        {
            _refresh.Interval = 500;
            _refresh.Tick += delegate { UpdateText(); };
        }

        public ITelvarenSystem ConnectedSystem
        {
            get { return _system; }
            set { _system = value; _refresh.Enabled = value != null; UpdateText(); }
        }

        public TelvarenStatusLevelStyle StatusLevelStyle
        {
            get { return _style; }
            set { _style = value; UpdateText(); }
        }

        void UpdateText()
        {
            if (_system == null)
            {
                Text = "";
                return;
            }
            object name = _system.SystemInformation == null ? null : _system.SystemInformation.Address;
            string state = _system.SystemState == TelvarenSystemState.Running ? "Online" : "Offline";
            Text = _style == TelvarenStatusLevelStyle.Textual ? name + Environment.NewLine + state : name + " (" + state + ")";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _refresh.Dispose();
            base.Dispose(disposing);
        }
    }
}
