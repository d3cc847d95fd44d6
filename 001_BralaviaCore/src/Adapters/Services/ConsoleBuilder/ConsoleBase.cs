/*
 * Gathers the console startup steps behind one base class; each method checks its argument where
 * needed and forwards to one injected service. Header text goes through the inherited TraceLog, so
 * it reaches both the console and the logger. The string-array constructors build the default
 * services from the same console arguments, and the one-argument form passes a null logger to
 * them. Token validation acts only on the invalid-token error and hands it to a caller-supplied
 * callback along with the exit code.
 */
using System;
using System.Globalization;
using System.Linq;
using Bralavia.Core.Adapters.Interfaces;
using Bralavia.Core.Adapters.Interfaces.Validator;
using Bralavia.Core.Adapters.Validators;
using Bralavia.Core.Enums;
using Bralavia.Core.Interfaces;
using Bralavia.Core.Interfaces.Builders;

namespace Bralavia.Core.Adapters.Services.ConsoleBuilder
{
    /// <summary>
    /// Common operations for console applications
    /// </summary>
    public class ConsoleBase : ConsoleLogTraceBase, IConsoleBase
    {
        /// <summary>
        /// CheckTokenExecution runs this validator and reads its IsValid and Errors afterwards.
        /// </summary>
        private readonly IValidator _consoleValidator;
        private readonly IConsoleHeaderLogFactory _consoleHeaderLogFactory;
        private readonly IFileConfigServices _fileConfigServices;
        private readonly IArgsSettingsServices _argsSettingsServices;
        /// <summary>
        /// Protected so derived consoles can call the configuration service directly, beyond the
        /// refresh, mask and create wrappers in this class.
        /// </summary>
        protected readonly IConfigurationManagerServices _configurationManagerServices;

        /// <summary>
        /// Instantiate the class using the given services
        /// </summary>
        public ConsoleBase(
            ILogger logger,
            IValidator consoleValidator,
            IArgsSettingsServices argsSettingsServices,
            IConsoleHeaderLogFactory consoleHeaderLogFactory,
            IFileConfigServices fileConfigServices,
            IConfigurationManagerServices configurationManagerServices) : base(logger)
        {
            // Every injected service is required; a null one stops construction and the exception
            // names that parameter.
            _consoleValidator = consoleValidator ?? throw new ArgumentNullException("consoleValidator");
            _argsSettingsServices = argsSettingsServices ?? throw new ArgumentNullException("argsSettingsServices");
            _consoleHeaderLogFactory = consoleHeaderLogFactory ?? throw new ArgumentNullException("consoleHeaderLogFactory");
            _fileConfigServices = fileConfigServices ?? throw new ArgumentNullException("fileConfigServices");
            _configurationManagerServices = configurationManagerServices ?? throw new ArgumentNullException("configurationManagerServices");
        }

        /// <summary>
        /// Instantiate the class using the console arguments and <see cref="ILogger"/>
        /// </summary>
        public ConsoleBase(string[] consoleArguments, ILogger logger) : this(
            logger,
            new ConsoleValidator(consoleArguments ?? throw new ArgumentNullException("consoleArguments")),
            new ArgsSettingsServices(consoleArguments ?? throw new ArgumentNullException("consoleArguments")),
            new ConsoleHeaderLogFactory(),
            new FileConfigServices(),
            new ConfigurationManagerServices(logger))
        { }

        /// <summary>
        /// Instantiate the class using the console arguments
        /// </summary>
        public ConsoleBase(string[] consoleArguments) : this(consoleArguments, null)
        { }

        /// <summary>
        /// Writes the header log
        /// </summary>
        public void AddHeaderLog<T>(T settings) where T : class, ILogSettings, IDataConnection
        {
            // Rejected here so a null settings object never reaches the header factory.
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            // The inherited TraceLog writes the built header to the console and logs it as a
            // non-error message, then clears the builder; an empty or null header is skipped.
            TraceLog(_consoleHeaderLogFactory.Create(settings));
        }

        /// <summary>
        /// Refresh config
        /// </summary>
        protected bool RefreshConfigIfNeeded<T>(T settings)
        {
            // Returns the service's result unchanged, so the caller decides what a false refresh
            // means.
            return _configurationManagerServices.Refresh(settings);
        }

        /// <summary>
        /// Mask config
        /// </summary>
        protected bool MaskConfig<T>(T settings)
        {
            // Passes the service's bool straight back, like RefreshConfigIfNeeded.
            return _configurationManagerServices.Mask(settings);
        }

        /// <summary>
        /// Copies the sample config file when needed
        /// </summary>
        public void CopySampleConfigIfNeeded(Action<string, bool> onLogMessage)
        {
            _fileConfigServices.MoveIfNeeded(onLogMessage);
        }

        /// <summary>
        /// Applies the console arguments to the settings
        /// </summary>
        public void ApplyArgsSettings<S>(S consoleArgsSettings, Action<string, bool> onLogMessage) where S : class
        {
            // The class constraint still allows null, so it is rejected before the service sees
            // it, as in AddHeaderLog.
            if (consoleArgsSettings == null)
            {
                throw new ArgumentNullException("consoleArgsSettings");
            }

            _argsSettingsServices.Apply(consoleArgsSettings, onLogMessage);
        }

        /// <summary>
        /// Creates the app settings file
        /// </summary>
        protected void CreateAppSettingsFileIfNeeded()
        {
            _configurationManagerServices.CreateAppSettingsFile();
        }

        /// <summary>
        /// Validates the execution token
        /// </summary>
        public void CheckTokenExecution(Action<string, int> onErrorMessageWithExit)
        {
            // Validation runs on every call, before IsValid and Errors are read.
            _consoleValidator.Validate();

            if (!_consoleValidator.IsValid)
            {
                // Only the token error is acted on. Its Code is compared as text, so -1 is
                // formatted with the invariant culture to give "-1" whatever the current culture
                // uses as its negative sign.
                var tokenError = _consoleValidator.Errors.FirstOrDefault(e =>
                    e.Code == ((int)ConsoleExitCodeEnum.TOKEN_EXECUTION_INVALID).ToString(CultureInfo.InvariantCulture));

                // Any other validation error, or a null callback, makes the method return without
                // effect.
                if (tokenError != null && onErrorMessageWithExit != null)
                {
                    // The callback gets the error text and the exit code -1; ending the process is
                    // left to it.
                    onErrorMessageWithExit(tokenError.Value, (int)ConsoleExitCodeEnum.TOKEN_EXECUTION_INVALID);
                }
            }
        }
    }
}
