/*
 * A validator that also takes a LogConfiguration through Initialize, on top of the inherited
 * Validate, IsValid and Errors.
 */
using Bralavia.Core.Entities;

namespace Bralavia.Core.Adapters.Interfaces.Validator
{
    public interface ILoggerValidator : IValidator
    {
        /// <summary>
        /// Inicializar el logger
        /// </summary>
        void Initialize(LogConfiguration logConfiguration);

    }
}
