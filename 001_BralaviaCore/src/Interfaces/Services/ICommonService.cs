using System;
using Bralavia.Core.Services.Dtos;

namespace Bralavia.Core.Interfaces.Services
{
    /// <summary>
    /// ComponentService calls Initialise first, then Start on a background task, and Dispose when
    /// it shuts down.
    /// </summary>
    public interface ICommonService : IDisposable
    {
        /// <summary>
        /// True if this instance is the principal
        /// </summary>
        bool IsPrincipal { get; }

        /// <summary>
        /// Initialise the service common
        /// </summary>
        /// <param name="configuration"></param>
        /// <returns></returns>
        bool Initialise(CommonServiceConfigurationDto configuration);

        /// <summary>
        /// Start the service common
        /// </summary>
        /// <returns></returns>
        bool Start();

        /// <summary>
        /// Stop the service common
        /// </summary>
        /// <returns></returns>
        bool Stop();
    }
}
