/*
 * Builds request results from the messages and values collected on the builder, and marks them
 * successful when no error message was added.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Bralavia.Core.UseCases.Entities;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Core.UseCases.Builders
{
    /// <summary>
    /// Builder for IRequestResult
    /// </summary>
    public class RequestResultBuilder : BaseBuilder<IRequestResult>, IRequestResultBuilder
    {
        public override IRequestResult Create()
        {
            return new RequestResult()
            {
                Success = !HasErrors(),
                Messages = Messages,
            };
        }
    }


    /// <summary>
    /// Builder for IRequestResult<TDto>.
    /// TDto is the type of value handled by the class.
    /// </summary>
    /// <typeparam name="TDto"></typeparam>
    public class RequestResultBuilder<TDto>: RequestResultBuilder, IRequestResultBuilder<TDto>
    {
        /// <summary>
        /// Starts as OK and is not reset by Create, so a later build reuses the last status set.
        /// </summary>
        public HttpStatusCode HttpStatusCode { get; internal set; }

        public IList<TDto> Values { get; internal set; }
        public RequestResultBuilder()
        {
            HttpStatusCode = HttpStatusCode.OK;
        }

        /// <summary>
        /// Null values are refused, and the list is created on first use.
        /// </summary>
        public void AddValue(TDto value)
        {

            if (value == null) { throw new ArgumentNullException("value"); }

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
        /// This Create hides the base method rather than overriding it. A call through a
        /// RequestResultBuilder-typed reference therefore builds a plain result without Values or a
        /// status code.
        /// </summary>
        public new IRequestResult<TDto> Create()
        {
            RequestResult<TDto> requestResult = new RequestResult<TDto>();

            requestResult.Success = !HasErrors();
            requestResult.Messages = Messages;
            requestResult.Values = Values;
            requestResult.HttpStatusCode = HttpStatusCode;

            // Clearing both references hands the lists to the result and lets the next build start
            // empty. AddMessage, AddMessageError with code and text, and AddValue each create a
            // new list when they find null.
            Messages = null;
            Values = null;

            return requestResult;
        }
    }
}
