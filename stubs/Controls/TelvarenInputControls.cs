// Stand-in for the unavailable framework: the on-screen key strip, the number field and the
// selector of options.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// A row of keys, one per character of Text (or of TextEx while set). A tap raises KeyPressed with
    /// a KeyPressEventArgs of the key's character, upper case while Shift xor CapsLock.
    /// </summary>
    public class TelvarenKeyStrip : TelvarenControl
    {
        string _textEx;
        bool _shift, _capsLock, _alt;

        public event EventHandler KeyPressed;

        public Color ButtonColor { get; set; }

        public string TextEx
        {
            get { return _textEx; }
            set { _textEx = value; Invalidate(); }
        }

        public bool Shift { get { return _shift; } set { _shift = value; Invalidate(); } }
        public bool CapsLock { get { return _capsLock; } set { _capsLock = value; Invalidate(); } }
        public bool Alt { get { return _alt; } set { _alt = value; Invalidate(); } }

        /// <summary>The characters the keys type now.</summary>
        public string Keys
        {
            get
            {
                string keys = _textEx ?? Text ?? "";
                return (_shift ^ _capsLock) ? keys.ToUpper(CultureInfo.CurrentCulture) : keys.ToLower(CultureInfo.CurrentCulture);
            }
        }

        Rectangle KeyBounds(int i, int count)
        {
            int w = count == 0 ? Width : Width / count;
            return new Rectangle(i * w, 0, w - 2, Height - 2);
        }

        /// <summary>Presses the key at <paramref name="index"/>.</summary>
        public void PressKey(int index)
        {
            string keys = Keys;
            if (index < 0 || index >= keys.Length) return;
            if (KeyPressed != null) KeyPressed(this, new KeyPressEventArgs(keys[index]));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            string keys = Keys;
            for (int i = 0; i < keys.Length; i++)
                if (KeyBounds(i, keys.Length).Contains(e.Location)) PressKey(i);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            string keys = Keys;
            using (Brush back = new SolidBrush(ButtonColor.IsEmpty ? Color.DimGray : ButtonColor))
            using (Brush fore = new SolidBrush(ForeColor))
            {
                e.Graphics.Clear(BackColor);
                var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                for (int i = 0; i < keys.Length; i++)
                {
                    Rectangle r = KeyBounds(i, keys.Length);
                    e.Graphics.FillRectangle(back, r);
                    e.Graphics.DrawString(keys[i].ToString(), Font, fore, r, format);
                }
            }
        }
    }

    /// <summary>A number shown with DecimalPlaces decimals; steps by StepSize within its range and raises ValueEdited on an operator's change.</summary>
    public class TelvarenEditNumberControl : TelvarenControl
    {
        double _value;
        int _decimalPlaces;

        public TelvarenEditNumberControl()
        {
            MinimumValue = double.NegativeInfinity;
            MaximumValue = double.PositiveInfinity;
            StepSize = 1;
        }

        public event EventHandler ValueEdited;

        public Image Icon { get; set; }
        public double MinimumValue { get; set; }
        public double MaximumValue { get; set; }
        public double StepSize { get; set; }
        /// <summary>A caption shown before the value.</summary>
        public string TextFormat { get; set; }

        public int DecimalPlaces
        {
            get { return _decimalPlaces; }
            set { _decimalPlaces = value; UpdateText(); }
        }

        public double Value
        {
            get { return _value; }
            set { _value = value; UpdateText(); }
        }

        void UpdateText()
        {
            string number = _value.ToString("F" + Math.Max(0, _decimalPlaces), CultureInfo.CurrentCulture);
            Text = string.IsNullOrEmpty(TextFormat) ? number : TextFormat + " " + number;
        }

        /// <summary>Changes the value as an operator does: kept within range, then ValueEdited.</summary>
        public void EditValue(double value)
        {
            Value = Math.Max(MinimumValue, Math.Min(MaximumValue, value));
            if (ValueEdited != null) ValueEdited(this, EventArgs.Empty);
        }

        /// <summary>The left half steps down, the right half steps up.</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            EditValue(_value + (e.X < Width / 2 ? -StepSize : StepSize));
        }
    }

    public class TelvarenSelectionOption
    {
        public Image Image { get; set; }
        public int Value { get; set; }
        public string Text { get; set; }
    }

    /// <summary>
    /// A row (or column) of option buttons of which one is selected. SelectedIndexChanged tells of
    /// the operator's choice; setting SelectedIndex from code only shows it.
    /// </summary>
    public class TelvarenSelector : TelvarenControl
    {
        TelvarenSelectionOption[] _choices = new TelvarenSelectionOption[0];
        int _selectedIndex = -1;

        public TelvarenSelector()
        {
            MaxSelections = 1;
            ButtonBackColor = Color.DimGray;
            SelectedButtonBackColor = Color.SteelBlue;
        }

        public event EventHandler SelectedIndexChanged;

        public Color ButtonBackColor { get; set; }
        public Color SelectedButtonBackColor { get; set; }
        public Color SelectedButtonForeColor { get; set; }
        public Color DisabledForeColor { get; set; }
        public int MaxSelections { get; set; }
        public bool RenderVertical { get; set; }

        public TelvarenSelectionOption[] Choices
        {
            get { return _choices; }
            set { _choices = value ?? new TelvarenSelectionOption[0]; Invalidate(); }
        }

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (value < -1 || value >= _choices.Length) throw new ArgumentOutOfRangeException("value");
                _selectedIndex = value;
                Invalidate();
            }
        }

        /// <summary>Selects the choice whose Value is given.</summary>
        public int SelectedValue
        {
            get { return _selectedIndex < 0 ? -1 : _choices[_selectedIndex].Value; }
            set { SelectedIndex = Array.FindIndex(_choices, c => c.Value == value); }
        }

        Rectangle ChoiceBounds(int i)
        {
            int n = Math.Max(1, _choices.Length);
            return RenderVertical ? new Rectangle(0, i * Height / n, Width, Height / n - 2) : new Rectangle(i * Width / n, 0, Width / n - 2, Height);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            for (int i = 0; i < _choices.Length; i++)
                if (ChoiceBounds(i).Contains(e.Location)) PressChoice(i);
        }

        /// <summary>A tap on choice <paramref name="index"/>.</summary>
        public void PressChoice(int index)
        {
            SelectedIndex = index;
            if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            for (int i = 0; i < _choices.Length; i++)
            {
                Rectangle r = ChoiceBounds(i);
                using (Brush b = new SolidBrush(i == _selectedIndex ? SelectedButtonBackColor : ButtonBackColor))
                    e.Graphics.FillRectangle(b, r);
                if (_choices[i].Image != null) e.Graphics.DrawImage(_choices[i].Image, r.X + 2, r.Y + 2);
                using (Brush f = new SolidBrush(ForeColor))
                    e.Graphics.DrawString(_choices[i].Text ?? "", Font, f, r, format);
            }
        }
    }
}
