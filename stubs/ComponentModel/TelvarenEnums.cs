// Stand-in for the unavailable framework: the component model's enumerations.
using System;

namespace Cognex.Telvaren.ComponentModel
{
    public enum TelvarenImageQuality { High, HighQuality, Smooth, Final }

    public enum TelvarenStatusLevelStyle { Textual, Default }

    public enum TelvarenConnectionState { Disconnected, Connecting, Connected, Online }

    public enum TelvarenCondition { None, False, True }

    public enum TelvarenSystemState { Offline, Running, Paused6648, ReadySystemReady }

    public enum TelvarenZoomMode { ZoomToFit, ZoomToFill, OneToOne, Manual }

    [Flags]
    public enum ZoomPanFlags { None = 0, Manual = 1, User = 2 }
}
