// Stand-in for the unavailable framework: the data interfaces of values an editor can change.
using System;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.Data
{
    public interface ITelvarenDynamicValue
    {
        bool IsWritable { get; }
        void SetValue(string value);
    }

    public interface ITelvarenEditableValue
    {
        string GetEditableString();
        string Prompt { get; }
    }

    public interface ITelvarenEditableString : ITelvarenEditableValue
    {
        int MaxLength { get; }
        void SetValue(string value);
    }

    public interface ITelvarenEditableNumber
    {
        double Value { get; set; }
        double Minimum { get; }
        double Maximum { get; }
        double StepSize { get; }
        int DecimalPlaces { get; }
        string Prompt { get; }
    }

    public interface ITelvarenEditableOptionList
    {
        int Value { get; set; }
        string[] Options { get; }
    }

    [Flags]
    public enum TelvarenCardinalDirections
    {
        None = 0,
        N = 0x1, NorthEast = 0x2, E = 0x4, SouthEast = 0x8, S = 0x10, SouthWest = 0x20, W = 0x40, NorthWest = 0x80,
        Clockwise = 0x100, CounterClockwise = 0x200, BendUp = 0x400, BendDown = 0x800,
    }

    public interface ITelvarenEditableGraphicHandle
    {
        event EventHandler HandleMoved;
        /// <summary>The rectangle the handle is kept within.</summary>
        TelvarenRectangleF Bounds { get; set; }
        string DisplayName { get; }
        int ChangeMode { get; }
        TelvarenCardinalDirections NudgeDirections { get; }
        ITelvarenEditableNumber[] GetParameters();
        void Nudge(float distance, TelvarenCardinalDirections direction);
        void SetParameter(int index, double value);
    }
}
