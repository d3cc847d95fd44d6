namespace Bralavia.Core.Interfaces
{
    /// <summary>
    /// Conexion a la BD de Wg.Db
    /// </summary>
    public interface IWgdbConnectionAdapter : IConnectionAdapter
    {
        /// <summary>
        /// Obtiene o establece el Id de la BD
        /// </summary>
        int DbId { get; set; }

        /// <summary>
        /// Obtiene o establece el nombre de la BD principal
        /// </summary>
        string DbPrincipal { get; set; }

        /// <summary>
        /// Obtiene o establece el nombre de la BD mirror
        /// </summary>
        string DbMirror { get; set; }

        /// <summary>
        /// Obtiene o establece el nombre del servicio
        /// </summary>
        string ServiceName { get; set; }

        /// <summary>
        /// Obtiene o establece la version del proceso
        /// </summary>
        string Version { get; set; }

        /// <summary>
        /// Obtiene o establece el Log Prefix de la BD
        /// </summary>
        string LogPrefix { get; set; }

        /// <summary>
        /// Obtiene o establece la IP local
        /// </summary>
        string LocalIP { get; set; }

    }
}
