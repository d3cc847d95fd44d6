/*
 * Wraps a connection adapter and initializes it during construction, so a null adapter throws
 * NullReferenceException.
 */
using Bralavia.Core.Interfaces.Database;

namespace Bralavia.Core.Entities
{
    public class Repository : IRepository
    {
        public IConnectionAdapter Connection { get; internal set; }

        public Repository(IConnectionAdapter connection)
        {
            Connection = connection;
            Connection.Initialize();
        }
    }
}
