/*
 * Refreshes, masks or creates the application configuration for a settings object; refresh and
 * mask report their outcome as a bool.
 */
using System.Configuration;

namespace Bralavia.Core.Adapters.Interfaces
{
    public interface IConfigurationManagerServices
    {
        /// <summary>
        /// Refresh config
        /// </summary>
        bool Refresh<S>(S consoleArgsSettings);

        bool Mask<S>(S consoleArgsSettings);

        void CreateAppSettingsFile();

        void CreateAppSettingsFile(Configuration config);
    }
}
