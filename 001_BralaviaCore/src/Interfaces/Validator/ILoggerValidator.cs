/*
 * Validator that is given a log configuration through Initialize.
 */
using Bralavia.Core.Entities;

namespace Bralavia.Core.Interfaces.Validator
{
    public interface ILoggerValidator : IValidator
    {
        void Initialize(LogConfiguration logConfiguration);
    }
}
