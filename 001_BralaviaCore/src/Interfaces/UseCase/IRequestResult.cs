/*
 * Outcome of a request: a success flag, the messages gathered, and an HTTP status code.
 */
using System.Collections.Generic;
using System.Net;
using Bralavia.Core.Interfaces.Message;

namespace Bralavia.Core.Interfaces.UseCase
{
    public interface IRequestResult
    {
        bool Success { get; }
        IEnumerable<IMessage> Messages { get; }
        HttpStatusCode HttpStatusCode { get; }
    }
}
