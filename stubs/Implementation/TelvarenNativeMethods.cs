// Stand-in for the unavailable framework: posting key messages to a window. The message is delivered
// later on the UI thread to the control that owns the handle; a text box applies it as typing.
using System;
using System.Windows.Forms;

namespace Cognex.Telvaren.Implementation
{
    public static class TelvarenNativeMethods
    {
        public const uint WM_KEYDOWN = 0x0100;
        public const uint WM_KEYUP = 0x0101;
        public const uint WM_CHAR = 0x0102;

        /// <summary>
        /// Unlike Win32 PostMessage, which queues a message for any window, this stub gives false
        /// unless the handle belongs to a live WinForms control, ignores lParam, and acts only on
        /// text boxes: Left and Right key downs, typed or backspace characters, and key ups.
        /// </summary>
        public static bool PostMessage(IntPtr hWnd, uint msg, int wParam, int lParam)
        {
            Control control = Control.FromHandle(hWnd);
            if (control == null || control.IsDisposed)
                return false;
            control.BeginInvoke(new MethodInvoker(delegate { Deliver(control, msg, wParam); }));
            return true;
        }

        static void Deliver(Control control, uint msg, int wParam)
        {
            TextBoxBase box = control as TextBoxBase;
            if (box == null || control.IsDisposed)
                return;
            if (msg == WM_KEYDOWN)
            {
                if (wParam == (int)Keys.Left)
                    box.Select(Math.Max(0, box.SelectionStart - 1), 0);
                else if (wParam == (int)Keys.Right)
                    box.Select(Math.Min(box.TextLength, box.SelectionStart + box.SelectionLength + 1), 0);
            }
            else if (msg == WM_CHAR)
            {
                char ch = (char)wParam;
                var press = new KeyPressEventArgs(ch);
                KeyPressRaiser.Raise(box, press);
                if (press.Handled)
                    return;
                int start = box.SelectionStart, length = box.SelectionLength;
                string text = box.Text;
                if (ch == '\b')
                {
                    if (length == 0 && start > 0) { start--; length = 1; }
                    box.Text = text.Remove(start, length);
                    box.Select(start, 0);
                }
                else if (!char.IsControl(ch) && (box.MaxLength <= 0 || text.Length - length < box.MaxLength))
                {
                    box.Text = text.Remove(start, length).Insert(start, ch.ToString());
                    box.Select(start + 1, 0);
                }
            }
            else if (msg == WM_KEYUP)
            {
                KeyPressRaiser.RaiseKeyUp(box, new KeyEventArgs((Keys)wParam));
            }
        }

        class KeyPressRaiser : TextBox
        {
            static readonly System.Reflection.MethodInfo _onKeyPress = typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            static readonly System.Reflection.MethodInfo _onKeyUp = typeof(Control).GetMethod("OnKeyUp", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

            public static void Raise(Control c, KeyPressEventArgs e) { _onKeyPress.Invoke(c, new object[] { e }); }

            public static void RaiseKeyUp(Control c, KeyEventArgs e) { _onKeyUp.Invoke(c, new object[] { e }); }
        }
    }
}
