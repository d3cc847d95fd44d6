/*
 * Callers run Validate, then read IsValid and the Errors list of MessageError entries.
 */
using System.Collections.Generic;
using Bralavia.Core.Entities;

namespace Bralavia.Core.Adapters.Interfaces.Validator
{
    public interface IValidator
    {
        void Validate();

        bool IsValid { get; }

        List<MessageError> Errors { get; }
    }
}
