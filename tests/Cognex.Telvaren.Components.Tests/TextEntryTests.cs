using System.Globalization;
using System.Windows.Forms;
using Cognex.Telvaren.Components.Internal;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.UserInterface;
using Xunit;

namespace Cognex.Telvaren.Components.Tests
{
    public class TextEntryTests
    {
        /// <summary>The control of that name on the display's current screen.</summary>
        internal static T Find<T>(TelvarenHmiDisplay display, string name) where T : Control
        {
            TelvarenScreen screen = ((TelvarenScreenContainer)display.ScreenContainer).CurrentScreen;
            Assert.NotNull(screen);
            Control[] found = screen.Controls.Find(name, true);
            Assert.True(found.Length > 0, name + " not found on " + screen.GetType().Name);
            return (T)found[0];
        }

        internal static void Click(TelvarenHmiDisplay display, string name)
        {
            Find<TelvarenButton>(display, name).PerformClick();
            DisplayForm.Pump(20);
        }

        static void Key(TelvarenHmiDisplay display, int strip, int index)
        {
            Find<TelvarenKeyStrip>(display, "telvarenKeyStrip" + strip).PressKey(index);
            DisplayForm.Pump(20);
        }

        static TextBox Box(TelvarenHmiDisplay display) { return Find<TextBox>(display, "txtEntry"); }

        [Fact]
        public void OnScreenKeysTypeMaskedTextUpToMaxLengthAndOkReturnsIt()
        {
            using (var f = new DisplayForm())
            {
                TelvarenDialogResult result = TelvarenDialogResult.None;
                string text = null;
                f.Display.ShowTextEntryScreen("Name", "", true, 3, null, (r, t) => { result = r; text = t; });
                DisplayForm.Pump();

                Click(f.Display, "btnShift");
                Key(f.Display, 3, 0);            // a, shifted
                Key(f.Display, 4, 4);            // b: shift was one-shot
                Click(f.Display, "btnBackspace");
                Click(f.Display, "btnCapsLock");
                Key(f.Display, 4, 4);            // B
                Click(f.Display, "btnCapsLock");
                Key(f.Display, 1, 0);            // 1
                Key(f.Display, 1, 1);            // 2: beyond the maximum length
                Assert.Equal("AB1", Box(f.Display).Text);
                Assert.Equal('*', Box(f.Display).PasswordChar);

                Click(f.Display, "btnOk");
                Assert.Equal(TelvarenDialogResult.OK, result);
                Assert.Equal("AB1", text);
            }
        }
            [Fact]
        public void ArrowsEditInPlaceTheValidatorGatesOkAndCancelReturnsCanceledInAJapaneseCulture()
        {
            CultureInfo culture = TelvarenApplication.Culture;
            TelvarenApplication.Culture = new CultureInfo("ja-JP");
            try
            {
                using (var f = new DisplayForm())
                {
                    TelvarenDialogResult result = TelvarenDialogResult.None;
                    f.Display.ShowTextEntryScreen("Code", "ac", false, 0, t => t.Length < 3 ? "Too short" : null, (r, t) => result = r);
                    DisplayForm.Pump();
                    Assert.False(Find<TelvarenButton>(f.Display, "btnOk").Enabled);
                    Assert.Equal("Too short", Find<TelvarenLabel>(f.Display, "lblStatus").Text);

                    Click(f.Display, "btnRight");
                    Click(f.Display, "btnLeft");
                    Key(f.Display, 4, 4);        // b, between a and c
                    Assert.Equal("abc", Box(f.Display).Text);
                    Assert.True(Find<TelvarenButton>(f.Display, "btnOk").Enabled);
                    Assert.False(Find<TelvarenLabel>(f.Display, "lblStatus").Visible);

                    Click(f.Display, "btnCancel");
                    Assert.Equal(TelvarenDialogResult.Canceled, result);
                }
            }
            finally
            {
                TelvarenApplication.Culture = culture;
            }
        }
    }
}
