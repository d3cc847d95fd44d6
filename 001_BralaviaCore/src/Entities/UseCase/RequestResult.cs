/*
 * Outcome of a request: a success flag, messages and an HTTP status. Status starts as OK, while
 * Success starts false and Messages null, so callers must set them.
 */
using System.Collections.Generic;
using System.Net;
using Bralavia.Core.Interfaces.Message;
using Bralavia.Core.Interfaces.UseCase;

namespace Bralavia.Core.Entities.UseCase
{
    public class RequestResult : IRequestResult
    {
        public RequestResult()
        {
            HttpStatusCode = HttpStatusCode.OK;
        }

        public bool Success { get; set; }

        public IEnumerable<IMessage> Messages { get; set; }

        public HttpStatusCode HttpStatusCode { get; set; }
    }
}
