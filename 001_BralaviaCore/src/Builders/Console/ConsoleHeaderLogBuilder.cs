/*
 * Builds the multi-line start-up banner that ConsoleBase traces. It covers the service name, the
 * product version of the entry assembly, the working directory, administrator status, process id,
 * and the log and database settings, framed by separator lines. Null settings still yields a
 * banner with empty values, since every settings read uses the null-conditional operator.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Security.Principal;
using System.Text;
using Bralavia.Core.Helpers;
using Bralavia.Core.Interfaces.Console;
using Bralavia.Core.Interfaces.Database;
using Bralavia.Core.Interfaces.Logger;

namespace Bralavia.Core.Builders.Console
{
  public class ConsoleHeaderLogBuilder : IConsoleHeaderLogBuilder
  {
    public StringBuilder Create<T>(T settings) where T : ILogSettings, IDataConnection
    {
      var builder = new StringBuilder();

      builder.AppendLine();
      builder.AppendLine("--------------------------------------------------");
      builder.AppendLine("Initializing " + settings?.ServiceName + " service");
      // GetEntryAssembly returns null when the process was not started from a managed executable,
      // so the calling assembly's location is used then.
      builder.AppendLine("FileVersion = " + FileVersionInfoHelper.GetProductVersion((Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly()).Location));
      builder.AppendLine("CurrentDirectory = " + Environment.CurrentDirectory);
      builder.AppendLine($"IsRunAsAdministrator = {IsRunAsAdmin()}");
      builder.AppendLine($"ProcessID = {Process.GetCurrentProcess()?.Id}");
      // Only a case-insensitive "true" prints True; null, empty or any other text prints False.
      builder.AppendLine("LogFile = " + settings?.LogName + "(" + (settings?.LogEnable != null && settings?.LogEnable.ToUpperInvariant() == "TRUE" ? "True" : "False") + ")");
      builder.AppendLine("LogLevel = " + settings?.LogLevel);
      builder.AppendLine("LogMaxArchiveFiles = " + settings?.LogMaxArchiveFiles);
      long logArchiveSize = 0;
      // The size line is written only when the setting parses as a long; otherwise it is left out.
      if (long.TryParse(settings?.LogMaxArchiveSize, out logArchiveSize))
      {
        builder.AppendLine("LogMaxArchiveSize = " + ConversionHelper.ToSize(logArchiveSize));
      }
      builder.AppendLine("-------------------------");
      builder.AppendLine("Connecting to database");
      builder.AppendLine($"DbId = {settings?.DbId}");
      builder.AppendLine("DbPrincipal = " + settings?.DbPrincipal);
      builder.AppendLine("DbMirror = " + settings?.DbMirror);
      builder.AppendLine("Starting " + settings?.ServiceName + " service");
      builder.AppendLine("--------------------------------------------------");
      builder.AppendLine();
      builder.AppendLine();

      return builder;
    }

    /// <summary>
    /// Uses Windows identity APIs to check whether the current Windows user is in the built-in
    /// Administrators role.
    /// </summary>
    private static bool IsRunAsAdmin()
    {
      using (var id = WindowsIdentity.GetCurrent())
      {
        var principal = new WindowsPrincipal(id);
        return principal.IsInRole(WindowsBuiltInRole.Administrator);
      }
    }
  }
}
