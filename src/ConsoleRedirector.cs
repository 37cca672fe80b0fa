using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

namespace ObsaLor
{
    /// <summary>
    /// Hooks to one engine process and reports it to an EngineNotificationSink.
    /// </summary>
    public class ConsoleRedirector
    {
        private readonly EngineNotificationSink sink;

        public ConsoleRedirector(EngineNotificationSink sink)
        {
            this.sink = sink;
        }

        /// <summary>
        /// Starts the engine and returns once it has started.
        /// Its output and its end are reported from other threads.
        /// </summary>
        public void Start(string path, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(path, arguments);
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;

            // Throws if the engine cannot be started; then nothing is reported.
            Process process = Process.Start(info);
            sink.OnEngineStarted(this, path, arguments);

            // Both streams are read at once, so a full pipe on one cannot block the engine while
            // the other is read.
            Task.WhenAll(Task.Run(() => Forward(process.StandardOutput)),
                Task.Run(() => Forward(process.StandardError))).ContinueWith(read =>
            {
                // Runs only after both streams end, so all output is reported before the end.
                process.WaitForExit();
                sink.OnEngingeEnded(this, process.ExitCode);
                process.Dispose();
            });
        }

        private void Forward(StreamReader reader)
        {
            char[] buffer = new char[4096];
            int count;

            // Read returns 0 only when the engine closes the stream.
            while ((count = reader.Read(buffer, 0, buffer.Length)) > 0)
            {
                // Called from two threads at once, so the sink must handle concurrent calls.
                sink.OnEngineOutput(this, new string(buffer, 0, count));
            }
        }
    }
}
