/*
 * Request result that also carries the returned values of type TDto.
 */
using System.Collections.Generic;
using Bralavia.Core.Interfaces.UseCase;

namespace Bralavia.Core.Entities.UseCase
{
    public class RequestResultDto<TDto> : RequestResult, IRequestResultExpectResponse<TDto>
    {
        public IEnumerable<TDto> Values { get; set; }
    }
}
