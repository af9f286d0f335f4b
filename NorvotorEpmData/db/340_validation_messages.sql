-- EPM custom database: the messages of the timesheet (TS) and approval (AC) validation checks, English (1033, the fallback
-- language), by the check's message name, the same text for both sources (it replaces the first seed of E_BUDGET_CODE_MISSING,
-- whose task is its second parameter).
insert into pwa_validation_message select m.name, 1033, s.source, m.message from (values
  ('E_BUDGET_CODE_MISSING', 'Task {1} has no budget code.'),
  ('E_BUDGET_CODE_BEFORE_START_DATE', 'Task {0}: hours booked before the start date {1} of its budget code.'),
  ('SummaryValidationErrorMessageBudgetCodeEndDateNotValid', 'Task {0}: hours booked after the end date {1} of its budget code.'),
  ('TsValidationBudgetCodeNotInSa', 'Budget code {0} of task {1} does not exist in Portfolio ERP.'),
  ('E_RESOURCE_HAVE_ASSIGNMENT_WITH_BUDGET_CODE_CLOSED', 'Budget code {0} of task {1} is closed.'),
  ('TsValidationRuleBudgetNotPlannedInSa', 'OBS {0} of task {1} has no budget planned on budget code {2}.'),
  ('E_RESOURCE_HOURS_MORE_REMAINING_WORK', 'OBS {0} on budget code {1}: {2} hours more than the remaining work.'),
  ('SummaryValidationErrorMessageResourceHasNoCorrespondingPersonRecordInPortfolioERP', 'You have no person record in Portfolio ERP for OBS {0}.'),
  ('SummaryValidationErrorMessageResourceTimePeriodsDoNotCorrespondWithPortfolioERP', 'Your deployment in OBS {0} runs from {1} to {2} in Portfolio ERP.'),
  ('SummaryValidationErrorMessageTimeSheetHasActiveFilterMessage', 'The timesheet has an active filter: remove it and validate again.'),
  ('EngagementConsumedHoursExceededByChangingTimesheet', '{0}: engagement {1} grants {2} hours, {3} hours are booked.'),
  ('EngagementCheckFailed', 'The engagement of {0} on {1} could not be checked.'),
  ('TimesheetGaps_MissingTimesheet', 'Timesheet {0} ({1} - {2}) is missing.'),
  ('MinHoursPerDayReached', '{0}: fewer hours than the minimum per day.'),
  ('TimeIsHigherThenMaximumHours', 'The week has more hours than the maximum of {0}.'),
  ('TimeIsLowerThanMinimumHours', 'The week has fewer hours than the minimum of {0}.'),
  ('ObsBudgetCode_Incompatible', 'Budget code {0} does not allow OBS {1}.'),
  ('ObsNameEmpty', 'Task {0} has no OBS.'),
  ('ObsNotExist', 'OBS {0} of task {1} does not exist.'),
  ('ObsStartDateLaterThenTimesheetDate', 'OBS {0} starts on {1}, after the timesheet.'),
  ('ObsEndDateBeforeThenTimesheetDate', 'OBS {0} ended on {1}, before the timesheet.'),
  ('TsValidationRuleOrphaned', 'Timesheet {0} ({1} - {2}) has a line whose task was deleted.'),
  ('TsValidationNotPartOfTeam', '{0} is not part of team {1}.'),
  ('TsPersonalTasksOutsideRegistrationPeriod', 'Task {0}: hours on {1} fall outside your registration period (until {2}).'),
  ('TsHasToBeReorganized', 'Rejected line {0} of {1} ({2} - {3}) has to be reworked.')
) m(name, message), (values ('TS'), ('AC')) s(source)
  on conflict (messagename, lcid, assignment) do update set message = excluded.message;
-- A timesheet shown with an active filter is not validated (the timesheet screen says whether it has one).
update ts_rules set ts_level = 3 where name = 'Check Timesheet Has an Active Filter';
