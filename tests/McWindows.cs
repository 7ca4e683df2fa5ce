using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Xunit;

// One test at a time: the tests share the display, the registry and the console.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs the Media Center windows stand-in (build/mcwindows) and gathers what it prints.
    /// </summary>
    sealed class McWindows : IDisposable
    {
        private readonly Process _process;
        private readonly List<string> _lines = new List<string>();

        public McWindows()
        {
            _process = new Process();
            _process.StartInfo = new ProcessStartInfo("./mcwindows")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            _process.OutputDataReceived += (sender, e) => { lock (_lines) { if (e.Data != null) _lines.Add(e.Data); } };
            _process.Start();
            _process.BeginOutputReadLine();
            WaitFor("ready");
        }

        /// <summary>
        /// Waits for a line that starts with the text given.
        /// </summary>
        public void WaitFor(string line)
        {
            Wait.Until(() => { lock (_lines) { return _lines.Exists(l => l.StartsWith(line)); } },
                       "mcwindows to print \"" + line + "\"");
        }

        public void Dispose()
        {
            _process.Kill();
            _process.WaitForExit();
        }
    }

    static class Wait
    {
        public static void Until(Func<bool> condition, string what)
        {
            for (int i = 0; i < 100 && !condition(); i++)
            {
                Thread.Sleep(50);
            }
            Assert.True(condition(), "waited for " + what);
        }
    }
}
