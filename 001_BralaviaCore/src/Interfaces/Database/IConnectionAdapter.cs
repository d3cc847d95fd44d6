/*
 * Contract for a database connection wrapper exposing its state, connection string and connection.
 */
using System.Data;

namespace Bralavia.Core.Interfaces.Database
{
  public interface IConnectionAdapter
  {
    ConnectionState State { get; set; }
    void Initialize();
    string ConnectionString();
    IDbConnection Connection();
  }
}
