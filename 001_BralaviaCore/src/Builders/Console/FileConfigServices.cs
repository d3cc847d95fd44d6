using System;
using System.Configuration;
using System.IO;
using System.Text;
using Bralavia.Core.Helpers;
using Bralavia.Core.Interfaces.Console;

namespace Bralavia.Core.Builders.Console
{
  /// <summary>
  /// Seeds a missing exe config file from a "Sample_" copy beside the application.
  /// </summary>
  public class FileConfigServices : IFileConfigServices
  {
    private readonly Configuration _configuration;

    public FileConfigServices(Configuration configuration)
    {
      _configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
    }

    public FileConfigServices()
      : this(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None))
    {
    }

    public void CopyIfNeeded(Action<string, bool> onLogMessage)
    {
      // Acts only when no config file exists, so an existing file is never overwritten. The file
      // itself is checked, as Mono's Configuration.HasFile is true for a missing file too.
      if (!File.Exists(_configuration.FilePath))
      {
        // E.g. config "App.exe.config" is seeded from "Sample_App.exe.config" in the current path.
        var filePath = Path.Combine(LocationHelper.CurrentPath, "Sample_" + Path.GetFileName(_configuration.FilePath));
        var builder = new StringBuilder();
        if (File.Exists(filePath))
        {
          File.Copy(filePath, _configuration.FilePath);
          builder.AppendLine("Copying '" + filePath + "' configuration file...");
        }
        else
        {
          builder.AppendLine("'" + filePath + "' configuration file not exists.");
        }
        // Logged as non-error even when the sample file is absent.
        onLogMessage?.Invoke(builder.ToString(), false);
      }
    }
  }
}
