/*
 * Loads every table the resource import needs and returns them together in an
 * ImportResourcesSupportData object. Execute creates one table adapter per source, fills one
 * property from its Get call and disposes the adapter before moving to the next. It then attaches
 * a ProjectCustomFieldHelper built from the same instance URL and config path. Other operations,
 * such as the deactivation step, read these tables, change rows in them and write them back
 * through their own adapters.
 */
using Norvotor.Epm.Business.Project;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Data.ID2.ID2TableAdapters;
using Norvotor.Epm.Entities;
using RolesTableAdapter = Norvotor.Epm.Data.ID2.ID2TableAdapters.RolesTableAdapter;

namespace Norvotor.Epm.Business.Resources2
{
    /// <summary>
    /// Holds no state beyond the instance URL and config path handed to the base Operation; the
    /// context object itself is not kept.
    /// </summary>
    public class GetResourceSupportDataOperation : Operation
    {
        public GetResourceSupportDataOperation(Context.Context context) : base(context.InstanceUrl, context.EpmConfigPath)
        {

        }

        /// <summary>
        /// Each property of the result is assigned exactly once. The typed tables are in-memory
        /// copies as read at call time, so later database changes show up only after Execute runs
        /// again.
        /// </summary>
        public ImportResourcesSupportData Execute()
        {
            var result = new ImportResourcesSupportData();

            using (var resourceTableAdapter = new Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters.ResourcesTableAdapter(InstanceUrl, EpmConfigPath))
            {
                // The resources table and the registration periods table are the ones the
                // deactivation step edits in place and later saves.
                result.ExistingResourcesTable = resourceTableAdapter.GetResources();
            }

            using (var userTableAdapter = new UsersTableAdapter(InstanceUrl, EpmConfigPath))
            {
                result.Id2UsersTable = userTableAdapter.GetUsers();
            }

            using (var roleTableAdapter = new RolesTableAdapter(InstanceUrl, EpmConfigPath))
            {
                result.Id2RoleTable = roleTableAdapter.GetRoles();
            }

            using (var serverSecurityAdapter = new Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters.ProjectServerSecurityTableAdapter(InstanceUrl, EpmConfigPath))
            {
                result.ProjectServerSecurityTable = serverSecurityAdapter.GetProjectServerSecurityData();
            }

            using (var resourceTypesAdapter = new Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters.REF_ResourceTypesTableAdapter(InstanceUrl, EpmConfigPath))
            {
                result.ResourcesTypesTable = resourceTypesAdapter.GetREF_ResourceTypes();
            }
            
            using (var availabilityAdapter = new Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters.REF_AvailabilitySchemasTableAdapter(InstanceUrl, EpmConfigPath))
            {
                result.AvailabilitySchemaTable = availabilityAdapter.GetREF_AvailabilitySchemas();
            }
            
            using (var resourceActualAdapter = new Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters.ResourceTSActualsCountTableAdapter(InstanceUrl, EpmConfigPath))
            {
                result.ResourceTsActualsTable = resourceActualAdapter.GetResourcesTSActualsCount();
            }
            
            using (var id2ToSecurityGroupAdapter = new Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters.Id2ToSecurityGroupDataTableAdapter(InstanceUrl, EpmConfigPath))
            {
                result.Id2ToSecurityGroupData = id2ToSecurityGroupAdapter.GetId2ToSecurityGroupData();
            }

            using (var projectAuthorizationAdapter = new Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters.ExistingProjectAuthorizationDataTableAdapter(InstanceUrl, EpmConfigPath))
            {
                result.ExistingAuthorizationsTable = projectAuthorizationAdapter.GetExistingAuthorizationData();
            }

            using (var resourcePeriodsAdapter = new Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters.RegistrationPeriodsTableAdapter(InstanceUrl, EpmConfigPath))
            {
                result.ExistingResourcePeriodsTable = resourcePeriodsAdapter.GetRegistrationPeriods();
            }

            // Links personnel numbers to ResourceGuid and carries the customDevPersonnelNumber and
            // ManualEpmUser columns that the deactivation step filters on.
            using (var projectResourcesAdapter = new Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters.ProjectResourcesTableAdapter(InstanceUrl, EpmConfigPath))
            {
                result.ProjectResourcesTable = projectResourcesAdapter.GetResources();
            }

            // Not a table: the helper is constructed here and handed over as is.
            result.CustomFieldData = new ProjectCustomFieldHelper(InstanceUrl, EpmConfigPath);

            return result;

        }

    }

    /// <summary>
    /// Plain container with no logic. Every property stays null until
    /// GetResourceSupportDataOperation.Execute assigns it, so a hand-built instance must set
    /// whatever tables its consumer reads.
    /// </summary>
    public class ImportResourcesSupportData
    {
        public Norvotor.Epm.Entities.MisNORVOTOR.ResourcesDataTable ExistingResourcesTable { get; set; }

        public Norvotor.Epm.Entities.MisNORVOTOR.RegistrationPeriodsDataTable ExistingResourcePeriodsTable { get; set; }

        public Norvotor.Epm.Entities.MisNORVOTOR.ProjectServerSecurityDataTable ProjectServerSecurityTable { get; set; }

        public Norvotor.Epm.Entities.MisNORVOTOR.REF_ResourceTypesDataTable ResourcesTypesTable { get; set; }

        public Norvotor.Epm.Entities.MisNORVOTOR.REF_AvailabilitySchemasDataTable AvailabilitySchemaTable { get; set; }

        public Norvotor.Epm.Entities.MisNORVOTOR.ResourceTSActualsCountDataTable ResourceTsActualsTable { get; set; }

        public Norvotor.Epm.Entities.MisNORVOTOR.Id2ToSecurityGroupDataDataTable Id2ToSecurityGroupData { get; set; }

        public Norvotor.Epm.Entities.MisNORVOTOR.ExistingProjectAuthorizationDataDataTable ExistingAuthorizationsTable { get; set; }

        public Norvotor.Epm.Entities.MisNORVOTOR.ProjectResourcesDataTable ProjectResourcesTable { get; set; }

        /// <summary>
        /// These two tables come from the ID2 entity namespace rather than the MisNORVOTOR one used
        /// above.
        /// </summary>
        public Norvotor.Epm.Entities.ID2.UsersDataTable Id2UsersTable { get; set; }

        public Norvotor.Epm.Entities.ID2.RolesDataTable Id2RoleTable { get; set; }

        public ProjectCustomFieldHelper CustomFieldData { get; set; }

    }


}
