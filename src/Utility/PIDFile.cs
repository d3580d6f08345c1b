/*
 * Writes the given pid text to ReportingAgent.pid in dir, replacing any earlier content.
 */
using System.IO;

namespace Utility
{
    public static class PIDFile
    {
        public static void MakePIDFile(string dir, string pid)
        {
            File.WriteAllText(Path.Combine(dir, "ReportingAgent.pid"), pid);
        }
    }
}
