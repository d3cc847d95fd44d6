/*
 * Builds a typed result carrying values, messages and an HTTP status, which defaults to OK. Create
 * reads the collected state, then clears messages and values so later adds start fresh lists. The
 * status code is kept.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Bralavia.Core.Builders.UseCase;
using Bralavia.Core.Entities.UseCase;
using Bralavia.Core.Interfaces.UseCase;

namespace Bralavia.Core.UseCases.Builders
{
  public class RequestResultDtoBuilder<TDto> : RequestResultBuilder, IRequestResultExpectResponseBuilder<TDto>
  {
    public HttpStatusCode HttpStatusCode { get; internal set; }
    public IList<TDto> Values { get; internal set; }

    public RequestResultDtoBuilder()
    {
      HttpStatusCode = HttpStatusCode.OK;
    }

    public void AddValue(TDto value)
    {
      if (value == null)
        throw new ArgumentNullException(nameof(value));

      if (Values == null)
      {
        Values = new List<TDto>();
      }

      Values.Add(value);
    }

    public void AddHttpStatusCode(HttpStatusCode statusCode)
    {
      HttpStatusCode = statusCode;
    }

    /// <summary>
    /// This Create hides the inherited one rather than overriding it, so a reference typed as
    /// RequestResultBuilder still builds the plain result.
    /// </summary>
    public IRequestResultExpectResponse<TDto> Create()
    {
      var requestResultDto = new RequestResultDto<TDto>();

      requestResultDto.Success = !HasErrors();
      requestResultDto.Messages = Messages;
      requestResultDto.Values = Values;
      requestResultDto.HttpStatusCode = HttpStatusCode;

      Messages = null;
      Values = null;

      return requestResultDto;
    }
  }
}
