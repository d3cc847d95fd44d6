/*
 * Request results carry a success flag, messages and an HTTP status, and the typed form adds
 * Values. The builders collect values, messages, status codes or a JSON request task, and Create
 * turns them into a result.
 */
using System.Net;

namespace Bralavia.Core.UseCases.Interfaces
{
    using System.Collections.Generic;

    public interface IRequestResult
    {
        bool Success { get; }
        IEnumerable<IMessage> Messages { get; }
        HttpStatusCode HttpStatusCode { get; }
    }

    public interface IRequestResultBuilder<TDto> : IRequestResultBuilder
    {
        IList<TDto> Values { get; }
        void AddValue(TDto value);
        void AddHttpStatusCode(HttpStatusCode statusCode);
        /// <summary>
        /// new hides the inherited Create, so this builder returns the typed
        /// IRequestResult&lt;TDto&gt;.
        /// </summary>
        new IRequestResult<TDto> Create();
    }

    /// <summary>
    /// out TDto lets an IRequestResult&lt;string&gt; be used as an IRequestResult&lt;object&gt;.
    /// </summary>
    public interface IRequestResult<out TDto> : IRequestResult
    {
        IEnumerable<TDto> Values { get; }
    }

    public interface IRequestResultBuilder : IBaseBuilder<IRequestResult>, IMessageable
    {

    }

    public interface IWebRequestResultBuilder<TDto> : IBaseBuilder<IRequestResult<TDto>>, IMessageable
    { 
        System.Threading.Tasks.Task<string> JsonRequestResult { get; }
        void AddJsonRequestResult(System.Threading.Tasks.Task<string> value);
        new IRequestResult<TDto> Create();
    }
}
