using Bralavia.Core.Adapters.Dtos;

namespace Bralavia.Core.Adapters.Interfaces.Validator
{
    public interface ILoggerValidator : IValidator
    {
        /// <summary>
        /// Inicializar el logger
        /// </summary>
        void Initialize(LogConfigurationDto logConfiguration);

    }
}
