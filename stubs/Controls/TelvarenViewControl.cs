// Stand-in for the unavailable framework: a control that paints a view and passes touches to it.
using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Telvaren.View;

namespace Cognex.Telvaren.Controls
{
    public class TelvarenViewControl : TelvarenControl
    {
        ITelvarenView _view;
        int _updateDepth;

        public ITelvarenView View
        {
            get { return _view; }
            set
            {
                if (_view != null) _view.Changed -= View_Changed;
                _view = value;
                if (_view != null) _view.Changed += View_Changed;
                Invalidate();
            }
        }

        /// <summary>Holds painting back until the matching EndUpdate.</summary>
        public void BeginUpdate() { _updateDepth++; }

        public void EndUpdate()
        {
            if (_updateDepth > 0) _updateDepth--;
            if (_updateDepth == 0) Invalidate();
        }

        void View_Changed(object sender, EventArgs e)
        {
            if (IsDisposed || _updateDepth > 0) return;
            if (InvokeRequired) BeginInvoke(new MethodInvoker(Invalidate));
            else Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (_updateDepth > 0) return;
            base.OnPaint(e);
            if (_view == null) return;
            Rectangle r = ClientRectangle;
            r.Inflate(-Border.TotalSize, -Border.TotalSize);
            _view.Paint(e.Graphics, r);
        }

        /// <summary>A touch at <paramref name="location"/>, as a mouse click there does.</summary>
        public void Touch(Point location)
        {
            if (_view == null || !Enabled || !_view.Enabled) return;
            Rectangle r = ClientRectangle;
            r.Inflate(-Border.TotalSize, -Border.TotalSize);
            _view.Touch(location, r);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            Touch(e.Location);
        }
    }
}
