// Stand-in for the unavailable framework: touch buttons (a push button, which can latch, and a
// three-state toggle button).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Controls
{
    public class TelvarenButton : TelvarenControl
    {
        bool _latched;

        public TelvarenButton()
        {
            DisabledForeColor = Color.Gray;
            LatchColor = Color.FromArgb(0, 128, 0);
        }

        /// <summary>A new button with the template's position, size, look and text.</summary>
        public TelvarenButton(TelvarenButton template) : this()
        {
            Location = template.Location;
            Size = template.Size;
            Font = template.Font;
            BackColor = template.BackColor;
            ForeColor = template.ForeColor;
            Text = template.Text;
            Image = template.Image;
            ImageAlign = template.ImageAlign;
            TextAlign = template.TextAlign;
            DisabledForeColor = template.DisabledForeColor;
            LatchColor = template.LatchColor;
        }

        public int AutoRepeatRate { get; set; }
        public Color DisabledForeColor { get; set; }
        public Color LatchColor { get; set; }
        public bool Pushed { get; set; }
        public bool Secured { get; set; }
        public Image DisabledImage { get; set; }
        public Image PushedBackgroundImage { get; set; }
        public Image TelvarenDisabledImage { get; set; }
        public Imaging.ITelvarenImage TelvarenButtonImage { get; set; }

        public bool Latched
        {
            get { return _latched; }
            set { _latched = value; Invalidate(); }
        }

        protected override Color PaintBackColor { get { return _latched ? LatchColor : BackColor; } }

        protected override Color PaintForeColor { get { return Enabled ? ForeColor : DisabledForeColor; } }

        /// <summary>Raises Click, as a tap on the button does.</summary>
        public void PerformClick()
        {
            if (Enabled) OnClick(EventArgs.Empty);
        }
    }

    public delegate void TelvarenValueChangingEventHandler(object sender, TelvarenValueChangingEventArgs e);

    public class TelvarenValueChangingEventArgs : CancelEventArgs
    {
        public TelvarenValueChangingEventArgs(object newValue) { NewValue = newValue; }

        public object NewValue { get; private set; }
    }

    /// <summary>
    /// Shows a TelvarenCondition. A tap asks OperatorChangingValue to change it to the other state;
    /// setting Value raises SettingValue, whose handlers may force the shown value.
    /// </summary>
    public class TelvarenToggleButton : TelvarenControl
    {
        TelvarenCondition _value = TelvarenCondition.None;
        TelvarenCondition _forceValue = TelvarenCondition.None;

        public event EventHandler SettingValue;
        public event TelvarenValueChangingEventHandler OperatorChangingValue;

        /// <summary>Raised after an operator's change was accepted.</summary>
        internal event EventHandler OperatorChangedValue;

        public Image BothImage { get; set; }
        public Image FalseImage { get; set; }
        public Image TrueImage { get; set; }
        public Image NoneImage { get; set; }
        public Color FalseBackColor { get; set; }
        public Color FalseForeColor { get; set; }
        public Color TrueBackColor { get; set; }
        public Color TrueForeColor { get; set; }
        public bool Secured { get; set; }
        public string TrueSideText { get; set; }
        public string FalseSideText { get; set; }

        public TelvarenCondition ForceValue
        {
            get { return _forceValue; }
            set { _forceValue = value; Invalidate(); }
        }

        public TelvarenCondition Value
        {
            get { return _value; }
            set
            {
                _value = value;
                if (SettingValue != null) SettingValue(this, EventArgs.Empty);
                Invalidate();
            }
        }

        /// <summary>The value shown: the forced one where set.</summary>
        public TelvarenCondition ShownValue { get { return _forceValue != TelvarenCondition.None ? _forceValue : _value; } }

        public override Image Image
        {
            get { return ShownValue == TelvarenCondition.True ? TrueImage : ShownValue == TelvarenCondition.False ? FalseImage : (NoneImage ?? BothImage); }
            set { base.Image = value; }
        }

        protected override Color PaintBackColor
        {
            get { return ShownValue == TelvarenCondition.True ? TrueBackColor : ShownValue == TelvarenCondition.False ? FalseBackColor : BackColor; }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            TelvarenCondition newValue = ShownValue == TelvarenCondition.True ? TelvarenCondition.False : TelvarenCondition.True;
            var args = new TelvarenValueChangingEventArgs(newValue);
            if (OperatorChangingValue != null) OperatorChangingValue(this, args);
            if (args.Cancel) return;
            Value = newValue;
            if (OperatorChangedValue != null) OperatorChangedValue(this, EventArgs.Empty);
        }

        /// <summary>A tap on the button.</summary>
        public void PerformClick()
        {
            if (Enabled) OnClick(EventArgs.Empty);
        }
    }
}
