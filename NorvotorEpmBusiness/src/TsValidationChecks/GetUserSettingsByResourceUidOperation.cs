/*
 * Returns a resource's validation-screen settings, first creating and saving a default row if the
 * resource has none, so the returned object is backed by a stored row.
 */
using System;
using Norvotor.Epm.BusinessEntities.TsValidationChecks;
using Norvotor.Epm.Data.TsValidation.TsValidationChecksTableAdapters;

namespace Norvotor.Epm.Business.TsValidationChecks
{
    internal class GetUserSettingsByResourceUidOperation : Operation
    {
        public GetUserSettingsByResourceUidOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl,epmConfigPath)
        {}

        public UserSettings Execute(Guid resourceUid)
        {
            using (var tableAdapter = new UserSettingsTableAdapter(InstanceUrl, EpmConfigPath))
            {
                var settingsTable = tableAdapter.GetDataByResourceUid(resourceUid);

                if (settingsTable.Count == 0)
                {
                    // The new row gets a fresh key and all four flags false. Update writes it
                    // before the values are read back below.
                    settingsTable.AddUserSettingsRow(Guid.NewGuid(), resourceUid, false, false, false,false);
                    tableAdapter.Update(settingsTable);
                }
                
                // If several rows exist for the resource, only the first is read.
                return new UserSettings
                {
                    ResourceUid = settingsTable[0].ResourceUid,
                    TimesheetAutomaticallyCloseTheScreen = settingsTable[0].TimesheetAutomaticallyCloseTheScreen,
                    TimesheetShowOnlyWarningsAndErrors = settingsTable[0].TimesheetShowOnlyWarningsAndErrors,
                    ApprovalCenterAutomaticallyCloseTheScreen = settingsTable[0].ApprovalCenterAutomaticallyCloseTheScreen,
                    ApprovalCenterShowOnlyWarningsAndErrors = settingsTable[0].ApprovalCenterShowOnlyWarningsAndErrors
                };
            }
        }
    }
}
