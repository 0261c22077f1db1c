// Stand-in for the unavailable framework: error tracing.
namespace Cognex.Telvaren.Diagnostics
{
    public static class TelvarenTrace
    {
        public static void TraceError(string message)
        {
            System.Diagnostics.Trace.WriteLine(message, "Error");
        }
    }
}
