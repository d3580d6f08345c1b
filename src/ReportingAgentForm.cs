/*
 * Starts the reporting agent. It reads the command-line arguments into the static AgentConfig by
 * position and logs each value. It then writes the current process id to a PID file in HomeDir and
 * hands control to ReportingAgent.StartUp. The config must be filled first, because the PID file
 * uses HomeDir. An exception from any of these steps is logged as fatal, and Main then returns.
 */
using System;
using Utility;
using System.Diagnostics;
using ReportingAgentLib;
using Utility.Log;

namespace ReportingAgentForm
{
    internal static class ReportingAgentForm
    {
        [STAThread]
        private static void Main(string[] args)
        {
            try
            {
                InitializeAgentConfig(args);
                PIDFile.MakePIDFile(AgentConfig.HomeDir, Process.GetCurrentProcess().Id.ToString());
                ReportingAgent.StartUp();
            }
            catch (Exception ex)
            {
                EngineLog.Fatal("[Agent   ] agent executing is fail.", ex);
            }
        }
        private static void InitializeAgentConfig(string[] args)
        {
            // args[0] to args[5] are required. If there are fewer than six, or the port or count
            // is not numeric, an exception is thrown and Main logs it.
            AgentConfig.ListeningPort = Int32.Parse(args[0]);
            AgentConfig.ExecuterCount = Int32.Parse(args[1]);
            AgentConfig.OcxVersion = args[2];
            AgentConfig.HomeDir = args[3];
            AgentConfig.ConfigDir = args[4];
            AgentConfig.LogDir = args[5];
            // Arguments 6 to 8 are optional. For example, with seven args Timeout comes from
            // args[6], while LimitedRunCount defaults to 1000 and LogLevel to "3".
            AgentConfig.Timeout = args.Length > 6 ? Int32.Parse(args[6]) : 10000;
            AgentConfig.LimitedRunCount = args.Length > 7 ? Int32.Parse(args[7]) : 1000;
            AgentConfig.LogLevel = args.Length > 8 ? args[8] : "3";


            EngineLog.Info("============================ ReportingAgent start ============================");
            EngineLog.Info("[Agent   ] ListeningPort=" + AgentConfig.ListeningPort);
            EngineLog.Info("[Agent   ] ExecuterCount=" + AgentConfig.ExecuterCount);
            EngineLog.Info("[Agent   ] OcxVersion=" + AgentConfig.OcxVersion);
            EngineLog.Info("[Agent   ] HomeDir=" + AgentConfig.HomeDir);
            EngineLog.Info("[Agent   ] ConfigDir=" + AgentConfig.ConfigDir);
            EngineLog.Info("[Agent   ] LogDir=" + AgentConfig.LogDir);
            EngineLog.Info("[Agent   ] Timeout=" + AgentConfig.Timeout);
            EngineLog.Info("[Agent   ] LimitedRunCount=" + AgentConfig.LimitedRunCount);
            EngineLog.Info("[Agent   ] LogLevel=" + AgentConfig.LogLevel);
        }
    }
}
