// TableAdapters of the Peregrine / Service Center screens of the add-in: objects and their link to project tasks,
// filters with their fields and operators, default and personal grid layouts, project settings, translations.
namespace Norvotor.Epm.Data.Peregrine.PeregrineTableAdapters
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Text;
    using System.Text.RegularExpressions;
    using Norvotor.Epm.Entities.Peregrine;
    using Npgsql;
    using NpgsqlTypes;

    public partial class ObjectsTableAdapter : TableAdapterBase
    {
        private static readonly string[] Columns =
        {
            "PeregrineObjectsObjectType", "PeregrineObjectsNumber", "ExportNumber", "Description", "Status", "RequestDate", "CoordinationTeam",
            "CoordinationWorkEntity", "CoordinationWorkEntityDescription", "CoordinatorName", "RelationType", "Priority", "StrategicFileID",
            "TacticalFileID", "TacticalActivityCode", "Domain", "System", "SubSystem", "EstimatedWorkLoad", "Approvedworkload", "Actualworkload",
            "SteeringCommitteeDescription", "DecidedOn", "ExecutionTeam", "ExectutionWorkEntity", "ExecutionWorkEntityDescription",
            "ExecutionUserName", "ImplementationDate", "ParentNumber", "TimeStampLastUpdate", "Timestampclose", "ReleaseIdSubscription", "UOC",
            "RequiredByDate", "ExecutionPersonnelnumber", "ExecutionUserId", "Completioncode", "Created", "Modified", "IsValid"
        };

        /// <summary>
        /// Each adapter owns the connection the base builds from the instance URL and config path.
        /// The connection is opened only for the length of each call.
        /// </summary>
        public ObjectsTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual ObjectsDataTable GetAllObjects()
        {
            // Rows are sorted by type and then by number, the same pair that Update uses as its
            // conflict key.
            return Fill(new ObjectsDataTable(), "select * from pg_objects order by peregrineobjectsobjecttype, peregrineobjectsnumber");
        }

        public virtual ObjectsDataTable GetAllObjectsByObjectType(string objectType)
        {
            // A null objectType is sent as DBNull, and "= null" is never true in SQL, so the table
            // comes back empty.
            return Fill(new ObjectsDataTable(), "select * from pg_objects where peregrineobjectsobjecttype = @p0 order by peregrineobjectsnumber", objectType);
        }

        /// <summary>Inserts the added rows and updates the changed ones (by object type and number); missing texts are stored empty.</summary>
        public virtual int Update(ObjectsDataTable dataTable)
        {
            int count = 0;
            // The names are unquoted, so PostgreSQL would fold them to lower case anyway; lowering
            // them here keeps them the same as the excluded.x references built below.
            string names = string.Join(", ", Columns).ToLowerInvariant();
            string values = string.Join(", ", Array.ConvertAll(Columns, c => "@p" + Array.IndexOf(Columns, c)));
            // Every column, the key columns included, takes the incoming value when the row
            // already exists.
            string sets = string.Join(", ", Array.ConvertAll(Columns, c => c.ToLowerInvariant() + " = excluded." + c.ToLowerInvariant()));
            // ON CONFLICT needs a unique index or constraint on exactly this pair, or PostgreSQL
            // rejects the statement.
            string sql = "insert into pg_objects (" + names + ") values (" + values + ") on conflict (peregrineobjectsobjecttype, peregrineobjectsnumber) do update set " + sets;
            foreach (ObjectsRow row in dataTable.Rows)
            {
                // Only added and modified rows are sent. Reading the values of a deleted row would
                // throw, and unchanged rows need no write.
                if (row.RowState != DataRowState.Added && row.RowState != DataRowState.Modified) continue;
                // This is set before the values are read, so a row without a creation time is
                // stored with the local time of this call.
                if (row.IsNull("Created")) row.Created = DateTime.Now;
                // A value that is present is sent as it is. A DBNull string column is sent as '',
                // except ExportNumber, which stays null, as do non-string columns (NewCommand
                // turns null into DBNull). For example, Description DBNull gives '' and
                // RequestDate DBNull gives NULL.
                count += Execute(sql, Array.ConvertAll(Columns, c => !(row[c] is DBNull) ? row[c] : dataTable.Columns[c].DataType == typeof(string) && c != "ExportNumber" ? string.Empty : null));
            }
            // This runs only after every row has been sent. If an exception stops the loop, the
            // table keeps its pending states, although each earlier statement has already run.
            dataTable.AcceptChanges();
            // The sum of the affected-row counts of the individual upserts.
            return count;
        }
    }

    public partial class ObjectsInProjectTableAdapter : TableAdapterBase
    {
        // The objects (with their link to the project when they have one), named as the ObjectsInProject table.
        private const string Select = "select * from (select p.projectid, o.peregrineobjectsnumber as peregrineid, o.peregrineobjectsobjecttype as objecttype, p.projecttaskuniqueid, coalesce(p.imported, false) as imported, coalesce(p.hidden, false) as hidden, p.username as \"user\", o.peregrineobjectsnumber, o.peregrineobjectsobjecttype, o.isvalid, o.description, o.status, o.requestdate, o.coordinationteam, o.coordinationworkentity, o.coordinationworkentitydescription, o.coordinatorname, o.relationtype, o.priority, o.strategicfileid, o.tacticalfileid, o.tacticalactivitycode, o.domain, o.system, o.subsystem, o.estimatedworkload, o.steeringcommitteedescription, o.decidedon, o.executionteam, o.exectutionworkentity, o.executionworkentitydescription, o.executionusername, o.releaseidsubscription, o.requiredbydate, o.uoc, o.implementationdate, o.timestamplastupdate from pg_objects o {0} join pg_objects_in_project p on p.projectid = @p0 and p.peregrineid = o.peregrineobjectsnumber and p.objecttype = o.peregrineobjectsobjecttype) objects";

        public ObjectsInProjectTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual ObjectsInProjectDataTable SelectByProjectId(Guid projectId)
        {
            // An empty {0} makes the join inner, so only objects linked to this project come back,
            // ordered by their task. The outer "objects" alias lets ORDER BY and WHERE use the
            // output names.
            return Fill(new ObjectsInProjectDataTable(), string.Format(Select, "") + " order by projecttaskuniqueid", projectId);
        }

        // A token of a filter: a quoted text ('' inside it is a quote), a number, a word (column or keyword), an operator or bracket.
        private static readonly Regex FilterToken = new Regex(@"\G\s*(?:'(?<text>(?:[^']|'')*)'|(?<number>-?\d+(?:\.\d+)?)|(?<word>[A-Za-z_]\w*)|(?<symbol><>|<=|>=|!=|[=<>()]))\s*");

        /// <summary>
        /// The objects matching a filter of the add-in (a SQL condition on the columns of ObjectsInProject, written for
        /// SQL Server: its case-insensitive collation clause becomes ILIKE), with their link to the project. The condition
        /// is read token by token: columns and keywords stay, texts and numbers are passed as parameters.
        /// </summary>
        public virtual ObjectsInProjectDataTable LoadDynamic(string filterExpression, Guid projectId)
        {
            // A null filter becomes an empty one: no tokens are read, there is no WHERE clause,
            // and every object comes back.
            string filter = filterExpression ?? string.Empty;
            var where = new StringBuilder();
            // @p0 is always the project id used by the join in Select, so the first literal of the
            // filter becomes @p1.
            var args = new List<object> { projectId };
            // The columns of a new ObjectsInProject table are the only words accepted as column
            // names. The uppercased word is looked up among them by name.
            var columns = new ObjectsInProjectDataTable().Columns;
            int position = 0;
            // Set by COLLATE so that the next token, the name of the collation, is dropped.
            // COLLATE itself is not copied either, because LIKE is turned into ILIKE.
            bool collation = false;
            // \G anchors each match where the previous one ended, so the loop stops at the first
            // character that no token matches. The check after the loop rejects anything left
            // over.
            for (Match token = FilterToken.Match(filter); token.Success && token.Length > 0; token = token.NextMatch())
            {
                // The end of the last token, including the whitespace after it, is the point the
                // leftover check measures from.
                position = token.Index + token.Length;
                // The word is empty unless the word group matched, and it is uppercased so that
                // keywords and columns match in any case.
                string word = token.Groups["word"].Value.ToUpperInvariant();
                if (collation) collation = false; // the name of the collation
                else if (word == "COLLATE") collation = true;
                else if (word == "LIKE") where.Append("ILIKE ");
                else if (word == "AND" || word == "OR" || word == "NOT" || word == "IS" || word == "NULL") where.Append(word + " ");
                else if (word.Length > 0 && columns.Contains(word)) where.Append("\"" + word.ToLowerInvariant() + "\" ");
                else if (token.Groups["symbol"].Success) where.Append(token.Groups["symbol"].Value + " ");
                else if (token.Groups["number"].Success) where.Append(Parameter(args, decimal.Parse(token.Groups["number"].Value, CultureInfo.InvariantCulture)));
                else if (token.Groups["text"].Success) // typed by the server from where it stands, as the literal was
                    where.Append(Parameter(args, new NpgsqlParameter { NpgsqlDbType = NpgsqlDbType.Unknown, Value = token.Groups["text"].Value.Replace("''", "'") }));
                else throw new ArgumentException("Not a filter: " + filterExpression, "filterExpression");
            }
            // Whitespace alone passes: for "   " no token matches, position stays 0, and the
            // trimmed length is also 0. A stray character, such as a double quote, leaves text
            // after the position and throws.
            if (position < filter.TrimEnd().Length)
                throw new ArgumentException("Not a filter: " + filterExpression, "filterExpression");
            // "left" keeps objects that have no link to the project; their imported and hidden
            // values come back as false through the coalesce in Select.
            return Fill(new ObjectsInProjectDataTable(), string.Format(Select, "left") + (where.Length > 0 ? " where " + where : "") + " order by peregrineobjectsobjecttype, peregrineobjectsnumber", args.ToArray());
        }

        private static string Parameter(List<object> args, object value)
        {
            args.Add(value);
            return "@p" + (args.Count - 1) + " ";
        }

        /// <summary>SP ObjectsInProject insert: links an object to a task of the project (or updates the link).</summary>
        public virtual int StoredProcedureInsert(Guid projectId, string peregrineId, string objectType, int projectTaskUniqueId, bool imported, bool hidden, string user)
        {
            // The function's result is unboxed as int, so it must be a non-null integer.
            return (int)Scalar("select pg_object_in_project_insert(@p0, @p1, @p2, @p3, @p4, @p5, @p6)", projectId, peregrineId, objectType, projectTaskUniqueId, imported, hidden, user);
        }

        /// <summary>Links all rows of the table at once (uuid/text/int/bool arrays instead of a table-valued parameter).</summary>
        public virtual int InsertObjects(ObjectsInProjectDataTable objects)
        {
            // These are parallel arrays with one slot per row. unnest zips them back into rows, in
            // step, by index.
            int n = objects.Count;
            var projects = new Guid[n]; var ids = new string[n]; var types = new string[n]; var tasks = new int[n];
            var imported = new bool[n]; var hidden = new bool[n]; var users = new string[n];
            for (int i = 0; i < n; i++)
            {
                var row = objects[i];
                projects[i] = row.ProjectId; ids[i] = row.PeregrineId; types[i] = row.ObjectType; tasks[i] = row.ProjectTaskUniqueId;
                // A null imported or hidden value is sent as false rather than null.
                imported[i] = !row.IsNull("imported") && (bool)row["imported"]; hidden[i] = !row.IsNull("hidden") && (bool)row["hidden"];
                // A link without a user is recorded under the caller's account.
                users[i] = row.IsNull("user") ? CurrentUser : row.user;
            }
            // The arrays are passed as @p0 to @p6, and the function is called once for each
            // unnested row. An empty table gives empty arrays and no calls.
            return Execute("select pg_object_in_project_insert(t.p, t.i, t.t, t.k, t.m, t.h, t.u) from unnest(@p0, @p1, @p2, @p3, @p4, @p5, @p6) as t(p, i, t, k, m, h, u)", projects, ids, types, tasks, imported, hidden, users);
        }

        public virtual int DeleteObjectsInProject(Guid projectId, string peregrineId, string objectType, decimal projectTaskUniqueId)
        {
            // The decimal task id is truncated to int: 12.7 becomes 12. A value outside the int
            // range throws OverflowException. The result is the number of links removed, 0 when
            // none matched.
            return Execute("delete from pg_objects_in_project where projectid = @p0 and peregrineid = @p1 and objecttype = @p2 and projecttaskuniqueid = @p3",
                projectId, peregrineId, objectType, (int)projectTaskUniqueId);
        }

        /// <summary>Records now as the last refresh of the project's objects; <paramref name="lastUpdate"/> receives the previous one (now when none).</summary>
        public virtual int InsertPeregrineProjectsLastUpdate(Guid projectId, ref DateTime? lastUpdate)
        {
            // Value turns a null or DBNull result into null and converts anything else to
            // DateTime.
            lastUpdate = Value<DateTime>(Scalar("select pg_projects_last_update_insert(@p0)", projectId));
            // The result is 1 whatever the function returned.
            return 1;
        }
    }

    public partial class FilterListTableAdapter : TableAdapterBase
    {
        public FilterListTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual FilterListDataTable SelectByProjects(Guid projectId)
        {
            // The inner join keeps only the filters linked to this project, sorted by name.
            return Fill(new FilterListDataTable(), "select f.filterlistid, f.filtertype, f.filtername, f.filterexpressionsql, f.filterexpressiongrid, f.useridcreator, f.lastusagedate from pg_filter_list f join pg_filters_in_project p on p.filterlistid = f.filterlistid where p.projectid = @p0 order by f.filtername", projectId);
        }

        /// <summary>SP FilterList insert; <paramref name="result"/> receives the id of the new filter.</summary>
        public virtual int StoredProcedureInsert(Guid projectId, int filterType, string filterName, string sqlString, string gridString,
            string userIdCreator, string userIdModifier, DateTime lastUsage, ref decimal? result)
        {
            // Convert.ChangeType turns an integer id into a decimal; a null result leaves the id
            // null.
            result = Value<decimal>(Scalar("select pg_filter_insert(@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)", projectId, filterType, filterName, sqlString, gridString, userIdCreator, userIdModifier, lastUsage));
            return 1;
        }

        public virtual int StoredProcedureUpdate(int filterId, string sqlString, string gridString, string userId, DateTime lastUsage)
        {
            // Placeholders follow the order of the arguments, not their place in the text, so
            // filterId is @p0. The creator is left unchanged, and an unknown id updates 0 rows.
            return Execute("update pg_filter_list set filterexpressionsql = @p1, filterexpressiongrid = @p2, useridmodifier = @p3, lastusagedate = @p4 where filterlistid = @p0",
                filterId, sqlString, gridString, userId, lastUsage);
        }
    }

    public partial class FiltersInProjectTableAdapter : TableAdapterBase
    {
        public FiltersInProjectTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual int StoredProcedureDelete(Guid projectId, int filterId)
        {
            // As with the other function calls, the result is unboxed as int.
            return (int)Scalar("select pg_filter_delete(@p0, @p1)", projectId, filterId);
        }
    }

    public partial class FilterFieldsTableAdapter : TableAdapterBase
    {
        public FilterFieldsTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        /// <summary>The filter fields in a language (1033 when none is given).</summary>
        public virtual FilterFieldsDataTable SelectByLcid(int? lcid)
        {
            // A null lcid is sent as DBNull; the cast gives that parameter a type so that coalesce
            // can fall back to 1033.
            return Fill(new FilterFieldsDataTable(), "select filterfield, tablename, datatype from pg_filter_fields where lcid = coalesce(@p0::int, 1033) order by filterfield", lcid);
        }
    }

    public partial class FilterOperatorsTableAdapter : TableAdapterBase
    {
        public FilterOperatorsTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual FilterOperatorsDataTable SelectBySet(int lcid, string operatorSet)
        {
            // Unlike the fields, the operators have no language fallback: an lcid without rows
            // gives an empty table.
            return Fill(new FilterOperatorsDataTable(), "select operator, operatorvalue, surroundwithjokers, datatype from pg_filter_operators where lcid = @p0 and operatorset = @p1 order by sortorder", lcid, operatorSet);
        }
    }

    public partial class GridLayoutsTableAdapter : TableAdapterBase
    {
        public GridLayoutsTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual GridLayoutsDataTable SelectByGridName(int? lcid, string gridName)
        {
            // lcid is @p0 and gridName is @p1, following the order of the arguments; a null lcid
            // falls back to 1033.
            return Fill(new GridLayoutsDataTable(), "select columnname, columnlabel, columnwidth, columnvisible, columnorder from pg_grid_layout where gridname = @p1 and lcid = coalesce(@p0::int, 1033) order by columnorder", lcid, gridName);
        }

        /// <summary>The default layout with the caller's own widths and order in that project.</summary>
        public virtual GridLayoutsDataTable GetPersonnalGridLayout(Guid projectId, int lcid, string gridName)
        {
            // Width and order fall back column by column: a default of 120/3 with a personal
            // 200/null gives 200/3. Labels and visibility always come from the default. "order by
            // 5" is the merged columnorder. Personal rows whose column is missing from the default
            // layout are not returned.
            return Fill(new GridLayoutsDataTable(), "select g.columnname, g.columnlabel, coalesce(u.columnwidth, g.columnwidth) as columnwidth, g.columnvisible, coalesce(u.columnorder, g.columnorder) as columnorder from pg_grid_layout g left join pg_personal_grid_layout u on u.projectid = @p0 and u.username = @p3 and u.columnname = g.columnname where g.gridname = @p2 and g.lcid = @p1 order by 5",
                projectId, lcid, gridName, CurrentUser);
        }

        public virtual int InstertPersonnalGridLayout(Guid projectId, string columnName, int? width, int? order)
        {
            // VALUES has no column list, so the table's columns must be projectid, username,
            // columnname, width, order. On conflict a null width or order keeps the stored value,
            // so one can be changed alone. On a first insert the null is stored and the read falls
            // back to the default.
            return Execute("insert into pg_personal_grid_layout values (@p0, @p1, @p2, @p3::int, @p4::int) on conflict (projectid, username, columnname) do update set columnwidth = coalesce(excluded.columnwidth, pg_personal_grid_layout.columnwidth), columnorder = coalesce(excluded.columnorder, pg_personal_grid_layout.columnorder)",
                projectId, CurrentUser, columnName, width, order);
        }
    }

    public partial class ProjectSettingsTableAdapter : TableAdapterBase
    {
        public ProjectSettingsTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        /// <summary>The settings of a project, the defaults where it has none yet; <paramref name="userId"/> receives the caller's resource (null when not one).</summary>
        public virtual ProjectSettingsDataTable SelectOne(Guid projectId, ref Guid? userId)
        {
            // Both sides are lowered, so the account matches in any case. No match gives null;
            // several matches give the first row returned.
            userId = Value<Guid>(Scalar("select res_uid from msp_resources where lower(wres_account) = lower(@p0)", CurrentUser));
            // "(select 1)" guarantees exactly one row even for a project with neither settings nor
            // an msp_projects entry. The name then is null, and the other fields take their
            // defaults: 0, or false.
            return Fill(new ProjectSettingsDataTable(), "select @p0::uuid projectid, coalesce(s.projectname, p.proj_name) projectname, coalesce(s.deffilterid, 0) deffilterid, coalesce(s.milestonesonly, false) milestonesonly, coalesce(s.insertposition, 0) insertposition, coalesce(s.importusers, 0) importusers, coalesce(s.createdependencies, false) createdependencies, coalesce(s.updateusers, 0) updateusers, coalesce(s.missing, false) missing " +
                "from (select 1) one left join pg_project_settings s on s.projectid = @p0 left join msp_projects p on p.proj_uid = @p0", projectId);
        }

        /// <summary>SP ProjectSettings insert: stores the settings of a project (insert or update).</summary>
        public virtual int StoredProcedureInsert(Guid projectId, string projectName, decimal defFilterId, bool milestonesOnly, int insertPosition,
            int importUsers, bool createDependencies, int updateUsers, bool missing)
        {
            // The insert is positional, like the personal layout. On conflict every field is
            // overwritten, nulls included, so callers must send the full settings.
            return Execute("insert into pg_project_settings values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8) on conflict (projectid) do update set projectname = excluded.projectname, deffilterid = excluded.deffilterid, milestonesonly = excluded.milestonesonly, insertposition = excluded.insertposition, importusers = excluded.importusers, createdependencies = excluded.createdependencies, updateusers = excluded.updateusers, missing = excluded.missing",
                projectId, projectName, defFilterId, milestonesOnly, insertPosition, importUsers, createDependencies, updateUsers, missing);
        }
    }

    public partial class MultiLanguageTableAdapter : TableAdapterBase
    {
        public MultiLanguageTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual MultiLanguageDataTable SelectAll(int lcid)
        {
            // Only the requested language is returned, with no fallback to 1033, sorted by code.
            return Fill(new MultiLanguageDataTable(), "select code, translation from pg_multi_language where lcid = @p0 order by code", lcid);
        }
    }

    public partial class GeneralParametersTableAdapter : TableAdapterBase
    {
        public GeneralParametersTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual GeneralParametersDataTable SelectAll()
        {
            // All parameters are returned, sorted by name.
            return Fill(new GeneralParametersDataTable(), "select parametername, value from pg_general_parameters order by parametername");
        }
    }
}
