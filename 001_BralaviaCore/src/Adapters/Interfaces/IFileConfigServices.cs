/*
 * Moves a configuration file when required and reports through a (message, flag) callback.
 */
using System;

namespace Bralavia.Core.Adapters.Interfaces
{
    public interface IFileConfigServices
    {
        void MoveIfNeeded(Action<string, bool> onLogMessage);
    }
}
