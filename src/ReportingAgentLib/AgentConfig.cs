/*
 * Process-wide mutable settings read by the agent and the logger.
 */
namespace ReportingAgentLib
{
    public static class AgentConfig
    {
        public static int ListeningPort, ExecuterCount, Timeout, LimitedRunCount;
        public static string OcxVersion, HomeDir, ConfigDir, LogDir, LogLevel;
    }
}
