/*
 * Extends IRequestResultBuilder with a mutable value list and a status code; the new modifiers
 * hide the base Values and Create so that this builder returns a typed result.
 */
using System.Collections.Generic;
using System.Net;
using Bralavia.Core.Interfaces.Message;

namespace Bralavia.Core.Interfaces.UseCase
{
    public interface IRequestResultExpectResponseBuilder<TDto> : IRequestResultBuilder
    {
        new IList<TDto> Values { get; }
        void AddValue(TDto value);
        void AddHttpStatusCode(HttpStatusCode statusCode);
        new IRequestResultExpectResponse<TDto> Create();
    }
}
