using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Nirvana.Core.Diagnostics
{
    /// <summary>
    /// The IDiagnosticsService is used to validate the configuration and verify that the environment is up and running 
    /// as indented. For example checking that databases are available or that configuration settings has proper values.
    /// </summary>
    public interface IDiagnosticsService
    {
        /// <summary>
        /// Lists information about databases as defined in configuration.
        /// </summary>
        ICollection<IDatabaseInfo> GetDatabaseInfoList();

        /// <summary>
        /// Retrieves information about a particular database connection
        /// </summary>
        IDatabaseInfo GetDatabaseInfo(string connectionName);

        /// <summary>
        /// Lists information about configuration such as sections with settings and values.
        /// </summary>
        ICollection<IConfigurationInfo> GetConfigurationInfoList();

        /// <summary>
        /// Retrieves entries from the event log. Information can be restricted by the parameters, unless null.
        /// </summary>
        ICollection<IEventLogInfo> GetEventLogInfoList(string logName, string sourceName, DateTime? fromDate, DateTime? toDate, EventLogEntryType? entryType, int maxEntries);

        /// <summary>
        /// Lists information about file shares.
        /// </summary>
        ICollection<IFileShareInfo> GetFileShareInfoList();

        /// <summary>
        /// Gets information about a single file share as defined in configuration.
        /// </summary>
        IFileShareInfo GetFileShareInfo(String fileShareName);

        /// <summary>
        /// Lists information about users.
        /// </summary>
        ICollection<IUserInfo> GetUserInfoList();

        /// <summary>
        /// Gets information about a single user as defined in configuration and underlying systems.
        /// </summary>
        /// <param name="userKey">The user key</param>
        IUserInfo GetUserInfo(String userKey);

        /// <summary>
        /// Lists information about urls.
        /// </summary>
        ICollection<IUrlInfo> GetUrlInfoList();

        /// <summary>
        /// Gets information about urls.
        /// </summary>
        IUrlInfo GetUrlInfo(String url);
    }
}
