// Stand-in for the unavailable framework: the base of the touch-screen controls, which paints its
// border, image and text.
using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Telvaren.Drawing;

namespace Cognex.Telvaren.Controls
{
    public class TextDecoration
    {
        public bool DropShadow { get; set; }
    }

    public class TelvarenControl : Control
    {
        TelvarenBorder _border = new TelvarenBorder();
        readonly TextDecoration _textDecoration = new TextDecoration();
        bool _active = true;
        Image _image;

        public TelvarenControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            ImageAlign = TelvarenAlignment.MiddleCenter;
            TextAlign = TelvarenAlignment.MiddleCenter;
        }

        public TelvarenBorder Border { get { return _border; } set { _border = value; Invalidate(); } }

        public TextDecoration TextDecoration { get { return _textDecoration; } }

        public TelvarenAlignment ImageAlign { get; set; }

        public TelvarenAlignment TextAlign { get; set; }

        /// <summary>An inactive control is hidden and left out of its parent's layout.</summary>
        public bool Active
        {
            get { return _active; }
            set { _active = value; Visible = value; }
        }

        public virtual Image Image
        {
            get { return _image; }
            set { _image = value; Invalidate(); }
        }

        /// <summary>A touch control takes every tap as a click, so a quick second press comes in as a plain press and never as a double click.</summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x0203) // WM_LBUTTONDBLCLK
                m.Msg = 0x0201;  // WM_LBUTTONDOWN
            base.WndProc(ref m);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected virtual Color PaintBackColor { get { return BackColor; } }

        protected virtual Color PaintForeColor { get { return ForeColor; } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle r = ClientRectangle;
            using (Brush b = new SolidBrush(PaintBackColor))
                g.FillRectangle(b, r);
            _border.Paint(g, r, PaintForeColor);
            r.Inflate(-_border.TotalSize, -_border.TotalSize);
            Image image = Image;
            if (image != null)
            {
                Size s = image.Size;
                Point p = Align(r, s, ImageAlign);
                g.DrawImage(image, new Rectangle(p, s));
            }
            if (!string.IsNullOrEmpty(Text))
            {
                SizeF size = g.MeasureString(Text, Font, r.Width);
                Point p = Align(r, Size.Ceiling(size), TextAlign);
                using (Brush b = new SolidBrush(PaintForeColor))
                    g.DrawString(Text, Font, b, new RectangleF(p, size));
            }
        }

        static Point Align(Rectangle r, Size s, TelvarenAlignment a)
        {
            int x = (a & TelvarenAlignment.HLeft) != 0 ? r.Left : (a & TelvarenAlignment.HRight) != 0 ? r.Right - s.Width : r.Left + (r.Width - s.Width) / 2;
            int y = (a & TelvarenAlignment.VTop) != 0 ? r.Top : (a & TelvarenAlignment.VBottom) != 0 ? r.Bottom - s.Height : r.Top + (r.Height - s.Height) / 2;
            return new Point(x, y);
        }
    }

    public class TelvarenLabel : TelvarenControl
    {
        public TelvarenLabel()
        {
            Border.Shape = TelvarenBorderShape.None;
            TextAlign = TelvarenAlignment.MiddleLeft;
        }

        public Imaging.ITelvarenImage TelvarenImage { get; set; }
    }

    public class TelvarenGroupBox : TelvarenControl
    {
        public TelvarenGroupBox()
        {
            TextAlign = TelvarenAlignment.TopLeft;
        }
    }
}
