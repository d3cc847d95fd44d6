using System;
using Bralavia.Core.Entities;

namespace Bralavia.Core.Adapters.Interfaces
{
    /// <summary>
    /// Proporciona una interfaz simple para escribir mensajes del logger
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Nombre de archivo del log
        /// </summary>
        string FileName { get; }

        /// <summary>
        /// Log habilitado
        /// </summary>
        bool Enable { get; }

        /// <summary>
        /// Inicializar el logger
        /// </summary>
        void Initialize(LogConfiguration configuration);

        /// <summary>
        /// Registra una excepción
        /// </summary>
        void Exception(Exception exceptionValue);

        /// <summary>
        /// Registra una excepción y un mensaje asociado
        /// </summary>
        void Exception(Exception exceptionValue, string message);

        /// <summary>
        ///  Registra una excepción y un mensaje formateado con argumentos
        /// </summary>
        void Exception(Exception exceptionValue, string message, params object[] args);

        /// <summary>
        /// Imprime un mensaje para indicar que ocurrio un error
        /// </summary>
        void Error(string messageErrorValue);


        /// <summary>
        /// Imprime un mensaje formateado con argumentos para indicar que ocurrio un error
        /// </summary>
        void Error(string messageErrorValue, params object[] args);

        /// <summary>
        /// Imprime un mensaje para indicar una advertencia
        /// </summary>
        void Warn(string messageWarnValue);

        /// <summary>
        /// Imprime un mensaje formateado con argumentos para indicar una advertencia
        /// </summary>
        void Warn(string messageWarnValue, params object[] args);

        /// <summary>
        /// Imprime un mensaje informativo
        /// </summary>
        void Message(string messageValue);

        /// <summary>
        /// Imprime un mensaje formateado con argumentos informativo
        /// </summary>
        void Message(string messageInfoValue, params object[] args);

        /// <summary>
        /// Imprime un mensaje de Debug
        /// </summary>
        void Debug(string messageDebugValue);


        /// <summary>
        /// Imprime un mensaje de Debug formateado con argumentos
        /// </summary>
        void Debug(string messageDebugValue, params object[] args);

        /// <summary>
        /// Imprime un mensaje detallado
        /// </summary>
        void Verbose(string messageVerboseValue);

        /// <summary>
        /// Imprime un mensaje detallado formateado con argumentos
        /// </summary>
        void Verbose(string messageVerboseValue, params object[] args);
    }
}
