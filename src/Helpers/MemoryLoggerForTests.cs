/*
 * Collects text lines in one static StringBuilder shared by every caller, which can be appended
 * to, cleared and read back as one string.
 */
using System.Text;

namespace Helpers
{
    public static class MemoryLoggerForTests
    {
        static StringBuilder log = new StringBuilder();

        public static void AddToLog(string contents)
        {
            log.AppendLine(contents);
        }

        public static void Clear()
        {
            log.Clear();
        }

        public static string GetLog()
        {
            return log.ToString();
        }
    }
}
