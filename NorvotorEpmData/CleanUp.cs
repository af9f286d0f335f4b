// DataSet and TableAdapters of the clean-up jobs: the archive folders of the modules (configuration parameters holding a path)
// and the removal of old job-log requests with their details and parameters.
#pragma warning disable 1591
namespace Norvotor.Epm.Data.CleanUp
{
    using System;
    using System.Data;

    [Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class CleanUpData : DataSet
    {
        public CleanUpData() { this.DataSetName = "CleanUpData"; base.Tables.Add(new ToBeArchivedPathsDataTable()); }

        public ToBeArchivedPathsDataTable ToBeArchivedPaths { get { return (ToBeArchivedPathsDataTable)base.Tables["ToBeArchivedPaths"]; } }

        public partial class ToBeArchivedPathsDataTable : TypedTableBase<ToBeArchivedPathsRow>
        {
            public ToBeArchivedPathsDataTable()
            {
                this.TableName = "ToBeArchivedPaths";
                base.Columns.Add(new DataColumn("modulename", typeof(string), null, MappingType.Element));
                base.Columns.Add(new DataColumn("path", typeof(string), null, MappingType.Element));
            }

            public DataColumn modulenameColumn { get { return base.Columns["modulename"]; } }
            public DataColumn pathColumn { get { return base.Columns["path"]; } }
            public int Count { get { return this.Rows.Count; } }
            public ToBeArchivedPathsRow this[int index] { get { return ((ToBeArchivedPathsRow)(this.Rows[index])); } }
            protected override DataTable CreateInstance() { return new ToBeArchivedPathsDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ToBeArchivedPathsRow(builder); }
            protected override Type GetRowType() { return typeof(ToBeArchivedPathsRow); }
        }

        public partial class ToBeArchivedPathsRow : DataRow
        {
            internal ToBeArchivedPathsRow(DataRowBuilder rb) : base(rb) { }
            public string modulename { get { return this.IsNull("modulename") ? null : (string)this["modulename"]; } set { this["modulename"] = value; } }
            public string path { get { return this.IsNull("path") ? null : (string)this["path"]; } set { this["path"] = value; } }
        }
    }
}

namespace Norvotor.Epm.Data.CleanUp.CleanUpDataTableAdapters
{
    using System;

    public partial class ToBeArchivedPathsTableAdapter : TableAdapterBase
    {
        public ToBeArchivedPathsTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        /// <summary>The paths held by the parameters named in includedPathParameters (separated by ',' or ';'), of the modules not named in excludedModuleNames.</summary>
        public virtual CleanUpData.ToBeArchivedPathsDataTable GetToBeArchivedPaths(string includedPathParameters, string excludedModuleNames)
        {
            return Fill(new CleanUpData.ToBeArchivedPathsDataTable(), "select m.modulename, c.valuestring as path from configuration c " +
                "join module m on m.moduleid = c.moduleid join parameter p on p.parameterid = c.parameterid " +
                "where lower(p.parametername) = any(@p0) and not lower(m.modulename) = any(@p1) order by m.modulename",
                List(includedPathParameters), List(excludedModuleNames));
        }

        private static string[] List(string names)
        {
            return Array.ConvertAll((names ?? string.Empty).Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries), n => n.Trim().ToLowerInvariant());
        }
    }

    public partial class QueriesTableAdapter : TableAdapterBase
    {
        private const string OldRequests = "(select requestid from log_request where startdate < @p0)";

        public QueriesTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual int DeleteOldRequestDetails(DateTime oldestDate)
        {
            return Execute("delete from log_detail where requestid in " + OldRequests, oldestDate);
        }

        public virtual int DeleteOldRequestParameters(DateTime oldestDate)
        {
            return Execute("delete from log_parameter where requestid in " + OldRequests, oldestDate);
        }

        /// <summary>Deletes the requests started before oldestDate; returns how many.</summary>
        public virtual int DeleteOldRequests(DateTime oldestDate)
        {
            return Execute("delete from log_request where startdate < @p0", oldestDate);
        }
    }
}
