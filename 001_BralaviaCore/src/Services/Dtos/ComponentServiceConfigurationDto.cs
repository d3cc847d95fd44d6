namespace Bralavia.Core.Services.Dtos
{
    /// <summary>
    /// General properties for Component Service
    /// </summary>
    public class ComponentServiceConfigurationDto : CommonServiceConfigurationDto
    {
        #region [Properties]
        /// <summary>
        /// Enable Console Windows Handler, default value: true.
        /// </summary>
        public bool EnableCloseHandler { get; set; }
        #endregion

        #region [Ctor]
        /// <summary>
        /// Ctor
        /// </summary>
        public ComponentServiceConfigurationDto()
        {
            // Defaults to true, so console close events are hooked unless a caller turns this off.
            EnableCloseHandler = true;
        }
        #endregion
    }
}
