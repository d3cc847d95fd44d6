using System.Data;

namespace Bralavia.Core.Interfaces
{
    /// <summary>
    /// Connection
    /// </summary>
    public interface IConnectionAdapter : Database.IConnectionAdapter
    {
        /// <summary>
        /// Returns the status of the Connection
        /// </summary>
        ConnectionState State { get; set; }
        
        /// <summary>
        /// Inicializa los parametros para la conexion
        /// </summary>
        void Initialize();

        /// <summary>
        /// Inicializa los parametros para la conexion
        /// </summary>
        void Initialize(string userBaseName);

        /// <summary>
        /// Obtiene la cadena de conexion para Sql
        /// </summary>
        string ConnectionString();

        /// <summary>
        /// Obtiene la conexion a Sql
        /// </summary>
        IDbConnection Connection();
    }
}
