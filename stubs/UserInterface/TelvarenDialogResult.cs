// Stand-in for the unavailable framework: screen results and screen container contracts.
using System;
using System.Windows.Forms;

namespace Cognex.Telvaren.UserInterface
{
    [Flags]
    public enum TelvarenDialogResult
    {
        None = 0,
        OK = 0x1,
        Cancel = 0x2,
        Yes = 0x4,
        No = 0x8,
        Aborted = 0x10,
        Finished = 0x20,
        Ignored = 0x40,
        Menu = 0x80,
        Next = 0x100,
        Previous = 0x200,
        Retry = 0x400,
        LOGON = 0x800,
        Canceled = 0x1000,
        CANCEL = 0x2000,
        OK_CANCEL = OK | Cancel,
    }

    public delegate void TelvarenScreenClosedHandler(TelvarenDialogResult result);

    public interface ITelvarenScreenContainer
    {
        void ShowScreen(TelvarenScreen screen, TelvarenScreenClosedHandler onClosed);
    }

    public interface ITelvarenScreenContainerProvider
    {
        ITelvarenScreenContainer ScreenContainer { get; set; }
    }

    public enum TelvarenKeys { None, Enter, Escape, Left, Right, Up, Down }

    /// <summary>A key press translated to the framework's keys.</summary>
    public class TelvarenKeystroke
    {
        public TelvarenKeystroke(TelvarenKeys key) { TelvarenKey = key; }

        public TelvarenKeys TelvarenKey { get; private set; }

        public static TelvarenKeystroke From(Keys keyCode)
        {
            switch (keyCode)
            {
                case Keys.Enter: return new TelvarenKeystroke(TelvarenKeys.Enter);
                case Keys.Escape: return new TelvarenKeystroke(TelvarenKeys.Escape);
                case Keys.Left: return new TelvarenKeystroke(TelvarenKeys.Left);
                case Keys.Right: return new TelvarenKeystroke(TelvarenKeys.Right);
                case Keys.Up: return new TelvarenKeystroke(TelvarenKeys.Up);
                case Keys.Down: return new TelvarenKeystroke(TelvarenKeys.Down);
                default: return new TelvarenKeystroke(TelvarenKeys.None);
            }
        }

        public static TelvarenKeystroke From(char keyChar)
        {
            switch (keyChar)
            {
                case '\r': return new TelvarenKeystroke(TelvarenKeys.Enter);
                case (char)27: return new TelvarenKeystroke(TelvarenKeys.Escape);
                default: return new TelvarenKeystroke(TelvarenKeys.None);
            }
        }
    }
}
