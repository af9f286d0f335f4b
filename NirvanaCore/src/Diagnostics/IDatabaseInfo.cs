using System;

namespace Nirvana.Core.Diagnostics
{
    /// <summary>
    /// Represents Database information such as type, source, user, isAvailable and isTransactional.
    /// </summary>
    public interface IDatabaseInfo
    {
        /// <summary>
        /// Data source such as database name or server IP.
        /// </summary>
        string DataSource { get; set; }

        /// <summary>
        /// User id to access the database.
        /// </summary>
        string UserId { get; set; }

        /// <summary>
        /// Is the database available
        /// </summary>
        bool IsAvailable { get; set; }

        /// <summary>
        /// Is the connection transactional
        /// </summary>
        bool IsTransactional { get; set; }

        /// <summary>
        /// Name of the database provider such as Oracle or SqlServer
        /// </summary>
        string ProviderName { get; set; }

        /// <summary>
        /// Name of connection which corresponds to a connection entry in the connectionString section
        /// </summary>
        string ConnectionName { get; set; }

        /// <summary>
        /// Version of the database
        /// </summary>
        string DatabaseVersion { get; set; }
    }
}
