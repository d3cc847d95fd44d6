namespace Bralavia.Core.Interfaces
{
    /// <summary>
    /// Proporciona una interfaz simple para establecer la configuracion al <see cref="ILogger"/>
    /// </summary>
    public interface ILogSettings
    {
        /// <summary>
        /// Habilitado
        /// </summary>
        string LogEnable { get; set; }

        /// <summary>
        /// Ruta de los archivos logs
        /// </summary>
        string LogPath { get; set; }

        /// <summary>
        ///  Maximo archivos logs guardados
        /// </summary>
        string LogMaxArchiveFiles { get; set; }

        /// <summary>
        /// Tamaño maximo de un archivo de log
        /// </summary>
        string LogMaxArchiveSize { get; set; }


        /// <summary>
        /// Nivel de mensajes
        /// </summary>
        string LogLevel { get; set; }

        /// <summary>
        /// Modo de numeros en el archivo: secuencia, rolling or date
        /// <para/><see cref="ArchiveNumberingMode"/>
        /// </summary>
        string LogArchiveNumberingMode { get; set; }

        /// <summary>
        /// Periodo de nombre en el archivo: Year, Month, Day, Hour, Minute
        /// <para/><see cref="ArchiveFilePeriod"/>
        /// </summary>
        string LogArchiveFilePeriod { get; set; }

        /// <summary>
        /// Nombre del log
        /// </summary>
        string LogName { get; set; }

        /// <summary>
        /// Permite escribir log extendido al usar Debug = 4 y Trace = 5
        /// </summary>
        string LogIsExtended { get; set; }
    }
}
