/*
 * Contract for a repository exposing its database connection adapter.
 */
namespace Bralavia.Core.Interfaces.Database
{
  public interface IRepository
  {
    IConnectionAdapter Connection { get; }
  }
}
