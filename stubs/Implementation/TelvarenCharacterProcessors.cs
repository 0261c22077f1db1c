// Stand-in for the unavailable framework: the Asian-language input processors of the text entry
// screen. These plain stand-ins pass every character through and offer no suggestions.
namespace Cognex.Telvaren.Implementation
{
    public interface ITelvarenAsianCharacterProcessor
    {
        bool CheckText(string text, int selectionStart, int selectionLength);
        bool ProcessNextChar(char ch, string text, int selectionStart, int selectionLength);
        void Clear();
        string CurrentText { get; }
        int SelectedTextStart { get; }
        string SelectedText { get; }
        string Suggestions { get; }
    }

    public class TelvarenPassThroughCharacterProcessor : ITelvarenAsianCharacterProcessor
    {
        string _text = "";
        int _selectionStart = -1;

        /// <summary>Takes the text box's state as its own; it always agrees with it.</summary>
        public bool CheckText(string text, int selectionStart, int selectionLength)
        {
            _text = text ?? "";
            _selectionStart = selectionStart;
            return true;
        }

        /// <summary>Leaves every character to the text box.</summary>
        public bool ProcessNextChar(char ch, string text, int selectionStart, int selectionLength) { return false; }

        public void Clear() { _text = ""; _selectionStart = -1; }

        public string CurrentText { get { return _text; } }
        public int SelectedTextStart { get { return _selectionStart; } }
        public string SelectedText { get { return ""; } }
        public string Suggestions { get { return null; } }
    }

    public class TelvarenCharacterProcessorJapanese : TelvarenPassThroughCharacterProcessor { }
    public class TelvarenCharacterProcessorChinese : TelvarenPassThroughCharacterProcessor { }
    public class TelvarenCharacterProcessorKorean : TelvarenPassThroughCharacterProcessor { }
}
