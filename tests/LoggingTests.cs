/*
 * Exercises the logging stack from settings to files. LogConfigurationBuilder turns console
 * settings into a LogConfiguration, and LoggerValidator checks that configuration. NLogLogger and
 * LoggerAdapter write lines to files, filtered by a minimum level, and the adapter also collects
 * manual and System.Diagnostics traces. Each test writes into a fresh folder from
 * TestSupport.NewFolder and reads files back with TestSupport.Read. Tests that create a
 * LoggerAdapter dispose it in a finally block, and the mode test also deletes the parameters it
 * stored.
 */
using System;
using System.IO;
using System.Linq;
using Bralavia.Core.Adapters.Trace;
using Bralavia.Core.Builders.Logger;
using Bralavia.Core.Entities;
using Bralavia.Core.Entities.Console;
using Bralavia.Core.Enums;
using Bralavia.Core.Infrastructure.Logger;
using Bralavia.Core.Interfaces.Logger;
using Bralavia.Core.Validators;
using Xunit;

namespace Bralavia.Core.Tests
{
    public class LoggingTests
    {
        [Fact]
        public void ConfigurationTakesTheSettingsAndFillsTheUnsetOnesBack()
        {
            // The builder writes back into this settings object as well as reading it: it fills
            // LogName with the generated name and an unset LogMaxArchiveSize with a default, which
            // the later asserts check.
            var settings = new ConsoleConfiguration { LogPath = "/tmp/unit", LogMaxArchiveFiles = "5", LogLevel = "Debug" };

            var configuration = new LogConfigurationBuilder().Create("Unit", settings);

            Assert.Equal("/tmp/unit", configuration.Path);
            Assert.Equal(5, configuration.MaxArchiveFiles);
            Assert.Equal(LoggerEnums.LogLevels.Debug, configuration.MinLevel);
            Assert.StartsWith("Unit_", configuration.Name);
            Assert.Equal(configuration.Name, settings.LogName);
            Assert.Equal("10485760", settings.LogMaxArchiveSize);
            // A null settings object is accepted and still yields a configuration whose level is
            // Info.
            Assert.Equal(LoggerEnums.LogLevels.Info, new LogConfigurationBuilder().Create("Unit", null).MinLevel);
        }

        [Fact]
        public void NLogLoggerWritesLinesAtAndAboveItsLevel()
        {
            // With the level at Warn, the Message call below must produce no line, so exactly two
            // lines are expected.
            var settings = new ConsoleConfiguration { LogPath = TestSupport.NewFolder(), LogLevel = "Warn" };
            ILogger logger = new NLogLogger(new LoggerValidator(), new LogConfigurationBuilder().Create("Unit", settings));

            logger.Message("hidden message");
            logger.Warning("shown {0}", "warning");
            logger.Error("shown error");

            // Lines are split on the platform newline with empty entries dropped, so a trailing
            // newline does not count as a line.
            var lines = TestSupport.Read(logger.FileName).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(2, lines.Length);
            // The expected layout is a timestamp with four fractional digits, a numeric field, the
            // upper-case level and the text, separated by pipes, with the {0} placeholder already
            // filled from the argument.
            Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{4}\|\d+\|WARN\|shown warning$", lines[0]);
            Assert.EndsWith("|ERROR|shown error", lines[1]);
        }

        [Fact]
        public void InvalidConfigurationIsRefusedWithTheValidatorsMessages()
        {
            // Built without a configuration, so validation first runs when Initialize is called.
            var logger = new NLogLogger(new LoggerValidator());
            // Both the archive size of 1000 and the zero file count break validator rules, and the
            // exception message carries both errors, the size error first and the file-count error
            // last.
            var configuration = new LogConfiguration { Path = TestSupport.NewFolder(), Name = "refused.log", MaxArchiveSize = 1000, MaxArchiveFiles = 0 };

            var error = Assert.Throws<InvalidDataException>(() => logger.Initialize(configuration));

            Assert.StartsWith("Maximun archive file size must be greater or equal than 102400. Setted value is 1000.", error.Message);
            Assert.EndsWith("Setted value is 0", error.Message);
            // After refusal the logger stays disabled: the Error call writes nothing and no file
            // is created.
            Assert.False(logger.Enable);
            logger.Error("not written");
            Assert.False(File.Exists(Path.Combine(configuration.Path, configuration.Name)));
        }

        [Fact]
        public void ValidatorRefusesTooManyFilesAndTooLittleSpace()
        {
            var validator = new LoggerValidator();

            // A file count of 61 produces only error code 2.
            validator.Initialize(new LogConfiguration { Path = "/", MaxArchiveFiles = 61 });
            validator.Validate();
            Assert.Equal(new[] { "2" }, validator.Errors.Select(e => e.Code));

            // A count of 60 is accepted, and a per-file size of long.MaxValue / 100 is large
            // enough that only the space rule, code 3, fails.
            validator.Initialize(new LogConfiguration { Path = "/", MaxArchiveFiles = 60, MaxArchiveSize = long.MaxValue / 100 });
            validator.Validate();
            Assert.Equal(new[] { "3" }, validator.Errors.Select(e => e.Code));
        }

        [Fact]
        public void ProductLoggerWritesToItsFileWhenTheLevelAllows()
        {
            var folder = TestSupport.NewFolder();
            // The adapter writes to Product.log in the folder rather than to the configured name,
            // and the read below relies on that file.
            var logger = new LoggerAdapter(new LogConfiguration { Name = "Product_20261214_host.log", Path = folder, MinLevel = LoggerEnums.LogLevels.Warn, Application = "NoModes" });
            try
            {
                logger.Debug("hidden debug");
                logger.Message("hidden message");
                logger.Warning("shown {0}", "warning");
                logger.Error("shown error");
                // Exceptions are written even with Warn as the minimum level; only the exception's
                // message text is checked.
                logger.Exception(new InvalidOperationException("shown exception"));

                var text = TestSupport.Read(Path.Combine(folder, "Product.log"));
                Assert.DoesNotContain("hidden", text);
                Assert.Contains("[WARNING] shown warning", text);
                Assert.Contains("[ERROR] shown error", text);
                Assert.Contains("shown exception", text);
            }
            finally
            {
                // Dispose is called through the class and again through IDisposable, so the object
                // must tolerate both calls.
                logger.Dispose();
                ((IDisposable)logger).Dispose();
            }
        }

        [Fact]
        public void ProductLoggerLevelFollowsTheLargerStoredMode()
        {
            var folder = TestSupport.NewFolder();
            // The configured level is Error, yet the debug line below is expected in the file, so
            // the stored modes decide the level here.
            var logger = new LoggerAdapter(new LogConfiguration { Name = "Modes", Path = folder, MinLevel = LoggerEnums.LogLevels.Error, Application = "ModesApp" });
            try
            {
                // The messages describe mode 3 as Debug and mode 1 as Warning; with the shared
                // mode at 0 and the application mode at 3, the larger value applies.
                TestSupport.SetParam("Log", "Bralavia.Mode", "0");
                TestSupport.SetParam("Log", "ModesApp.Mode", "3");
                logger.Debug("debug while the application mode is Debug");

                // Lowering the application mode takes effect on the next call without recreating
                // the logger: Message is then filtered out and Warning is written.
                TestSupport.SetParam("Log", "ModesApp.Mode", "1");
                logger.Message("message while the application mode is Warning");
                logger.Warning("warning while the application mode is Warning");

                var text = TestSupport.Read(Path.Combine(folder, "Modes.log"));
                Assert.Contains("debug while the application mode is Debug", text);
                Assert.DoesNotContain("message while", text);
                Assert.Contains("warning while the application mode is Warning", text);
            }
            finally
            {
                // Removes the stored parameters so these modes cannot change the level used by
                // other tests.
                TestSupport.DeleteParams("Log");
                logger.Dispose();
                ((IDisposable)logger).Dispose();
            }
        }

        [Fact]
        public void TraceCallerRecordsManualAndSystemTracesUntilDisposed()
        {
            var logger = new LoggerAdapter(new LogConfiguration { Name = "Traces", Path = TestSupport.NewFolder() });
            try
            {
                logger.Trace("manual");
                // System.Diagnostics.Trace output is recorded as automatic; both stored messages
                // carry four leading spaces, as the lookups below expect.
                System.Diagnostics.Trace.Indent();
                System.Diagnostics.Trace.WriteLine("automatic");
                System.Diagnostics.Trace.Unindent();
            }
            finally
            {
                logger.Dispose();
                ((IDisposable)logger).Dispose();
            }
            // Written after disposal, so it must not appear among the records.
            System.Diagnostics.Trace.WriteLine("after dispose");

            // StackCaller stays readable after disposal, and a manual record carries the calling
            // member and file taken from this test method.
            var manual = logger.StackCaller.Single(r => r.CallerMessage == "    manual");
            Assert.False(manual.Automatic);
            Assert.Equal(nameof(TraceCallerRecordsManualAndSystemTracesUntilDisposed), manual.CallerMemberName);
            Assert.Contains("CallerFile: LoggingTests.cs", manual.ToString());
            Assert.True(logger.StackCaller.Single(r => r.CallerMessage == "    automatic").Automatic);
            Assert.DoesNotContain(logger.StackCaller, r => r.CallerMessage.Contains("after dispose"));
            var stack = (StackTraceCaller)logger.StackCaller;
            Assert.Contains("manual", stack.ToString(false));
            Assert.Contains("manual", stack.ToString(true));
            // The collection is empty after the two ToString calls, so rendering it also clears
            // it.
            Assert.Empty(stack);
        }
    }
}
