using Bralavia.Core.Interfaces.Logger;
using Bralavia.Core.Interfaces;

namespace Bralavia.Core.Services.Dtos
{
    /// <summary>
    /// General properties for Common Service
    /// </summary>
    public class CommonServiceConfigurationDto
    {
        #region [Properties]
        /// <summary>
        /// Logger
        /// </summary>
        public ILogger Logger { get; set; }

        /// <summary>
        /// IWgdbConnectionAdapter
        /// </summary>
        public IWgdbConnectionAdapter Connection { get; set; }

        /// <summary>
        /// Indicates when the MultiSite is enabled, and the MultiSiteMember is standby.
        /// </summary>
        public bool StandByOnIsPrincipal { get; set; }
        #endregion

        #region [Ctor]
        /// <summary>
        /// Ctor
        /// </summary>
        public CommonServiceConfigurationDto()
        {
            // Defaults to false, so an instance is not put on standby unless this is set.
            StandByOnIsPrincipal = false;
        }
        #endregion
    }
}
