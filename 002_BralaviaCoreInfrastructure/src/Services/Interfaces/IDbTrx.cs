/*
 * Disposable contract exposing a connection, a transaction and a Boolean-returning Commit.
 */
using System;
using System.Data;

namespace Bralavia.Core.Infrastructure.Services.Interfaces
{
    public interface IDbTrx : IDisposable
    {
        IDbConnection SqlConnection { get; }
        IDbTransaction SqlTransaction { get; }
        Boolean Commit();
    }
}
