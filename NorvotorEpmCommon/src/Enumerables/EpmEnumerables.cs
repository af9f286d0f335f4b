/*
 * Enums used across the EPM code: row states, flat file kinds, error areas, offline message ids,
 * validation label and message keys, and assignment sources. OfflineMessages carries explicit
 * numbers that MessageReaders uses as ids in the offline message XML. Most other enums here number
 * implicitly from 0 or 1 in declaration order, so inserting or reordering members shifts every
 * later value.
 */
namespace Norvotor.Epm.Common.Enumerables
{
    /// <summary>
    /// All eight states are explicit from 0 to 7, so Insert is also the default value.
    /// </summary>
    public enum EEpmRowState : int
    {
        Insert = 0,			// Update the EPM 
        Update = 1,			// Update the EPM 
        Unchanged = 2,			// No action required
        NLI = 3,	// Update the EPM 
        Invalid = 4,			// No action required 
        Valid = 5,
        Loaded = 6,
        UpdateStatus = 7
    }

    /// <summary>
    /// USER is 1 and ROLE is 2; the default value 0 is neither.
    /// </summary>
    public enum EID2FlatFile
    {
        USER = 1
       ,ROLE = 2
    }

    //Will be used to build the list of parameters to send to the validationDialog
    public enum ErrorMessageArea
    {
        /// <summary>
        /// Only PWA is explicit; the rest count on from it, so TSApproval is 4 and TS_VALIDATION is
        /// 7.
        /// </summary>
        PWA = 1,
        Timesheet,
        System,
        TSApproval,
        Budget,
        TsCheckedInAssignments,
        TS_VALIDATION
    }

    public enum OfflineMessages
    {
        OfflineNotLoggedInToPS = 1,
        CanOnlyBeLaunchedOnTaskOrMilestone = 21,
        PeregrineSaveLocalPlanOnline = 22,
        TaskHasBeenImported = 30,
        Msg37 = 37,
        Msg38 = 38,
        Msg39 = 39,
        Msg71 = 71,
        PersonalLayoutIsSaved = 75,
        PersonnalLayoutIsNotSaved = 76,
        FilterShouldContainAtLeastOneRow = 78,
        /// <summary>
        /// Declared after 78 but valued 72; only the explicit number matters.
        /// </summary>
        LinkCannotBeEstablishedWhenNoMilestoneSelected = 72,
        R_TimeSheetLineBudgetCodeIsNonExisting = 1301,
        R_TimeSheetLineBudgetCodeIsArchived = 1302,
        R_TimeSheetLineActualBeforeStartDateBudgetCode = 1303,
        R_TimeSheetLineActualAfterEndDateBudgetCode = 1304,
        R_TimeSheetLineBudgetCodeIsClosed = 1305,
        R_TimeSheetLineBudgetRelatedToOtherOBS = 1306,
        R_TimeSheetLineDelPlanTaskBCisNotAllowed = 1307,
        R_TimeSheetLineOBSIsArchived = 1312,
        R_TimeSheetLineActualBeforeStartDateOBS = 1313,
        R_TimeSheetLineActualActualAfterEndDateOBS = 1314,
        R_TimeSheetLineOBSRelatedToOtherBudgetCode = 1316,
        TaskConstainsActualWorkWhichIsNotYetImported = 1317,
        OldBudgetCodeIsClosed = 1308,
        R_TimeSheetLineCannotConnectToProjectServer = 1321,
        R_TimeSheetLineActualsWillBeTransferred = 1341,
        R_TimeSheetLineActualsBeforeCutOffDate = 1351,
        ObsWithActualWorkShouldNotBeDeleted = 1352,
        R_TimeSheetLine1Over3Day = 1361,
        BtawUndoWarning = 1362,
        R_TimeSheetLineActualDateOutsideManagedPeriod = 1363,
        Message0100 = 100,
        Message0101 = 101,
        Message0102 = 102,
        Message0103 = 103,
        OwnerNotSetProjectIsNotYetPublished = 200,
        ResourceCouldNotBeIncludedInProject = 201,
        ProjectOwnerCouldNotBeSetForTask = 202,
        Msg29 = 29,
        Msg35 = 35,
        LoginRequired = 23,
        FilterInvalidValues = 77,
        Max10PerGrid = 79,
        FilterNameExists = 80,
        NotDeleteDefFilter = 81,
        DeleteFilter = 82,
        DD_WrongType = 83,
        InvalidInput = 84,
        Nosavingaction = 85,
        InvalidFilterGridCannotBeLoaded = 86,
        PleaseSelectATaskInTaskLocation = 87,
        BCNotFoundOrDeactivated = 40,
        OBSNotFoundOrNotRelatedToBC = 41,
        MetaNotCreated = 42,
        ScObjectNumberHasBeenAdded = 43,
        InvalidResourceName = 44,
        ResourceAddedTotaskWithOutwork = 45,
        /// <summary>
        /// These six-digit ids fit easily in the int backing type.
        /// </summary>
        Set233110 = 233110,
        Set233111 = 233111,
        Set233112 = 233112
    }

    //Will be used to build the List of task validation buttons
    public enum PwaValidationLabels
    {
        /// <summary>
        /// No member has an explicit value, so TsValidationCheckWidth is 0 and each member's value
        /// is its position; inserting a member renumbers all that follow.
        /// </summary>
        TsValidationCheckWidth,
        TsValidationCheckHeight,
        TsValidationCheckMinimumWaitingTime,
        TsValidationCheckAutomaticScreenClosureTime,
        TsAutomaticScreenClosure,

        TsTitle,
        AcTitle,

        TsCancel,
        TsClose,
        TsError,
        TsSubmit,
        AcSubmit,

        TsScreenCreated,
        TsTimeSinceSend,

        TsValidationSucceeded,
        TsValidationSucceededInformation,
        AcValidationSucceeded,
        AcValidationSucceededInformation,
        TsValidationCheckboxText,
        TsValidationTimeSince,

        TsResultTitleNoMessages,
        TsResultTitleWarning,
        TsResultTitleError,
        AcResultTitleNoMessages,
        AcResultTitleWarning,
        AcResultTitleError,

        TsResultInformationValidationNoMessages,
        TsResultInformationValidationInformationMessages,
        TsResultInformationValidationErrorMessages,
        AcResultInformationValidationNoMessages,
        AcResultInformationValidationInformationMessages,
        AcResultInformationValidationErrorMessages,

        TsResultOkColor,
        TsResultErrorColor,
        TsResultWarningColor,

        TsValidationInformationTitle,
        TsValidationInformationDescription,
        AcValidationInformationTitle,
        AcValidationInformationDescription,


        TsConfirmationTitleOk,
        TsConfirmationTitleNok,
        AcConfirmationTitleOk,
        AcConfirmationTitleNok,

        TsConfirmationInformationOk,
        TsConfirmationInformationNok,
        AcConfirmationInformationOk,
        AcConfirmationInformationNok,
        TsConfirmationCheckboxText
    }

    //Will be used to build the sql to fetch the language specific stuff
    public enum PwaValidationMessage
    {
        /// <summary>
        /// Numbered from 0 by position, so CheckGaps is 0 and CheckEngagement is 24; the first 25
        /// members follow the order of the ValidationChecks constants, and adding a member anywhere
        /// but the end shifts the rest.
        /// </summary>
        CheckGaps,
        CheckRejected,
        CheckWeekMinTime,
        CheckDayMinTime,
        CheckWeekMaxTime,
        CheckDayMaxTime,
        CheckBudget,
        CheckBudgetCodeEmpty,
        CheckBudgetCodeExists,
        CheckBudgetCodeOpen,
        CheckBudgetCodeStartDate,
        CheckBudgetCodeEndDate,
        CheckBudgetCodePlannedForOBS,
        CheckOBSEmpty,
        CheckOBSExists,
        CheckOBSStartDate,
        CheckOBSEndDate,
        CheckOBSAllowedOnFileTypeOfBudgetCode,
        CheckDeploymentTimePeriods,
        CheckRegistrationPeriods,
        CheckDeployment,
        CheckOrphans,
        CheckPersonnelNumberWithTeam,
        CheckHasActiveFilter,
        CheckEngagement,
        CheckEngagementError,
        MaxHoursPerDayExceeded,
        MinHoursPerDayReached,
        TimeIsHigherThenMaximumHours,
        TimeIsLowerThanMinimumHours,
        TimesheetGaps_MissingTimesheet,
        E_BUDGET_CODE_MISSING,
        E_BUDGET_CODE_BEFORE_START_DATE,
        E_RESOURCE_HOURS_MORE_REMAINING_WORK,
        E_RESOURCE_HAVE_ASSIGNMENT_WITH_BUDGET_CODE_CLOSED,
        SummaryValidationErrorMessageBudgetCodeEndDateNotValid,
        SummaryValidationErrorMessageTimeSheetHasActiveFilterMessage,
        SummaryValidationErrorMessageResourceTimePeriodsDoNotCorrespondWithPortfolioERP,
        SummaryValidationErrorMessageResourceHasNoCorrespondingPersonRecordInPortfolioERP,
        ObsNameEmpty,
        ObsNotExist,
        ObsStartDateLaterThenTimesheetDate,
        ObsEndDateBeforeThenTimesheetDate,
        ObsBudgetCode_Incompatible,
        TsValidationRuleOrphaned,
        TsValidationRuleBudgetNotPlannedInSa,
        TsValidationBudgetCodeNotInSa,
        TsValidationNotPartOfTeam,
        TsPersonalTasksOutsideRegistrationPeriod,
        TsHasToBeReorganized,
        EngagementConsumedHoursExceededByChangingTimesheet,
        EngagementCheckFailed
    }

    //Used to call the output from different tables.
    public enum SourceOfAssignments
    {
        /// <summary>
        /// Timesheet is 0, ApprovalCenter 1 and Tasks 2, so Timesheet is also the default value.
        /// </summary>
        Timesheet,
        ApprovalCenter,
        Tasks
    }
}
