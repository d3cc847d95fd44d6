using System.Data.SqlClient;
using Bralavia.Core.Interfaces;

namespace Bralavia.Core.Adapters.Interfaces
{
    /// <summary>
    /// Base for repository
    /// </summary>
    public interface IRepository
    {
        /// <summary>
        /// Connection with DB and log
        /// </summary>
        IConnectionAdapter Connection { get; }
    }
}
