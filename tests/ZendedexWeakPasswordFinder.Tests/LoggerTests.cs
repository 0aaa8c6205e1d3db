/*
 * Checks that Logger.Instance.WriteLog writes the message and its exception text at DEBUG level
 * under the calling type's full name, by capturing the console.
 */
using System;
using System.IO;
using Xunit;
using Zendedex.WeakPasswordFinder.Business;

namespace Zendedex.WeakPasswordFinder.Tests
{
    public class LoggerTests
    {
        [Fact]
        public void WriteLogWritesTheMessageUnderTheTypeName()
        {
            var output = new StringWriter();
            var console = Console.Out;
            // Restoring in finally keeps other tests writing to the real console even if the call
            // throws.
            Console.SetOut(output);
            try
            {
                Logger.Instance.WriteLog<LoggerTests>("Report written", new InvalidOperationException("disk full"));
            }
            finally
            {
                Console.SetOut(console);
            }

            Assert.Matches(@"DEBUG Zendedex\.WeakPasswordFinder\.Tests\.LoggerTests .*Report written", output.ToString());
            Assert.Contains("disk full", output.ToString());
        }
    }
}
