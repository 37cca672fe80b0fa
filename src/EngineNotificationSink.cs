using System.Linq;

namespace ObsaLor
{
    /// <summary>
    /// Every callback passes the ConsoleRedirector that raised it, so one sink can tell apart
    /// several engine processes. Output arrives in chunks that need not match line boundaries.
    /// </summary>
    public interface EngineNotificationSink
    {
        /// <summary>
        /// Callback informing that the engine process has started.
        /// </summary>
        /// <param name="source">ConsoleRedirector once hooked to engine process.</param>
        /// <param name="path">Path to the engine executable</param>
        /// <param name="arguments">Arguments passed to the process on startup.</param>
        void OnEngineStarted(ConsoleRedirector source, string path, string arguments);
        /// <summary>
        /// Callback for when the engine process ends.
        /// </summary>
        /// <param name="exitCode">Exit code returned by the engine process.</param>
        void OnEngingeEnded(ConsoleRedirector source, int exitCode);

        /// <summary>
        /// Receives text output from the engine process.
        /// Clients may combine multiple notifications to eventually form a line.
        /// </summary>
        void OnEngineOutput(ConsoleRedirector source, string data);
    }
}
