/*
 * Applies parsed console arguments onto a settings object and reports progress through a (message,
 * flag) callback.
 */
using System;
using System.Collections.Generic;

namespace Bralavia.Core.Adapters.Interfaces
{
    public interface IArgsSettingsServices
    {
        Dictionary<string, string> DictArguments { get; }

        void Apply<S>(S consoleArgsSettings, Action<string, bool> onLogMessage);
    }
}
