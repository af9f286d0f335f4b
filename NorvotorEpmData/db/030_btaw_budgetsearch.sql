-- Budget codes, OBS (organisation breakdown) and the file type-OBS relation; BTAW checks; budget-code search screen.
create table budget_code (
  budgetcodename text primary key, description text, timeregistrationstatus text not null default 'Open',
  starttimeregistrationperiod timestamp, endtimeregistrationperiod timestamp, level int, responsible text,
  responsibleplanner text, steeringcommitteeid text, steeringcommitteename text, statusdescription text,
  statuspresentation text, checkbudget text, tacticalfiletypeid text, strategicdescription text,
  tacticaldescription text, archive boolean not null default false);
create table obs (obsname text primary key, description text, level int not null default 1, startdate timestamp,
  enddate timestamp, archive boolean not null default false, isvalid boolean not null default true,
  isleaf boolean not null default true, modified timestamp);
create table file_type_obs (tacticalfiletypeid text, obsname text, primary key (tacticalfiletypeid, obsname));
create table obs_reorganisations (obsname_old text, obsname_new text, isvalid boolean not null default true,
  primary key (obsname_old, obsname_new));
create table bs_settings (screenminsizex int, screenminsizey int, gridtopxqueryresult int, defaultsortcolumn text, sorttype text);
create table bs_labels (name text, lcid int, caption text not null, visible boolean not null default true, primary key (name, lcid));
create table bs_grid_layout (name text, lcid int, label text not null, width int not null, visible boolean not null default true,
  position int not null, primary key (name, lcid));

insert into budget_code (budgetcodename, description, timeregistrationstatus, starttimeregistrationperiod, endtimeregistrationperiod,
  level, responsible, responsibleplanner, steeringcommitteename, statusdescription, statuspresentation, checkbudget,
  tacticalfiletypeid, strategicdescription, tacticaldescription, archive) values
  ('S100.T200.A01', 'ERP upgrade - analysis', 'Open', '2020-01-01', '2030-12-31', 3, 'Jan Novak', 'Petra Dvorak', 'IT board', 'Running', 'Green', 'Y', 'PRJ', 'Back office', 'ERP', false),
  ('S100.T200.A02', 'ERP upgrade - build', 'Open', '2021-01-01', '2030-12-31', 3, 'Jan Novak', 'Petra Dvorak', 'IT board', 'Running', 'Green', 'Y', 'PRJ', 'Back office', 'ERP', false),
  ('S100.T300.A01', 'Archive scanning', 'Closed', '2019-01-01', '2022-12-31', 3, 'Eva Kral', 'Petra Dvorak', 'IT board', 'Closed', 'Grey', 'N', 'RUN', 'Back office', 'Archive', false),
  ('S200.T100.A01', 'Old portal', 'Open', '2015-01-01', '2019-12-31', 3, 'Eva Kral', 'Karel Blaha', 'Web board', 'Stopped', 'Red', 'N', 'PRJ', 'Front office', 'Portal', true);
insert into obs (obsname, description, level, startdate, enddate, archive, isleaf) values
  ('NORV', 'Norvotor', 1, '2000-01-01', null, false, false),
  ('NORV.IT', 'Information technology', 2, '2000-01-01', null, false, false),
  ('NORV.IT.DEV', 'Development', 3, '2010-01-01', null, false, true),
  ('NORV.IT.OPS', 'Operations', 3, '2010-01-01', '2030-12-31', false, true),
  ('NORV.HR', 'Human resources', 2, '2000-01-01', '2018-12-31', true, true);
insert into file_type_obs values ('PRJ', 'NORV.IT.DEV'), ('RUN', 'NORV.IT.OPS');
insert into obs_reorganisations values ('NORV.HR', 'NORV.IT.OPS', true);
insert into bs_settings values (640, 480, 200, 'BudgetCodeName', 'ASC');
insert into bs_labels values
  ('lblSta', 1033, 'Budget code', true), ('lblStrategic', 1033, 'Strategic', true), ('lblTactical', 1033, 'Tactical', true),
  ('lblActivity', 1033, 'Activity', true), ('lblOnlyOpen', 1033, 'Only open codes', true),
  ('lblSta', 1043, 'Budgetcode', true), ('lblStrategic', 1043, 'Strategisch', true), ('lblTactical', 1043, 'Tactisch', true),
  ('lblActivity', 1043, 'Activiteit', true), ('lblOnlyOpen', 1043, 'Enkel open codes', true);
insert into bs_grid_layout values
  ('BudgetCodeName', 1033, 'Budget code', 120, true, 1), ('Description', 1033, 'Description', 250, true, 2),
  ('TimeRegistrationStatus', 1033, 'Status', 60, true, 3), ('Responsible', 1033, 'Responsible', 120, true, 4),
  ('BudgetCodeName', 1043, 'Budgetcode', 120, true, 1), ('Description', 1043, 'Omschrijving', 250, true, 2),
  ('TimeRegistrationStatus', 1043, 'Status', 60, true, 3), ('Responsible', 1043, 'Verantwoordelijke', 120, true, 4);

-- Budget-code search (ComplexBudgetCodeSearch2): LIKE patterns on the code, its parts (strategic.tactical.activity),
-- the descriptions and the responsibles.
create function budget_code_search(p_top int, p_open_only boolean, p_sta text, p_strategic text, p_tactical text,
  p_activity text, p_planner text, p_responsible text, p_strategic_description text, p_tactical_description text)
returns table (budgetcodename text, timeregistrationstatus text, startdate timestamp, enddate timestamp, responsible text,
  level int, description text, steeringcommitteename text, statusdescription text, statuspresentation text,
  checkbudget text, resourceplanner text) language sql stable as $$
  select b.budgetcodename, b.timeregistrationstatus, b.starttimeregistrationperiod, b.endtimeregistrationperiod, b.responsible,
    b.level, b.description, b.steeringcommitteename, b.statusdescription, b.statuspresentation, b.checkbudget, b.responsibleplanner
  from budget_code b
  where not b.archive and (not p_open_only or b.timeregistrationstatus = 'Open')
    and b.budgetcodename ilike p_sta and split_part(b.budgetcodename, '.', 1) ilike p_strategic
    and split_part(b.budgetcodename, '.', 2) ilike p_tactical and split_part(b.budgetcodename, '.', 3) ilike p_activity
    and coalesce(b.responsibleplanner, '') ilike p_planner and coalesce(b.responsible, '') ilike p_responsible
    and coalesce(b.strategicdescription, '') ilike p_strategic_description
    and coalesce(b.tacticaldescription, '') ilike p_tactical_description
  order by b.budgetcodename limit p_top $$;

-- BTAW: result flags of one budget code (bits of BudgetCodeResults, masked by the BudgetCodeChecks asked for).
-- low/high: first and last day with actual work on the task; actual: its actual work.
create function btaw_bc_result(p_checks int, p_bc text, p_obs text, p_low timestamp, p_high timestamp, p_actual numeric)
returns int language plpgsql stable as $$
declare b budget_code; r int := 0;
begin
  if coalesce(p_bc, '') = '' then return p_checks & 64; end if;
  select * into b from budget_code where budgetcodename = p_bc;
  if not found then return p_checks & 1; end if;
  if b.archive then r := r | 2; end if;
  if p_low < b.starttimeregistrationperiod then r := r | 4; end if;
  if p_high > b.endtimeregistrationperiod then r := r | 8; end if;
  if b.timeregistrationstatus = 'Closed' then r := r | 16; end if;
  if coalesce(p_obs, '') <> '' and not exists (select 1 from file_type_obs f where f.tacticalfiletypeid = b.tacticalfiletypeid
      and (p_obs = f.obsname or p_obs like f.obsname || '.%')) then r := r | 32; end if;
  if p_actual > 0 then r := r | 128; end if;
  return r & p_checks;
end $$;

-- BTAW: result flags of one OBS (bits of ObsResults, masked by the ObsChecks asked for).
create function btaw_obs_result(p_checks int, p_obs text, p_bc text, p_low timestamp, p_high timestamp, p_actual numeric)
returns int language plpgsql stable as $$
declare o obs; r int := 0;
begin
  if coalesce(p_obs, '') = '' then return p_checks & 64; end if;
  select * into o from obs where obsname = p_obs;
  if not found then return p_checks & 1; end if;
  if o.archive then r := r | 2; end if;
  if p_low < o.startdate then r := r | 4; end if;
  if p_high > o.enddate then r := r | 8; end if;
  if coalesce(p_bc, '') <> '' and not exists (select 1 from budget_code b join file_type_obs f on f.tacticalfiletypeid = b.tacticalfiletypeid
      where b.budgetcodename = p_bc and (p_obs = f.obsname or p_obs like f.obsname || '.%')) then r := r | 32; end if;
  if p_actual > 0 then r := r | 128; end if;
  return r & p_checks;
end $$;

-- SP DoObsBudgetCodeChecks: the checks of the old and new budget code and OBS of a task, on its timesheet actuals.
create function btaw_do_obs_budget_code_checks(p_bc_checks int, p_obs_checks int, p_old_bc text, p_old_obs text,
  p_new_bc text, p_new_obs text, p_project uuid, p_task uuid,
  out new_bc_result int, out old_bc_result int, out old_obs_result int, out new_obs_result int)
language plpgsql stable as $$
declare low timestamp; high timestamp; actual numeric;
begin
  select min(a.time_by_day), max(a.time_by_day), coalesce(sum(a.actual_work), 0) into low, high, actual
  from msp_timesheet_actual a where a.proj_uid = p_project and a.task_uid = p_task;
  new_bc_result := btaw_bc_result(p_bc_checks, p_new_bc, p_new_obs, low, high, actual);
  old_bc_result := btaw_bc_result(p_bc_checks, p_old_bc, p_old_obs, low, high, actual);
  new_obs_result := btaw_obs_result(p_obs_checks, p_new_obs, p_new_bc, low, high, actual);
  old_obs_result := btaw_obs_result(p_obs_checks, p_old_obs, p_old_bc, low, high, actual);
end $$;

-- SP GetObsReorg: the OBS an existing OBS was reorganised into (empty when none).
create function btaw_get_obs_reorg(p_existing_obs text, p_new_obs text) returns text language sql stable as $$
  select coalesce((select r.obsname_new from obs_reorganisations r where r.obsname_old = p_existing_obs and r.isvalid
    and (coalesce(p_new_obs, '') = '' or r.obsname_new = p_new_obs) order by r.obsname_new limit 1), '') $$;
