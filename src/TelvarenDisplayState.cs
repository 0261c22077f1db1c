namespace Cognex.Telvaren.Components
{
  /// <summary>
  /// Indicates the current gui state (structure/display) of a TelvarenDisplay.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(true)]
  public enum TelvarenDisplayState
  {
    /// <summary>
    /// The display is not connected.
    /// </summary>
    NotConnected,

    /// <summary>
    /// The display is portraying a normal state -- e.g. not in edit mode.
    /// </summary>
    Normal,

    /// <summary>
    /// The display is in some state of editing.
    /// </summary>
    Editing
  } // enum TelvarenDisplayState

}
