/*
 * Serves one-line requests over TCP: StartUp opens a listener on the configured port and starts
 * ExecuterCount threads that share it. Each thread builds its own ReportOcx, then repeatedly
 * accepts a client, reads one line, logs it and writes back the engine's reply line.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Utility.Log;

namespace ReportingAgentLib
{
    public static class ReportingAgent
    {
        private static int runCount;

        public static void StartUp()
        {
            TcpListener listener = new TcpListener(IPAddress.Any, AgentConfig.ListeningPort);
            listener.Start();
            // The process ends when the last executer thread stops.
            for (int i = 0; i < AgentConfig.ExecuterCount; i++)
            {
                new Thread(() => Execute(listener)).Start();
            }
        }

        private static void Execute(TcpListener listener)
        {
            ReportOcx ocx = new ReportOcx(AgentConfig.OcxVersion);
            // The shared counter caps accepted connections across all threads: with
            // LimitedRunCount 5, the sixth increment returns 6 and every later check fails, so
            // threads exit after five connections in total.
            while (Interlocked.Increment(ref runCount) <= AgentConfig.LimitedRunCount)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    try
                    {
                        client.ReceiveTimeout = client.SendTimeout = AgentConfig.Timeout;
                        NetworkStream stream = client.GetStream();
                        string request = new StreamReader(stream).ReadLine();
                        EngineLog.Info("[Executer] request=" + request);
                        new StreamWriter(stream) { AutoFlush = true }.WriteLine(ocx.Execute(request));
                    }
                    catch (Exception ex)
                    {
                        // Catching here keeps the thread serving, and the failed request still
                        // counts toward the limit.
                        EngineLog.Fatal("[Executer] request is fail.", ex);
                    }
                }
            }
        }
    }
}
