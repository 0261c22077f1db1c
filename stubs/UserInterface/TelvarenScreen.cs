// Stand-in for the unavailable framework: a full-size screen shown by a screen container.
using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Telvaren.Drawing;

namespace Cognex.Telvaren.UserInterface
{
    public class TelvarenScreen : Control
    {
        readonly bool _disposeOnClose;
        readonly TelvarenBorder _border = new TelvarenBorder(TelvarenBorderShape.None, TelvarenBorderEffect.None, 0, 0, 0, false);
        TelvarenScreenContainer _container;
        TelvarenScreenClosedHandler _onClosed;

        public TelvarenScreen() : this(true) { }

        /// <param name="disposeOnClose">False for a screen instance that is shown again after it closes.</param>
        public TelvarenScreen(bool disposeOnClose)
        {
            _disposeOnClose = disposeOnClose;
            IsClosed = true;
            BackColor = SystemColors.Control;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        public TelvarenBorder Border { get { return _border; } }

        public bool IsClosed { get; private set; }

        /// <summary>Kept for the callers; screens appear at once here.</summary>
        public bool QuickTransition { get; set; }

        public ITelvarenScreenContainer ScreenContainer { get { return _container; } }

        internal bool DisposeOnClose { get { return _disposeOnClose; } }

        public TelvarenKeystroke Keystroke(KeyPressEventArgs e) { return TelvarenKeystroke.From(e.KeyChar); }

        public TelvarenKeystroke Keystroke(KeyEventArgs e) { return TelvarenKeystroke.From(e.KeyCode); }

        /// <summary>Closes the screen; its container calls the closed handler once with <paramref name="result"/>.</summary>
        public void Close(TelvarenDialogResult result)
        {
            if (IsClosed || _container == null)
                return;
            IsClosed = true;
            TelvarenScreenContainer container = _container;
            TelvarenScreenClosedHandler onClosed = _onClosed;
            _container = null;
            _onClosed = null;
            container.RemoveScreen(this, result, onClosed);
        }

        internal void Opened(TelvarenScreenContainer container, TelvarenScreenClosedHandler onClosed)
        {
            _container = container;
            _onClosed = onClosed;
            IsClosed = false;
        }

        internal void RaiseClosed() { OnClosed(); }

        protected virtual void OnClosed() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            _border.Paint(e.Graphics, ClientRectangle, ForeColor);
        }
    }
}
