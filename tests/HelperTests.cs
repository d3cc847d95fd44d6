/*
 * Tests the core helpers against what their code computes: typed and bounded app settings with
 * defaults queued for writing, pending settings written to appSettings.config beside the program,
 * the mask round trip, single-instance return codes, and small size, argument, process and path
 * helpers.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Xml;
using Bralavia.Core.Helpers;
using Bralavia.Core.Infrastructure.Logger;
using Bralavia.Core.Validators;
using Xunit;

namespace Bralavia.Core.Tests
{
    public class HelperTests
    {
        [Fact]
        public void AppSettingsAreTypedBoundedAndMissingOnesKeptWithTheirDefaults()
        {
            var settings = new AppConfigHelper(new NameValueCollection { ["Name"] = "abc", ["Count"] = "500", ["Flag"] = "yes", ["Size"] = "-5" });

            Assert.Equal("abc", settings.GetString("Name", "none"));
            // The value 500 is above the maximum of 100 and comes back as 100; likewise "-5" comes
            // back as the minimum 0.
            Assert.Equal(100, settings.GetInteger("Count", 10, 1, 100));
            Assert.True(settings.GetBoolean("Flag", true));
            Assert.Equal(0L, settings.GetLong("Size", 10, 0, 1000));
            Assert.Equal("none", settings.GetString("Missing", "none"));
            // Only Flag, stored as "True", and Missing, with its default, are queued; the clamped
            // Count and Size are not.
            Assert.Equal(new Dictionary<string, string> { ["Flag"] = "True", ["Missing"] = "none" }, settings.SettingsToWrite);
        }

        [Fact]
        public void PendingSettingsAreWrittenBesideTheProgramAndAKeyUpdated()
        {
            var file = Path.Combine(LocationHelper.CurrentPath, "appSettings.config");
            File.WriteAllText(file, "<appSettings><add key=\"Name\" value=\"old\" /></appSettings>");
            // Refresh sets Name and adds Missing, then Update changes Name again; the file must
            // still hold one entry per key, two in all.
            var helper = new ConfigurationManagerHelper(null);

            Assert.True(helper.Refresh(new Dictionary<string, string> { ["Name"] = "new", ["Missing"] = "none" }));
            Assert.True(helper.Update("Name", "changed"));

            var document = new XmlDocument();
            document.Load(file);
            Assert.Equal("changed", document.SelectSingleNode("/appSettings/add[@key='Name']/@value").Value);
            Assert.Equal("none", document.SelectSingleNode("/appSettings/add[@key='Missing']/@value").Value);
            Assert.Equal(2, document.SelectNodes("/appSettings/add").Count);
        }

        [Fact]
        public void MaskedTextUnmasksBackAndPlainTextDoesNot()
        {
            var mask = new MaskHelper(new NLogLogger(new LoggerValidator()));

            var masked = mask.Mask("secret text");

            Assert.NotEqual("secret text", masked);
            Assert.Equal("secret text", mask.UnMask(masked));
            // Text that was never masked, and text too short, both unmask to null.
            Assert.Null(mask.UnMask("plain text"));
            Assert.Null(mask.UnMask("ab"));
        }

        [Fact]
        public void InstanceRunsOnceAndCanStopAnswersAsTheCodeSays()
        {
            var name = Guid.NewGuid().ToString("N");
            var first = new AppInstanceHelper(name);

            // The codes the test expects are 0 for a new instance, 3 for a new instance with
            // /canstop, 100 for a second instance, 2 for a second instance with /CanStop (case
            // ignored), and 1 while the critical section is held.
            Assert.Equal(0, new AppInstanceHelper(Guid.NewGuid().ToString("N")).CheckParameters(new string[0], out _));
            Assert.Equal(3, new AppInstanceHelper(Guid.NewGuid().ToString("N")).CheckParameters(new[] { "/canstop" }, out _));
            // The first helper with a name does not see itself as running, while a later one with
            // the same name does; the first helper is disposed at the end.
            Assert.False(first.IsRunning());
            Assert.True(new AppInstanceHelper(name).IsRunning());
            Assert.Equal(100, new AppInstanceHelper(name).CheckParameters(new string[0], out _));
            Assert.Equal(2, new AppInstanceHelper(name).CheckParameters(new[] { "/CanStop" }, out _));

            using (var held = new ManualResetEvent(false))
            using (var release = new ManualResetEvent(false))
            {
                // Another thread holds the critical-section mutex, so the check sees a different
                // owner. The events keep it held until the check ends, and the same thread
                // releases it, as a mutex requires.
                var critical = new Thread(() =>
                {
                    using (var mutex = new Mutex(true, @"Global\BralaviaCriticalProcess"))
                    {
                        held.Set();
                        release.WaitOne();
                        mutex.ReleaseMutex();
                    }
                });
                critical.Start();
                held.WaitOne();

                Assert.Equal(1, new AppInstanceHelper(name).CheckParameters(new[] { "/CanStop" }, out var message));
                Assert.Contains("critical process", message);

                release.Set();
                critical.Join();
            }

            first.Dispose();
        }

        [Fact]
        public void SmallHelpersGiveWhatTheirCodeComputes()
        {
            Assert.Equal("0 Bytes", ConversionHelper.ToSize(0));
            // 1536 bytes (1.5 KB) shows as "2 KB", while 1572864 bytes (1.5 MB) keeps two
            // decimals.
            Assert.Equal("2 KB", ConversionHelper.ToSize(1536));
            Assert.Equal("1.50 MB", ConversionHelper.ToSize(1572864));

            var arguments = new[] { "/CanStop", "/port:8080" };
            Assert.True(ParameterHelper.Contains(arguments, "/canstop"));
            // Names match without regard to case, the prefix includes the colon, and a missing
            // name gives "".
            Assert.Equal(8080, ParameterHelper.GetInteger(arguments, "/PORT:"));
            Assert.Equal("", ParameterHelper.GetString(arguments, "/missing:"));

            Assert.True(ProcessHelper.IsAlive(Process.GetCurrentProcess().Id));
            // "true" exits at once, so after WaitForExit its id counts as not alive.
            var ended = Process.Start("true");
            ended.WaitForExit();
            Assert.False(ProcessHelper.IsAlive(ended.Id));

            // A relative path resolves against the program folder; a rooted path is kept as it is.
            Assert.Equal(Path.Combine(LocationHelper.CurrentPath, "logs"), LocationHelper.GetLocation("logs"));
            Assert.Equal("/var/logs", LocationHelper.GetLocation("/var/logs"));
        }
    }
}
