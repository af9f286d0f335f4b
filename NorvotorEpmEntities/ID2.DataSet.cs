// The ID2 DataSet (Norvotor.Epm.Entities.ID2.ID2DataSet): the ID2 users and roles with the maps from ID2 profiles to EPM
// profiles, read together by the ID2 and resource imports. Its tables are the ID2 area's typed tables.
#pragma warning disable 1591
namespace Norvotor.Epm.Entities.ID2 {
    using System;
    using System.Data;

    [Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class ID2DataSet : DataSet {
        public ID2DataSet() {
            this.DataSetName = "ID2";
            this.Namespace = "http://norvotor.cz/ID2.xsd";
            base.Tables.Add(new UsersDataTable());
            base.Tables.Add(new RolesDataTable());
            base.Tables.Add(new ID2ToEPMProfileMapDataTable());
            base.Tables.Add(new MAPID2ProfilesToEPMProfilesDataTable());
            base.Tables.Add(new REF_EPMProfilesDataTable());
        }

        public UsersDataTable Users { get { return (UsersDataTable)base.Tables["Users"]; } }
        public RolesDataTable Roles { get { return (RolesDataTable)base.Tables["Roles"]; } }
        public ID2ToEPMProfileMapDataTable ID2ToEPMProfileMap { get { return (ID2ToEPMProfileMapDataTable)base.Tables["ID2ToEPMProfileMap"]; } }
        public MAPID2ProfilesToEPMProfilesDataTable MAPID2ProfilesToEPMProfiles { get { return (MAPID2ProfilesToEPMProfilesDataTable)base.Tables["MAPID2ProfilesToEPMProfiles"]; } }
        public REF_EPMProfilesDataTable REF_EPMProfiles { get { return (REF_EPMProfilesDataTable)base.Tables["REF_EPMProfiles"]; } }
    }
}
