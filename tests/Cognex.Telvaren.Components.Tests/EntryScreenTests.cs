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
        static TelvarenScreen Screen(DisplayForm f)
        {
            return ((TelvarenScreenContainer)f.Display.ScreenContainer).CurrentScreen;
        }

        static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>Taps the keypad key showing <paramref name="text"/>.</summary>
        static void Key(TelvarenScreen screen, string text)
        {
            Find<TelvarenGroupBox>(screen, "grpKeypad").Controls.OfType<TelvarenButton>().Single(b => b.Text == text).PerformClick();
        }

        static readonly string Range = " " + 0.0.ToString("F1") + " - " + 10.0.ToString("F1");

        [Fact]
        public void NumericEntryTypedRefusedOutOfRangeThenAccepted()
        {
            using (var f = new DisplayForm())
            {
                int calls = 0;
                TelvarenDialogResult result = TelvarenDialogResult.Aborted;
                double number = double.NaN;
                f.Display.ShowNumericEntryScreen(5, 0, 10, 1, 1, null, (r, v) => { calls++; result = r; number = v; });
                TelvarenScreen screen = Screen(f);
                Assert.IsType<TelvarenNumericEntryScreen>(screen);
                Assert.Equal(Strings.EnterANumberBetween + Range, Find<TelvarenLabel>(screen, "lblPrompt").Text);

                Key(screen, "1");
                Key(screen, "2");
                Find<TelvarenButton>(screen, "btnOk").PerformClick();
                Assert.Equal(0, calls);
                Assert.Same(screen, Screen(f));
                Assert.Equal(Strings.ValueOutOfRange + Range, Find<TelvarenLabel>(screen, "lblStatus").Text);

                Key(screen, "<-");
                Key(screen, CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                Key(screen, "5");
                Find<TelvarenButton>(screen, "btnOk").PerformClick();
                Assert.Equal(1, calls);
                Assert.Equal(TelvarenDialogResult.OK, result);
                Assert.Equal(1.5, number);
                Assert.Null(Screen(f));
            }
        }

        [Fact]
        public void NumericEntryStepsWithinRangeShowsValidatorMessageAndCancelGivesOriginal()
        {
            using (var f = new DisplayForm())
            {
                int calls = 0;
                double number = double.NaN;
                f.Display.ShowNumericEntryScreen(9, 0, 10, 2, 0, t => t == "10" ? "not ten" : null, (r, v) => { calls++; number = v; });
                TelvarenScreen screen = Screen(f);

                Find<TelvarenButton>(screen, "btnStepUp").PerformClick();
                Assert.Equal("10", Find<TelvarenLabel>(screen, "lblValue").Text);
                Find<TelvarenButton>(screen, "btnOk").PerformClick();
                Assert.Equal("not ten", Find<TelvarenLabel>(screen, "lblStatus").Text);
                Assert.Same(screen, Screen(f));

                Key(screen, "<-");
                Key(screen, "<-");
                Find<TelvarenButton>(screen, "btnOk").PerformClick();
                Assert.Equal(Strings.InvalidEntry, Find<TelvarenLabel>(screen, "lblStatus").Text);

                Find<TelvarenButton>(screen, "btnCancel").PerformClick();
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
                f.Display.ShowSelectOptionScreen(1, options, (r, i, t) => got = r + " " + i + " " + t);
                TelvarenScreen screen = Screen(f);
                Assert.True(Find<TelvarenButton>(screen, "btnOption1").Latched);

                Find<TelvarenButton>(screen, "btnOption2").PerformClick();
                Assert.True(Find<TelvarenButton>(screen, "btnOption2").Latched);
                Assert.False(Find<TelvarenButton>(screen, "btnOption1").Latched);
                Find<TelvarenButton>(screen, "btnOk").PerformClick();
                Assert.Equal("OK 2 blue", got);

                f.Display.ShowSelectOptionScreen(1, options, (r, i, t) => got = r + " " + i + " " + t);
                Find<TelvarenButton>(Screen(f), "btnOption0").PerformClick();
                Find<TelvarenButton>(Screen(f), "btnCancel").PerformClick();
                Assert.Equal("Canceled 1 green", got);
            }
        }

        [Fact]
        public void TextEntryShowsCallersValidatorMessageAndDisablesOk()
        {
            using (var f = new DisplayForm())
            {
                TelvarenDialogResult result = TelvarenDialogResult.Aborted;
                f.Display.ShowTextEntryScreen("Name", "ab", false, 0, t => t.Length < 3 ? "too short" : null, (r, t) => result = r);
                TelvarenScreen screen = Screen(f);

                TelvarenLabel status = Find<TelvarenLabel>(screen, "lblStatus");
                Assert.Equal("too short", status.Text);
                Assert.True(status.Visible);
                Assert.False(Find<TelvarenButton>(screen, "btnOk").Enabled);

                Find<TelvarenButton>(screen, "btnCancel").PerformClick();
                Assert.Equal(TelvarenDialogResult.Canceled, result);
            }
        }
    }
}
