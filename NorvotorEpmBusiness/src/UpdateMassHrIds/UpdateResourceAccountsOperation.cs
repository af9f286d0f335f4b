/*
 * Compares each resource from the CustomDevResources table with the project resources table by
 * resource GUID. When a match exists and its personnel number differs, it renames the resource and
 * writes the new personnel number through a single-resource operation. Everything else is counted
 * as ignored. Both tables are loaded in full before the loop, and one custom field helper is
 * shared by all updates. Failures are counted and collected by name, and the failure count is
 * returned.
 */
using System;
using Norvotor.Epm.Business.Project;
using Norvotor.Epm.Business.Utils;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.MassUpdateHrIds;
using Norvotor.Epm.Data.MassUpdateHrIds.MassUpdateHrIdsDataTableAdapters;
using System.Linq;

namespace Norvotor.Epm.Business.UpdateMassHrIds
{
    internal class UpdateResourceAccountsOperation : Operation
    {
        private Norvotor.Epm.Context.Context _context;
        private decimal _succeeded = 0;
        private decimal _failed = 0;
        private decimal _ignored = 0;
        private String _failedResources = String.Empty;

        public UpdateResourceAccountsOperation(Norvotor.Epm.Context.Context context) 
            : base(context.InstanceUrl, context.EpmConfigPath)
        {
            _context = context;
        }

        public decimal Execute(bool performDetailedLogging)
        {
            _context.Logger.Write(ELoggingLevel.Verbose, "STARTING UPDATE RESOURCE ACCOUNTS");
            // One helper is created per run and passed to every single-resource operation.
            var projectCustomFieldHelper = new ProjectCustomFieldHelper(InstanceUrl, EpmConfigPath);

            var customDevResourcesAdapter = new CustomDevResourcesTableAdapter(InstanceUrl, EpmConfigPath);
            MassUpdateHrIdsData.CustomDevResourcesDataTable customDevResources = customDevResourcesAdapter.GetData();

            var projectResourcesAdapter = new ProjectResourcesTableAdapter(InstanceUrl, EpmConfigPath);  
            MassUpdateHrIdsData.ProjectResourcesDataTable projectResources = projectResourcesAdapter.GetData();

            foreach (var customDevResource in customDevResources)
            {
                // SingleOrDefault throws if two project resource rows share the GUID; this happens
                // outside the try, so it ends the whole run.
                MassUpdateHrIdsData.ProjectResourcesRow projectResource = projectResources
                    .Where(x => x.ResourceGuid == customDevResource.EPM_ResourceUID).SingleOrDefault();

                // The name is built before the decision because every branch logs it.
                string newResourceName = GetNewResourceName(customDevResource);

                // Resources with no project match, or with an equal number, are ignored; the
                // comparison is exact, so "42 " and "42" count as different.
                if (projectResource != null && projectResource.personnelNumber != customDevResource.PersonnelNumber)
                {
                    try
                    {
                        LogUpdates(newResourceName, performDetailedLogging);

                        new UpdateSingleResourceAccountInProjectOperation(InstanceUrl, EpmConfigPath, projectCustomFieldHelper)
                            .Execute(customDevResource.EPM_ResourceUID, customDevResource.PersonnelNumber, newResourceName);

                        _succeeded++;
                    }
                    catch (Exception eX)
                    {
                        LogErrors(newResourceName, performDetailedLogging, eX);
                    }
                }
                else
                {
                    LogIgnored(newResourceName, performDetailedLogging);
                }
            }

            _context.Logger.Write(ELoggingLevel.Verbose, "END UPDATE RESOURCE ACCOUNTS WITH {0} IGNORED, {1} SUCCEEDED, {2} FAILED", _ignored, _succeeded, _failed);
            if (_failed > 0)
            {
                _context.Logger.Write(ELoggingLevel.Verbose, "FAILED RESOURCE ACCOUNTS: {0}", _failedResources);
            }

            // Only failures are returned; ignored and succeeded counts appear only in the log.
            return _failed;
        }

        private void LogUpdates(string newResourceName, bool performDetailedLogging)
        {
            if (performDetailedLogging)
            {
                _context.Logger.Write(ELoggingLevel.Verbose, "UPDATING resource account: {0}", newResourceName); 
            }
        }

        private void LogIgnored(string newResourceName, bool performDetailedLogging)
        {
            if (performDetailedLogging)
            {
                _context.Logger.Write(ELoggingLevel.Verbose, "IGNORED resource account: {0}", newResourceName); 
            }
            _ignored++;
        }

        /// <summary>
        /// Errors are always logged, whatever performDetailedLogging says, and the name is added to
        /// the semicolon-separated failure list.
        /// </summary>
        private void LogErrors(string newResourceName, bool performDetailedLogging, Exception eX)
        {
            _failed++;
            _failedResources += String.Format("{0};", newResourceName);

            _context.Logger.Write(ELoggingLevel.Error, "UPDATING FAILED for resource account: {0}", newResourceName);
            ExceptionToDorbenorLogger.LogException(eX, _context, ELoggingLevel.Error);
        }

        /// <summary>
        /// Gives "Last First (Number)" with each part trimmed; a null first or last name becomes
        /// empty, e.g. last " Abc ", first null, number "007" gives "Abc  (007)".
        /// </summary>
        private string GetNewResourceName(MassUpdateHrIdsData.CustomDevResourcesRow customDevResource)
        {
            string firstName = customDevResource.IsFirstNameNull() ? string.Empty : customDevResource.FirstName;
            string lastName = customDevResource.IsLastNameNull() ? string.Empty : customDevResource.LastName;

            return String.Format("{0} {1} ({2})", 
                lastName.Trim(), firstName.Trim(), customDevResource.PersonnelNumber.Trim());
        }
    }
}
