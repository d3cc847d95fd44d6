using System;
using Bralavia.Core.Builders.Console;
using Bralavia.Core.Converters.Console;
using Xunit;

namespace Bralavia.Core.Tests
{
    public class ConsoleArgumentsTests
    {
        [Fact]
        public void SlashKeyColonValuePairsBecomeEntries()
        {
            var arguments = new ConsoleArgumentsConverter().Convert(new[] { "/token:abc", "/LogLevel:Debug" });

            Assert.Equal("abc", arguments["token"]);
            Assert.Equal("Debug", arguments["LogLevel"]);
        }
    }
}
