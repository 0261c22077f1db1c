// Stand-in for the unavailable framework: application-wide settings and logging.
using System;
using System.Globalization;

namespace Cognex.Telvaren
{
    public enum UIType { Compact, Training }

    public class TelvarenConfiguration
    {
        UIType _systemUIType = UIType.Compact;

        public bool UseRunModeTerminology { get { return false; } }

        public UIType SystemUIType { get { return _systemUIType; } set { _systemUIType = value; } }

        /// <summary>The cultures the loaded assemblies hold satellite resources for, and the invariant one.</summary>
        public CultureInfo[] InstalledCultures
        {
            get
            {
                var list = new System.Collections.Generic.List<CultureInfo> { CultureInfo.InvariantCulture };
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    string dir;
                    // CodeBase is where the assembly was loaded from, also when it runs from a shadow copy.
                    try { dir = System.IO.Path.GetDirectoryName(new Uri(asm.CodeBase).LocalPath); } catch { continue; }
                    if (string.IsNullOrEmpty(dir) || !System.IO.Directory.Exists(dir)) continue;
                    // A satellite assembly sits in a folder named after its culture beside the assembly.
                    foreach (string sub in System.IO.Directory.GetDirectories(dir))
                    {
                        if (!System.IO.File.Exists(System.IO.Path.Combine(sub, asm.GetName().Name + ".resources.dll"))) continue;
                        CultureInfo c;
                        try { c = CultureInfo.GetCultureInfo(System.IO.Path.GetFileName(sub)); } catch (CultureNotFoundException) { continue; }
                        if (!list.Contains(c)) list.Add(c);
                    }
                }
                return list.ToArray();
            }
        }
    }

    public static class TelvarenApplication
    {
        static readonly TelvarenConfiguration _configuration = new TelvarenConfiguration();

        public static TelvarenConfiguration Configuration { get { return _configuration; } }

        /// <summary>The culture the screens and their resources use: the UI culture of this thread and of threads started later.</summary>
        public static CultureInfo Culture
        {
            get { return System.Threading.Thread.CurrentThread.CurrentUICulture; }
            set
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = value;
                CultureInfo.DefaultThreadCurrentUICulture = value;
            }
        }

        public static void LogCriticalException(string where, Exception ex)
        {
            Diagnostics.TelvarenTrace.TraceError(where + ": " + ex);
        }
    }

    /// <summary>A synchronization context that posts through a control's BeginInvoke and sends through Invoke.</summary>
    public class SynchronizationContext : System.Threading.SynchronizationContext
    {
        static SynchronizationContext _current;
        readonly Func<Delegate, object[], IAsyncResult> _beginInvoke;
        readonly Func<Delegate, object[], object> _invoke;

        public SynchronizationContext(Func<Delegate, object[], IAsyncResult> beginInvoke, Func<Delegate, object[], object> invoke)
        {
            _beginInvoke = beginInvoke;
            _invoke = invoke;
        }

        public static new SynchronizationContext Current { get { return _current; } set { _current = value; } }

        public override void Post(System.Threading.SendOrPostCallback d, object state)
        {
            _beginInvoke(d, new object[] { state });
        }

        public override void Send(System.Threading.SendOrPostCallback d, object state)
        {
            _invoke(d, new object[] { state });
        }
    }
}
