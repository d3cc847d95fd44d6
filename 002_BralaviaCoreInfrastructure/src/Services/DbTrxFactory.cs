/*
 * Builds IDbTrx instances as DbTrx objects, passing the optional name and, in the second overload,
 * the connection value straight through.
 */
using System;
using Bralavia.Core.Infrastructure.Services.Interfaces;

namespace Bralavia.Core.Infrastructure.Services
{
    public class DbTrxFactory : IDbTrxFactory
    {
        public IDbTrx Create(string TXName = null)
        {
            return new DbTrx(TXName);
        }

        public IDbTrx Create(Int32 connection, string TXName = null)
        {
           return new DbTrx(connection, TXName);
        }
    }
}
