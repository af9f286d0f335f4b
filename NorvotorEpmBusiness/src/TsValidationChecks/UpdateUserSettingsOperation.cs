/*
 * Saves a resource's four screen-behaviour flags, inserting a settings row first when the resource
 * has none.
 */
using System;
using Norvotor.Epm.BusinessEntities.TsValidationChecks;
using Norvotor.Epm.Data.TsValidation.TsValidationChecksTableAdapters;

namespace Norvotor.Epm.Business.TsValidationChecks
{
    internal class UpdateUserSettingsOperation:Operation
    {
        public UpdateUserSettingsOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {}

        public void Execute(UserSettings settings)
        {
            using (var tableAdapter = new UserSettingsTableAdapter(InstanceUrl, EpmConfigPath))
            {
                var settingsTable = tableAdapter.GetDataByResourceUid(settings.ResourceUid);
                
                // A missing row is added with a new key and false flags and then overwritten
                // below. The single Update call then inserts or updates as needed.
                if (settingsTable.Count == 0)
                {
                    settingsTable.AddUserSettingsRow(Guid.NewGuid(), settings.ResourceUid, false, false, false, false);
                }

                // Only the first row is changed; its ResourceUid is left as stored.
                settingsTable[0].TimesheetAutomaticallyCloseTheScreen = settings.TimesheetAutomaticallyCloseTheScreen;
                settingsTable[0].TimesheetShowOnlyWarningsAndErrors = settings.TimesheetShowOnlyWarningsAndErrors;
                settingsTable[0].ApprovalCenterAutomaticallyCloseTheScreen = settings.ApprovalCenterAutomaticallyCloseTheScreen;
                settingsTable[0].ApprovalCenterShowOnlyWarningsAndErrors = settings.ApprovalCenterShowOnlyWarningsAndErrors;
                tableAdapter.Update(settingsTable);
            }
        }
    }
}
