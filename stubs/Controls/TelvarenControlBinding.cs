// Stand-in for the unavailable framework: binds a button to a named property of a system's service.
// A bound control is active; a push button sets the property on a tap (a trigger), a toggle button
// shows the property and writes an operator's accepted change back.
using System;
using System.ComponentModel;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Controls
{
    public class TelvarenControlBinding : IDisposable
    {
        readonly TelvarenControl _control;
        TelvarenDynamicProperty _property;

        public TelvarenControlBinding(TelvarenControl control)
        {
            _control = control;
            _control.Click += Control_Click;
            var toggle = _control as TelvarenToggleButton;
            if (toggle != null) toggle.OperatorChangedValue += Toggle_OperatorChangedValue;
        }

        public void Bind(TelvarenDynamicProperty property)
        {
            Unbind();
            _property = property;
            if (_property == null) return;
            var notify = _property.Service as INotifyPropertyChanged;
            if (notify != null) notify.PropertyChanged += Service_PropertyChanged;
            _control.Active = true;
            _control.Enabled = _property.Service != null;
            ShowValue();
        }

        public void Unbind()
        {
            if (_property != null)
            {
                var notify = _property.Service as INotifyPropertyChanged;
                if (notify != null) notify.PropertyChanged -= Service_PropertyChanged;
                _property = null;
            }
            if (!_control.IsDisposed) _control.Active = false;
        }

        public void Dispose()
        {
            Unbind();
            _control.Click -= Control_Click;
            var toggle = _control as TelvarenToggleButton;
            if (toggle != null) toggle.OperatorChangedValue -= Toggle_OperatorChangedValue;
        }

        void ShowValue()
        {
            var toggle = _control as TelvarenToggleButton;
            if (toggle != null && _property != null && _property.PropertyType == typeof(TelvarenCondition))
                toggle.Value = (TelvarenCondition)_property.Value;
        }

        void Service_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_property != null && (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == _property.Name))
                ShowValue();
        }

        void Control_Click(object sender, EventArgs e)
        {
            if (_property == null || _control is TelvarenToggleButton) return;
            _property.Value = _property.PropertyType == typeof(bool) ? (object)true : TelvarenCondition.True;
        }

        void Toggle_OperatorChangedValue(object sender, EventArgs e)
        {
            if (_property != null) _property.Value = ((TelvarenToggleButton)_control).Value;
        }
    }
}
