// Stand-in for the unavailable framework: alignment, borders and colours of the controls.
using System;
using System.Drawing;

namespace Cognex.Telvaren.Drawing
{
    [Flags]
    public enum TelvarenAlignment
    {
        HLeft = 0x1, HCenter = 0x2, HRight = 0x4,
        VTop = 0x10, VCenter = 0x20, VBottom = 0x40,
        Transparent = 0x100, ShrinkToFit = 0x200, ExpandLeftAndRight = 0x400, ExpandTopAndBottom = 0x800,
        Center = HCenter | VCenter,
        MiddleCenter = HCenter | VCenter,
        MiddleLeft = HLeft | VCenter,
        MiddleRight = HRight | VCenter,
        TopLeft = HLeft | VTop,
        Right = HRight | VCenter,
        MiddleHorizontally = HCenter,
    }

    public enum TelvarenBorderShape { None, Rectangle, Rectangular, RoundedRectangle, Flat }

    public enum TelvarenBorderEffect { None, Flat, Raised }

    public class TelvarenBorder
    {
        public TelvarenBorder() : this(TelvarenBorderShape.Rectangle, TelvarenBorderEffect.Flat, 0, 0, 1, false) { }

        public TelvarenBorder(TelvarenBorderShape shape, TelvarenBorderEffect effect, int margin, int indentSize, int size, bool inset)
        {
            Shape = shape; Effect = effect; Margin = margin; IndentSize = indentSize; Size = size; Inset = inset;
        }

        public TelvarenBorderShape Shape { get; set; }
        public TelvarenBorderEffect Effect { get; set; }
        public int Margin { get; set; }
        public int IndentSize { get; set; }
        public int Size { get; set; }
        public bool Inset { get; set; }

        /// <summary>Width the border takes on each side.</summary>
        public int TotalSize { get { return Shape == TelvarenBorderShape.None ? Margin : Margin + Size + IndentSize; } }

        public void Paint(Graphics g, Rectangle bounds, Color color)
        {
            if (Shape == TelvarenBorderShape.None || Size <= 0) return;
            Rectangle r = new Rectangle(bounds.X + Margin, bounds.Y + Margin, bounds.Width - 2 * Margin - 1, bounds.Height - 2 * Margin - 1);
            using (Pen p = new Pen(Effect == TelvarenBorderEffect.Raised ? System.Windows.Forms.ControlPaint.Light(color) : color, Size))
                g.DrawRectangle(p, r);
        }
    }

    public struct TelvarenColor
    {
        public TelvarenColor(int r, int g, int b) { R = r; G = g; B = b; }
        public int R, G, B;
        public Color ToColor() { return Color.FromArgb(R, G, B); }
    }
}
