/*
 * Opens the numeric entry and select option screens directly from the display and drives them with
 * their buttons, checking what the caller's callback receives. In the numeric cases, OK on an
 * out-of-range, invalid or validator-refused entry keeps the screen open with a status message and
 * makes no callback. An accepted entry or Cancel calls back exactly once and closes the screen.
 * The option case checks that only one option button is latched at a time and that the callback
 * receives the result, the index and the option text.
 */
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Cognex.Telvaren.Components.Internal;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.UserInterface;
using Xunit;

namespace Cognex.Telvaren.Components.Tests
{
    /// <summary>Jobs 8 and 9: the numeric entry, select option and text entry screens as a caller opens them.</summary>
    public class EntryScreenTests
    {
        /// <summary>Taps the keypad key showing <paramref name="text"/>.</summary>
        static void Key(TelvarenScreen screen, string text)
        {
            // Single throws unless exactly one keypad button carries this text, so a missing or
            // duplicated key fails the test at this point.
            DisplayForm.Find<TelvarenGroupBox>(screen, "grpKeypad").Controls.OfType<TelvarenButton>().Single(b => b.Text == text).PerformClick();
        }

        /// <summary>
        /// Suffix that both the prompt and the out-of-range message must end with, built from 0 and
        /// 10 with one decimal in the current culture; with a point as separator it reads " 0.0 -
        /// 10.0".
        /// </summary>
        static readonly string Range = " " + 0.0.ToString("F1") + " - " + 10.0.ToString("F1");

        [Fact]
        public void NumericEntryTypedRefusedOutOfRangeThenAccepted()
        {
            using (var f = new DisplayForm())
            {
                int calls = 0;
                TelvarenDialogResult result = TelvarenDialogResult.Aborted;
                double number = double.NaN;
                // The callback counts its calls and keeps the last result and value, so a refused
                // OK can be told apart from an accepted one.
                f.Display.ShowNumericEntryScreen(5, 0, 10, 1, 1, null, (r, v) => { calls++; result = r; number = v; });
                TelvarenScreen screen = f.Screen;
                Assert.IsType<TelvarenNumericEntryScreen>(screen);
                Assert.Equal(Strings.EnterANumberBetween + Range, DisplayForm.Find<TelvarenLabel>(screen, "lblPrompt").Text);

                // Typing 1 and 2 forms an entry above the maximum of 10, so OK must be refused, no
                // callback made and the range shown in the status.
                Key(screen, "1");
                Key(screen, "2");
                DisplayForm.Find<TelvarenButton>(screen, "btnOk").PerformClick();
                Assert.Equal(0, calls);
                Assert.Same(screen, f.Screen);
                Assert.Equal(Strings.ValueOutOfRange + Range, DisplayForm.Find<TelvarenLabel>(screen, "lblStatus").Text);

                // Backspace removes the 2; then the culture's decimal separator and 5 give 1.5,
                // which lies inside the range and is accepted.
                Key(screen, "<-");
                Key(screen, CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                Key(screen, "5");
                DisplayForm.Find<TelvarenButton>(screen, "btnOk").PerformClick();
                Assert.Equal(1, calls);
                Assert.Equal(TelvarenDialogResult.OK, result);
                Assert.Equal(1.5, number);
                Assert.Null(f.Screen);
            }
        }

        [Fact]
        public void NumericEntryStepsWithinRangeShowsValidatorMessageAndCancelGivesOriginal()
        {
            using (var f = new DisplayForm())
            {
                int calls = 0;
                double number = double.NaN;
                // The validator receives the entry text and refuses only "10", so the maximum can
                // be reached by stepping but cannot be confirmed.
                f.Display.ShowNumericEntryScreen(9, 0, 10, 2, 0, t => t == "10" ? "not ten" : null, (r, v) => { calls++; number = v; });
                TelvarenScreen screen = f.Screen;

                // One step up from 9 is expected to show exactly 10, the maximum, with no
                // decimals.
                DisplayForm.Find<TelvarenButton>(screen, "btnStepUp").PerformClick();
                Assert.Equal("10", DisplayForm.Find<TelvarenLabel>(screen, "lblValue").Text);
                DisplayForm.Find<TelvarenButton>(screen, "btnOk").PerformClick();
                Assert.Equal("not ten", DisplayForm.Find<TelvarenLabel>(screen, "lblStatus").Text);
                Assert.Same(screen, f.Screen);

                // Two backspaces empty the entry, and OK refuses an empty entry as invalid.
                Key(screen, "<-");
                Key(screen, "<-");
                DisplayForm.Find<TelvarenButton>(screen, "btnOk").PerformClick();
                Assert.Equal(Strings.InvalidEntry, DisplayForm.Find<TelvarenLabel>(screen, "lblStatus").Text);

                // Cancel hands back the starting 9, not anything typed, and this is the only
                // callback in the test.
                DisplayForm.Find<TelvarenButton>(screen, "btnCancel").PerformClick();
                Assert.Equal(1, calls);
                Assert.Equal(9, number);
            }
        }

        [Fact]
        public void SelectOptionChoiceGivesIndexAndTextAndCancelGivesOriginal()
        {
            using (var f = new DisplayForm())
            {
                string[] options = { "red", "green", "blue" };
                string got = null;
                // The callback joins the result, index and option text into one string, so a
                // single assertion checks all three.
                f.Display.ShowSelectOptionScreen(1, options, (r, i, t) => got = r + " " + i + " " + t);
                TelvarenScreen screen = f.Screen;
                // A starting index of 1 latches the second button.
                Assert.True(DisplayForm.Find<TelvarenButton>(screen, "btnOption1").Latched);

                DisplayForm.Find<TelvarenButton>(screen, "btnOption2").PerformClick();
                Assert.True(DisplayForm.Find<TelvarenButton>(screen, "btnOption2").Latched);
                Assert.False(DisplayForm.Find<TelvarenButton>(screen, "btnOption1").Latched);
                DisplayForm.Find<TelvarenButton>(screen, "btnOk").PerformClick();
                Assert.Equal("OK 2 blue", got);

                f.Display.ShowSelectOptionScreen(1, options, (r, i, t) => got = r + " " + i + " " + t);
                // A choice made before Cancel is dropped: the callback reports Canceled with the
                // starting index 1 and "green".
                DisplayForm.Find<TelvarenButton>(f.Screen, "btnOption0").PerformClick();
                DisplayForm.Find<TelvarenButton>(f.Screen, "btnCancel").PerformClick();
                Assert.Equal("Canceled 1 green", got);
            }
        }
    }
}
