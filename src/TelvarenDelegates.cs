namespace Cognex.Telvaren.Components
{
  using Cognex.Telvaren.UserInterface;

  //-----------------------------------------------------------------------
  //	TelvarenNumericEditCompletedHandler
  //
  /// <summary>
  /// Result handler type, provide caller with results of
  /// TelvarenDisplay.RunNumericEdit().
  /// </summary>
  /// <param name="result">The TelvarenDialogResult value returned from a 
  /// TelvarenDisplay.RunNumericEdit call.</param>
  /// <param name="newValue">The new text value.</param>
  //-----------------------------------------------------------------------
  public delegate void TelvarenNumericEditCompletedHandler(
      TelvarenDialogResult result, double newValue);


  //-----------------------------------------------------------------------
  //	TelvarenNumericValidator
  //
  /// <summary>
  /// Callback type for the RunNumericEdit method.  It is called whenever
  /// touch-screen input is processed.
  /// </summary>
  /// <param name="text">The currently entered text</param>
  /// <returns>An explanation about why the entered text is invalid, or null 
  /// for valid.</returns>
  //-----------------------------------------------------------------------
  public delegate string TelvarenNumericValidator(string text);

  //-----------------------------------------------------------------------
  //	TelvarenSelectOptionCompletedHandler
  //
  /// <summary>
  /// Result handler for TelvarenDisplay.RunSelectOption.
  /// </summary>
  /// <param name="result">The TelvarenDialogResult value returned from a 
  /// TelvarenDisplay.RunSelectOption call.</param>
  /// <param name="selectedIndex">The index within the RunSelectOption options 
  /// array selected by the user.</param>
  /// <param name="selectedText">The option text selected by the 
  /// user.</param>
  //-----------------------------------------------------------------------
  public delegate void TelvarenSelectOptionCompletedHandler(
      TelvarenDialogResult result, int selectedIndex, string selectedText);

  //-----------------------------------------------------------------------
  //	TelvarenTextEditCompletedHandler
  //
  /// <summary>
  /// Result handler type, provide caller with results of
  /// TelvarenDisplay.RunTextEdit().
  /// </summary>
  /// <param name="result">An element of the TelvarenDialogResult enumeration, 
  /// indicates how the user input should be handled.</param>
  /// <param name="newValue">The new text value.</param>
  //-----------------------------------------------------------------------
  public delegate void TelvarenTextEditCompletedHandler(
    TelvarenDialogResult result, string newValue);

  //-----------------------------------------------------------------------
  //	TelvarenTextEntryValidator
  //
  /// <summary>
  /// Callback type for the RunTextEdit method.  It is called whenever
  /// touch-screen input is processed.
  /// </summary>
  /// <param name="text">The currently entered text.</param>
  /// <returns>An explanation about why the entered text is invalid or null
  /// for valid.</returns>
  //-----------------------------------------------------------------------
  public delegate string TelvarenTextEntryValidator(string text);
}
