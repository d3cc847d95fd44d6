/*
 * Runs validation through Validate and exposes the outcome as IsValid together with a list of
 * MessageError entries.
 */
using System.Collections.Generic;
using Bralavia.Core.Entities;

namespace Bralavia.Core.Interfaces.Validator
{
    public interface IValidator
    {
        void Validate();
        bool IsValid { get; }
        List<MessageError> Errors { get; }
    }
}
