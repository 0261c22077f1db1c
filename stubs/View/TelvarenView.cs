// Stand-in for the unavailable framework: views, which a view control paints and passes touches to.
using System;
using System.Drawing;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.View
{
    public interface ITelvarenView : IDisposable
    {
        event EventHandler Disposed;
        /// <summary>Raised when the view needs painting again.</summary>
        event EventHandler Changed;
        bool Enabled { get; set; }
        bool OnKeystroke(TelvarenKeystroke keystroke);
        void Paint(Graphics g, Rectangle bounds);
        /// <summary>A touch at <paramref name="location"/> of a view painted in <paramref name="bounds"/>; true when taken.</summary>
        bool Touch(Point location, Rectangle bounds);
    }

    public interface ITelvarenViewService
    {
        ITelvarenNamedItem[] AvailableViews { get; }
        /// <summary>A new view of the named kind (null: the plain image), or null for an unknown name.</summary>
        ITelvarenView CreateView(string browseName);
    }
}
