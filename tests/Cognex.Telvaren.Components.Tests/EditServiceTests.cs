/*
 * Exercises the edit service that the display returns from GetService, using four small values
 * that each implement a different editing interface: number, string, option list, or only the base
 * dynamic value. Each case starts an edit with BeginEdit, drives the opened screen by clicking
 * named buttons, then checks the result handed to the callback and what was written back into the
 * value. A read-only value is expected to be refused at once with CANCEL and no screen. CancelEdit
 * is expected to end an open edit with its own result and write nothing.
 */
using System.Globalization;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.UserInterface;
using Xunit;

namespace Cognex.Telvaren.Components.Tests
{
    public class EditServiceTests
    {
        /// <summary>
        /// Editable number fixed to the range 0 to 10, with a 0.5 step and one decimal place; only
        /// IsWritable and Value vary between cases. SetValue parses with the current culture, so
        /// the text sent back must use that culture's decimal separator.
        /// </summary>
        class Number : ITelvarenDynamicValue, ITelvarenEditableNumber
        {
            public bool IsWritable { get; set; }
            public double Value { get; set; }
            public double Minimum { get { return 0; } }
            public double Maximum { get { return 10; } }
            public double StepSize { get { return 0.5; } }
            public int DecimalPlaces { get { return 1; } }
            public string Prompt { get { return "Gain"; } }
            public void SetValue(string value) { Value = double.Parse(value, CultureInfo.CurrentCulture); }
        }

        /// <summary>
        /// String value that starts with six characters but has MaxLength 4, so confirming the
        /// unchanged text is expected to store only the first four.
        /// </summary>
        class Text : ITelvarenDynamicValue, ITelvarenEditableString
        {
            public string Value = "abcdef";
            public bool IsWritable { get { return true; } }
            public int MaxLength { get { return 4; } }
            public string Prompt { get { return "Name"; } }
            public string GetEditableString() { return Value; }
            public void SetValue(string value) { Value = value; }
        }

        /// <summary>
        /// Three-option list whose SetValue does nothing, so the check on Value below shows the
        /// chosen index is stored without going through SetValue.
        /// </summary>
        class Choice : ITelvarenDynamicValue, ITelvarenEditableOptionList
        {
            public bool IsWritable { get { return true; } }
            public int Value { get; set; }
            public string[] Options { get { return new[] { "Low", "Mid", "High" }; } }
            public void SetValue(string value) { }
        }

        /// <summary>
        /// Value with no editing interface; SetValue appends an exclamation mark, so a final "7!"
        /// proves the entry came back through SetValue exactly once.
        /// </summary>
        class Plain : ITelvarenDynamicValue
        {
            public string Value = "7";
            public bool IsWritable { get { return true; } }
            public void SetValue(string value) { Value = value + "!"; }
            public override string ToString() { return Value; }
        }

        /// <summary>
        /// The cast throws if the provider returns another type; a null result would fail at the
        /// first call on it.
        /// </summary>
        static ITelvarenEditService Service(DisplayForm f)
        {
            return (ITelvarenEditService)f.Display.GetService(typeof(ITelvarenEditService));
        }

        [Fact]
        public void BeginEditWritesTheEnteredNumberBackAndReadOnlyValueGetsCancel()
        {
            using (var f = new DisplayForm())
            {
                var result = TelvarenDialogResult.None;
                var number = new Number { IsWritable = true, Value = 3 };
                // Starting at 3, one step up of 0.5 gives 3.5, and OK writes that back.
                Service(f).BeginEdit(number, TelvarenDialogResult.OK, null, r => result = r);
                DisplayForm.Click(f.Screen, "btnStepUp");
                DisplayForm.Click(f.Screen, "btnOk");
                Assert.Equal(TelvarenDialogResult.OK, result);
                Assert.Equal(3.5, number.Value);

                // IsWritable is left at its default false, so this number must be refused.
                var readOnly = new Number { Value = 3 };
                Assert.False(Service(f).CanEdit(readOnly));
                // A refused edit still calls back before BeginEdit returns, with CANCEL instead of
                // the requested OK, and leaves no screen open.
                Service(f).BeginEdit(readOnly, TelvarenDialogResult.OK, null, r => result = r);
                Assert.Equal(TelvarenDialogResult.CANCEL, result);
                Assert.Null(((TelvarenScreenContainer)f.Display.ScreenContainer).CurrentScreen);
            }
        }

        [Fact]
        public void StringsAreCutToMaxLengthCancelEditLeavesThemAndOptionListsAndOtherValuesTakeTheEntry()
        {
            using (var f = new DisplayForm())
            {
                var result = TelvarenDialogResult.None;
                var text = new Text();
                Service(f).BeginEdit(text, TelvarenDialogResult.OK, null, r => result = r);
                // Confirming without typing stores "abcdef" cut to MaxLength 4, which is "abcd".
                DisplayForm.Click(f.Screen, "btnOk");
                Assert.Equal("abcd", text.Value);

                text.Value = "xyz";
                Service(f).BeginEdit(text, TelvarenDialogResult.OK, null, r => result = r);
                // Cancelling passes its own result, Aborted, to the callback in place of OK, and
                // leaves "xyz" untouched.
                Service(f).CancelEdit(text, TelvarenDialogResult.Aborted);
                Assert.Equal(TelvarenDialogResult.Aborted, result);
                Assert.Equal("xyz", text.Value);

                var options = new Choice();
                Service(f).BeginEdit(options, TelvarenDialogResult.OK, null, r => result = r);
                // Option buttons are numbered from zero, so btnOption2 is "High" and gives index
                // 2.
                DisplayForm.Click(f.Screen, "btnOption2");
                DisplayForm.Click(f.Screen, "btnOk");
                Assert.Equal(TelvarenDialogResult.OK, result);
                Assert.Equal(2, options.Value);

                var plain = new Plain();
                Service(f).BeginEdit(plain, TelvarenDialogResult.OK, null, r => result = r);
                DisplayForm.Click(f.Screen, "btnOk");
                Assert.Equal("7!", plain.Value);
            }
        }
    }
}
