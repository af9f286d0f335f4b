// Stand-in for a Project Server instance (its PSI web services and database): one in-memory store per PWA url holding the
// enterprise resources, custom fields, lookup tables, security groups and project teams, with Project Server's check-out rules
// and its PSI errors (SoapException "ProjectServerError(s) LastError=<name>"). The PSI agents and the CSOM types work on it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Linq;
using Norvotor.Epm.Services.WebServiceCustomFields;
using Norvotor.Epm.Services.WebServiceLookupTable;
using Norvotor.Epm.Services.WebServiceResource;
using Norvotor.Epm.Services.WebServiceSecurity;

namespace ProjectServerPsi
{
    public sealed class ProjectServerStore
    {
        private static readonly Dictionary<string, ProjectServerStore> Stores = new Dictionary<string, ProjectServerStore>(StringComparer.OrdinalIgnoreCase);

        internal readonly ResourceDataSet Resources = new ResourceDataSet();
        internal readonly ResourceAuthorizationDataSet Authorizations = new ResourceAuthorizationDataSet();
        internal readonly CustomFieldDataSet CustomFields = new CustomFieldDataSet();
        internal readonly LookupTableMultiLangDataSet LookupTables = new LookupTableMultiLangDataSet();
        internal readonly SecurityGroupsDataSet SecurityGroups = new SecurityGroupsDataSet();
        internal readonly HashSet<Guid> CheckedOutLookupTables = new HashSet<Guid>();
        internal readonly Dictionary<Guid, ProjectEntry> Projects = new Dictionary<Guid, ProjectEntry>();

        internal sealed class ProjectEntry
        {
            public string Name;
            public bool CheckedOut;
            public readonly Dictionary<Guid, string> Team = new Dictionary<Guid, string>();
        }

        /// <summary>
        /// Every new store starts with the same seven security groups, five lookup tables and
        /// sixteen resource custom fields, and with no resources or projects, whatever url it is
        /// made for. A real Project Server serves whatever its own database holds.
        /// </summary>
        private ProjectServerStore(string pwaUrl)
        {
            PwaUrl = pwaUrl;
            foreach (var group in new[] { "Administrators", "Executives", "Portfolio Managers", "Project Managers", "Resource Managers", "Team Leads", "Team Members" })
                SecurityGroups.SecurityGroups.Rows.Add(Uid("group:" + group), group, group);
            AddLookupTable("LUT_OBS");
            AddLookupTable("LUT_Current_Role");
            AddLookupTable("LUT_Resource_Type", "Employee", "External");
            AddLookupTable("LUT_RBS", "NORVOTOR");
            AddLookupTable("LUT_Yes_No", "Yes", "No");
            const byte text = 21, number = 15, date = 4;
            var fields = new[]
            {
                Tuple.Create("Last Name", text, ""), Tuple.Create("First Name", text, ""), Tuple.Create("Working Time per week", number, ""),
                Tuple.Create("Administrative Unit", text, ""), Tuple.Create("Entrance Date", date, ""), Tuple.Create("Exit Date", date, ""),
                Tuple.Create("Current Role", text, "LUT_Current_Role"), Tuple.Create("Resource__Type", text, "LUT_Resource_Type"),
                Tuple.Create("RBS", text, "LUT_RBS"), Tuple.Create("Subject To Time Registration Rules", text, "LUT_Yes_No"),
                Tuple.Create("Start Date Time Registration Period", text, ""), Tuple.Create("End Date Time Registration Period", text, ""),
                Tuple.Create("Employee ID", text, ""), Tuple.Create("Official Employment Percentage", number, ""), Tuple.Create("User ID", text, ""),
                Tuple.Create("OBS-MV", text, "")
            };
            var id = 190000000;
            foreach (var field in fields)
            {
                var row = CustomFields.CustomFields.NewCustomFieldsRow();
                row.MD_PROP_UID = Uid("field:" + field.Item1);
                row.MD_PROP_ID = ++id;
                row.MD_PROP_NAME = field.Item1;
                row.MD_PROP_TYPE_ENUM = field.Item2;
                row.MD_ENT_TYPE_UID = Uid("entity:Resource");
                if (field.Item3.Length > 0) row.MD_LOOKUP_TABLE_UID = Uid("lookup:" + field.Item3);
                CustomFields.CustomFields.AddCustomFieldsRow(row);
            }
            Resources.AcceptChanges();
            CustomFields.AcceptChanges();
            LookupTables.AcceptChanges();
            SecurityGroups.AcceptChanges();
        }

        public string PwaUrl { get; }

        /// <summary>The resource of the account the PSI calls run under.</summary>
        public Guid CurrentUserUid { get; } = Uid("user:psi");

        /// <summary>The store of the Project Server behind a PWA url (created with its standard configuration on first use).</summary>
        public static ProjectServerStore For(string pwaUrl)
        {
            var key = (pwaUrl ?? string.Empty).TrimEnd('/');
            lock (Stores)
            {
                ProjectServerStore store;
                if (!Stores.TryGetValue(key, out store)) Stores.Add(key, store = new ProjectServerStore(key));
                return store;
            }
        }

        /// <summary>Creates and publishes a project with an enterprise team (what a project manager does in PWA).</summary>
        public void AddProject(Guid projectUid, string name, params Guid[] team)
        {
            lock (this)
            {
                var entry = new ProjectEntry { Name = name };
                foreach (var resourceUid in team)
                {
                    var resource = Resources.Resources.FindByRES_UID(resourceUid) ?? throw Error("ResourceNotFound");
                    entry.Team[resourceUid] = resource.RES_NAME;
                }
                Projects[projectUid] = entry;
            }
        }

        /// <summary>The names of a published project's team members.</summary>
        public IList<string> ProjectTeamNames(Guid projectUid)
        {
            lock (this) return Projects.TryGetValue(projectUid, out var entry) ? entry.Team.Values.OrderBy(n => n).ToList() : new List<string>();
        }

        /// <summary>A stable unique id for a name, the seeded objects' ids: PostgreSQL's md5(name)::uuid gives the same (db/ seeds the reporting tables).</summary>
        public static Guid Uid(string name)
        {
            using (var md5 = MD5.Create()) return new Guid(BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(name))).Replace("-", ""));
        }

        private void AddLookupTable(string name, params string[] values)
        {
            var ltUid = Uid("lookup:" + name);
            LookupTables.LookupTables.Rows.Add(ltUid, name);
            var index = 0;
            foreach (var value in values)
            {
                var structUid = Uid("lookup:" + name + ":" + value);
                LookupTables.LookupTableStructures.Rows.Add(structUid, ltUid, DBNull.Value, DBNull.Value);
                var row = LookupTables.LookupTableValues.NewLookupTableValuesRow();
                row.LT_STRUCT_UID = structUid;
                row.LCID = 1033;
                row.LT_UID = ltUid;
                row.LT_VALUE_FULL = value;
                row.LT_VALUE_TEXT = value;
                row.LT_VALUE_SORT_INDEX = ++index;
                LookupTables.LookupTableValues.AddLookupTableValuesRow(row);
            }
        }

        /// <summary>A PSI error: its name in the message and the detail's text; the detail lists the items (uids) it concerns.</summary>
        internal static SoapException Error(string lastError, params Guid[] items)
        {
            var text = "ProjectServerError(s) LastError=" + lastError + " Instructions: Pass this into PSClientError constructor to access all error information";
            var document = new XmlDocument();
            var detail = document.CreateElement("detail");
            detail.AppendChild(document.CreateTextNode(text));
            var errinfo = document.CreateElement("errinfo");
            foreach (var item in items)
            {
                var element = document.CreateElement("item");
                element.SetAttribute("uid", item.ToString());
                element.SetAttribute("error", lastError);
                errinfo.AppendChild(element);
            }
            detail.AppendChild(errinfo);
            return new SoapException(text, SoapException.ServerFaultCode, "", detail);
        }

        /// <summary>The rows of a table that a PSI XML filter (Microsoft.Office.Project.Server.Library.Filter) selects; all rows without one.</summary>
        internal static IEnumerable<DataRow> Select(DataTable table, string xmlFilter)
        {
            // The filter's Fields list and its sort orders are not read: every column comes back,
            // in table order. Project Server returns only the listed fields, sorted as asked.
            // Every FieldOperator found anywhere in the filter narrows the rows, so all criteria
            // act together as an AND.
            var rows = table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted);
            if (string.IsNullOrWhiteSpace(xmlFilter)) return rows.ToList();
            var filter = XElement.Parse(xmlFilter);
            foreach (var op in filter.Descendants("FieldOperator"))
            {
                var column = table.Columns[(string)op.Element("Field").Attribute("fieldName")] ?? throw Error("FilterInvalid");
                var operands = op.Elements("Operand").Select(o => o.Value).ToList();
                var type = (string)op.Attribute("fieldOperationType");
                Func<string, bool> test;
                switch (type)
                {
                    case "Equal": test = v => operands.Any(o => string.Equals(v, o, StringComparison.OrdinalIgnoreCase)); break;
                    case "NotEqual": test = v => !operands.Any(o => string.Equals(v, o, StringComparison.OrdinalIgnoreCase)); break;
                    case "Contain": test = v => operands.Any(o => v.IndexOf(o, StringComparison.OrdinalIgnoreCase) >= 0); break;
                    default: test = v => operands.Any(o => v.StartsWith(o, StringComparison.OrdinalIgnoreCase)); break;
                }
                rows = rows.Where(r => test(Convert.ToString(r[column])));
            }
            return rows.ToList();
        }

        /// <summary>Copies rows into a result DataSet's table as unchanged rows (what a PSI Read* call returns).</summary>
        internal static void CopyInto(DataTable target, IEnumerable<DataRow> rows)
        {
            foreach (var row in rows) target.ImportRow(row);
            target.AcceptChanges();
        }
    }
}
