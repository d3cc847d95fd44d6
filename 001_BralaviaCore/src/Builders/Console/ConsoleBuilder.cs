/*
 * Runs a console service's start-up sequence over a settings object that is either given directly
 * or produced on demand by a delegate. Execute runs these steps in order: copy a sample config
 * file if none exists, obtain the settings, overlay console arguments, log the header and check
 * the token. Any exception is traced and ends the process, with the exception's HRESULT as exit
 * code.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Bralavia.Core.Entities.Console;
using Bralavia.Core.Interfaces.Console;
using Bralavia.Core.Interfaces.Database;
using Bralavia.Core.Interfaces.Logger;

namespace Bralavia.Core.Builders.Console
{
  public class ConsoleBuilder<T> : ConsoleBase, IConsoleBuilder where T : class, ILogSettings, IDataConnection
  {
    private readonly SettingsFunc _settingsFunc;
    private T _settings;

    public delegate T SettingsFunc();

    public ConsoleBuilder(SettingsFunc settingsFunc, string[] consoleArguments, ILogger logger)
      : base(consoleArguments, logger)
    {
      _settingsFunc = settingsFunc;
    }

    public ConsoleBuilder(SettingsFunc settingsFunc, string[] consoleArguments)
      : this(settingsFunc, consoleArguments, null)
    {
    }

    public ConsoleBuilder(T settings, string[] consoleArguments, ILogger logger)
      : base(consoleArguments, logger)
    {
      _settings = settings;
    }

    public ConsoleBuilder(T settings, string[] consoleArguments)
      : this(settings, consoleArguments, null)
    {
    }

    public virtual bool Execute()
    {
      try
      {
        CopySampleConfigIfNeeded(LogMessageTask);
        // The delegate is called only when no settings instance was passed in, and only after the
        // sample config copy.
        if (_settings == null && _settingsFunc != null)
        {
          _settings = _settingsFunc();
        }

        this.ApplyArgsSettings(_settings, LogMessageTask);
        this.AddHeaderLog(_settings);
        CheckTokenExecution(ErrorLogMessageTaskWitExit);
      }
      catch (Exception ex) when (ex != null)
      {
        var builder = new StringBuilder();
        builder.AppendLine("Exception: " + ex.Message + ".");
        builder.AppendLine("StackTrace: " + ex.StackTrace);
        TraceLog(builder, true);
        Environment.Exit(Marshal.GetHRForException(ex));
      }
      finally
      {
        ManualResetLogMessageEvent.Set();
      }

      // Any return yields true; a failure ends the process instead of returning false.
      return true;
    }
  }
}
