using System.Collections.Generic;
using System.Threading.Tasks;
using Bralavia.Core.UseCases.Interfaces;

namespace Bralavia.Core.Adapters.Interfaces
{
    /// <summary>
    /// Request state is set through the properties before Send is awaited.
    /// </summary>
    public interface IWebClient
    {
        /// <summary>
        /// Obtiene o establece el cuerpo de la petición
        /// </summary>
        string Content { get; set; }

        /// <summary>
        /// Obtiene o establece el Método de la petición
        /// </summary>
        string Method { get; set; }

        /// <summary>
        /// Obtiene o establece la Uri de la petición
        /// </summary>
        System.Uri UriRequest { get; set; }

        /// <summary>
        /// Obtiene o establece las cabeceras de la petición
        /// </summary>
        Dictionary<string, IEnumerable<string>> Headers { get; set; }

        /// <summary>
        /// Obtiene el error que produjo la petición
        /// </summary>
        IMessageError ErrorMessage { get; }

        /// <summary>
        /// Envia una petición
        /// </summary>
        Task<string> Send();
    }
}
