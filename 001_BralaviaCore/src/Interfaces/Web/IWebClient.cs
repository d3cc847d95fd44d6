/*
 * Describes one web request by its content, method, URI and headers, where each header can hold
 * several values; Send returns a string task, and ErrorMessage exposes a coded error.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bralavia.Core.Interfaces.Message;

namespace Bralavia.Core.Interfaces.Web
{
    public interface IWebClient
    {
        string Content { get; set; }
        string Method { get; set; }
        Uri UriRequest { get; set; }
        Dictionary<string, IEnumerable<string>> Headers { get; set; }
        IMessageError ErrorMessage { get; }
        Task<string> Send();
    }
}
