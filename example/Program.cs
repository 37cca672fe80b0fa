/*
 * Runs an engine process named on the command line and echoes its start line and everything it
 * writes to standard output and standard error. Main then returns the engine's exit code, which
 * the redirector reports from a background thread once the engine has ended.
 */
using System;
using System.Threading;

namespace ObsaLor.Example
{
    /// <summary>
    /// Example.exe ENGINE-PATH "ARGUMENTS": runs the engine and prints what it reports.
    /// </summary>
    public class Program : EngineNotificationSink
    {
        /// <summary>
        /// OnEngingeEnded signals this event, and Main waits on it because Start returns as soon as
        /// the process is running.
        /// </summary>
        private readonly ManualResetEvent ended = new ManualResetEvent(false);
        private int exitCode;

        public static int Main(string[] args)
        {
            string path = (args.Length > 0) ? args[0] : "";

            if (!Util.IsValidPathAndFile(path))
            {
                Console.WriteLine("Not a valid engine path: " + path);
                // With no arguments the path is empty and fails the check, so nothing is started.
                return (1);
            }

            Program program = new Program();
            new ConsoleRedirector(program).Start(path, (args.Length > 1) ? args[1] : "");
            program.ended.WaitOne();
            return (program.exitCode);
        }

        public void OnEngineStarted(ConsoleRedirector source, string path, string arguments)
        {
            Console.WriteLine("Started: " + path + " " + arguments);
        }

        public void OnEngingeEnded(ConsoleRedirector source, int exitCode)
        {
            Console.WriteLine("Exit code: " + exitCode);
            // The code is stored before Set so that Main reads the final value when WaitOne
            // returns.
            this.exitCode = exitCode;
            ended.Set();
        }

        public void OnEngineOutput(ConsoleRedirector source, string data)
        {
            Console.Write(data);
        }
    }
}
