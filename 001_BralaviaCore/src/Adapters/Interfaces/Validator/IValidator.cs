using System.Collections.Generic;
using Bralavia.Core.Adapters.Dtos;

namespace Bralavia.Core.Adapters.Interfaces.Validator
{
    public interface IValidator
    {
        /// <summary>
        /// Must run before IsValid and Errors are read.
        /// </summary>
        void Validate();

        bool IsValid { get; }

        List<ErrorMessage> Errors { get; }
    }
}
