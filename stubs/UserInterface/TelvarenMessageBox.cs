// Stand-in for the unavailable framework: a message shown as a screen with the requested buttons.
using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Telvaren.Controls;

namespace Cognex.Telvaren.UserInterface
{
    public static class TelvarenMessageBox
    {
        /// <summary>Shows <paramref name="text"/> with an OK button.</summary>
        public static void Show(Control owner, string text)
        {
            Show(owner, text, null, MessageBoxButtons.OK, null);
        }

        /// <summary>Shows the message on the owner's screen container; <paramref name="onClosed"/> gets the pressed button.</summary>
        public static void Show(Control owner, string title, string text, MessageBoxButtons buttons, TelvarenScreenClosedHandler onClosed)
        {
            Control c = owner;
            while (c != null && !(c is TelvarenScreenContainer))
                c = c.Parent;
            if (c == null)
                throw new InvalidOperationException("The owner is not inside a screen container.");
            ((TelvarenScreenContainer)c).ShowScreen(new MessageScreen(title, text, buttons), onClosed);
        }

        internal class MessageScreen : TelvarenScreen
        {
            public MessageScreen(string title, string text, MessageBoxButtons buttons)
            {
                Text = title;
                var label = new TelvarenLabel();
                label.Name = "lblMessage";
                label.Text = text == null ? title : title + Environment.NewLine + Environment.NewLine + text;
                label.Bounds = new Rectangle(20, 20, 600, 200);
                label.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
                Controls.Add(label);
                int x = 20;
                foreach (TelvarenDialogResult result in ResultsOf(buttons))
                {
                    var button = new TelvarenButton();
                    button.Name = "btn" + result;
                    button.Text = result.ToString();
                    button.Bounds = new Rectangle(x, 240, 120, 60);
                    TelvarenDialogResult pressed = result;
                    button.Click += delegate { Close(pressed); };
                    Controls.Add(button);
                    x += 140;
                }
            }

            static TelvarenDialogResult[] ResultsOf(MessageBoxButtons buttons)
            {
                switch (buttons)
                {
                    case MessageBoxButtons.OKCancel: return new[] { TelvarenDialogResult.OK, TelvarenDialogResult.Cancel };
                    case MessageBoxButtons.YesNo: return new[] { TelvarenDialogResult.Yes, TelvarenDialogResult.No };
                    case MessageBoxButtons.YesNoCancel: return new[] { TelvarenDialogResult.Yes, TelvarenDialogResult.No, TelvarenDialogResult.Cancel };
                    case MessageBoxButtons.RetryCancel: return new[] { TelvarenDialogResult.Retry, TelvarenDialogResult.Cancel };
                    case MessageBoxButtons.AbortRetryIgnore: return new[] { TelvarenDialogResult.Aborted, TelvarenDialogResult.Retry, TelvarenDialogResult.Ignored };
                    default: return new[] { TelvarenDialogResult.OK };
                }
            }
        }
    }

    /// <summary>Wires a screen's OK and Cancel buttons: OK asks the handler, then closes with OK; Cancel closes with Cancel.</summary>
    public class TelvarenOKCancelPresenter
    {
        public TelvarenOKCancelPresenter(TelvarenScreen screen, TelvarenButton ok, TelvarenButton cancel,
            System.ComponentModel.CancelEventHandler onOk, object tag)
        {
            if (ok != null)
                ok.Click += delegate
                {
                    var e = new System.ComponentModel.CancelEventArgs();
                    if (onOk != null) onOk(ok, e);
                    if (!e.Cancel) screen.Close(TelvarenDialogResult.OK);
                };
            if (cancel != null)
                cancel.Click += delegate { screen.Close(TelvarenDialogResult.Cancel); };
        }
    }
}
