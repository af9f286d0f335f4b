using System;
using System.Collections;
using System.Data;
using Nirvana.Common.Localization;
using Nirvana.Core.Common;
using Nirvana.Data.Oracle.Properties;
using Npgsql;

namespace Nirvana.Data.Oracle.Localization
{
    /// <summary>
    /// Reads localized resources from the Nirvana database: table resource (virtual_path or class_name, resource_key,
    /// value_tr_id) whose values are translatables; named by Nirvana.Web's setting DataResourceHelper.
    /// </summary>
    public class DataResourceHelper : IDataResourceHelper
    {
        /// <summary>
        /// COALESCE makes a NULL virtual_path or class_name equal to '', which is what a null
        /// argument is sent as. The ORDER BY puts default-language rows first (0) and rows of the
        /// requested language last (1).
        /// </summary>
        private const string Query =
            "SELECT r.resource_key, t.translation FROM resource r " +
            "JOIN translation t ON t.translatable_id = r.value_tr_id " +
            "JOIN language l ON l.language_id = t.language_id " +
            "WHERE COALESCE(r.virtual_path, '') = @VIRTUAL_PATH AND COALESCE(r.class_name, '') = @CLASS_NAME " +
            "AND (t.language_id = @LANGUAGE_ID OR (@USE_DEFAULT AND l.is_default = 1)) " +
            "ORDER BY CASE WHEN t.language_id = @LANGUAGE_ID THEN 1 ELSE 0 END";

        /// <summary>
        /// Gets the resources of a page (virtualPath) or a global resource class (className) in a language, keyed by
        /// upper-case resource key; with useDefaultLanguage, keys not translated in the language take the default language's value.
        /// </summary>
        public IDictionary GetResources(string virtualPath, string className, decimal languageId, bool useDefaultLanguage)
        {
            using (Tracing.NewTraceInputs(virtualPath, className, languageId, useDefaultLanguage))
            using (var connection = new NpgsqlConnection(Settings.Default.NirvanaConnectionString))
            using (var command = new NpgsqlCommand(Query, connection))
            {
                // A null argument becomes '' to match the COALESCE in the query.
                command.Parameters.AddWithValue("VIRTUAL_PATH", virtualPath ?? string.Empty);
                command.Parameters.AddWithValue("CLASS_NAME", className ?? string.Empty);
                command.Parameters.AddWithValue("LANGUAGE_ID", languageId);
                command.Parameters.AddWithValue("USE_DEFAULT", useDefaultLanguage);
                connection.Open();

                // Keys are upper-cased before they are stored and compared ordinally, so callers
                // must look up upper-case keys. Keys differing only in case collapse into one
                // entry, and the last row wins.
                var resources = new Hashtable(StringComparer.Ordinal);
                using (IDataReader reader = command.ExecuteReader())
                {
                    // A NULL translation is stored as an empty string, not as null.
                    while (reader.Read())
                    {
                        // rows of the requested language come last and win over the default language's
                        resources[reader.GetString(0).ToUpperInvariant()] = reader.IsDBNull(1) ? string.Empty : reader.GetString(1);
                    }
                }
                return resources;
            }
        }
    }
}
