/*
 * Imports one input resource record. After validation, it matches the record by personnel number
 * against the existing custom-database resources, the Id2 users and their roles, and the project
 * resources. It then either updates the known resource or inserts a new one. Execute stores the
 * input and support data in fields that the private insert and update helpers read, so those
 * helpers depend on Execute having set them first. Each path builds an in-memory record through
 * CreateInMemoryResourceDbDataFromResourceInputOperation and then hands it to the save, project
 * and authorization operations in a path-specific order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norvotor.Epm.Entities.ID2;
using Norvotor.Epm.Entities.MisNORVOTOR;
using Norvotor.Epm.Data.ImportResources.NewData;
using Norvotor.Epm.Context;
using Norvotor.Epm.Common.Enumerables.Logging;

namespace Norvotor.Epm.Business.Resources2
{
    public class ProcessResourceOperation : Operation
    {
        /// <summary>
        /// Used both for logging and to construct every sub-operation this class starts.
        /// </summary>
        private Context.Context _context;

        /// <summary>
        /// Assigned at the start of each Execute call and read by the private helpers, so an
        /// instance carries the data of its most recent call.
        /// </summary>
        private ImportResourcesSupportData _resourceSupportData;
        private InputIndividualResourceData _inputResourceData;


        public ProcessResourceOperation(Context.Context context)
            : base(context.InstanceUrl, context.EpmConfigPath)
        {
            _context = context;            
        }

        /// <summary>
        /// Left-pads personnel numbers of 5 to 7 characters with zeros to 8 characters. For
        /// example, "12345" gets 8 - 5 = 3 zeros and becomes "00012345". Values of 4 or fewer and
        /// of 8 or more characters come back unchanged.
        /// </summary>
        private static string FormatEMPID(string empid)
        {
            string res = empid;

            if (res.Length > 4 && res.Length < 8)
            {
                res = "0000000000000".Substring(0, 8 - res.Length) + res; 
            }

            return res;
        }



        public void Execute(InputIndividualResourceData inputResourceData, ImportResourcesSupportData resourceSupportData)
        {
            _resourceSupportData = resourceSupportData;
            _inputResourceData = inputResourceData;

            // When validation fails the method returns without reading or changing any data.
            bool validationresult = new ValidateResourceInputOperation(_context).Execute(inputResourceData);

            if (validationresult)
            {
                // The custom-database and Id2 lookups compare the personnel number exactly as
                // given, and FirstOrDefault yields the first match or null.
                ResourcesRow resourceFoundInNORVOTOR = _resourceSupportData.ExistingResourcesTable.Where(x => x.PersonnelNumber == inputResourceData.Resource.employeeid).FirstOrDefault();                

                UsersRow userFoundInId2 = _resourceSupportData.Id2UsersTable.Where(x => x.PersonnelNumber == inputResourceData.Resource.employeeid).FirstOrDefault();

                

                // Stays empty when there is no Id2 user, which later sends a new resource down the
                // no-logon path.
                List<RolesRow> roles = new List<RolesRow>();
                if (userFoundInId2 != null)
                {
                    roles = _resourceSupportData.Id2RoleTable.Where(x => x.UserID == userFoundInId2.UserID).ToList();
                }


                //Look in Project Tables
                string empid = FormatEMPID(inputResourceData.Resource.employeeid);
                // Both sides are padded with FormatEMPID, so a project resource stored as
                // "00012345" matches input "12345", which the exact-match lookups above would not.
                ProjectResourcesRow resourceFoundInMpsByEMPID = _resourceSupportData.ProjectResourcesTable.Where(x => FormatEMPID(x.personnelNumber) == empid).FirstOrDefault();



                // A resource already in the custom database is always updated; the
                // project-resource match is only used on the insert path.
                if (resourceFoundInNORVOTOR != null)
                {
                    var serverSecurityEntry = _resourceSupportData.ProjectServerSecurityTable.Where(x => x.PersonnelNumber == inputResourceData.Resource.employeeid).ToList();
                    
                    // write warning when an id2 user is changed
                    if (userFoundInId2 != null && serverSecurityEntry.Count > 0 && serverSecurityEntry[0].UserID != userFoundInId2.UserID)
                    {
                        // Only the first security entry's user is compared with the current Id2
                        // user.
                        _context.Logger.Write(ELoggingLevel.Warning, "ID2-user changed for resource '{0}' from '{1}' to '{2}'", inputResourceData.Resource.employeeid, serverSecurityEntry[0].UserID, userFoundInId2.UserID);
                    }
                    // log when the id2 user is removed
                    else if (userFoundInId2 == null && serverSecurityEntry.Count > 0)
                    {
                        _context.Logger.Write(ELoggingLevel.Information, "Logon removed for resource '{0}'", inputResourceData.Resource.employeeid);
                    }

                    // The log entries above are informational only; the update runs whether or not
                    // the logon changed.
                    UpdateInCustomDbAndEpm(resourceFoundInNORVOTOR.EPM_ResourceUID, userFoundInId2, roles);
                }
                else
                {
                    // Guid.Empty tells the insert helpers to create a new project resource; a
                    // non-empty value reuses the project resource found by padded personnel
                    // number.
                    Guid RES_UID = Guid.Empty;

                    if (resourceFoundInMpsByEMPID != null)
                    {
                        //take existing resource uid - no need to create one
                        RES_UID = resourceFoundInMpsByEMPID.ResourceGuid;
                        _context.Logger.Write(ELoggingLevel.Warning, "MPS User found for {0} using Employee ID  '{1}' RES_UID  '{2}'", inputResourceData.Resource.firstname, inputResourceData.Resource.employeeid, RES_UID.ToString());
                    }
                    
                    // An Id2 user with no roles is handled the same as having no logon.
                    if (userFoundInId2 != null && roles.Count > 0)
                    {
                        InsertInCustomDbAndEpmWithLogon(userFoundInId2, roles, RES_UID);
                    }
                    else
                    {                        
                        InsertInCustomDbAndEpmNoLogon(RES_UID);
                    }
                }
            }
        }

              
        /// <summary>
        /// Builds the record as an update and saves it (the save operation skips unchanged
        /// records). It pushes to the project only when the record has changes, and always calls
        /// the authorization operation, which decides for itself whether anything must be sent.
        /// </summary>
        private void UpdateInCustomDbAndEpm(Guid epmResourceuid, UsersRow id2User, List<RolesRow> roles)
        {           
            var resource1 = new CreateInMemoryResourceDbDataFromResourceInputOperation(_context).Execute(_inputResourceData, _resourceSupportData, id2User, epmResourceuid, RecordType.Update);
            new SaveResourceWithPeriodsOperation(_context).Execute(resource1);

            if (resource1.HasChanges)
            {
                new UpdateResourceInProjectOperation(_context, _resourceSupportData.CustomFieldData).Execute(resource1, _resourceSupportData, epmResourceuid);
            }

            new UpdateResourceAuthorizationsInProjectOperation(_context).Execute(resource1, roles, _resourceSupportData);
        }

        /// <summary>
        /// With no existing project resource, a fresh GUID is created, the record is saved and then
        /// created in the project. Otherwise the existing GUID is reused, authorizations are
        /// checked with an empty role list, and the record is saved without a project create call.
        /// </summary>
        private void InsertInCustomDbAndEpmNoLogon(Guid RES_UID)
        {
            if (RES_UID == Guid.Empty)
            {
                Guid epmResourceuid = Guid.NewGuid();
                var resource1 = new CreateInMemoryResourceDbDataFromResourceInputOperation(_context).Execute(_inputResourceData, _resourceSupportData, null, epmResourceuid, RecordType.Insert);
                new SaveResourceWithPeriodsOperation(_context).Execute(resource1);
                new CreateResourceInProjectOperation(_context, _resourceSupportData.CustomFieldData).Execute(resource1, _resourceSupportData, epmResourceuid);
            }
            else
            {
                var epmResourceuid = RES_UID;
                var resource1 = new CreateInMemoryResourceDbDataFromResourceInputOperation(_context).Execute(_inputResourceData, _resourceSupportData, null, epmResourceuid, RecordType.Insert);
                new UpdateResourceAuthorizationsInProjectOperation(_context).Execute(resource1, new List<RolesRow>(), _resourceSupportData);
                new SaveResourceWithPeriodsOperation(_context).Execute(resource1);
            }
        }

        /// <summary>
        /// Same branching as the no-logon insert, but the Id2 user goes into the record and the
        /// roles are applied. For a new GUID, the project resource and its authorizations are
        /// created before the custom-database save.
        /// </summary>
        private void InsertInCustomDbAndEpmWithLogon(UsersRow id2User, List<RolesRow> roles, Guid RES_UID)
        {
            if (RES_UID == Guid.Empty)
            {
                Guid epmResourceuid = Guid.NewGuid();
                var resource1 = new CreateInMemoryResourceDbDataFromResourceInputOperation(_context).Execute(_inputResourceData, _resourceSupportData, id2User, epmResourceuid, RecordType.Insert);
                new CreateResourceInProjectOperation(_context, _resourceSupportData.CustomFieldData).Execute(resource1, _resourceSupportData, epmResourceuid);
                new CreateResourceAuthorizationsInProjectOperation(_context).Execute(resource1, roles, _resourceSupportData);
                new SaveResourceWithPeriodsOperation(_context).Execute(resource1);
            }
            else
            {
                var epmResourceuid = RES_UID;
                var resource1 = new CreateInMemoryResourceDbDataFromResourceInputOperation(_context).Execute(_inputResourceData, _resourceSupportData, id2User, epmResourceuid, RecordType.Insert);
                new UpdateResourceAuthorizationsInProjectOperation(_context).Execute(resource1, roles, _resourceSupportData);
                new SaveResourceWithPeriodsOperation(_context).Execute(resource1);
            }
        }
    }
}
