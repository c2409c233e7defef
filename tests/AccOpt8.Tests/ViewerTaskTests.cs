/*
 * Checks that a started CTask prints the text of queued MSG items to the console, in the order
 * they were added.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Evnevo.VM1EX;
using Xunit;

namespace AccOpt8.Tests
{
    public class ViewerTaskTests
    {
        [Fact]
        public void QueuedMessagesAreShownInOrder()
        {
            var output = new StringWriter();
            TextWriter saved = Console.Out;
            // Synchronized, because the task writes from its own thread while the test reads the
            // writer.
            Console.SetOut(TextWriter.Synchronized(output));
            try
            {
                var task = new CTask();
                task.Start();
                foreach (string text in new[] { "一", "二", "三" })
                {
                    // Each MSG carries a pointer to unmanaged UTF-16 text made by
                    // StringToHGlobalUni.
                    task.AddTask(new MSG { data = Marshal.StringToHGlobalUni(text) });
                }
                // Waits up to 200 times 10 ms, two seconds, until three full lines have been
                // written, which splits into four parts.
                for (int i = 0; i < 200 && output.ToString().Split('\n').Length < 4; i++)
                {
                    Thread.Sleep(10);
                }
                task.End();
            }
            finally
            {
                Console.SetOut(saved);
            }

            Assert.Equal("一\n二\n三\n", output.ToString().Replace("\r", ""));
        }
    }
}
