// Stand-in for the unavailable framework: a named property of a system's service, for binding controls.
using System;
using System.Reflection;

namespace Cognex.Telvaren.ComponentModel
{
    public class TelvarenDynamicProperty
    {
        readonly PropertyInfo _property;

        TelvarenDynamicProperty(object service, PropertyInfo property)
        {
            Service = service;
            _property = property;
        }

        public object Service { get; private set; }

        public string Name { get { return _property.Name; } }

        public Type PropertyType { get { return _property.PropertyType; } }

        public object Value
        {
            get { return _property.GetValue(Service, null); }
            set { _property.SetValue(Service, value, null); }
        }

        /// <summary>The property <paramref name="name"/> of the system's <paramref name="serviceType"/> service, or null.</summary>
        public static TelvarenDynamicProperty GetProperty(ITelvarenSystem system, string name, Type serviceType)
        {
            if (system == null) return null;
            object service = system.GetService(serviceType);
            if (service == null) return null;
            PropertyInfo property = service.GetType().GetProperty(name);
            return property == null ? null : new TelvarenDynamicProperty(service, property);
        }
    }
}
