/*
 * Per-resource display switches for showing only warnings and errors and for closing the screen
 * automatically, kept separately for the timesheet and the approval center.
 */
using System;

namespace Norvotor.Epm.BusinessEntities.TsValidationChecks
{
    public class UserSettings
    {
        public Guid ResourceUid;

        public bool TimesheetShowOnlyWarningsAndErrors;

        public bool TimesheetAutomaticallyCloseTheScreen;

        public bool ApprovalCenterShowOnlyWarningsAndErrors;

        public bool ApprovalCenterAutomaticallyCloseTheScreen;
    }
}
