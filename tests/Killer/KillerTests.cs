using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests.Killer
{
    public class KillerTests
    {
        static string RunKiller(string arg)
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Killer.exe");
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + arg)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (var p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd();
                Assert.True(p.WaitForExit(30000));
                return output.Trim();
            }
        }

        [Fact]
        public void KillsTheProcessWithTheGivenId()
        {
            using (var victim = Process.Start(new ProcessStartInfo("sleep", "60") { UseShellExecute = false }))
            {
                Assert.Equal("Process id=" + victim.Id + " killed!", RunKiller(victim.Id.ToString()));
                Assert.True(victim.WaitForExit(10000));
            }
        }

        [Fact]
        public void ReportsAnIdWithNoProcessAsNotFound()
        {
            Assert.Equal("Process id=999999 not found!", RunKiller("999999"));
        }
    }
}
