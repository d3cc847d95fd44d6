/*
 * Tests against the database named by BRALAVIA_DB: a transaction keeps only what is committed, and
 * general-parameter reads return stored values or their defaults. Each test builds its group key
 * from a fresh Guid, so runs do not see each other's rows, and deletes its rows afterwards.
 */
using System;
using Bralavia.Core.Infrastructure.Services;
using Xunit;

namespace Bralavia.Core.Tests
{
    public class DatabaseTests
    {
        /// <summary>
        /// PostgreSQL returns count(*) as bigint, which arrives as a long, so the asserts compare
        /// with 1L and 0L.
        /// </summary>
        private static object Count(string group) =>
            TestSupport.Sql("SELECT count(*) FROM general_params WHERE group_key = @p0", group);

        private static void Insert(Infrastructure.Services.Interfaces.IDbTrx trx, string group) =>
            TestSupport.Command(trx, "INSERT INTO general_params (group_key, subject_key, value) VALUES (@p0, 'Row', '1')", group).ExecuteNonQuery();

        [Fact]
        public void TransactionKeepsWhatIsCommittedOnly()
        {
            var committed = "Committed" + Guid.NewGuid().ToString("N");
            var dropped = "Dropped" + Guid.NewGuid().ToString("N");
            var factory = new DbTrxFactory();

            using (var trx = factory.Create("commit"))
            {
                Insert(trx, committed);
                Assert.True(trx.Commit());
            }

            // There is no Commit here, so disposing the transaction rolls the insert back; the
            // overload that takes a connection number reaches the same database.
            using (var trx = factory.Create(1, "rollback"))
            {
                Insert(trx, dropped);
            }

            Assert.Equal(1L, Count(committed));
            Assert.Equal(0L, Count(dropped));
            TestSupport.DeleteParams(committed);
        }

        [Fact]
        public void GeneralParamsReturnStoredValuesOrTheDefaults()
        {
            var connection = new TestConnection();
            var group = "Params" + Guid.NewGuid().ToString("N");
            TestSupport.SetParam(group, "Flag", "true");
            TestSupport.SetParam(group, "Count", "12");
            TestSupport.SetParam(group, "Text", "not a number");
            try
            {
                var parameters = new GeneralParamServices(connection);

                // Building the services is expected to initialize the connection, leaving its
                // State Open.
                Assert.Equal(System.Data.ConnectionState.Open, connection.State);
                Assert.True(parameters.GetBoolean(group, "Flag"));
                Assert.Equal(12, parameters.GetInt32(group, "Count", 0));
                Assert.Equal("not a number", parameters.GetString(group, "Text", "default"));
                // "not a number" parses neither as an int nor as a bool, so the defaults 7 and
                // true come back, while GetString returns the raw text.
                Assert.Equal(7, parameters.GetInt32(group, "Text", 7));
                Assert.True(parameters.GetBoolean(group, "Text", true));
                Assert.False(parameters.GetBoolean(group, "Missing"));
                Assert.Equal("default", parameters.GetString(group, "Missing", "default"));
            }
            finally
            {
                TestSupport.DeleteParams(group);
            }
        }
    }
}
