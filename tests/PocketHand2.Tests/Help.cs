/*
 * Checks that each help handler of a form opens its topic. A temporary shell script is made the
 * help viewer, and it appends every url it receives to a temporary log file. The log is polled
 * after each click and cleared before the next one.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PocketHand2.Tests
{
    /// <summary>
    /// Help opens through the program named by MONO_HELP_VIEWER: here a script that notes the
    /// url it is given.
    /// </summary>
    public static class Help
    {
        /// <summary>
        /// handlersAndTopics alternates handler name and topic id, so its length must be even. Each
        /// topic must end the url that was opened and must appear as an id in the help file.
        /// </summary>
        public static void AssertTopics(Form form, string helpFile, string[] handlersAndTopics)
        {
            string seen = Path.GetTempFileName();
            string viewer = Path.GetTempFileName();
            File.WriteAllText(viewer, "#!/bin/sh\necho \"$1\" >> " + seen + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);

            string html = File.ReadAllText(Path.Combine(Harness.Dir, helpFile));
            try
            {
                for (int i = 0; i < handlersAndTopics.Length; i += 2)
                {
                    string topic = handlersAndTopics[i + 1];
                    Harness.Click(form, handlersAndTopics[i]);

                    string url = string.Empty;
                    // Polls at most 50 times, 100 ms apart, so about five seconds, until a url
                    // with an anchor turns up.
                    for (int wait = 0; wait < 50 && !url.Contains("#"); wait++)
                    {
                        Thread.Sleep(100);
                        string[] lines = File.ReadAllLines(seen);
                        url = lines.Length > 0 ? lines[lines.Length - 1] : string.Empty;
                    }
                    Assert.EndsWith(helpFile + "#" + topic, url);
                    Assert.Contains("id=\"" + topic + "\"", html);
                    // Emptying the log makes the next wait see only the new url; a stale one
                    // already holds '#' and would end that wait at once.
                    File.WriteAllText(seen, string.Empty);
                }
            }
            finally
            {
                File.Delete(seen);
                File.Delete(viewer);
            }
        }
    }
}
