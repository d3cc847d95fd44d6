/*
 * Request outcome that also carries a sequence of typed result values.
 */
using System.Collections.Generic;

namespace Bralavia.Core.Interfaces.UseCase
{
    public interface IRequestResultExpectResponse<out TDto> : IRequestResult
    {
        IEnumerable<TDto> Values { get; }
    }
}
