/*
 * Acts as the sink itself and appends every notice to one log string. The test checks that a shell
 * run yields a start notice, the text from both output streams, and then the exit code.
 */
using System.Threading;
using Xunit;

namespace ObsaLor.Tests
{
    public class ConsoleRedirectorTests : EngineNotificationSink
    {
        private readonly ManualResetEventSlim ended = new ManualResetEventSlim();
        private string log = "";

        void EngineNotificationSink.OnEngineStarted(ConsoleRedirector source, string path, string arguments)
        {
            // Notices arrive from the test thread and from two reader tasks, so each append takes
            // the same lock.
            lock (ended) log += "[started " + path + " " + arguments + "]";
        }

        void EngineNotificationSink.OnEngingeEnded(ConsoleRedirector source, int exitCode)
        {
            lock (ended) log += "[ended " + exitCode + "]";
            ended.Set();
        }

        void EngineNotificationSink.OnEngineOutput(ConsoleRedirector source, string data)
        {
            lock (ended) log += data;
        }

        [Fact]
        public void ReportsStartAllOutputAndEndOfTheProcess()
        {
            string arguments = "-c \"printf 'one\\ntwo'; printf three >&2; sleep 1; exit 3\"";
            string started = "[started /bin/sh " + arguments + "]";

            new ConsoleRedirector(this).Start("/bin/sh", arguments);
            // Start returns while the shell is still in its one-second sleep, so the end cannot
            // have been reported yet.
            Assert.False(ended.IsSet);
            Assert.True(ended.Wait(10000));

            Assert.StartsWith(started, log);
            Assert.EndsWith("[ended 3]", log);
            Assert.Contains("one\ntwo", log);
            Assert.Contains("three", log);
            // Stdout and stderr chunks may interleave in any order, so the text is only checked
            // with Contains, and the equal length shows nothing else was logged.
            Assert.Equal((started + "one\ntwothree[ended 3]").Length, log.Length);
        }
    }
}
