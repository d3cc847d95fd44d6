/*
 * Starts the built example under mono with its output captured and a fresh working folder, waits
 * for it to exit, then checks the exit code, the console output and the per-service log file under
 * "logs".
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace Bralavia.Core.Tests
{
    /// <summary>
    /// Runs the example program as a child process: the token check and the owner watch end the
    /// process they run in.
    /// </summary>
    public class ExampleTests
    {
        private const string Token = "/token:TOKEN_EXECUTER_PLACEHOLDER";

        private static (Process Process, Task<string> Output) StartExample(string folder, params string[] arguments)
        {
            // Swaps tests/bin for example/bin in the test's own base path, so both builds must use
            // the same folder layout.
            var directory = AppDomain.CurrentDomain.BaseDirectory.Replace(
                Path.Combine("tests", "bin"), Path.Combine("example", "bin"));
            var start = new ProcessStartInfo("mono", $"\"{Path.Combine(directory, "Bralavia.Example.exe")}\" {string.Join(" ", arguments)}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = folder
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            var process = Process.Start(start);
            // Reading the output starts at once, so the child does not block on a full pipe; the
            // result is awaited later.
            return (process, process.StandardOutput.ReadToEndAsync());
        }

        private static string Log(string folder, string serviceName) =>
            TestSupport.Read(Directory.GetFiles(Path.Combine(folder, "logs"), serviceName + "_*.log")[0]);

        [Fact]
        public void MissingTokenEndsTheProgramWithMinusOne()
        {
            var folder = TestSupport.NewFolder();
            var example = StartExample(folder, "/servicename:NoToken", "/logpath:logs", "/localip:10.2.2.2");

            Assert.True(example.Process.WaitForExit(30000));
            // An exit code of -1 shows up as 255 because the operating system keeps only the low
            // byte of the exit status.
            Assert.Equal(255, example.Process.ExitCode);
            Assert.Contains("Token execution invalid", example.Output.Result);
            Assert.Contains("|ERROR|Token execution invalid", Log(folder, "NoToken"));
        }

        [Fact]
        public void ProgramEndsOnceItsOwnerIsGone()
        {
            var folder = TestSupport.NewFolder();
            var serviceName = "Owned" + Guid.NewGuid().ToString("N");
            // The owner is a "sleep 3" process; once it exits, the owner check is expected to log
            // that and end the example.
            var owner = Process.Start("sleep", "3");
            var example = StartExample(folder, Token, "/servicename:" + serviceName, "/logpath:logs", "/localip:10.2.2.2", "/ownerpid:" + owner.Id, "/timeoutcheckowner:1");

            Assert.True(example.Process.WaitForExit(30000));
            Assert.Equal(255, example.Process.ExitCode);
            Assert.Contains($"Owner process with PID:[{owner.Id}] not exist or exited", Log(folder, serviceName));
        }

        [Fact]
        public void CtrlCStopsTheServiceAndCloseEndsTheProgram()
        {
            var folder = TestSupport.NewFolder();
            var serviceName = "Signals" + Guid.NewGuid().ToString("N");
            var example = StartExample(folder, Token, "/servicename:" + serviceName, "/logpath:logs", "/localip:10.2.2.2");
            Assert.True(TestSupport.WaitFor(() => TestSupport.Status(serviceName) == "RUNNING"));

            // SIGINT acts as Ctrl+C. The service is expected to reach STOPPED while the process
            // stays alive, which the two-second wait that must time out confirms.
            Process.Start("kill", "-INT " + example.Process.Id).WaitForExit();
            Assert.True(TestSupport.WaitFor(() => TestSupport.Status(serviceName) == "STOPPED"));
            Assert.False(example.Process.WaitForExit(2000));

            // SIGTERM then ends the process, and the log is expected to report it as
            // CTRL_CLOSE_EVENT.
            Process.Start("kill", "-TERM " + example.Process.Id).WaitForExit();
            Assert.True(example.Process.WaitForExit(30000));
            Assert.Contains("Detect close handler type:CTRL_CLOSE_EVENT", Log(folder, serviceName));
        }
    }
}
