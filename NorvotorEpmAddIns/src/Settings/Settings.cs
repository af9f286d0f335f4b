/*
 * Pushes a table of stored configuration rows into Microsoft Project. OnProjectOpen calls
 * ApplySettings, which walks _settings and sends each row, by its ValueType code, to the string,
 * decimal or bool overload of Set. Each overload matches the row's ParameterName against literal
 * names. It writes the value to an application property, an active-project property, one
 * positional argument of an Options method, or a registry value under SettingsKey. Names with no
 * matching case are ignored. Set logs and swallows its own exceptions, so one failing row does not
 * stop the rows after it.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Norvotor.Epm.Addins.Common;
using Norvotor.Epm.Common;
using Norvotor.Epm.Common.Utility;
using Microsoft.Office.Interop.MSProject;
using Norvotor.Epm.Entities.General;

namespace Norvotor.Epm.Addins.Settings
{
    public partial class Settings : IDisposable
    {
        /// <summary>
        /// Registry path under HKEY_CURRENT_USER, used by the Cache Location and Cache Size Per
        /// Profile cases. Both open it writable. OpenSubKey returns null for a key that does not
        /// exist, and both cases then skip the write rather than creating the key.
        /// </summary>
        private const string SettingsKey = @"Software\Microsoft\Office\15.0\MS Project\Settings";
        /// <summary>
        /// Rows applied by ApplySettings. Each row carries ParameterID and ParameterName, plus a
        /// ValueType code that says which of ValueString, ValueDecimal or ValueFlag holds its
        /// value. Being readonly, the reference is fixed once construction ends; this class only
        /// reads from it.
        /// </summary>
        private readonly ConfigurationDataTable _settings;

        /// <summary>
        /// Each call re-applies every row, not only the project-level ones. Application-wide
        /// options are therefore written again on each call, and any change the user made to them
        /// in between is overwritten. Project-level settings go to the project that EpmApplication
        /// exposes as active at the moment of the call.
        /// </summary>
        private void OnProjectOpen(Project pj)
        {
            ApplySettings();
        }

        /// <summary>
        /// Applies the settings.
        /// </summary>
        private void ApplySettings()
        {
            // Rows are applied in table order, one Set call per row. If two rows carry the same
            // ParameterName and ValueType, the later row's value is the one left in place.
            foreach (var rowSetting in _settings)
            {
                // Each Set overload catches and logs its own exceptions. This per-row catch
                // therefore handles failures outside Set, such as reading a row's fields, and
                // either way the loop moves on to the next row.
                try
                {
                    // ValueType codes map to value columns: 1 uses ValueString, 2 uses
                    // ValueDecimal, 3 uses ValueFlag. Any other code matches no case, so the row
                    // is skipped with nothing written and nothing logged. The chosen field also
                    // picks the Set overload by its C# type, so a name stored under a different
                    // code reaches an overload that may have no case for it, and the row then does
                    // nothing.
                    switch (rowSetting.ValueType)
                    {
                        case 1:
                            // Example: a row with ValueType 1, ParameterName "Start Week On" and
                            // ValueString "pjMonday" calls Set(string, string). That overload
                            // parses the text into PjWeekday.pjMonday and assigns it to
                            // ActiveProject.StartWeekOn.
                            Set(rowSetting.ParameterName, rowSetting.ValueString);
                            break;
                        case 3:
                            // Example: a row with ValueType 3, ParameterName "Display Status Bar"
                            // and ValueFlag false calls Set(string, bool), which assigns false to
                            // Application.DisplayStatusBar.
                            Set(rowSetting.ParameterName, rowSetting.ValueFlag);
                            break;
                        case 2:
                            // Example: a row with ValueType 2, ParameterName "Hours Per Day" and
                            // ValueDecimal 7.5 calls Set(string, decimal). That overload converts
                            // the value to the double 7.5 and assigns it to
                            // ActiveProject.HoursPerDay.
                            Set(rowSetting.ParameterName, rowSetting.ValueDecimal);
                            break;
                    }
                }
                catch (Exception exception)
                {
                    // The message names the row by both ParameterID and ParameterName and appends
                    // the exception's message and stack trace. After logging, the loop continues
                    // with the next row.
                    Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory,
                        string.Format("Exception while setting '{0} - {1}':\r\n{2}\r\n{3}",
                            rowSetting.ParameterID, rowSetting.ParameterName, exception.Message,
                            exception.StackTrace));
                }
            }
        }

        /// <summary>
        /// Sets the specified setting.
        /// </summary>
        /// <param name="setting">The setting.</param>
        /// <param name="value">The value.</param>
        private static void Set(string setting, string value)
        {
            // Applies one text-valued setting. The try covers the whole switch, so a failed parse
            // or an exception raised by an assignment is logged and never reaches the caller.
            try
            {
                // Matching a string in a switch is exact and case-sensitive. "default view", or a
                // name with trailing spaces, matches no case and the call does nothing.
                switch (setting)
                {
                    case "Default View":
                        // The value is passed as the view's name, with no parsing or checking
                        // here.
                        EpmApplication.Application.DefaultView = value;
                        break;
                    case "Default Date Format":
                        // Enum.Parse accepts either a member name of the interop enum or a numeric
                        // string, and name matching is case-sensitive. An unknown name throws
                        // ArgumentException, which the catch below logs. A numeric string is
                        // accepted even when no member has that value. Every enum-typed case in
                        // this method follows the same pattern.
                        EpmApplication.Application.DefaultDateFormat = (PjDateFormat) Enum.Parse(typeof(PjDateFormat), value);
                        break;
                    case "Currency Symbol Position":
                        // The currency cases reach the project through
                        // EpmApplication.ActiveProject. Most project-level cases below go through
                        // EpmApplication.Application.ActiveProject instead.
                        EpmApplication.ActiveProject.CurrencySymbolPosition = (PjPlacement) Enum.Parse(typeof(PjPlacement), value);
                        break;
                    case "Currency Code":
                        EpmApplication.ActiveProject.CurrencyCode = value;
                        break;
                    case "Currency Symbol":
                        EpmApplication.ActiveProject.CurrencySymbol = value;
                        break;
                    case "User Name":
                        EpmApplication.Application.UserName = value;
                        break;
                    case "Default Start Time":
                        // The raw string goes straight to the COM property, and turning it into a
                        // time is left to Project. Any exception raised by the assignment is
                        // logged by the catch below.
                        EpmApplication.Application.ActiveProject.DefaultStartTime = value;
                        break;
                    case "Default Finish Time":
                        EpmApplication.Application.ActiveProject.DefaultFinishTime = value;
                        break;
                    case "Hyperlink Color":
                        EpmApplication.Application.ActiveProject.HyperlinkColor = (PjColor) Enum.Parse(typeof(PjColor), value);
                        break;
                    case "Followed Hyperlink Color":
                        EpmApplication.Application.ActiveProject.FollowedHyperlinkColor = (PjColor) Enum.Parse(typeof(PjColor), value);
                        break;
                    case "Start Week On":
                        EpmApplication.Application.ActiveProject.StartWeekOn = (PjWeekday) Enum.Parse(typeof(PjWeekday), value);
                        break;
                    case "Start Year In":
                        EpmApplication.Application.ActiveProject.StartYearIn = (PjMonth) Enum.Parse(typeof(PjMonth), value);
                        break;
                    case "Show Assignment Units As":
                        EpmApplication.Application.ShowAssignmentUnitsAs = (PjAssignmentUnits) Enum.Parse(typeof(PjAssignmentUnits), value);
                        break;
                    case "Default Duration Units":
                        EpmApplication.Application.ActiveProject.DefaultDurationUnits = (PjUnit) Enum.Parse(typeof(PjUnit), value);
                        break;
                    case "Default Task Type":
                        EpmApplication.Application.ActiveProject.DefaultTaskType = (PjTaskFixedType) Enum.Parse(typeof(PjTaskFixedType), value);
                        break;
                    case "Calculation":
                        EpmApplication.Application.Calculation = (PjCalculation) Enum.Parse(typeof(PjCalculation), value);
                        break;
                    case "Default Fixed Cost Accrual":
                        EpmApplication.Application.ActiveProject.DefaultFixedCostAccrual = (PjAccrueAt) Enum.Parse(typeof(PjAccrueAt), value);
                        break;
                    case "Default Earned Value Method":
                        EpmApplication.Application.ActiveProject.DefaultEarnedValueMethod = (PjEarnedValueMethod) Enum.Parse(typeof(PjEarnedValueMethod), value);
                        break;
                    case "Earned Value Baseline":
                        EpmApplication.Application.ActiveProject.EarnedValueBaseline = (PjBaselines) Enum.Parse(typeof(PjBaselines), value);
                        break;
                    case "Year Label Display":
                        EpmApplication.Application.OptionsSecurityEx(Type.Missing, Type.Missing, (PjFileFormat) Enum.Parse(typeof(PjFileFormat), value));
                        break;
                    case "Cache Location":
                        // The placeholder %userid is replaced with the current login name, and the
                        // match is ordinal and case-sensitive. Example: "D:\Cache\%userid" for
                        // login "pm01" becomes "D:\Cache\pm01", while "%USERID" would be left as
                        // is.
                        var location = value.Replace("%userid", Environment.UserName);
                        // The folder is created before the registry is touched. If creation
                        // throws, control jumps to the catch and CacheLocation is not written.
                        File.CreateFolderWithFullAccess(location);
                        // The key is opened writable. A missing key yields null, and the value is
                        // then not written even though the folder has already been created.
                        var key = Registry.CurrentUser.OpenSubKey(SettingsKey, true);
                        if (key != null)
                            key.SetValue("CacheLocation", location, RegistryValueKind.String);
                        break;
                    case "Time Separator":
                        EpmApplication.Application.TimeSeparator = value;
                        break;
                    case "Automatic Save Options":
                        // Type.Missing marks an argument as omitted in a COM call. Only the eighth
                        // of the ten arguments, the parsed PjAutomaticSaveOptions, is supplied.
                        EpmApplication.Application.OptionsSave(
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            (PjAutomaticSaveOptions) Enum.Parse(typeof(PjAutomaticSaveOptions), value),
                            Type.Missing,
                            Type.Missing);
                        break;
                    case "Calendar Type":
                        // Only the second-to-last argument, the parsed PjCalendarType, is
                        // supplied; every other position is Type.Missing.
                        EpmApplication.Application.OptionsViewEx(
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            (PjCalendarType) Enum.Parse(typeof(PjCalendarType), value),
                            Type.Missing);
                        break;
                    case "Default User Templates Path":
                        // The path fills the third of OptionsSave's ten arguments. It is passed as
                        // plain text, without the %userid substitution that Cache Location
                        // applies.
                        EpmApplication.Application.OptionsSave(
                            Type.Missing,
                            Type.Missing,
                            value,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing);
                        break;
                    case "Default Save Format":
                        // The format fills the first OptionsSave argument and is passed as the raw
                        // string, not parsed into an enum.
                        EpmApplication.Application.OptionsSave(
                            value,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing);
                        break;
                }
            }
            catch (Exception exception)
            {
                // Logging sits in its own try whose empty catch drops any failure of the logger
                // itself. As a result, Set does not throw back into ApplySettings.
                try
                {
                    Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, exception);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Sets the specified setting.
        /// </summary>
        /// <param name="setting">The setting.</param>
        /// <param name="value">The value.</param>
        private static void Set(string setting, decimal value)
        {
            // Applies one numeric setting, converting the decimal to the type each target expects.
            // The Convert methods round to the nearest integer, with ties going to the even one.
            // They throw OverflowException when the result does not fit, which the catch below
            // logs without changing the setting.
            try
            {
                // Names match exactly and case-sensitively, as in the string overload, and names
                // with no case do nothing.
                switch (setting)
                {
                    case "Recent Files Maximum":
                        // Example: 9.5 rounds to 10 and 8.5 rounds to 8, because ties go to the
                        // even integer.
                        EpmApplication.Application.RecentFilesMaximum = Convert.ToInt32(value);
                        break;
                    case "Minute Label Display":
                        // Int16 limits these label values to -32768 through 32767. Example: 2.6
                        // becomes 3, while 40000 throws OverflowException before the assignment,
                        // so the property keeps its old value.
                        EpmApplication.Application.ActiveProject.MinuteLabelDisplay = Convert.ToInt16(value);
                        break;
                    case "Hour Label Display":
                        EpmApplication.Application.ActiveProject.HourLabelDisplay = Convert.ToInt16(value);
                        break;
                    case "Day Label Display":
                        EpmApplication.Application.ActiveProject.DayLabelDisplay = Convert.ToInt16(value);
                        break;
                    case "Week Label Display":
                        EpmApplication.Application.ActiveProject.WeekLabelDisplay = Convert.ToInt16(value);
                        break;
                    case "Month Label Display":
                        EpmApplication.Application.ActiveProject.MonthLabelDisplay = Convert.ToInt16(value);
                        break;
                    case "Year Label Display":
                        EpmApplication.Application.ActiveProject.YearLabelDisplay = Convert.ToInt16(value);
                        break;
                    case "Hours Per Day":
                        // Converted to double with no rounding, so fractional hours such as 7.5
                        // keep their fraction.
                        EpmApplication.Application.ActiveProject.HoursPerDay = Convert.ToDouble(value);
                        break;
                    case "Hours Per Week":
                        EpmApplication.Application.ActiveProject.HoursPerWeek = Convert.ToDouble(value);
                        break;
                    case "Days Per Month":
                        EpmApplication.Application.ActiveProject.DaysPerMonth = Convert.ToDouble(value);
                        break;
                    case "Currency Digits":
                        // Reaches the project through EpmApplication.ActiveProject, like the
                        // currency cases in the string overload.
                        EpmApplication.ActiveProject.CurrencyDigits = Convert.ToInt16(value);
                        break;
                    case "Default Resource Standard Rate":
                        // The decimal is assigned unconverted, so no rounding happens for either
                        // rate.
                        EpmApplication.Application.ActiveProject.DefaultResourceStandardRate = value;
                        break;
                    case "Default Resource Overtime Rate":
                        EpmApplication.Application.ActiveProject.DefaultResourceOvertimeRate = value;
                        break;
                    case "Work Units":
                        // Work Units fills the eighth of OptionsSchedule's fifteen arguments. It
                        // is converted with Convert.ToInt64, which rounds ties to even like the
                        // other conversions.
                        EpmApplication.Application.OptionsSchedule(
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Convert.ToInt64(value),
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing);
                        break;
                    case "Max Undo Records":
                        // Only the last argument, the rounded Int32, is supplied; every earlier
                        // position is Type.Missing.
                        EpmApplication.Application.OptionsGeneralEx(
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Convert.ToInt32(value));
                        break;
                    case "Cache Size Per Profile":
                        // Writes the rounded value as a REG_DWORD named CacheSizePerProfile. As
                        // with Cache Location, a missing key means nothing is written.
                        var key = Registry.CurrentUser.OpenSubKey(SettingsKey, true);
                        if (key != null)
                            key.SetValue("CacheSizePerProfile", Convert.ToInt32(value), RegistryValueKind.DWord);
                        break;
                    case "Automatic Save Interval":
                        // The interval fills the seventh of OptionsSave's ten arguments, converted
                        // to Int64. The Automatic Save flag, options and prompt come from separate
                        // rows that fill other positions of the same method.
                        EpmApplication.Application.OptionsSave(
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Convert.ToInt64(value),
                            Type.Missing,
                            Type.Missing,
                            Type.Missing);
                        break;
                    case "Legacy File Formats":
                        // Fills the third and last argument of OptionsSecurityEx with the rounded
                        // Int32. The bool overload fills the first two positions from other rows.
                        EpmApplication.Application.OptionsSecurityEx(
                            Type.Missing,
                            Type.Missing,
                            Convert.ToInt32(value));
                        break;
                }
            }
            catch (Exception exception)
            {
                // Same guarded logging as the string overload: a failure inside the logger is
                // ignored.
                try
                {
                    Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, exception);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Sets the specified setting.
        /// </summary>
        /// <param name="setting">The setting.</param>
        /// <param name="value">if set to <c>true</c> [value].</param>
        private static void Set(string setting, bool value)
        {
            // Applies one on/off setting. Most cases assign the flag directly to an application or
            // active-project property. The rest pass it as one positional argument of an Options
            // method, with the other arguments left as Type.Missing.
            try
            {
                switch (setting)
                {
                    // Cases on EpmApplication.Application set application-level options. Cases on
                    // ActiveProject affect only the project that is active when the call runs.
                    case "Display Status Bar":
                        EpmApplication.Application.DisplayStatusBar = value;
                        break;
                    case "Display Entry Bar":
                        EpmApplication.Application.DisplayEntryBar = value;
                        break;
                    case "Display Scroll Bars":
                        EpmApplication.Application.DisplayScrollBars = value;
                        break;
                    case "Display Project Summary Task":
                        EpmApplication.Application.ActiveProject.DisplayProjectSummaryTask = value;
                        break;
                    case "Display OLE Indicator":
                        EpmApplication.Application.DisplayOLEIndicator = value;
                        break;
                    case "Show External Successors":
                        EpmApplication.Application.ActiveProject.ShowExternalSuccessors = value;
                        break;
                    case "Show External Predecessors":
                        EpmApplication.Application.ActiveProject.ShowExternalPredecessors = value;
                        break;
                    case "Show Cross Project Links Info":
                        EpmApplication.Application.ActiveProject.ShowCrossProjectLinksInfo = value;
                        break;
                    case "Accept New External Data":
                        EpmApplication.Application.ActiveProject.AcceptNewExternalData = value;
                        break;
                    case "Display Windows In Taskbar":
                        EpmApplication.Application.DisplayWindowsInTaskbar = value;
                        break;
                    case "Display Project Guide":
                        EpmApplication.Application.DisplayProjectGuide = value;
                        break;
                    case "Load Last File":
                        EpmApplication.Application.LoadLastFile = value;
                        break;
                    case "Prompt For Summary Info":
                        EpmApplication.Application.PromptForSummaryInfo = value;
                        break;
                    case "Default Auto Filter":
                        EpmApplication.Application.DefaultAutoFilter = value;
                        break;
                    case "Display Recent Files":
                        EpmApplication.Application.DisplayRecentFiles = value;
                        break;
                    case "Display Planning Wizard":
                        EpmApplication.Application.DisplayPlanningWizard = value;
                        break;
                    case "Display Wizard Usage":
                        EpmApplication.Application.DisplayWizardUsage = value;
                        break;
                    case "Display Wizard Scheduling":
                        EpmApplication.Application.DisplayWizardScheduling = value;
                        break;
                    case "Auto Add Resources":
                        EpmApplication.Application.ActiveProject.AutoAddResources = value;
                        break;
                    case "Cell Drag And Drop":
                        EpmApplication.Application.CellDragAndDrop = value;
                        break;
                    case "Move After Return":
                        EpmApplication.Application.MoveAfterReturn = value;
                        break;
                    case "Ask To Update Links":
                        EpmApplication.Application.AskToUpdateLinks = value;
                        break;
                    case "Space Before Time Labels":
                        EpmApplication.Application.ActiveProject.SpaceBeforeTimeLabels = value;
                        break;
                    case "Underline Hyperlinks":
                        EpmApplication.Application.ActiveProject.UnderlineHyperlinks = value;
                        break;
                    case "Use FY Start Year":
                        EpmApplication.Application.ActiveProject.UseFYStartYear = value;
                        break;
                    case "Display Schedule Messages":
                        EpmApplication.Application.DisplayScheduleMessages = value;
                        break;
                    case "Schedule From Start":
                        EpmApplication.Application.ActiveProject.ScheduleFromStart = value;
                        break;
                    case "Start On Current Date":
                        EpmApplication.Application.ActiveProject.StartOnCurrentDate = value;
                        break;
                    case "Default Effort Driven":
                        EpmApplication.Application.ActiveProject.DefaultEffortDriven = value;
                        break;
                    case "Auto Link Tasks":
                        EpmApplication.Application.ActiveProject.AutoLinkTasks = value;
                        break;
                    case "Auto Split Tasks":
                        EpmApplication.Application.ActiveProject.AutoSplitTasks = value;
                        break;
                    case "Honor Constraints":
                        EpmApplication.Application.ActiveProject.HonorConstraints = value;
                        break;
                    case "Show Estimated Duration":
                        EpmApplication.Application.ActiveProject.ShowEstimatedDuration = value;
                        break;
                    case "New Tasks Estimated":
                        EpmApplication.Application.ActiveProject.NewTasksEstimated = value;
                        break;
                    case "Auto Track":
                        // This name sets the project property directly. The separate name Options
                        // Calculation Auto Track, further down, sets the second argument of
                        // OptionsCalculation instead, so they come from distinct rows.
                        EpmApplication.Application.ActiveProject.AutoTrack = value;
                        break;
                    case "Move Completed":
                        // Move Completed, And Move Remaining, Move Remaining and And Move
                        // Completed are four separate project properties, each set by its own row.
                        EpmApplication.Application.ActiveProject.MoveCompleted = value;
                        break;
                    case "And Move Remaining":
                        EpmApplication.Application.ActiveProject.AndMoveRemaining = value;
                        break;
                    case "Move Remaining":
                        EpmApplication.Application.ActiveProject.MoveRemaining = value;
                        break;
                    case "And Move Completed":
                        EpmApplication.Application.ActiveProject.AndMoveCompleted = value;
                        break;
                    case "Spread Percent Complete To Status Date":
                        EpmApplication.Application.ActiveProject.SpreadPercentCompleteToStatusDate = value;
                        break;
                    case "Auto Calc Costs":
                        EpmApplication.Application.ActiveProject.AutoCalcCosts = value;
                        break;
                    case "Spread Costs To Status Date":
                        EpmApplication.Application.ActiveProject.SpreadCostsToStatusDate = value;
                        break;
                    case "Multiple Critical Paths":
                        EpmApplication.Application.ActiveProject.MultipleCriticalPaths = value;
                        break;
                    case "Update Project To Web":
                        // The flag fills the twelfth of OptionsWorkgroup's eighteen arguments.
                        EpmApplication.Application.OptionsWorkgroup(
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            value,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing);
                        break;
                    case "Manually Scheduled Tasks Auto Respect Links":
                        EpmApplication.Application.ActiveProject.ManuallyScheduledTasksAutoRespectLinks = value;
                        break;
                    case "Keep Task On Nearest Working Time When Made Auto Scheduled":
                        EpmApplication.Application.ActiveProject.KeepTaskOnNearestWorkingTimeWhenMadeAutoScheduled = value;
                        break;
                    case "Show Task Suggestions":
                        EpmApplication.Application.ActiveProject.ShowTaskSuggestions = value;
                        break;
                    case "Allow Task Delegation":
                        // The flag fills the last OptionsEditEx argument; In Cell Editing below
                        // uses the position just before it.
                        EpmApplication.Application.OptionsEditEx(
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            value);
                        break;
                    case "Use 3D Look":
                        // The flag fills the last OptionsViewEx argument, one position after the
                        // one Calendar Type fills in the string overload.
                        EpmApplication.Application.OptionsViewEx(
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            value);
                        break;
                    case "Remove File Properties":
                        // OptionsSecurityEx takes three arguments. This row fills the first, Trust
                        // WSS the second, and Legacy File Formats in the decimal overload the
                        // third.
                        EpmApplication.Application.OptionsSecurityEx(
                            value,
                            Type.Missing,
                            Type.Missing);
                        break;
                    case "Trust WSS":
                        EpmApplication.Application.OptionsSecurityEx(
                            Type.Missing,
                            value,
                            Type.Missing);
                        break;
                    case "Enable Change Highlighting":
                        EpmApplication.Application.EnableChangeHighlighting = value;
                        break;
                    case "Show Welcome":
                        EpmApplication.Application.ShowWelcome = value;
                        break;
                    case "New Tasks Created As Manual":
                        // Reaches the project through EpmApplication.ActiveProject rather than
                        // Application.ActiveProject, as does Show Task Warnings below.
                        EpmApplication.ActiveProject.NewTasksCreatedAsManual = value;
                        break;
                    case "Show Task Warnings":
                        EpmApplication.ActiveProject.ShowTaskWarnings = value;
                        break;
                    case "Calc Ins Proj Like Summ Task":
                        // The flag fills the tenth of OptionsCalculation's sixteen arguments.
                        EpmApplication.Application.OptionsCalculation(
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            value,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing);
                        break;
                    case "Options Calculation Auto Track":
                        // Fills the second OptionsCalculation argument. It is distinct from the
                        // Auto Track row above, which sets the project property directly.
                        EpmApplication.Application.OptionsCalculation(
                            Type.Missing,
                            value,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing);
                        break;
                    case "Spread Percent To Status Date":
                        // Fills the third OptionsCalculation argument. Spread Percent Complete To
                        // Status Date, above, is a different name that sets a project property, so
                        // the two are matched as separate rows.
                        EpmApplication.Application.OptionsCalculation(
                            Type.Missing,
                            Type.Missing,
                            value,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing);
                        break;
                    case "In Cell Editing":
                        // Fills the twentieth of OptionsEditEx's twenty-one arguments, just before
                        // the one Allow Task Delegation uses.
                        EpmApplication.Application.OptionsEditEx(
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            value,
                            Type.Missing);
                        break;
                    case "Show Deletion In Name Column":
                        // OptionsInterfaceEx takes eleven arguments. This row fills position four,
                        // and the next three rows fill positions one, two and three.
                        EpmApplication.Application.OptionsInterfaceEx(
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            value,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing);
                        break;
                    case "Show Resource Assignment Indicators":
                        EpmApplication.Application.OptionsInterfaceEx(
                            value,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing);
                        break;
                    case "Show Edit To Start Finish Dates":
                        EpmApplication.Application.OptionsInterfaceEx(
                            Type.Missing, 
                            value, 
                            Type.Missing, 
                            Type.Missing, 
                            Type.Missing, 
                            Type.Missing, 
                            Type.Missing, 
                            Type.Missing, 
                            Type.Missing, 
                            Type.Missing, 
                            Type.Missing);
                        break;
                    case "Show Edits To Work Units Duration Indicators":
                        EpmApplication.Application.OptionsInterfaceEx(
                            Type.Missing,
                            Type.Missing,
                            value,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing
                        );
                        break;
                    case "Automatic Save":
                        // Automatic Save fills the sixth of OptionsSave's ten arguments. Its
                        // interval, options and prompt come from separate rows that fill positions
                        // seven, eight and nine.
                        EpmApplication.Application.OptionsSave(
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            value,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing);
                        break;
                    case "Automatic Save Prompt":
                        // Fills the ninth OptionsSave argument; only the last position is left
                        // unused by the rows in this class.
                        EpmApplication.Application.OptionsSave(
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            Type.Missing,
                            value,
                            Type.Missing);
                        break;
                }
            }
            catch (Exception exception)
            {
                // Same guarded logging as the other overloads: a failure inside the logger is
                // dropped, so nothing propagates to ApplySettings.
                try
                {
                    Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, exception);
                }
                catch
                {
                }
            }
        }
    }
}
