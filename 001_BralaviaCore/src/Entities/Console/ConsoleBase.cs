/*
 * Provides the console start-up steps used by ConsoleBuilder.Execute: copying a sample config
 * file, overlaying console arguments onto settings, tracing the header banner and validating the
 * token. Each step delegates to an injected service. The string-array constructor builds the
 * default services: a validator and an argument service over the same array, plus a config service
 * over the executable's configuration. The logger, possibly null, goes to ConsoleLogTraceBase.
 */
using System;
using System.Linq;
using Bralavia.Core.Builders.Console;
using Bralavia.Core.Interfaces.Builders;
using Bralavia.Core.Interfaces.Console;
using Bralavia.Core.Interfaces.Database;
using Bralavia.Core.Interfaces.Logger;
using Bralavia.Core.Validators;

namespace Bralavia.Core.Entities.Console
{
  public class ConsoleBase : ConsoleLogTraceBase, IConsoleBase
  {
    private readonly Bralavia.Core.Interfaces.Validator.IValidator _consoleValidator;
    private readonly IConsoleHeaderLogBuilder _consoleHeaderLogBuilder;
    private readonly IFileConfigServices _fileConfigServices;
    private readonly IArgsSettingsServices _argsSettingsServices;

    public ConsoleBase(ILogger logger, Bralavia.Core.Interfaces.Validator.IValidator consoleValidator, IArgsSettingsServices argsSettingsServices, IConsoleHeaderLogBuilder consoleHeaderLogBuilder, IFileConfigServices fileConfigServices) 
      : base(logger)
    {
      _consoleValidator = consoleValidator ?? throw new ArgumentNullException(nameof(consoleValidator));
      _argsSettingsServices = argsSettingsServices ?? throw new ArgumentNullException(nameof(argsSettingsServices));
      _consoleHeaderLogBuilder = consoleHeaderLogBuilder ?? throw new ArgumentNullException(nameof(consoleHeaderLogBuilder));
      _fileConfigServices = fileConfigServices ?? throw new ArgumentNullException(nameof(fileConfigServices));
    }

    /// <summary>
    /// A null argument array throws ArgumentNullException before any service is created.
    /// </summary>
    public ConsoleBase(string[] consoleArguments, ILogger logger)
      : this(logger, 
            new ConsoleValidator(consoleArguments ?? throw new ArgumentNullException(nameof(consoleArguments))),
            new ArgsSettingsServices(consoleArguments ?? throw new ArgumentNullException(nameof(consoleArguments))),
            new ConsoleHeaderLogBuilder(),
            new FileConfigServices())
    {
    }

    public ConsoleBase(string[] consoleArguments)
      : this(consoleArguments, null)
    {
    }

    public void AddHeaderLog<T>(T settings) where T : class, ILogSettings, IDataConnection
    {
      if (settings == null)
        throw new ArgumentNullException(nameof(settings));

      // Null settings are rejected here, although the header builder itself tolerates them.
      TraceLog(_consoleHeaderLogBuilder.Create<T>(settings));
    }

    public void CopySampleConfigIfNeeded(Action<string, bool> onLogMessage)
    {
      _fileConfigServices.CopyIfNeeded(onLogMessage);
    }

    public void ApplyArgsSettings<S>(S consoleArgsSettings, Action<string, bool> onLogMessage) where S : class
    {
      if (consoleArgsSettings == null)
        throw new ArgumentNullException(nameof(consoleArgsSettings));

      _argsSettingsServices.Apply<S>(consoleArgsSettings, onLogMessage);
    }

    public void CheckTokenExecution(Action<string, int> onErrorMessageWithExit)
    {
      _consoleValidator.Validate();
      if (!_consoleValidator.IsValid)
      {
        // Only the error with code "-1" triggers the callback; other validation errors are ignored
        // here. Invariant formatting yields "-1" even under cultures whose negative sign differs.
        var messageInvalidToken = _consoleValidator.Errors.FirstOrDefault(e => e.Code == (-1).ToString(System.Globalization.CultureInfo.InvariantCulture));
        // Without a callback, or without a "-1" error, an invalid token leads to no action here.
        if (messageInvalidToken != null && onErrorMessageWithExit != null)
        {
          onErrorMessageWithExit(messageInvalidToken.Value, -1);
        }
      }
    }
  }
}
