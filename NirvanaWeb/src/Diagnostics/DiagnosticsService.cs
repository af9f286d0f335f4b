/*
 * Gathers health reports on an application's external dependencies: its own connection strings,
 * the service accounts, file shares and web URLs listed in a diagnostics configuration section,
 * Windows event log entries, and chosen applicationSettings values. Each list method reads its
 * items from configuration, probes each one with a private helper, and fills a serializable info
 * object with the outcome. The list methods call the helpers with throwOnException set to true so
 * that a failure's message can be caught and stored on that item's info object, and one failing
 * item does not stop the rest. The single-item lookups are not implemented and throw
 * NotSupportedException.
 */
#region References

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.OracleClient;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Security.Principal;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Nirvana.Common.Configuration.Diagnostics;
using Nirvana.Common.Security.Principal;
using Nirvana.Core.Common;
using Nirvana.Core.Diagnostics;
using Nirvana.Core.Security;
using Nirvana.Core.Transactions;
using Nirvana.Web.Properties;
using ConfigurationSection = Nirvana.Common.Configuration.Diagnostics.ConfigurationSection;
using AuthenticationManager = Nirvana.Core.Security.AuthenticationManager;

#endregion References

namespace Nirvana.Web.Diagnostics
{
    /// <summary>
    /// One reported setting: the section and setting names come from the diagnostics configuration,
    /// and Value is read from the applicationSettings section of the same name.
    /// </summary>
    [Serializable]
    public class ConfigurationInfo : IConfigurationInfo
    {
        #region IConfigurationInfo Members

        public string SectionName { get; set; }

        public string SettingName { get; set; }

        public string Value { get; set; }

        #endregion IConfigurationInfo Members
    }

    /// <summary>
    /// EntryId holds the entry's position in the returned list, counted from 0 with the newest
    /// match first, not the event log's own entry id.
    /// </summary>
    [Serializable]
    public class EventLogInfo : IEventLogInfo
    {
        #region IEventLogInfo Members

        public int EntryId { get; set; }

        public string EntryType { get; set; }

        public DateTime TimeGenerated { get; set; }

        public string UserName { get; set; }

        public string MachineName { get; set; }

        public string Message { get; set; }

        #endregion IEventLogInfo Members
    }

    /// <summary>
    /// A probed URL; IsValid is true only when the request came back with HTTP 200, and Message
    /// holds the failure text otherwise.
    /// </summary>
    [Serializable]
    public class UrlInfo : IUrlInfo
    {
        #region IUrlInfo Members

        public string Name { get; set; }

        public string Url { get; set; }

        public string AuthenticateUserKey { get; set; }

        public bool IsValid { get; set; }

        public string Message { get; set; }

        #endregion IUrlInfo Members
    }

    /// <summary>
    /// A probed file share; IsValid is true when a test directory could be created and deleted
    /// there.
    /// </summary>
    [Serializable]
    public class FileShareInfo : IFileShareInfo
    {
        #region IFileShareInfo Members

        public string Name { get; set; }

        public string Location { get; set; }

        public string ImpersonateUserKey { get; set; }

        public bool IsValid { get; set; }

        public string Message { get; set; }

        #endregion IFileShareInfo Members
    }

    [Serializable]
    public class UserInfo : IUserInfo
    {
        #region IUserInfo Members

        public string UserId { get; set; }

        public string AccountName { get; set; }

        public bool IsValid { get; set; }

        public string Message { get; set; }

        #endregion IUserInfo Members
    }

    /// <summary>
    /// One application connection string with its probe results; IsTransactional is only ever true
    /// when IsAvailable is.
    /// </summary>
    [Serializable]
    public class DatabaseInfo : IDatabaseInfo
    {
        #region IDatabaseInfo Members

        public string DataSource { get; set; }

        public string UserId { get; set; }

        public bool IsAvailable { get; set; }

        public bool IsTransactional { get; set; }

        public string ProviderName { get; set; }

        public string ConnectionName { get; set; }

        public string DatabaseVersion { get; set; }

        #endregion IDatabaseInfo Members
    }

    public class DiagnosticsService : IDiagnosticsService
    {
        #region IDiagnosticsService Members

        #region Databases

        #region private methods

        /// <summary>
        /// Builds the Enterprise Library database for the named connection string and reports
        /// whether a connection can be opened. A DbException while opening yields false. Other
        /// exceptions propagate, including a factory failure for an unknown name, because
        /// CreateDatabase runs outside the try block.
        /// </summary>
        public virtual bool PingDatabase(string connectionKey)
        {
            Database db;
            bool retValue;
            IDbConnection conn = null;
            using (Tracing.NewTraceInputs(connectionKey))
            {
                db = DatabaseFactory.CreateDatabase(connectionKey);
                retValue = false;
                try
                {
                    conn = db.CreateConnection();
                    conn.Open();
                    retValue = true;
                }
                catch (DbException)
                {
                    // do nothing
                }
                finally
                {
                    // Closes any connection left open, so a probe holds no connection after it
                    // returns, whatever its outcome.
                    if (conn != null && conn.State != ConnectionState.Closed)
                        conn.Close();
                }
            }

            return retValue;
        }

        /// <summary>
        /// Pings the database while a transaction created through a new session is open, so true
        /// means a connection could be opened inside that transaction. Both the transaction and the
        /// session are disposed before the method returns.
        /// </summary>
        public virtual bool IsDatabaseTransactional(string connectionKey)
        {
            bool retValue;
            using (Tracing.NewTraceInputs(connectionKey))
            {
                retValue = false;
                using (ISession session = SessionManager.CreateSession())
                {
                    using (session.CreateTransaction())
                        retValue = PingDatabase(connectionKey);
                }
            }

            return retValue;
        }

        /// <summary>
        /// Opens a connection and returns the server's version text, or an empty string when
        /// opening fails with a DbException.
        /// </summary>
        public string GetDatabaseVersionInformation(string connectionKey)
        {
            string retValue;
            using (Tracing.NewTraceInputs(connectionKey))
            {
                retValue = string.Empty;
                using (Tracing.NewTraceInputs(connectionKey))
                {
                    Database db = DatabaseFactory.CreateDatabase(connectionKey);
                    IDbConnection conn = null;
                    try
                    {
                        conn = db.CreateConnection();
                        conn.Open();

                        // set the appropriate server version information
                        if ((conn as OracleConnection) == null)
                        {
                            DbConnection sqlConn = conn as DbConnection;
                            if (sqlConn != null) retValue = sqlConn.ServerVersion;
                        }
                        else
                        {
                            // For Oracle, the two-character text backslash-n in the version string
                            // is replaced with backslash-r-backslash-n.
                            retValue =
                                ((OracleConnection)conn).ServerVersion.Replace(
                                    "\\n", "\\r\\n");
                        }
                    }
                    catch (DbException)
                    {
                        // do nothing
                    }
                    finally
                    {
                        if (conn != null && conn.State != ConnectionState.Closed)
                            conn.Close();
                    }
                }
            }

            return retValue;
        }

        #endregion

        #region public interface

        /// <summary>
        /// Reports every connection string defined by the application itself. Each one is probed up
        /// to three times: once to ping it, once for the transaction check when the ping succeeded,
        /// and once to read its version.
        /// </summary>
        public virtual ICollection<IDatabaseInfo> GetDatabaseInfoList()
        {
            var retValue = new List<IDatabaseInfo>();
            ConnectionStringSettingsCollection globalConnStrs =
                ConfigurationManager.OpenMachineConfiguration().ConnectionStrings.
                    ConnectionStrings;
            foreach (ConnectionStringSettings connStr in
                     ConfigurationManager.ConnectionStrings)
            {
                // Connection strings inherited from machine.config are skipped, so only those
                // added by the application are probed.
                if (globalConnStrs.IndexOf(connStr) < 0)
                {
                    // not a global connection string; create a connection from this
                    DbConnectionStringBuilder connBuilder =
                        new DbConnectionStringBuilder { ConnectionString = connStr.ConnectionString };

                    // retrieve the data source
                    string dataSource = null;
                    // The data source comes from "Data Source" or, failing that, from "Host" plus
                    // "/Database" when present; Host=db1;Database=app gives "db1/app". An entry
                    // with neither key is left out of the report.
                    if (connBuilder.ContainsKey("Data Source"))
                        dataSource = connBuilder["Data Source"] as string;
                    else if (connBuilder.ContainsKey("Host")) // PostgreSQL (Npgsql): host and database
                        dataSource = connBuilder["Host"] + (connBuilder.ContainsKey("Database") ? "/" + connBuilder["Database"] : string.Empty);

                    // skip this one if it doesn't include a Data Source setting
                    if (!string.IsNullOrEmpty(dataSource))
                    {
                        DatabaseInfo databaseInfo = new DatabaseInfo();
                        databaseInfo.DataSource = dataSource;
                        // The user comes from "User Id" or "Username"; with neither key present,
                        // UserId stays null.
                        if (connBuilder.ContainsKey("User Id"))
                            databaseInfo.UserId = connBuilder["User Id"] as string;
                        else if (connBuilder.ContainsKey("Username"))
                            databaseInfo.UserId = connBuilder["Username"] as string;
                        databaseInfo.IsAvailable = PingDatabase(connStr.Name);
                        // The && skips the transaction check for an unreachable database, so
                        // IsTransactional stays false without another connection attempt.
                        databaseInfo.IsTransactional = databaseInfo.IsAvailable &&
                                                       IsDatabaseTransactional(
                                                           connStr.Name);
                        databaseInfo.ProviderName = connStr.ProviderName;
                        databaseInfo.ConnectionName = connStr.Name;
                        // Read even when the ping failed; in that case the connection attempt is
                        // simply repeated and usually yields an empty string.
                        databaseInfo.DatabaseVersion =
                            GetDatabaseVersionInformation(connStr.Name);
                        retValue.Add(databaseInfo);
                    }
                }
            }

            return retValue;
        }

        public IDatabaseInfo GetDatabaseInfo(string connectionName)
        {
            throw new NotSupportedException();
        }

        #endregion

        #endregion

        #region Users

        #region private methods

        /// <summary>
        /// An account is valid when impersonating it succeeds; disposing the returned context ends
        /// the impersonation at once. Any exception yields false, or is rethrown when
        /// throwOnException is set. Only a masked password is passed to the trace.
        /// </summary>
        private bool IsValidUserAccount(string userId, string password,
                                        string domain, bool throwOnException)
        {
            bool retValue;
            using (Tracing.NewTraceInputs(userId, "*****", domain, throwOnException))
            {
                retValue = false;

                Impersonator impersonator = new Impersonator();
                try
                {
                    using (impersonator.Impersonate(userId, domain, password))
                    {
                        retValue = true;
                    }
                }
                catch (Exception e)
                {
                    // Rethrowing lets the caller record the logon failure's message on the item.
                    if (throwOnException) throw e;
                }
            }

            return retValue;
        }

        #endregion

        #region public interface

        /// <summary>
        /// Checks each account in the diagnostics section's UserAccounts. AccountName holds the
        /// configured key, while UserId joins domain and user id with a backslash.
        /// </summary>
        public virtual ICollection<IUserInfo> GetUserInfoList()
        {
            List<IUserInfo> retValue = new List<IUserInfo>();
            DiagnosticsElement diagnosticSection =
                ConfigurationSection.Default.Diagnostics;
            foreach (UserAccountElement userElement in
                     diagnosticSection.UserAccounts)
            {
                UserInfo userInfo = new UserInfo();
                userInfo.AccountName = userElement.UserKey;
                userInfo.UserId = userElement.Domain + "\\" + userElement.UserId;
                userInfo.IsValid = false;
                try
                {
                    userInfo.IsValid = IsValidUserAccount(userElement.UserId,
                                                          userElement.Password,
                                                          userElement.Domain,
                                                          true);
                }
                catch (Exception ex)
                {
                    // IsValid keeps its false value and the exception text explains why the logon
                    // failed.
                    userInfo.Message = ex.Message;
                }

                retValue.Add(userInfo);
            }

            return retValue;
        }

        public IUserInfo GetUserInfo(string userKey)
        {
            throw new NotSupportedException();
        }

        #endregion

        #endregion

        #region File Share

        #region private methods

        /// <summary>
        /// Checks that a location is writable by creating and then deleting a subdirectory with a
        /// fresh GUID name, optionally while impersonating the given account. Only an IOException
        /// is captured and then rethrown or dropped according to throwOnException. Other exception
        /// types, such as UnauthorizedAccessException or a failed impersonation, leave the method
        /// directly after the finally block has run.
        /// </summary>
        private bool IsValidFileShareLocation(string location, bool impersonate,
                                              string userId, string password,
                                              string domain, bool throwOnException)
        {
            bool retValue;

            using (Tracing.NewTraceInputs(location, impersonate, userId, "*****", domain,
                                          throwOnException))
            {
                retValue = false;

                WindowsImpersonationContext context = null;
                IOException ex = null;

                try
                {
                    if (impersonate)
                        context = new Impersonator().Impersonate(userId, domain,
                                                                 password);
                    string directory = Path.Combine(location, Guid.NewGuid().ToString());
                    Directory.CreateDirectory(directory);
                    Directory.Delete(directory);
                    retValue = true;
                }
                catch (IOException e)
                {
                    ex = e;
                }
                finally
                {
                    // The impersonation is undone before any captured exception is rethrown, so
                    // the caller always continues under its original identity.
                    if (context != null) context.Undo();
                }

                if (ex != null)
                    if (throwOnException) throw ex;
            }

            return retValue;
        }

        #endregion

        #region public interface

        /// <summary>
        /// Probes each configured file share. The credentials come from the user account whose key
        /// the share names; when no account matches, userId, password and domain are all passed as
        /// null.
        /// </summary>
        public ICollection<IFileShareInfo> GetFileShareInfoList()
        {
            using (Tracing.NewTraceInputs())
            {
                List<IFileShareInfo> retValue = new List<IFileShareInfo>();
                DiagnosticsElement diagnosticSection =
                    ConfigurationSection.Default.Diagnostics;
                foreach (FileShareLocationElement fileShareElement in
                         diagnosticSection.FileShareLocations)
                {
                    FileShareInfo fileShareInfo = new FileShareInfo();
                    UserAccountElement userElement =
                        diagnosticSection.UserAccounts.GetElementByKey(
                            fileShareElement.UserKey);
                    string userId = null;
                    string password = null;
                    string domain = null;
                    if (userElement != null)
                    {
                        userId = userElement.UserId;
                        password = userElement.Password;
                        domain = userElement.Domain;
                    }

                    fileShareInfo.Name = fileShareElement.Name;
                    fileShareInfo.Location = fileShareElement.Location;
                    fileShareInfo.ImpersonateUserKey = fileShareElement.UserKey;
                    fileShareInfo.IsValid = false;

                    try
                    {
                        fileShareInfo.IsValid = IsValidFileShareLocation(
                            fileShareElement.Location,
                            fileShareElement.Impersonate,
                            userId,
                            password,
                            domain,
                            true);
                    }
                    catch (Exception ex)
                    {
                        fileShareInfo.Message = ex.Message;
                    }

                    retValue.Add(fileShareInfo);
                }

                return retValue;
            }
        }

        public IFileShareInfo GetFileShareInfo(string fileShareName)
        {
            throw new NotSupportedException();
        }

        #endregion

        #endregion

        #region Web Urls

        #region private methods

        /// <summary>
        /// Requests the URL and reports true only for HTTP 200. The current user's name is sent in
        /// a header whose name comes from the UserTokenName setting. With authenticate set,
        /// Negotiate credentials for this exact URL are built from the given account; otherwise the
        /// process's default credentials are used.
        /// </summary>
        private bool IsValidWebUrl(string url, bool authenticate,
                                   string userId, string password,
                                   string domain, bool throwOnException)
        {
            bool retValue;

            using (Tracing.NewTraceInputs(url, authenticate, userId, "*****", domain,
                                          throwOnException))
            {
                retValue = false;

                try
                {
                    HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
                    request.Headers[Settings.Default.UserTokenName] =
                        AuthenticationManager.CurrentUser.Identity.Name;

                    if (authenticate)
                    {
                        request.UseDefaultCredentials = false;

                        CredentialCache credentials = new CredentialCache();
                        string authType = "Negotiate";
                        credentials.Add(new Uri(url),
                                        authType,
                                        new NetworkCredential(userId, password, domain));
                        request.Credentials = credentials;
                    }
                    else
                        request.Credentials =
                            CredentialCache.DefaultCredentials;

                    // HttpWebRequest throws a WebException for error statuses such as 404 or 500,
                    // so those cases arrive in the catch block rather than as a false result.
                    HttpWebResponse response =
                        request.GetResponse() as HttpWebResponse;
                    retValue =
                        (HttpStatusCode.OK == response.StatusCode);
                    response.Close();
                }
                catch (WebException ex)
                {
                    // Only WebException is governed by throwOnException; other exceptions, such as
                    // a malformed URL, propagate regardless.
                    if (throwOnException) throw ex;
                }
            }

            return retValue;
        }

        #endregion

        #region public interface

        /// <summary>
        /// Probes each configured web URL, authenticating with the account whose key the URL entry
        /// names when it asks for authentication.
        /// </summary>
        public ICollection<IUrlInfo> GetUrlInfoList()
        {
            using (Tracing.NewTraceInputs())
            {
                List<IUrlInfo> retValue = new List<IUrlInfo>();
                DiagnosticsElement diagnosticSection =
                    ConfigurationSection.Default.Diagnostics;
                foreach (WebUrlElement urlElement in diagnosticSection.WebUrls)
                {
                    UrlInfo urlInfo = new UrlInfo();
                    UserAccountElement userElement =
                        diagnosticSection.UserAccounts.GetElementByKey(
                            urlElement.UserKey);
                    string userId = null;
                    string password = null;
                    string domain = null;
                    if (userElement != null)
                    {
                        userId = userElement.UserId;
                        password = userElement.Password;
                        domain = userElement.Domain;
                    }

                    urlInfo.Name = urlElement.Name;
                    urlInfo.Url = urlElement.Url;
                    urlInfo.IsValid = false;
                    urlInfo.AuthenticateUserKey = string.Empty;
                    // Records an empty string rather than null when the entry names no user key.
                    if (!string.IsNullOrEmpty(urlElement.UserKey))
                        urlInfo.AuthenticateUserKey = urlElement.UserKey;

                    try
                    {
                        urlInfo.IsValid = IsValidWebUrl(urlElement.Url,
                                                        urlElement.Authenticate,
                                                        userId,
                                                        password,
                                                        domain,
                                                        true);
                    }
                    catch (Exception ex)
                    {
                        urlInfo.Message = ex.Message;
                    }

                    retValue.Add(urlInfo);
                }

                return retValue;
            }
        }

        public IUrlInfo GetUrlInfo(string url)
        {
            throw new NotSupportedException();
        }

        #endregion

        #endregion

        #region Event Logs

        #region public interface

        /// <summary>
        /// Returns entries from the named log on the local machine, newest first, whose source
        /// equals sourceName exactly and which match the optional entry type and date bounds. The
        /// date bounds are inclusive at both ends. An empty log name or a log that does not exist
        /// gives an empty list.
        /// </summary>
        public ICollection<IEventLogInfo> GetEventLogInfoList(string logName,
                                                              string sourceName,
                                                              DateTime? fromDate,
                                                              DateTime? toDate,
                                                              EventLogEntryType?
                                                                  entryType,
                                                              int maxEntries)
        {
            using (Tracing.NewTraceInputs(logName, sourceName, fromDate, toDate, entryType,
                                          maxEntries))
            {
                int i = 0;
                List<IEventLogInfo> retValue = new List<IEventLogInfo>();

                if (!string.IsNullOrEmpty(logName) && EventLog.Exists(logName))
                {
                    using (EventLog eventLog = new EventLog(logName,
                                                            Environment.MachineName,
                                                            sourceName))
                    {
                        EventLogEntryCollection entryCollection =
                            eventLog.Entries;
                        // Walking from the last index down returns the most recent entries first,
                        // so the maxEntries cut keeps the newest matches.
                        for (int count = entryCollection.Count - 1;
                             count >= 0;
                             count--)
                        {
                            EventLogEntry entry = entryCollection[count];
                            if (sourceName == entry.Source)
                            {
                                if (entryType == null ||
                                    entryType.Value == entry.EntryType)
                                {
                                    if (fromDate == null ||
                                        fromDate.Value <= entry.TimeGenerated)
                                    {
                                        if (toDate == null ||
                                            toDate.Value >= entry.TimeGenerated)
                                        {
                                            EventLogInfo info = new EventLogInfo();
                                            info.EntryId = i++;
                                            info.EntryType =
                                                entry.EntryType.ToString();
                                            info.TimeGenerated =
                                                entry.TimeGenerated;
                                            info.UserName = entry.UserName;
                                            info.MachineName =
                                                entry.MachineName;
                                            info.Message = entry.Message;

                                            retValue.Add(info);

                                            // The check runs only after an entry is added, so a
                                            // count of 0 or less never matches and no limit
                                            // applies; with 5, the loop stops right after the
                                            // fifth match.
                                            if (retValue.Count == maxEntries)
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                return retValue;
            }
        }

        #endregion

        #endregion

        #region Configuration Info

        #region private methods

        /// <summary>
        /// Reads a value from the applicationSettings/&lt;sectionName&gt; section and returns the
        /// inner text of its serialized XML value. For section S and setting Timeout, this is the
        /// text inside Timeout's value element. A missing section or setting gives an empty string.
        /// </summary>
        private string GetApplicationSettingConfigValue(string sectionName, string settingName)
        {
            ClientSettingsSection clientsettingsSection =
                ConfigurationManager.GetSection("applicationSettings/" + sectionName) as
                ClientSettingsSection;
            if (clientsettingsSection == null) return string.Empty;
            SettingElement settingElement = clientsettingsSection.Settings.Get(settingName);
            if (settingElement == null) return string.Empty;
            SettingValueElement settingValueElement = settingElement.Value;
            return settingValueElement.ValueXml.InnerText;
        }

        #endregion

        #region public interface

        /// <summary>
        /// Lists each parameter named in the diagnostics section with its current value, which is
        /// empty when the setting cannot be found.
        /// </summary>
        public ICollection<IConfigurationInfo> GetConfigurationInfoList()
        {
            using (Tracing.NewTraceInputs())
            {
                List<IConfigurationInfo> retValue = new List<IConfigurationInfo>();
                DiagnosticsElement diagnosticSection =
                    ConfigurationSection.Default.Diagnostics;
                foreach (ParameterElement parameterElement in
                         diagnosticSection.Parameters)
                {
                    ConfigurationInfo configurationInfo = new ConfigurationInfo();

                    configurationInfo.SectionName = parameterElement.Section;
                    configurationInfo.SettingName = parameterElement.Setting;
                    configurationInfo.Value =
                        GetApplicationSettingConfigValue(parameterElement.Section,
                                                         parameterElement.Setting);

                    retValue.Add(configurationInfo);
                }

                return retValue;
            }
        }

        #endregion

        #endregion

        #endregion IDiagnosticsService Members
    }
}
