/*
 * Timestamped log lines always go to the console and, when LogDir is set, are appended to
 * ReportingAgent.log there, creating the directory if needed.
 */
using System;
using System.IO;
using ReportingAgentLib;

namespace Utility.Log
{
    public static class EngineLog
    {
        private static object writeLock = new object();

        public static void Info(string message)
        {
            // Ordinal text comparison: LogLevel "3" to "9" passes, "10" fails because '1' sorts
            // before '3', and a null level suppresses Info.
            if (String.CompareOrdinal(AgentConfig.LogLevel, "3") >= 0) Write("INFO ", message);
        }

        public static void Fatal(string message, Exception ex)
        {
            Write("FATAL", message + "\n" + ex);
        }

        private static void Write(string level, string message)
        {
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + level + " " + message + "\n";
            lock (writeLock)
            {
                Console.Write(line);
                if (AgentConfig.LogDir == null) return;
                Directory.CreateDirectory(AgentConfig.LogDir);
                File.AppendAllText(Path.Combine(AgentConfig.LogDir, "ReportingAgent.log"), line);
            }
        }
    }
}
