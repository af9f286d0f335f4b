namespace Norvotor.Epm.Common.Enumerables
{
    public enum EEpmRowState : int
    {
        Created = 0,			// Update the EPM 
        Updated = 1,			// Update the EPM 
        NoChange = 2,			// No action required
        NoLongerInterfaced = 3,	// Update the EPM 
        InvalidData = 4			// No action required 
    }

    public enum EID2FlatFile
    {
        ID2UserFFLayout = 1
       ,ID2RoleFFLayout = 2
    }

    //Will be used to build the list of parameters to send to the validationDialog
    public enum ErrorMessageArea
    {
        PwaValidationMessage = 1,
    }

    public enum OfflineMessages
    {
        ProjectIsNotConnected = 1,
        CanOnlyBeLaunchedOnTaskOrMilestone = 21,
        SavePlanToProjectServer = 22,
        TaskHasBeenImported = 30,
        UpdateObjects = 37,
        ImportedTasksMissing = 38,
        ServiceCenterObjectsCheckedOutAndUpdated = 39,
        ServiceCenterObjectNotUpdated = 71,
        GridLayoutSaved = 75,
        ProblemSavingGridLayout = 76,
        FilterShouldContainAtLeastOneRow = 78,
        LinkCannotBeEstablishedWhenNoMilestoneSelected = 72,
        BudgetcodeDoesNotExist = 1301,
        BudgetcodeArchivedOrDoesNotExist = 1302,
        TaskContainsActualWorkBeforeBudgetStartDate = 1303,
        TaskContainsActualWorkAfterBudgetEndDate = 1304,
        BudgetcodeIsClosedForTimeRegistration = 1305,
        BudgetcodeIsNotAllowedForTimeRegistrationOnObs = 1306,
        TaskContainsActualWork = 1307,
        ObsIsArhived = 1312,
        TaskContainsActualWorkBeforeObsStartDate = 1313,
        TaskContainsActualWorkAfterObsEndDate = 1314,
        ObsCodeIsNotAllowedToRegisterOnBudgetCode = 1316,
        TaskConstainsActualWorkWhichIsNotYetImported = 1317,
        OldBudgetCodeIsClosed = 1308,
        NotConnectedToProjectServerNoChangesToTaskWithActualWork = 1321,
        ActualWorkWillBeTransfered = 1341,
        TaskContainsAcutalWorkBeforeCutOffDate = 1351,
        ObsWithActualWorkShouldNotBeDeleted = 1352,
        NotAllowedToChangeTheField = 1361,
        BtawUndoWarning = 1362,
        ActualWorkOutsideOfManagedPeriod = 1363,
        BudgetCodeHasBeenCopied = 100,
        BudgetCodeNotCopied = 101,
        SearchFinnished = 102,
        SearchLimited = 103,
        OwnerNotSetProjectIsNotYetPublished = 200,
        ResourceCouldNotBeIncludedInProject = 201,
        ProjectOwnerCouldNotBeSetForTask = 202
    }

    //Will be used to build the List of task validation buttons
    public enum PwaValidationLabels
    {
        Width,
        Height,
        MinimumWaitingTime,
        AutomaticScreenClosureTime,
        AutomaticScreenClosure,

        TitleTimesheet,
        TitleApprovalCenter,

        Cancel,
        Close,
        Error,
        SendTimesheet,
        ApproveRegistrations,

        ScreenCreated,
        TimeSinceSend,

        ValidationTitleTimesheet,
        ValidationInformationTimesheet,
        ValidationTitleApprovalCenter,
        ValidationInformationApprovalCenter,
        ValidationCheckboxText,
        ValidationTimeSince,

        ResultTitleNoMessagesTimesheet,
        ResultTitleWarningTimesheet,
        ResultTitleErrorTimesheet,
        ResultTitleNoMessagesApprovalCenter,
        ResultTitleWarningApprovalCenter,
        ResultTitleErrorApprovalCenter,

        ResultInformationValidationNoMessagesTimesheet,
        ResultInformationValidationInformationMessagesTimesheet,
        ResultInformationValidationErrorMessagesTimesheet,
        ResultInformationValidationNoMessagesApprovalCenter,
        ResultInformationValidationInformationMessagesApprovalCenter,
        ResultInformationValidationErrorMessagesApprovalCenter,

        ResultOkColor,
        ResultErrorColor,
        ResultWarningColor,

        ProgressTitleTimesheet,
        ProgressInformationTimesheet,
        ProgressTitleApprovalCenter,
        ProgressInformationApprovalCenter,


        ConfirmationTitleOkTimesheet,
        ConfirmationTitleNokTimesheet,
        ConfirmationTitleOkApprovalCenter,
        ConfirmationTitleNokApprovalCenter,

        ConfirmationInformationOkTimesheet,
        ConfirmationInformationNokTimesheet,
        ConfirmationInformationOkApprovalCenter,
        ConfirmationInformationNokApprovalCenter,
        ConfirmationCheckboxText
    }

    //Will be used to build the sql to fetch the language specific stuff
    public enum PwaValidationMessage
    {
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
        CheckEngagementError
    }

    //Used to call the output from different tables.
    public enum SourceOfAssignments
    {
        Timesheet,
        ApprovalCenter
    }
}
