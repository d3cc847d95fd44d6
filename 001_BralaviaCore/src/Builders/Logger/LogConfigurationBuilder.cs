/*
 * Produces the logger's LogConfiguration, starting from fixed defaults. When a settings object is
 * given, each setting either overrides its default or, if missing or unparseable, is filled in
 * with that default. The settings object therefore ends up holding the values in effect.
 */
using System;
using System.IO;
using System.Reflection;
using Bralavia.Core.Entities;
using Bralavia.Core.Interfaces.Logger;
using static Bralavia.Core.Enums.LoggerEnums;

namespace Bralavia.Core.Builders.Logger
{
  public class LogConfigurationBuilder
  {
    public LogConfiguration Create(string ServiceName)
    {
      var config = new LogConfiguration();
      // Uses "Bralavia" when no service name is given; the date and machine name put each day and
      // host in its own file.
      config.Name = (!string.IsNullOrEmpty(ServiceName) ? ServiceName : "Bralavia") + "_" + DateTime.Now.ToString("yyyyMMdd") + "_" + Environment.MachineName + ".log";
      // The folder is two levels above the entry assembly's directory; the backslash separators
      // are passed to Path.Combine as written.
      config.Path = Path.Combine(Path.GetDirectoryName((Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly()).Location), "..\\..\\LogFiles");
      config.MaxArchiveFiles = DefaultMaxArchiveFiles;
      config.MaxArchiveSize = DefaultMaxArchiveSize;
      config.MinLevel = LogLevels.Info;

      return config;
    }

    public LogConfiguration Create(string ServiceName, ILogSettings logSettings)
    {
      var config = Create(ServiceName);
      if (logSettings == null)
      {
        return config;
      }

      if (!string.IsNullOrEmpty(logSettings?.LogName))
      {
        config.Name = logSettings.LogName;
      }
      else
      {
        logSettings.LogName = config.Name;
      }

      if (!string.IsNullOrEmpty(logSettings?.LogPath))
      {
        // A relative LogPath is resolved against the current working directory.
        config.Path = Path.GetFullPath(logSettings.LogPath);
      }
      else
      {
        logSettings.LogPath = config.Path;
      }

      int maxArchiveFiles;
      // Example: LogMaxArchiveFiles "abc" fails to parse, so the default count is kept and written
      // back into the settings as text.
      if (int.TryParse(logSettings?.LogMaxArchiveFiles, out maxArchiveFiles))
      {
        config.MaxArchiveFiles = maxArchiveFiles;
      }
      else
      {
        logSettings.LogMaxArchiveFiles = config.MaxArchiveFiles.ToString();
      }

      int maxArchiveSize;
      if (int.TryParse(logSettings?.LogMaxArchiveSize, out maxArchiveSize))
      {
        config.MaxArchiveSize = maxArchiveSize;
      }
      else
      {
        logSettings.LogMaxArchiveSize = config.MaxArchiveSize.ToString();
      }

      LogLevels logLevel;
      // This Enum.TryParse overload is case-sensitive and also accepts numeric text: "Info"
      // matches, "info" does not.
      if (Enum.TryParse(logSettings?.LogLevel, out logLevel))
      {
        config.MinLevel = logLevel;
      }
      else
      {
        logSettings.LogLevel = config.MinLevel.ToString();
      }

      if (!string.IsNullOrEmpty(logSettings?.LogLevel))
      {
        config.MinLevel = (LogLevels)Enum.Parse(typeof(LogLevels), logSettings.LogLevel);
      }
      else
      {
        logSettings.LogLevel = config.Path;
      }

      return config;
    }
  }
}
