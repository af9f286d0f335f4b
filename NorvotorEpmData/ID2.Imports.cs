// TableAdapters of the ID2 users/roles import: users and roles (replaced as a whole by each import), the fixed-width flat-file
// layouts, AD domain reorganisations, the ID2 key of each EPM instance and the maps from ID2 profiles to EPM profiles.
namespace Norvotor.Epm.Data.ID2.ID2TableAdapters
{
    using System.Linq;
    using Norvotor.Epm.Entities.ID2;

    public partial class UsersTableAdapter
    {
        /// <summary>
        /// One comma-separated list without spaces serves both as the select list of FillUsers and
        /// as the column list RowWriter.Update writes. A column added here is therefore read and
        /// written alike.
        /// </summary>
        private const string UserColumns = "userid,name,personnelnumber,domain,languagecode,created";

        public virtual int FillUsers(UsersDataTable dataTable)
        {
            // Fills a table the caller owns instead of a new one, and returns the Count of what
            // Fill gives back.
            return Fill(dataTable, "select " + UserColumns + " from id2_users order by userid").Count;
        }

        /// <summary>
        /// There is no where clause, so every user row is deleted. The result is whatever Execute
        /// returns.
        /// </summary>
        public virtual int DeleteAllUsers() { return Execute("delete from id2_users"); }

        /// <summary>
        /// Rows are written to id2_users keyed on userid. Passing this adapter's Execute makes the
        /// statements RowWriter builds run through it.
        /// </summary>
        public virtual int Update(UsersRow[] rows) { return RowWriter.Update(rows, "id2_users", "userid", UserColumns, Execute); }
    }

    public partial class RolesTableAdapter : RowTableAdapterBase
    {
        private const string Columns = "userid,roleid,enddate,created";

        /// <summary>
        /// The base gets the table, the two key columns and the column list, so a role row is
        /// identified by its user and role together.
        /// </summary>
        public RolesTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath, "id2_roles", "userid,roleid", Columns) { }

        public virtual RolesDataTable GetRoles() { return Fill(new RolesDataTable(), "select " + Columns + " from id2_roles order by userid, roleid"); }

        /// <summary>
        /// Uses the same Columns and order as GetRoles. The only difference is that the rows go
        /// into the caller's table.
        /// </summary>
        public virtual int FillRoles(RolesDataTable dataTable) { return Fill(dataTable, "select " + Columns + " from id2_roles order by userid, roleid").Count; }

        /// <summary>
        /// There is no filter, so every role of every user is removed.
        /// </summary>
        public virtual int DeleteAllRoles() { return Execute("delete from id2_roles"); }

        public virtual int Update(RolesRow[] rows) { return UpdateRows(rows); }
    }

    public partial class FlatFileLayoutTableAdapter : TableAdapterBase
    {
        public FlatFileLayoutTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        /// <summary>The fields of a flat file type in the order of their (0-based) start position.</summary>
        public virtual FlatFileLayoutDataTable GetFlatFileLayout(int flatFileType)
        {
            // Example: a field with startposition 10 and fieldlength 5 covers characters 10 to 14
            // of a line.
            return Fill(new FlatFileLayoutDataTable(), "select flatfiletype, fieldname, startposition, fieldlength from id2_flat_file_layout where flatfiletype = @p0 order by startposition", flatFileType);
        }
    }

    public partial class REF_ADdomainReorgTableAdapter : TableAdapterBase
    {
        public REF_ADdomainReorgTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual REF_ADdomainReorgDataTable GetAdDomainReorg()
        {
            // Each row pairs a personnel number with an AD domain, sorted by personnel number.
            return Fill(new REF_ADdomainReorgDataTable(), "select personnelnumber, addomain from ref_addomain_reorg order by personnelnumber");
        }
    }

    public partial class MapID2KeytoEPMInstanceTableAdapter : TableAdapterBase
    {
        public MapID2KeytoEPMInstanceTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual MapID2KeytoEPMInstanceDataTable GetMapID2KeytoEPMinstance()
        {
            // Each PWA URL is paired with its ID2 key, sorted by URL.
            return Fill(new MapID2KeytoEPMInstanceDataTable(), "select pwaurl, id2key from map_id2key_epm_instance order by pwaurl");
        }
    }

    public partial class MAPID2ProfilesToEPMProfilesTableAdapter : TableAdapterBase
    {
        public MAPID2ProfilesToEPMProfilesTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual MAPID2ProfilesToEPMProfilesDataTable GetMapID2ProfilesToEPMProfiles()
        {
            // Runs the same query as FillID2ToEPMProfileMap, but into a new table of a different
            // typed class.
            return Fill(new MAPID2ProfilesToEPMProfilesDataTable(), "select id2profileid, epmprofileid from map_id2profiles_epmprofiles order by id2profileid, epmprofileid");
        }
    }

    public partial class ID2ToEPMProfileMapTableAdapter : TableAdapterBase
    {
        public ID2ToEPMProfileMapTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual int FillID2ToEPMProfileMap(ID2ToEPMProfileMapDataTable dataTable)
        {
            // Returns the same rows as GetMapID2ProfilesToEPMProfiles, filled into the caller's
            // table and answered with its Count.
            return Fill(dataTable, "select id2profileid, epmprofileid from map_id2profiles_epmprofiles order by id2profileid, epmprofileid").Count;
        }
    }

    public partial class REF_EPMProfilesTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Shared by both readers below, so they always return the same columns in the same order.
        /// </summary>
        private const string Select = "select epmprofileid, epmprofilename, securitygroupname from ref_epm_profiles order by epmprofileid";

        public REF_EPMProfilesTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual REF_EPMProfilesDataTable GetEPMProfiles() { return Fill(new REF_EPMProfilesDataTable(), Select); }

        public virtual int FillEPMProfiles(REF_EPMProfilesDataTable dataTable) { return Fill(dataTable, Select).Count; }
    }
}
