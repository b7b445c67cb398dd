using System.Diagnostics;

namespace InstallerUIEngine
{
    /// <summary>
    /// Writes diagnostic messages to the trace listeners of the process.
    /// </summary>
    public static class Log
    {
        public static void Write(string message)
        {
            Trace.WriteLine(message);
        }
    }
}
