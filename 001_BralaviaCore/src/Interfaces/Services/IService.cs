/*
 * A disposable service whose Initialise takes its configuration and returns a bool.
 */
using System;

namespace Bralavia.Core.Interfaces.Services
{
    public interface IService : IDisposable
    {
        /// <summary>
        /// Inicializar parámetros
        /// </summary>
        bool Initialise(IServiceConfiguration configuration);
    }
}
