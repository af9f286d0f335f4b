/*
 * Holds string constants grouped into static classes by purpose: file names, export file type
 * markers, field names, module and parameter names, a date format, setting names and validation
 * check names. Because every member is const, C# compiles its value into each assembly that uses
 * it, so a changed value only takes effect in callers once they are rebuilt. Each value is plain
 * text with no normalization, so spacing, case and underscores are part of the value exactly as
 * written.
 */
namespace Norvotor.Epm.Common.Constants
{
    /// <summary>
    /// Holds bare file names with no directory part; MessageReaders prefixes OfflineMessageFileName
    /// first with a caller's directory and then with a fixed fallback folder.
    /// </summary>
    public static class Configuration
    {
        public const string ConfigFileName = "EPM2010_Config.xml";
        /// <summary>
        /// Appended directly to a directory string, so that string must already end in a backslash
        /// for the path to be valid.
        /// </summary>
        public const string OfflineMessageFileName = "EPM2010_Offlinemsg.xml";
    }

    /// <summary>
    /// File type markers kept as upper-case strings; string == in C# is ordinal and case-sensitive,
    /// so "xml" would not equal XmlFile.
    /// </summary>
    public static class ExportTimeRegistration
    {
        public const string XmlFile = "XML";
        public const string TxtFile = "TXT";
    }

    /// <summary>
    /// Field names as readable text, mostly with spaces; the grouping comments inside say where
    /// each group is used. Several values differ from their member names, so look up by value
    /// rather than by name.
    /// </summary>
    public static class FieldNames
    {
        //Used in Project

        public const string BtawTraceFlag = "BTAW Trace Flag";
        //Status Manager workflow
        public const string StatusManager = "Status Manager";

        //Used in tasks

        public const string Obs = "OBS";
        /// <summary>
        /// The value is upper-case "STA" even though the member is Sta.
        /// </summary>
        public const string Sta = "STA";
        /// <summary>
        /// No space in this value, unlike most neighbours.
        /// </summary>
        public const string BudgetCode = "BudgetCode";

        //Used in SC
        public const string ScObjectType = "SC Object Type";
        public const string ScObjectNumber = "SC Object Number";
        public const string ScStatus = "SC Status";
        public const string ScRelationType = "SC Relation Type";
        public const string ScPriority = "SC Priority";
        public const string ScSteeringCommittee = "SC Steering Committee";
        public const string ScExecutionTeam = "SC Execution Team";
        public const string ScExecutionWorkEntity = "SC Execution Work Entity";
        public const string ScExecutionUsers = "SC Execution Users";
        public const string ScRelease = "SC Release";
        public const string ScRequiredByDate = "SC Required by Date";
        public const string ScEstimatedWorkload = "SC Estimated Workload";
        public const string ScImplementationDate = "SC Implementation Date";
        /// <summary>
        /// Unlike the other SC field names, this value uses underscores instead of spaces, so it
        /// can't be derived from its neighbours by pattern.
        /// </summary>
        public const string ScStopUpdates = "SC_Stop_Updates";
        public const string ScObjectStructureManuallyAdapted = "SC Object Structure Manually Adapted";
        public const string ScTimeStampLastModified = "SC Time Stamp Last Modified";
        /// <summary>
        /// The member name says StaCombination but the value is "SC BudgetCode", matching the
        /// BudgetCode field text with an SC prefix.
        /// </summary>
        public const string ScStaCombination = "SC BudgetCode";

        // Used in TTAWP
        public const string MmLevelOrder = "MM Level Order";
        /// <summary>
        /// The value drops the Pwa prefix of the member name.
        /// </summary>
        public const string PwaShowOnTimesheet = "ShowOnTimesheet";

        public const string AutoTaskOwnerSync = "Auto Task Owner Sync";
        /// <summary>
        /// Mixes an underscore and a space in one value.
        /// </summary>
        public const string ArchStaCombination = "ARCH_STA Combination";
        public const string Meta = "META";
        public const string ArchObs = "ARCH_OBS";
    }

    /// <summary>
    /// dd and MM pad day and month to two digits and yyyy gives four; in .NET each / in a custom
    /// format becomes the date separator of the culture used, so it is a literal slash only where
    /// that culture's separator is a slash, as in the invariant culture.
    /// </summary>
    public static class Localization
    {
        public const string DateFormat = "dd/MM/yyyy";
    }

    /// <summary>
    /// Three values equal enum member names in EConfigurationModules: SHARED, Settings and
    /// TSpopulation, so ToString on those members yields the same text. Casing varies between
    /// values, e.g. "SHARED" versus "Settings".
    /// </summary>
    public static class ModuleNames
    {
        public const string Shared = "SHARED";
        public const string Btaw = "BTAW";
        public const string Settings = "Settings";
        public const string TsPopulation = "TSpopulation";
        public const string Psi = "PSI";
        public const string TsValidationChecks = "TsValidationChecks";
        public const string AcValidationChecks = "AcValidationChecks";
    }

    /// <summary>
    /// Parameter names whose values equal their member names for the BudgetCode group.
    /// </summary>
    public static class ParameterNames
    {
        public const string TraceFile = "TraceFile";

        public const string BudgetCodeExistingCodeCheck = "BudgetCodeExistingCodeCheck";
        public const string BudgetCodeArchivedCodeCheck = "BudgetCodeArchivedCodeCheck";
        public const string BudgetCodeCodeStartDateCheck = "BudgetCodeCodeStartDateCheck";
        public const string BudgetCodeCodeEndDateCheck = "BudgetCodeCodeEndDateCheck";
        public const string BudgetCodeOpenCodeCheck = "BudgetCodeOpenCodeCheck";
        public const string BudgetCodeBudgetVsObsCheck = "BudgetCodeBudgetVsObsCheck";
        public const string BudgetCodeIsBlankCheck = "BudgetCodeIsBlankCheck";
        public const string BudgetCodeIsDeletedCheck = "BudgetCodeIsDeletedCheck";

        /// <summary>
        /// The Obs-prefixed members reuse the exact strings of the BudgetCode-prefixed ones, so
        /// wherever only the string is compared ObsArchivedCodeCheck and
        /// BudgetCodeArchivedCodeCheck are interchangeable; changing one does not change the other.
        /// </summary>
        public const string ObsArchivedCodeCheck = "BudgetCodeArchivedCodeCheck";
        public const string ObsCodeStartDateCheck = "BudgetCodeCodeStartDateCheck";
        public const string ObsCodeEndDateCheck = "BudgetCodeCodeEndDateCheck";
        public const string ObsBudgetVsObsCheck = "BudgetCodeBudgetVsObsCheck";
        public const string ObsIsBlankCheck = "BudgetCodeIsBlankCheck";
        public const string ObsIsDeletedCheck = "BudgetCodeIsDeletedCheck";
    }

    /// <summary>
    /// Setting names whose values are mostly the member name split into words; exceptions keep
    /// abbreviations capitalized, e.g. DisplayOleIndicator is "Display OLE Indicator", TrustWss is
    /// "Trust WSS" and UseFyStartYear is "Use FY Start Year".
    /// </summary>
    public static class Settings
    {
        public const string AcceptNewExternalData = "Accept New External Data";
        public const string AllowTaskDelegation = "Allow Task Delegation";
        /// <summary>
        /// AndMoveCompleted and MoveCompleted are separate keys with different text, and the same
        /// holds for AndMoveRemaining and MoveRemaining.
        /// </summary>
        public const string AndMoveCompleted = "And Move Completed";
        public const string AndMoveRemaining = "And Move Remaining";
        public const string AskToUpdateLinks = "Ask To Update Links";
        public const string AutoAddResources = "Auto Add Resources";
        public const string AutoCalcCosts = "Auto Calc Costs";
        public const string AutoLinkTasks = "Auto Link Tasks";
        public const string AutomaticSave = "Automatic Save";
        public const string AutomaticSaveInterval = "Automatic Save Interval";
        public const string AutomaticSaveOptions = "Automatic Save Options";
        public const string AutomaticSavePrompt = "Automatic Save Prompt";
        public const string AutoSplitTasks = "Auto Split Tasks";
        /// <summary>
        /// AutoTrack and OptionsCalculationAutoTrack are distinct values.
        /// </summary>
        public const string AutoTrack = "Auto Track";
        public const string CacheLocation = "Cache Location";
        public const string CacheSizePerProfile = "Cache Size Per Profile";
        public const string CalcInsProjLikeSummTask = "Calc Ins Proj Like Summ Task";
        public const string Calculation = "Calculation";
        public const string CalendarType = "Calendar Type";
        public const string CellDragAndDrop = "Cell Drag And Drop";
        public const string CurrencyCode = "Currency Code";
        public const string CurrencyDigits = "Currency Digits";
        public const string CurrencySymbolPosition = "Currency Symbol Position";
        public const string CurrencySymbol = "Currency Symbol";
        public const string DayLabelDisplay = "Day Label Display";
        public const string DaysPerMonth = "Days Per Month";
        public const string DefaultView = "Default View";
        public const string DefaultAutoFilter = "Default Auto Filter";
        public const string DefaultDateFormat = "Default Date Format";
        public const string DefaultDurationUnits = "Default Duration Units";
        public const string DefaultEffortDriven = "Default Effort Driven";
        public const string DefaultStartTime = "Default Start Time";
        public const string DefaultFinishTime = "Default Finish Time";
        public const string DefaultResourceStandardRate = "Default Resource Standard Rate";
        public const string DefaultResourceOvertimeRate = "Default Resource Overtime Rate";
        public const string DefaultSaveFormat = "Default Save Format";
        public const string DefaultTaskType = "Default Task Type";
        public const string DefaultFixedCostAccrual = "Default Fixed Cost Accrual";
        public const string DefaultUserTemplatesPath = "Default User Templates Path";
        public const string DefaultEarnedValueMethod = "Default Earned Value Method";
        public const string DisplayStatusBar = "Display Status Bar";
        public const string DisplayEntryBar = "Display Entry Bar";
        public const string DisplayScrollBars = "Display Scroll Bars";
        public const string DisplayProjectSummaryTask = "Display Project Summary Task";
        public const string DisplayOleIndicator = "Display OLE Indicator";
        public const string DisplayWindowsInTaskbar = "Display Windows In Taskbar";
        public const string DisplayProjectGuide = "Display Project Guide";
        public const string DisplayRecentFiles = "Display Recent Files";
        public const string DisplayPlanningWizard = "Display Planning Wizard";
        public const string DisplayWizardUsage = "Display Wizard Usage";
        public const string DisplayWizardScheduling = "Display Wizard Scheduling";
        public const string DisplayScheduleMessages = "Display Schedule Messages";
        public const string EnableChangeHighlighting = "Enable Change Highlighting";
        public const string EarnedValueBaseline = "Earned Value Baseline";
        public const string FollowedHyperlinkColor = "Followed Hyperlink Color";
        public const string HonorConstraints = "Honor Constraints";
        public const string HourLabelDisplay = "Hour Label Display";
        public const string HoursPerDay = "Hours Per Day";
        public const string HoursPerWeek = "Hours Per Week";
        public const string HyperlinkColor = "Hyperlink Color";
        public const string InCellEditing = "In Cell Editing";
        /// <summary>
        /// The longest value here; it keeps every word of the member name.
        /// </summary>
        public const string KeepTaskOnNearestWorkingTimeWhenMadeAutoScheduled = "Keep Task On Nearest Working Time When Made Auto Scheduled";
        public const string LoadLastFile = "Load Last File";
        public const string LegacyFileFormats = "Legacy File Formats";
        public const string ManuallyScheduledTasksAutoRespectLinks = "Manually Scheduled Tasks Auto Respect Links";
        public const string MaxUndoRecords = "Max Undo Records";
        public const string MoveCompleted = "Move Completed";
        public const string MoveRemaining = "Move Remaining";
        public const string MoveAfterReturn = "Move After Return";
        public const string MinuteLabelDisplay = "Minute Label Display";
        public const string MonthLabelDisplay = "Month Label Display";
        public const string MultipleCriticalPaths = "Multiple Critical Paths";
        public const string NewTasksEstimated = "New Tasks Estimated";
        public const string NewTasksCreatedAsManual = "New Tasks Created As Manual";
        /// <summary>
        /// A separate key from AutoTrack despite the shared words.
        /// </summary>
        public const string OptionsCalculationAutoTrack = "Options Calculation Auto Track";
        public const string PromptForSummaryInfo = "Prompt For Summary Info";
        public const string RecentFilesMaximum = "Recent Files Maximum";
        public const string RemoveFileProperties = "Remove File Properties";
        public const string ShowExternalSuccessors = "Show External Successors";
        public const string ShowExternalPredecessors = "Show External Predecessors";
        public const string ShowCrossProjectLinksInfo = "Show Cross Project Links Info";
        public const string ShowEstimatedDuration = "Show Estimated Duration";
        public const string StartWeekOn = "Start Week On";
        public const string StartYearIn = "Start Year In";
        public const string ShowAssignmentUnitsAs = "Show Assignment Units As";
        public const string ShowTaskSuggestions = "Show Task Suggestions";
        public const string ShowDeletionInNameColumn = "Show Deletion In Name Column";
        public const string ShowEditToStartFinishDates = "Show Edit To Start Finish Dates";
        public const string ShowEditsToWorkUnitsDurationIndicators = "Show Edits To Work Units Duration Indicators";
        public const string ShowResourceAssignmentIndicators = "Show Resource Assignment Indicators";
        public const string ShowTaskWarnings = "Show Task Warnings";
        public const string ShowWelcome = "Show Welcome";
        public const string ScheduleFromStart = "Schedule From Start";
        public const string StartOnCurrentDate = "Start On Current Date";
        public const string SpaceBeforeTimeLabels = "Space Before Time Labels";
        /// <summary>
        /// SpreadPercentToStatusDate and SpreadPercentCompleteToStatusDate differ only by the word
        /// Complete and are distinct keys.
        /// </summary>
        public const string SpreadPercentToStatusDate = "Spread Percent To Status Date";
        public const string SpreadPercentCompleteToStatusDate = "Spread Percent Complete To Status Date";
        public const string SpreadCostsToStatusDate = "Spread Costs To Status Date";
        public const string TrustWss = "Trust WSS";
        public const string TimeSeparator = "Time Separator";
        public const string UnderlineHyperlinks = "Underline Hyperlinks";
        public const string UpdateProjectToWeb = "Update Project To Web";
        public const string UserName = "User Name";
        /// <summary>
        /// The digit and capital D of "3D" are kept as written.
        /// </summary>
        public const string Use3DLook = "Use 3D Look";
        public const string UseFyStartYear = "Use FY Start Year";
        public const string WeekLabelDisplay = "Week Label Display";
        public const string WorkUnits = "Work Units";
        public const string YearLabelDisplay = "Year Label Display";
    }

    /// <summary>
    /// Texts of validation checks, each beginning with "Check ". The 25 members appear in the same
    /// order as the first 25 members of PwaValidationMessage, CheckGaps through CheckEngagement,
    /// though casing differs, e.g. WeekminTime is "Check Week min Time" while the enum member is
    /// CheckWeekMinTime.
    /// </summary>
    public static class ValidationChecks
    {
        public const string Gaps = "Check Gaps";
        public const string Rejected = "Check Rejected";
        public const string WeekminTime = "Check Week min Time";
        public const string DayminTime = "Check Day min Time";
        public const string WeekmaxTime = "Check Week max Time";
        public const string DaymaxTime = "Check Day max Time";
        public const string Budget = "Check Budget";
        /// <summary>
        /// Lower-case words such as "empty", "exists" and "open" are part of these values as
        /// written.
        /// </summary>
        public const string BudgetCodeempty = "Check Budget Code empty";
        public const string BudgetCodeexists = "Check Budget Code exists";
        public const string BudgetCodeopen = "Check Budget Code open";
        public const string BudgetCodeStartDate = "Check Budget Code Start Date";
        public const string BudgetCodeEndDate = "Check Budget Code End Date";
        public const string BudgetCodeplannedforOBS = "Check Budget Code planned for OBS";
        public const string OBSempty = "Check OBS empty";
        public const string OBSexists = "Check OBS exists";
        public const string OBSStartDate = "Check OBS Start Date";
        public const string OBSEndDate = "Check OBS End Date";
        public const string OBSallowedonFileTypeofBudgetCode = "Check OBS allowed on File Type of Budget Code";

        public const string DeploymentTimePeriods = "Check Deployment Time Periods";
        public const string RegistrationPeriods = "Check Registration Periods";
        public const string Deployment = "Check Deployment";
        public const string Orphans = "Check Orphans";
        public const string PersonnelNumberWithTeam = "Check Personnel Number With Team";
        /// <summary>
        /// The value adds words absent from the member name: "Check Timesheet Has an Active
        /// Filter".
        /// </summary>
        public const string HasActiveFilter = "Check Timesheet Has an Active Filter";
        public const string Engagement = "Check Engagement";
    }
}
