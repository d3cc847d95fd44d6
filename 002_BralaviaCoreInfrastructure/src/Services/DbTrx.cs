/*
 * Wraps a DB_TRX and exposes its connection, transaction, Commit and Dispose through IDbTrx,
 * forwarding each call unchanged.
 */
using System.Data;
using Bralavia.Core.Infrastructure.Services.Interfaces;
using Bralavia.Database;

namespace Bralavia.Core.Infrastructure.Services
{
    public class DbTrx : IDbTrx
    {
        /// <summary>
        /// Set once by either constructor, so every member of this class forwards to the same
        /// DB_TRX.
        /// </summary>
        public readonly DB_TRX _dbTrx;


        public DbTrx(string TXName = null)
        {
            _dbTrx = new DB_TRX(TXName);
        }

        public DbTrx(int connection, string TXName = null)
        {
            _dbTrx = new DB_TRX(connection, TXName);
        }

        public IDbTransaction SqlTransaction { get => _dbTrx.SqlTransaction; }
        public IDbConnection SqlConnection { get => _dbTrx.SqlConnection; }


        public bool Commit()
        {
            return _dbTrx.Commit();
        }
        public void Dispose()
        {
            _dbTrx.Dispose();
        }
    }
}
