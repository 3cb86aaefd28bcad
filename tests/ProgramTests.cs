/*
 * Each test starts dummy processes under a chosen name, runs the program once with an argument and
 * then checks the exit code and which dummies are still alive. Start launches a process and
 * records it in a list that Dispose uses to kill the dummies after the test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace CloseOutlook.Tests
{
    //Runs the built CloseOutlook.exe under mono against copies of /bin/sleep named outlook and winword
    public class ProgramTests : IDisposable
    {
        readonly List<Process> started = new List<Process>();

        Process Start(string name)
        {
            string exe = Path.Combine(AppContext.BaseDirectory, name);
            // The copy is made once per name, so two outlook starts share one executable file, and
            // the file stays in place for later runs.
            if (!File.Exists(exe)) { File.Copy("/bin/sleep", exe); }
            Process proc = Process.Start(exe, "60");
            started.Add(proc);
            return proc;
        }

        static int Run(string args)
        {
            // The relative path climbs four folders from the test output folder to the program's
            // own Debug net48 build.
            Process proc = Process.Start("mono", AppContext.BaseDirectory + "../../../../bin/Debug/net48/CloseOutlook.exe " + args);
            proc.WaitForExit();
            return proc.ExitCode;
        }

        [Fact]
        public void OutlookWithSeveralInstancesKillsThemAllAndLeavesWinword()
        {
            Process first = Start("outlook");
            Process second = Start("outlook");
            Process word = Start("winword");

            Assert.Equal(0, Run("outlook"));
            // Each dummy gets its own five-second limit.
            Assert.True(first.WaitForExit(5000) && second.WaitForExit(5000));
            Assert.False(word.HasExited);
        }

        [Fact]
        public void WinwordWithOneInstanceEndsIt()
        {
            Process word = Start("winword");

            Assert.Equal(0, Run("winword"));
            Assert.True(word.WaitForExit(5000));
        }

        [Fact]
        public void NoOrOtherArgumentClosesNothing()
        {
            Process outlook = Start("outlook");
            Process word = Start("winword");

            // Both the empty argument and an unknown name must still give exit code 0.
            Assert.Equal(0, Run(""));
            Assert.Equal(0, Run("excel"));
            Assert.False(outlook.HasExited || word.HasExited);
        }

        public void Dispose()
        {
            foreach (Process proc in started) { proc.Kill(); }
        }
    }
}
