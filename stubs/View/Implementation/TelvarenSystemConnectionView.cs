// Stand-in for the unavailable framework: the view of one system connection. It shows one of the
// connected system's named views (or only its image) and the connection's status while no system is there.
using System;
using System.Drawing;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;

namespace Cognex.Telvaren.View.Implementation
{
    public class TelvarenSystemConnectionView : TelvarenAggregateView
    {
        /// <summary>The name that shows only the system's image.</summary>
        public const string ImageOnlyViewName = "ImageOnly";

        readonly TelvarenSystemConnection _connection;
        string _viewName;
        ITelvarenSystem _shownSystem;

        public TelvarenSystemConnectionView(TelvarenSystemConnection connection, bool showStatus, bool showImageOnly, bool allowChangeView,
            TelvarenStatusLevelStyle statusLevelStyle)
        {
            _connection = connection;
            ShowNextViewEnabled = allowChangeView;
            _connection.ConnectedSystemChanged += Connection_Changed;
            _connection.ConnectionStateChanged += Connection_Changed;
            _connection.StatusMessageChanged += Connection_Changed;
        }

        public event EventHandler Click;

        public TelvarenSystemConnection Connection { get { return _connection; } }

        /// <summary>The browse name of the view shown.</summary>
        public string ViewName { get { return _viewName; } }

        public bool ShowNextViewEnabled { get; private set; }

        ITelvarenViewService ViewService
        {
            get { return _connection.ConnectedSystem == null ? null : (ITelvarenViewService)_connection.ConnectedSystem.GetService(typeof(ITelvarenViewService)); }
        }

        /// <summary>Shows the system's view of that name; an unknown name shows its first view.</summary>
        public void ShowView(string viewName)
        {
            _viewName = viewName;
            Rebuild();
        }

        public void ShowNextView()
        {
            ITelvarenViewService vs = ViewService;
            if (vs == null || vs.AvailableViews.Length == 0) return;
            int i = Array.FindIndex(vs.AvailableViews, v => v.BrowseName == _viewName);
            ShowView(vs.AvailableViews[(i + 1) % vs.AvailableViews.Length].BrowseName);
        }

        void Rebuild()
        {
            ClearViews();
            _shownSystem = _connection.ConnectedSystem;
            ITelvarenViewService vs = ViewService;
            if (vs == null) return;
            ITelvarenView view = null;
            if (_viewName == ImageOnlyViewName)
                view = vs.CreateView(null);
            else
            {
                if (Array.FindIndex(vs.AvailableViews, v => v.BrowseName == _viewName) < 0 && vs.AvailableViews.Length > 0)
                    _viewName = vs.AvailableViews[0].BrowseName;
                view = vs.CreateView(_viewName);
            }
            if (view != null) AddView(view);
        }

        void Connection_Changed(object sender, EventArgs e)
        {
            if (_connection.ConnectedSystem != _shownSystem) Rebuild();
            else RaiseChanged();
        }

        public override void Paint(Graphics g, Rectangle bounds)
        {
            base.Paint(g, bounds);
            if (_connection.ConnectedSystem == null && !string.IsNullOrEmpty(_connection.StatusMessage))
                g.DrawString(_connection.StatusMessage, SystemFonts.DefaultFont, Brushes.White, bounds);
        }

        public override bool Touch(Point location, Rectangle bounds)
        {
            bool taken = base.Touch(location, bounds);
            if (Click != null) Click(this, EventArgs.Empty);
            return taken;
        }

        public override void Dispose()
        {
            _connection.ConnectedSystemChanged -= Connection_Changed;
            _connection.ConnectionStateChanged -= Connection_Changed;
            _connection.StatusMessageChanged -= Connection_Changed;
            base.Dispose();
        }
    }
}
