/*
 * Drives the display's text entry screen through its on-screen key strips and buttons, then checks
 * the text and result that the completion callback receives. Each key press goes through Key,
 * which presses a key by strip number and index and then pumps messages so the box updates before
 * the next assert. The second test replaces the shared application culture with Japanese and puts
 * the old one back in finally.
 */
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
        /// <summary>
        /// The strip is found by name plus number, so strip 3 is "telvarenKeyStrip3", and index is
        /// the key's position on it. The short pump lets the press reach the text box.
        /// </summary>
        static void Key(DisplayForm f, int strip, int index)
        {
            DisplayForm.Find<TelvarenKeyStrip>(f.Screen, "telvarenKeyStrip" + strip).PressKey(index);
            DisplayForm.Pump(20);
        }

        static TextBox Box(DisplayForm f) { return DisplayForm.Find<TextBox>(f.Screen, "txtEntry"); }

        [Fact]
        public void OnScreenKeysTypeMaskedTextUpToMaxLengthAndOkReturnsIt()
        {
            using (var f = new DisplayForm())
            {
                TelvarenDialogResult result = TelvarenDialogResult.None;
                string text = null;
                // The test passes masked as true, a maximum length of 3 and no validator; the
                // callback stores the result and text for the checks after OK.
                f.Display.ShowTextEntryScreen("Name", "", true, 3, null, (r, t) => { result = r; text = t; });
                DisplayForm.Pump();

                DisplayForm.Click(f.Screen, "btnShift");
                Key(f, 3, 0);            // a, shifted
                Key(f, 4, 4);            // b: shift was one-shot
                // The box holds "Ab" before backspace, "A" after it, then "AB" and "AB1"; at
                // length 3 the next key adds nothing.
                DisplayForm.Click(f.Screen, "btnBackspace");
                DisplayForm.Click(f.Screen, "btnCapsLock");
                Key(f, 4, 4);            // B
                DisplayForm.Click(f.Screen, "btnCapsLock");
                Key(f, 1, 0);            // 1
                Key(f, 1, 1);            // 2: beyond the maximum length
                Assert.Equal("AB1", Box(f).Text);
                // The box keeps the real characters in Text while showing '*' for each one.
                Assert.Equal('*', Box(f).PasswordChar);

                DisplayForm.Click(f.Screen, "btnOk");
                Assert.Equal(TelvarenDialogResult.OK, result);
                Assert.Equal("AB1", text);
            }
        }

        [Fact]
        public void ArrowsEditInPlaceTheValidatorGatesOkAndCancelReturnsCanceledInAJapaneseCulture()
        {
            // Culture is shared state, so it is saved here and restored whatever the test's
            // outcome.
            CultureInfo culture = TelvarenApplication.Culture;
            TelvarenApplication.Culture = new CultureInfo("ja-JP");
            try
            {
                using (var f = new DisplayForm())
                {
                    TelvarenDialogResult result = TelvarenDialogResult.None;
                    string text = null;
                    // The validator returns a message for text shorter than 3 and null otherwise,
                    // so the initial "ac" starts with OK disabled and the message shown.
                    f.Display.ShowTextEntryScreen("Code", "ac", false, 0, t => t.Length < 3 ? "Too short" : null, (r, t) => { result = r; text = t; });
                    DisplayForm.Pump();
                    Assert.False(DisplayForm.Find<TelvarenButton>(f.Screen, "btnOk").Enabled);
                    Assert.Equal("Too short", DisplayForm.Find<TelvarenLabel>(f.Screen, "lblStatus").Text);
                    Assert.True(DisplayForm.Find<TelvarenLabel>(f.Screen, "lblStatus").Visible);

                    // The test expects Right then Left to leave the caret between a and c, so the
                    // next key inserts there.
                    DisplayForm.Click(f.Screen, "btnRight");
                    DisplayForm.Click(f.Screen, "btnLeft");
                    Key(f, 4, 4);        // b, between a and c
                    Assert.Equal("abc", Box(f).Text);
                    Assert.True(DisplayForm.Find<TelvarenButton>(f.Screen, "btnOk").Enabled);
                    Assert.False(DisplayForm.Find<TelvarenLabel>(f.Screen, "lblStatus").Visible);

                    // Cancel hands back the initial "ac", not the edited "abc".
                    DisplayForm.Click(f.Screen, "btnCancel");
                    Assert.Equal(TelvarenDialogResult.Canceled, result);
                    Assert.Equal("ac", text);
                }
            }
            finally
            {
                TelvarenApplication.Culture = culture;
            }
        }
    }
}
