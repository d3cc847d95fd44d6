/*
 * Tests console start-up: turning arguments into key/value pairs, applying them to settings of the
 * same name, running ConsoleBuilder so that it writes its header to the console and the log, and
 * copying the sample config when the program's config is missing.
 */
using System;
using System.Configuration;
using System.IO;
using Bralavia.Core.Builders.Console;
using Bralavia.Core.Builders.Logger;
using Bralavia.Core.Converters.Console;
using Bralavia.Core.Entities.Console;
using Bralavia.Core.Helpers;
using Bralavia.Core.Infrastructure.Logger;
using Bralavia.Core.Validators;
using Xunit;

namespace Bralavia.Core.Tests
{
    public class ConsoleTests
    {
        /// <summary>
        /// The tests pass this token to the console code and check that its value never reaches the
        /// log text.
        /// </summary>
        private const string Token = "/token:TOKEN_EXECUTER_PLACEHOLDER";

        [Fact]
        public void ArgumentsConvertToKeyValuePairs()
        {
            var converter = new ConsoleArgumentsConverter();

            var arguments = converter.Convert(new[] { "/token:abc", "/LogLevel:Debug", "plain" });

            Assert.Equal("abc", arguments["token"]);
            Assert.Equal("Debug", arguments["LogLevel"]);
            // An argument without the "/key:" form still gets an entry, keyed by itself, with the
            // value "ERROR_KEY".
            Assert.Equal("ERROR_KEY", arguments["plain"]);
            Assert.Throws<ArgumentNullException>(() => converter.Convert(null));
        }

        [Fact]
        public void ArgumentsSetSettingsOfTheSameNameOnly()
        {
            var settings = new ConsoleConfiguration { LogLevel = "Info" };
            string log = null;

            // "/LOGLEVEL:Debug" sets LogLevel even though the case differs, "/nosuch:1" names no
            // setting, and "plain" has no value. The callback keeps only the last report it
            // receives, so the asserts check that last text.
            new ArgsSettingsServices(new[] { Token, "/LOGLEVEL:Debug", "/nosuch:1", "plain" }).Apply(settings, (text, isError) => log = text);

            Assert.Equal("Debug", settings.LogLevel);
            Assert.Contains("- from = 'Info'", log);
            Assert.DoesNotContain("TOKEN_EXECUTER_PLACEHOLDER", log);
            Assert.DoesNotContain("plain", log);
        }

        [Fact]
        public void ArgumentForANonStringSettingIsReportedAsError()
        {
            var settings = new ConsoleConfiguration();
            var isError = false;

            // DbId is an int, so the test expects this string value to be reported with the error
            // flag and DbId to keep 0.
            new ArgsSettingsServices(new[] { "/DbId:3" }).Apply(settings, (text, error) => isError = error);

            Assert.True(isError);
            Assert.Equal(0, settings.DbId);
        }

        [Fact]
        public void ExecuteAppliesArgumentsWritesTheHeaderAndLogsQueuedMessages()
        {
            var folder = TestSupport.NewFolder();
            var settings = new ConsoleConfiguration { LogPath = folder, LogLevel = "Info" };
            var logger = new NLogLogger(new LoggerValidator(), new LogConfigurationBuilder().Create("Console", settings));
            var console = new StringWriter();
            var previous = Console.Out;
            // The console is redirected to capture the header, and the finally block restores it
            // even if Execute throws.
            Console.SetOut(console);
            try
            {
                Assert.True(new ConsoleBuilder<ConsoleConfiguration>(settings, new[] { Token, "/servicename:Unit", "/dbprincipal:main" }, logger).Execute());
            }
            finally
            {
                Console.SetOut(previous);
            }

            Assert.Equal("Unit", settings.ServiceName);
            Assert.Contains("Initializing Unit service", console.ToString());
            Assert.Contains("DbPrincipal = main", console.ToString());
            // The log file is polled, not read once, so a line written after Execute returns still
            // counts.
            Assert.True(TestSupport.WaitFor(() => TestSupport.Read(logger.FileName).Contains("Replace setting 'ServiceName' value:")));
            Assert.Contains("Initializing Unit service", TestSupport.Read(logger.FileName));
        }

        [Fact]
        public void SampleConfigIsCopiedWhenTheConfigIsMissing()
        {
            // A random name ensures that neither the config nor its sample exists yet in the
            // program folder.
            var name = Guid.NewGuid().ToString("N") + ".exe.config";
            var map = new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(LocationHelper.CurrentPath, name) };
            var services = new FileConfigServices(ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None));
            string log = null;

            services.CopyIfNeeded((text, isError) => log = text);
            Assert.Contains("configuration file not exists", log);

            // The sample sits beside the program as "Sample_" plus the config name, and the second
            // call is expected to copy it into place.
            File.WriteAllText(Path.Combine(LocationHelper.CurrentPath, "Sample_" + name), "<configuration />");
            services.CopyIfNeeded((text, isError) => log = text);

            Assert.Contains("Copying", log);
            Assert.True(File.Exists(map.ExeConfigFilename));
        }
    }
}
