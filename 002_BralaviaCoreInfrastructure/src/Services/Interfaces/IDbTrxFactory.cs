/*
 * Creates IDbTrx instances, optionally named, with or without an Int32 connection value.
 */
using System;

namespace Bralavia.Core.Infrastructure.Services.Interfaces
{
    public interface IDbTrxFactory
    {
        IDbTrx Create(string TXName = null);
        IDbTrx Create(Int32 connection, string TXName = null);
    }
}
