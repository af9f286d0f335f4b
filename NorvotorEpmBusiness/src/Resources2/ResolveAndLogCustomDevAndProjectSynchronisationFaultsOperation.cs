/*
 * Reconciles the custom resource table with Project Server resources after an XML resource file is
 * read. Execute stores the file, loads both tables through table adapters, then selects custom
 * rows that have no EPM resource UID or whose UID is not held by any project resource carrying a
 * custom personnel number. Such a row is deleted when the XML file still lists the person and the
 * row is not marked ManualEpmUser, and the deletions are written back through a new adapter. A row
 * the XML file does not list is kept and logged as a warning.
 */
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.Factories;
using Norvotor.Epm.Data.ImportResources;
using Norvotor.Epm.Data.MicrosoftProjectServer;
using Norvotor.Epm.Data.MisNORVOTOR;
using Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters;
using Norvotor.Epm.Entities;
using Norvotor.Epm.Entities.MisNORVOTOR;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Norvotor.Epm.Business.Resources2
{
    public class ResolveAndLogCustomDevAndProjectSynchronisationFaultsOperation : Operation
    {
		private Context.Context _context;
        private ResourcesDataTable _customDevResourcesTable;
        private ProjectResourcesDataTable _projectResourcesTable;
        private NewDataSet _resourceFile;

        public ResolveAndLogCustomDevAndProjectSynchronisationFaultsOperation(Context.Context context) : base(context.InstanceUrl, context.EpmConfigPath)
        {
			_context = context;
        }

        /// <summary>
        /// The file must be set and the tables loaded before the handler runs, because the handler
        /// reads all three fields.
        /// </summary>
        public void Execute(NewDataSet resourceFile)
        {
            this._resourceFile = resourceFile;
            this.LoadDataFromDb();
            this.HandleFaultsExistsInCustomDevButNotInProject();
        }

		/// <summary>
		/// Each table comes from its own adapter, which is disposed right after the fill; the
		/// tables stay in memory in fields.
		/// </summary>
		private void LoadDataFromDb()
        {
            using (ResourcesTableAdapter adapter = new ResourcesTableAdapter(this.InstanceUrl, EpmConfigPath))
            {
                _customDevResourcesTable = adapter.GetResources();
            }
            using (ProjectResourcesTableAdapter adapter = new ProjectResourcesTableAdapter(this.InstanceUrl, EpmConfigPath))
            {
                _projectResourcesTable = adapter.GetResources();
            }
        }

        private void HandleFaultsExistsInProjectButNotInCustomDev()
        {
            List<string> resourcesInProjectWithoutCustomDevRows = _projectResourcesTable.Where(x => x.IscustomDevPersonnelNumberNull()).Select(x => x.personnelNumber).ToList();
            List<NewDataSet.resourceRow> resourceRows = _resourceFile.resource.Where(x => !x.IsemployeeidNull() && resourcesInProjectWithoutCustomDevRows.Contains(x.employeeid)).ToList(); ;
            foreach (var resource in resourceRows)
            {
                Guid resourceGuid = _projectResourcesTable.Where(x => x.personnelNumber == resource.employeeid).Select(x => x.ResourceGuid).FirstOrDefault();
                string name = string.Format("{0} {1}", resource.IslastnameNull() ? string.Empty : resource.lastname, resource.IsfirstnameNull() ? string.Empty : resource.firstname);
                _context.Logger.Write(ELoggingLevel.Error, "Resource <PersonnelNumber: '{0}',Name: '{1}',GUID: '{2}'> is known in EPM and in xml-source file but not present in MISKBC_Resources. Manual action required", resource.employeeid, name, resourceGuid);
                resource.Delete();
            }
            this._resourceFile.AcceptChanges();
        }

        private void HandleFaultsExistsInCustomDevButNotInProject()
        {
            List<Guid> projectResourcesWithCustomDevLink = _projectResourcesTable.Where(x => !x.IscustomDevPersonnelNumberNull()).Select(x => x.ResourceGuid).ToList();
            // A custom row is a fault when its EPM_ResourceUID is null or matches no linked
            // project resource.
            List<ResourcesRow> resourceRows = _customDevResourcesTable.Where(x => x.IsEPM_ResourceUIDNull() || !projectResourcesWithCustomDevLink.Contains(x.EPM_ResourceUID)).ToList();
            foreach (var resource in resourceRows)
            {
                // Matches on the XML employee id equal to PersonnelNumber, taking the first such
                // row; XML rows without an employee id never match.
                var xmlResource = _resourceFile.resource.Where(x => !x.IsemployeeidNull() && x.employeeid == resource.PersonnelNumber).FirstOrDefault();
                string name = string.Format("{0} {1}", resource.IsLastNameNull() ? string.Empty : resource.LastName, resource.IsFirstNameNull() ? string.Empty : resource.FirstName);
                if(xmlResource != null)
				{
					// Rows marked ManualEpmUser are kept even though they are out of sync, and
					// nothing is logged for them.
					if (resource.ManualEpmUser == false)
					{
                        _context.Logger.Write(ELoggingLevel.Warning, "Resource <PersonnelNumber: '{0}',Name: '{1}',GUID: '{2}'> was known in MISKBC_Resources and in XML-source file, but did not exist in EPM. Resource was deleted in MISKBC_Resources and reinserted from XML-source file", resource.PersonnelNumber, name, resource.IsEPM_ResourceUIDNull() ? (object)string.Empty : resource.EPM_ResourceUID);
                        // Delete only marks the row; the database delete happens in adapter.Update
                        // below.
                        resource.Delete();
                    }
				}
                else
				{
                    _context.Logger.Write(ELoggingLevel.Warning, "Resource <PersonnelNumber: '{0}',Name: '{1}',GUID: '{2}'> in MISKBC_Resources is not known in EPM or in xml-source file", resource.PersonnelNumber, name, resource.IsEPM_ResourceUIDNull() ? (object)string.Empty : resource.EPM_ResourceUID);
                }
            }

            // Update writes the deletions marked above back to the database through a fresh
            // adapter.
            using (ResourcesTableAdapter adapter = new ResourcesTableAdapter(this.InstanceUrl, EpmConfigPath))
            {
                adapter.Update(_customDevResourcesTable);
            }
        }
    }
}
