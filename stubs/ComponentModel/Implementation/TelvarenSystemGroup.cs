// Stand-in for the unavailable framework: a group of system connections seen as one system.
using System;
using System.Collections.Generic;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.ComponentModel.Implementation.SystemGroup
{
    public class TelvarenSystemGroup
    {
        readonly List<TelvarenSystemConnection> _connections = new List<TelvarenSystemConnection>();
        readonly List<ITelvarenSystem> _watched = new List<ITelvarenSystem>();

        public TelvarenSystemGroup(TelvarenSystemInformation information)
        {
        }

        public event EventHandler ServicesChanged;

        public TelvarenStatusLevelStyle StatusIconStyle { get; set; }

        public TelvarenSystemConnection[] Connections { get { return _connections.ToArray(); } }

        public void AddConnections(TelvarenSystemConnection[] connections)
        {
            foreach (TelvarenSystemConnection c in connections)
            {
                _connections.Add(c);
                c.ConnectedSystemChanged += Connection_ConnectedSystemChanged;
            }
            Watch();
            RaiseServicesChanged();
        }

        public void ClearConnections()
        {
            foreach (TelvarenSystemConnection c in _connections)
                c.ConnectedSystemChanged -= Connection_ConnectedSystemChanged;
            _connections.Clear();
            Watch();
        }

        /// <summary>The service of the first connected system that offers it.</summary>
        public object GetService(Type serviceType)
        {
            foreach (TelvarenSystemConnection c in _connections)
            {
                object service = c.ConnectedSystem == null ? null : c.ConnectedSystem.GetService(serviceType);
                if (service != null) return service;
            }
            return null;
        }

        /// <summary>
        /// A view of the group: each connection as a TelvarenSystemConnectionView showing its image
        /// only ("ImageOnly", or null), or its default view for any other name; side by side when several.
        /// </summary>
        public ITelvarenView CreateView(string viewName)
        {
            var views = new List<ITelvarenView>();
            foreach (TelvarenSystemConnection c in _connections)
            {
                var view = new TelvarenSystemConnectionView(c, true, true, false, StatusIconStyle);
                view.ShowView(viewName == null || viewName == TelvarenSystemConnectionView.ImageOnlyViewName ? TelvarenSystemConnectionView.ImageOnlyViewName : viewName);
                views.Add(view);
            }
            if (views.Count == 1) return views[0];
            return new TelvarenAggregateView(views.ToArray()) { Tiled = true };
        }

        void Watch()
        {
            foreach (ITelvarenSystem s in _watched) s.ServicesChanged -= System_ServicesChanged;
            _watched.Clear();
            foreach (TelvarenSystemConnection c in _connections)
                if (c.ConnectedSystem != null)
                {
                    c.ConnectedSystem.ServicesChanged += System_ServicesChanged;
                    _watched.Add(c.ConnectedSystem);
                }
        }

        void Connection_ConnectedSystemChanged(object sender, EventArgs e)
        {
            Watch();
            RaiseServicesChanged();
        }

        void System_ServicesChanged(object sender, EventArgs e) { RaiseServicesChanged(); }

        void RaiseServicesChanged()
        {
            if (ServicesChanged != null) ServicesChanged(this, EventArgs.Empty);
        }
    }
}
