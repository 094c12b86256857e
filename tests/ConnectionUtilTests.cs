/*
 * Checks ConnectionUtil's three connection-string builders against exact expected text. It also
 * confirms that a password with semicolons, equals signs and quotes parses back as one value, and
 * that an empty or blank instance, user or database makes ToString throw. Every test builds its
 * object through Filled.
 */
using System;
using System.Data.Common;
using Xunit;

namespace ConfigurationApp.Tests
{
    public class ConnectionUtilTests
    {
        /// <summary>
        /// The fixed password leaves only instance, user and database varying between tests.
        /// </summary>
        private static ConnectionUtil Filled(string instance, string username, string database)
        {
            return new ConnectionUtil { SqlInstance = instance, SqlUsername = username, SqlPassword = "s3cret", SqlDatabase = database };
        }

        [Fact]
        public void ToStringTargetsTheChosenDatabase()
        {
            Assert.Equal("Provider = SQLOLEDB; Data Source = SRV01\\SQLEXPRESS;Initial Catalog = Sales; User ID = sa; Password = s3cret; Pooling = False; Max Pool Size = 4000",
                Filled("SRV01\\SQLEXPRESS", "sa", "Sales").ToString());
        }

        [Fact]
        public void ToCompanyStringTargetsDbCompany()
        {
            // Sales is passed but the catalog is still DB_COMPANY.
            Assert.Equal("Provider = SQLOLEDB; Data Source = SRV01;Initial Catalog = DB_COMPANY; User ID = sa; Password = s3cret; Pooling = False; Max Pool Size = 4000",
                Filled("SRV01", "sa", "Sales").ToCompanyString());
        }

        [Fact]
        public void ToMasterStringTargetsMaster()
        {
            Assert.Equal("Provider = SQLOLEDB; Data Source = SRV01;Initial Catalog = master ; User ID = sa; Password = s3cret; Pooling = False; Max Pool Size = 4000",
                Filled("SRV01", "sa", String.Empty).ToMasterString());
        }

        [Fact]
        public void ToStringKeepsAPasswordWithSemicolonsEqualsOrQuotesWhole()
        {
            var connection = Filled("SRV01", "sa", "Sales");
            connection.SqlPassword = "pa;ss=\"word\"";
            var parsed = new DbConnectionStringBuilder { ConnectionString = connection.ToString() };
            Assert.Equal(connection.SqlPassword, parsed["Password"]);
            // There are seven keys from Provider through Max Pool Size, so any extra key would
            // mean the password split into more pairs.
            Assert.Equal(7, parsed.Count);
        }

        [Theory]
        [InlineData("", "sa", "Sales")]
        [InlineData("SRV01", " ", "Sales")]
        [InlineData("SRV01", "sa", "")]
        public void ToStringRefusesAMissingInstanceUserOrDatabase(string instance, string username, string database)
        {
            // Assert.Throws matches the exact type Exception, so a subclass would fail the test.
            var error = Assert.Throws<Exception>(() => Filled(instance, username, database).ToString());
            Assert.Equal("Malformed Connection String", error.Message);
        }
    }
}
