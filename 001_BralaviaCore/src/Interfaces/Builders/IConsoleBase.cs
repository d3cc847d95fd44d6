/*
 * Console startup steps: applying arguments to settings, writing a header log from log and
 * connection settings, checking the execution token with an exit callback, and copying the sample
 * config.
 */
using System;

namespace Bralavia.Core.Interfaces.Builders
{
    public interface IConsoleBase
    {
        void ApplyArgsSettings<S>(S consoleArgsSettings, Action<string, bool> onLogMessage) where S : class;

        void AddHeaderLog<T>(T settings) where T : class, Logger.ILogSettings, Database.IDataConnection;

        void CheckTokenExecution(Action<string, int> onErrorMessageWithExit);

        void CopySampleConfigIfNeeded(Action<string, bool> onLogMessage);
    }
}
