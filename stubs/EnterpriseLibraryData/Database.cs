// Stand-in for Microsoft.Practices.EnterpriseLibrary.Data (Enterprise Library Data Access Application Block):
// DatabaseFactory.CreateDatabase finds the named <connectionStrings> entry and hands on to DbProviderFactories.
using System;
using System.Configuration;
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    /// <summary>
    /// This class is concrete here, whereas the library's Database is abstract and CreateDatabase
    /// returns a subclass such as SqlDatabase or GenericDatabase.
    /// </summary>
    public class Database
    {
        private readonly string _connectionString;
        private readonly DbProviderFactory _factory;

        public Database(string connectionString, DbProviderFactory factory)
        {
            _connectionString = connectionString;
            _factory = factory;
        }

        public string ConnectionString { get { return _connectionString; } }

        public DbConnection CreateConnection()
        {
            var connection = _factory.CreateConnection();
            connection.ConnectionString = _connectionString;
            return connection;
        }
    }

    public static class DatabaseFactory
    {
        public static Database CreateDatabase(string name)
        {
            var settings = ConfigurationManager.ConnectionStrings[name];
            if (settings == null)
                throw new ConfigurationErrorsException(string.Format("The connection string '{0}' is not configured.", name));
            var provider = string.IsNullOrEmpty(settings.ProviderName) ? "System.Data.SqlClient" : settings.ProviderName;
            return new Database(settings.ConnectionString, DbProviderFactories.GetFactory(provider));
        }
    }
}
