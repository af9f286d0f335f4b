-- EPM custom database: timesheet and approval validation (the rules and their BWin level per source, the resources' hour
-- settings, deployments and registration periods, HR prefixes per OBS, the validation screen's labels and each user's
-- settings, the copy of submitted actuals), timesheet population and deletion. SP_PWA_Rules_* become functions pwa_rules_*.
-- Functions read Project Server's stand-in tables (stubs/ProjectServer/db), loaded after this file: bodies are checked when run.
set check_function_bodies = off;
create table ts_rules (name text primary key, ts_level int not null, ac_level int not null);
create table ts_resource_settings (res_uid uuid primary key, subject_to_rules boolean not null default true,
  minhoursperday numeric not null default 0, maxhoursperday numeric not null default 10, maxhoursperweek numeric not null default 50,
  workingtimeperweek numeric not null default 40, assignmentpercentage numeric not null default 100,
  isbusinessuser boolean not null default false, timesheetvalidationtype int not null default 1, capacityusage numeric not null default 100);
create table ts_resource_deployment (res_uid uuid, obsname text, startdate timestamp, enddate timestamp, primary key (res_uid, obsname));
create table ts_registration_periods (res_uid uuid, startdate timestamp, enddate timestamp, primary key (res_uid, startdate));
create table ts_hr_prefix_obs (res_uid uuid, obsname text, hrprefix text not null, excluded boolean not null default false,
  primary key (res_uid, obsname));
create table ts_validation_label (name text, lcid int, caption text not null, primary key (name, lcid));
create table ts_user_settings (id uuid primary key, resourceuid uuid not null unique, timesheetautomaticallyclosethescreen boolean not null,
  timesheetshowonlywarningsanderrors boolean not null, approvalcenterautomaticallyclosethescreen boolean not null,
  approvalcentershowonlywarningsanderrors boolean not null);
create table ts_submitted_actuals (ts_uid uuid, assn_uid uuid, day timestamp, actual_work_total numeric not null,
  approved boolean not null default false, primary key (ts_uid, assn_uid, day));
create table ts_engagement (proj_uid uuid, res_uid uuid, engagementname text not null, projectmanagername text not null,
  hours numeric not null, chargeaccount boolean not null default false, primary key (proj_uid, res_uid));

insert into ts_rules values ('Check Gaps', 2, 0), ('Check Rejected', 3, 0), ('Check Orphans', 2, 0),
  ('Check Week min Time', 2, 2), ('Check Week max Time', 3, 3), ('Check Day min Time', 0, 0), ('Check Day max Time', 3, 3),
  ('Check Budget', 2, 2), ('Check Budget Code empty', 3, 3), ('Check Budget Code exists', 3, 3), ('Check Budget Code open', 3, 3),
  ('Check Budget Code Start Date', 3, 3), ('Check Budget Code End Date', 3, 3), ('Check OBS empty', 3, 3), ('Check OBS exists', 3, 3),
  ('Check OBS Start Date', 2, 2), ('Check OBS End Date', 2, 2), ('Check Budget Code planned for OBS', 0, 0),
  ('Check OBS allowed on File Type of Budget Code', 0, 0), ('Check Deployment', 0, 0), ('Check Deployment Time Periods', 0, 0),
  ('Check Registration Periods', 0, 0), ('Check Personnel Number With Team', 0, 0), ('Check Engagement', 0, 3),
  ('Check Timesheet Has an Active Filter', 0, 0);
insert into ts_resource_settings (res_uid, maxhoursperday, maxhoursperweek) values
  ('a0000000-0000-0000-0000-000000000001', 10, 45), ('a0000000-0000-0000-0000-000000000002', 9, 40);
insert into ts_engagement values ('b0000000-0000-0000-0000-000000000002', 'a0000000-0000-0000-0000-000000000002', 'Portal support', 'Eva Kral', 20, false);
insert into module values (31, 'TsValidationChecks'), (32, 'AcValidationChecks');
insert into parameter values (3101, 'TsValidationCheckWidth', 2), (3102, 'TsValidationCheckHeight', 2),
  (3103, 'TsValidationCheckAutomaticScreenClosureTime', 2), (3104, 'TsValidationCheckMinimumWaitingTime', 2);
insert into configuration (moduleid, parameterid, description, valuedecimal) values
  (31, 3101, 'Screen width', 600), (31, 3102, 'Screen height', 400), (31, 3103, 'Seconds', 10), (31, 3104, 'Seconds', 2),
  (32, 3101, 'Screen width', 700), (32, 3102, 'Screen height', 500), (32, 3103, 'Seconds', 20), (32, 3104, 'Seconds', 3);
insert into ts_validation_label values ('TsTitle', 1033, 'Timesheet validation'), ('TsTitle', 1043, 'Urenstaat validatie'),
  ('AcTitle', 1033, 'Approval validation'), ('TsSubmit', 1033, 'Submit'), ('TsCancel', 1033, 'Cancel'), ('TsClose', 1033, 'Close'),
  ('TsValidationSucceeded', 1033, 'Validation succeeded'), ('AcSubmit', 1033, 'Approve');

-- Rules of a resource for a source (TS: timesheet, AC: approval center); a resource not subject to the rules gets level 0.
create function pwa_rules_get_rules(p_res uuid, p_source text) returns table (name text, level int) language sql stable as $$
  select r.name, case when coalesce(s.subject_to_rules, true) then case when p_source = 'TS' then r.ts_level else r.ac_level end else 0 end
  from ts_rules r left join ts_resource_settings s on s.res_uid = p_res $$;

-- Weeks between the resource's first timesheet and the given one for which he has no timesheet.
create function pwa_rules_get_missing_timesheets(p_res uuid, p_ts uuid) returns table (weekname text, weekstartdate timestamp,
  weekfinishdate timestamp) language sql stable as $$
  select p.wprd_name, p.wprd_start_date, p.wprd_finish_date from msp_timesheet_periods p
  where p.wprd_start_date >= (select min(pp.wprd_start_date) from msp_timesheets t join msp_timesheet_periods pp using (wprd_uid) where t.res_uid = p_res)
    and p.wprd_start_date < (select pp.wprd_start_date from msp_timesheets t join msp_timesheet_periods pp using (wprd_uid) where t.ts_uid = p_ts)
    and not exists (select 1 from msp_timesheets t where t.res_uid = p_res and t.wprd_uid = p.wprd_uid)
  order by p.wprd_start_date $$;

-- Lines rejected in the resource's earlier timesheets whose assignment is not on the given timesheet (still to be reworked).
create function pwa_rules_get_rejected_lines(p_res uuid, p_ts uuid) returns table (assigngmentuid uuid, taskname text, weekname text,
  weekstartdate timestamp, weekfinishdate timestamp) language sql stable as $$
  select l.assn_uid, a.task_name, p.wprd_name, p.wprd_start_date, p.wprd_finish_date
  from msp_timesheet_lines l join msp_timesheets t using (ts_uid) join msp_timesheet_periods p using (wprd_uid)
  join msp_assignments a on a.assn_uid = l.assn_uid
  where t.res_uid = p_res and t.ts_uid <> p_ts and l.ts_line_status = 2
    and not exists (select 1 from msp_timesheet_lines c where c.ts_uid = p_ts and c.assn_uid = l.assn_uid) $$;

-- Orphans: lines of the resource's timesheets (up to the given one) whose assignment no longer exists.
create function pwa_rules_get_orphans(p_ts uuid, p_res uuid) returns table (assn_uid uuid, wprd_name text, wprd_start_date timestamp)
  language sql stable as $$
  select l.assn_uid, p.wprd_name, p.wprd_start_date from msp_timesheet_lines l join msp_timesheets t using (ts_uid)
  join msp_timesheet_periods p using (wprd_uid)
  where t.res_uid = p_res and p.wprd_start_date <= (select pp.wprd_start_date from msp_timesheets tt join msp_timesheet_periods pp using (wprd_uid) where tt.ts_uid = p_ts)
    and not exists (select 1 from msp_assignments a where a.assn_uid = l.assn_uid) $$;

-- Budget code of each assignment's task: exists, valid (not archived), lowest level (no code below it), status, period.
create function pwa_rules_budget_code_info(p_assn uuid[], p_res uuid) returns table (assn_uid uuid, task_id int, task_name text,
  budgetcode text, bc_exists int, bc_isvalid boolean, bc_lowestlevel int, bc_status text, bc_starttimeregistrationperiod timestamp,
  bc_endtimeregistrationperiod timestamp, checkbudget text) language sql stable as $$
  select a.assn_uid, a.task_id, a.task_name, a.budget_code, (b.budgetcodename is not null)::int, not b.archive,
    (not exists (select 1 from budget_code c where c.budgetcodename like b.budgetcodename || '.%'))::int, b.timeregistrationstatus,
    b.starttimeregistrationperiod, b.endtimeregistrationperiod, b.checkbudget
  from msp_assignments a left join budget_code b on b.budgetcodename = a.budget_code where a.assn_uid = any(p_assn) $$;

-- OBS of each assignment's task: exists, valid (not archived), leaf, start and end.
create function pwa_rules_obs_info(p_assn uuid[], p_res uuid, p_ts uuid) returns table (assn_uids uuid, task_id int, task_name text,
  obsname text, obs_exists int, obs_isvalid boolean, obs_isleaf boolean, obs_start timestamp, obs_end timestamp) language sql stable as $$
  select a.assn_uid, a.task_id, a.task_name, a.obsname, (o.obsname is not null)::int, o.isvalid and not o.archive, coalesce(o.isleaf, false),
    o.startdate, o.enddate
  from msp_assignments a left join obs o on o.obsname = a.obsname where a.assn_uid = any(p_assn) $$;

-- Tactical budget of each assignment's budget code and OBS: planned or not, remaining work (budget minus the actuals booked on
-- that budget code and OBS), and whether the OBS is allowed on the budget code's tactical file type.
create function pwa_rules_tactical_info(p_assn uuid[], p_res uuid) returns table (assn_uid uuid, budgetcode text, obsname text,
  bc_exists int, obs_exists int, tacticalbudget_exists int, remainingwork numeric, tacticalfiletypeobs_exists int,
  tacticalfileobs_valid boolean) language sql stable as $$
  select a.assn_uid, a.budget_code, a.obsname, (b.budgetcodename is not null)::int, (o.obsname is not null)::int,
    (t.budgetcodename is not null)::int,
    coalesce(t.budget, 0) - coalesce((select sum(x.actual_work) from msp_timesheet_actual x join msp_assignments y on y.assn_uid = x.assn_uid
      where y.budget_code = a.budget_code and y.obsname = a.obsname), 0),
    (exists (select 1 from file_type_obs f where f.tacticalfiletypeid = b.tacticalfiletypeid and f.obsname = a.obsname))::int,
    coalesce(o.isvalid and not o.archive, false)
  from msp_assignments a left join budget_code b on b.budgetcodename = a.budget_code left join obs o on o.obsname = a.obsname
  left join tactical_budgets t on t.budgetcodename = a.budget_code and t.obsname = a.obsname where a.assn_uid = any(p_assn) $$;

-- Deployment of the resource in the OBS of each assignment (Portfolio ERP person record).
create function pwa_rules_resource_assignments_info(p_assn uuid[], p_res uuid, p_ts uuid) returns table (assn_uid uuid, task_id int,
  task_name text, obsname text, obs_exists int, resourceassignment_start timestamp, resourceassignment_end timestamp) language sql stable as $$
  select a.assn_uid, a.task_id, a.task_name, a.obsname, (o.obsname is not null)::int, d.startdate, d.enddate
  from msp_assignments a left join obs o on o.obsname = a.obsname
  left join ts_resource_deployment d on d.res_uid = p_res and d.obsname = a.obsname where a.assn_uid = any(p_assn) $$;

-- Engagement of a resource on a project: the hours granted and those already booked outside the given week.
create function pwa_rules_check_engagement(p_proj uuid, p_res uuid, p_start timestamp, p_finish timestamp, out engagementname text,
  out projectmanagername text, out totengagementhours numeric, out engagementhoursforproject numeric, out statusapplchargeaccount boolean)
  language sql stable as $$
  select e.engagementname, e.projectmanagername, e.hours,
    coalesce((select sum(x.actual_work) from msp_timesheet_actual x where x.proj_uid = p_proj and x.res_uid = p_res
      and (x.time_by_day < p_start or x.time_by_day > p_finish)), 0), e.chargeaccount
  from ts_engagement e where e.proj_uid = p_proj and e.res_uid = p_res $$;

-- The submitted timesheet's actuals replace its earlier copy; counts of timesheets, lines and actuals written.
create function pwa_update_submitted_timesheet(p_ts uuid, p_assn uuid[], p_day timestamp[], p_work numeric[], out tscount int,
  out tslinescount int, out tsactualscount int) language plpgsql as $$
begin
  delete from ts_submitted_actuals where ts_uid = p_ts;
  insert into ts_submitted_actuals (ts_uid, assn_uid, day, actual_work_total)
    select p_ts, x.a, x.d, x.w from unnest(p_assn, p_day, p_work) as x(a, d, w);
  get diagnostics tsactualscount = row_count;
  tscount := 1;
  select count(distinct x) into tslinescount from unnest(p_assn) x;
end $$;

-- Approved actuals: the submitted copies of these assignment days are marked approved.
create function pwa_update_approved_timesheet(p_assn uuid[], p_day timestamp[], p_work numeric[], out tscount int,
  out tslinescount int, out tsactualscount int) language plpgsql as $$
begin
  with u as (update ts_submitted_actuals s set approved = true, actual_work_total = x.w
    from unnest(p_assn, p_day, p_work) as x(a, d, w) where s.assn_uid = x.a and s.day = x.d returning s.ts_uid, s.assn_uid)
  select count(distinct ts_uid), count(distinct (ts_uid, assn_uid)), count(*) into tscount, tslinescount, tsactualscount from u;
end $$;

-- Timesheet population: the assignments of the resource running during an open period that its timesheets should show.
create function per_ts_population_all_lines(p_res uuid) returns table (assn_uid uuid, proj_uid uuid, task_uid uuid,
  cached_assign_name text, cached_proj_name text, line_class_uid uuid, line_task_hierarchy text, line_validation_type int)
  language sql stable as $$
  select a.assn_uid, a.proj_uid, a.task_uid, a.task_name, p.proj_name, a.line_class_uid, a.task_hierarchy, 0
  from msp_assignments a join msp_projects p on p.proj_uid = a.proj_uid
  where a.res_uid = p_res and p.proj_published and a.budget_code is not null $$;
