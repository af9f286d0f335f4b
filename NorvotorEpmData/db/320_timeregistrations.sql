-- EPM custom database: time-registration export to MIS NORVOTOR (approved actuals per person, day, OBS and budget code, their
-- versions in processed_actuals with status N new, P sent, A accepted, R rejected), its feedback, the automatic distribution
-- of team leads' hours, and the Service Center actual-work export per Peregrine object. SP_PER_* become functions per_*.
set check_function_bodies = off;
create table processed_actuals (id uuid primary key, sessionuid uuid, personnelnumber text not null, obsname text not null,
  budgetcodename text not null, registrationdate timestamp not null, version int not null, hours numeric not null,
  delta numeric not null default 0, external text not null default 'N', autodistribute text, created timestamp not null default now(),
  status text not null default 'N');
create table approved_ts_temp_candidates (sessionuid uuid, personnelnumber text, lastname text, firstname text, obsname text,
  budgetcodename text, registrationdate timestamp, hours numeric);
create table processed_actuals_temp_vmax (personnelnumber text, obsname text, budgetcodename text, registrationdate timestamp,
  version int, hours numeric);
create table processed_actuals_temp_toexport (sessionuid uuid, personnelnumber text, obsname text, budgetcodename text,
  registrationdate timestamp, version int, hours numeric, delta numeric);
create table misnorvotor_feedback (personnelnumber text, registrationdate timestamp, obsname text, version int, budgetcodename text, status text);
create table autodist_budget_codes (budgetcodename text primary key);
create table sc_approved_temp_candidates (sessionuid uuid, instance text, peregrineid text, objecttype text, hours numeric);
create table sc_processed_actuals (sessionuid uuid, instance text, peregrineid text, objecttype text, hours numeric, status text not null,
  exported timestamp not null default now());
create table sc_processed_actuals_temp_vmax (sessionuid uuid, peregrineid text, objecttype text, hours numeric);
create table sc_temp_toexport (sessionuid uuid, instance text, peregrineid text, objecttype text, hours numeric);
create table sc_autodist_lines (peregrineid text, objecttype text, hours numeric);

insert into module values (33, 'TimeRegistrations'), (34, 'ServiceCenterExport');
insert into parameter values (3201, 'POV date', 4), (1535, 'HoursInDay', 2);
insert into configuration (moduleid, parameterid, description, valuedate, valuedecimal) values
  (33, 3201, 'Point of view', '2021-01-20', null), (34, 1535, 'Hours in a day', null, 8);
insert into autodist_budget_codes values ('S100.T900.A01');

-- Approved actuals (the submitted copies approved in the approval center) per person, day, OBS and budget code.
create function approved_actuals() returns table (personnelnumber text, lastname text, firstname text, obsname text,
  budgetcodename text, registrationdate timestamp, hours numeric, proj_uid uuid, task_id int) language sql stable as $$
  select u.personnelnumber, split_part(r.res_name, ' ', 2) as lastname, split_part(r.res_name, ' ', 1) as firstname, a.obsname,
    a.budget_code as budgetcodename, s.day as registrationdate, sum(s.actual_work_total) as hours, a.proj_uid, a.task_id
  from ts_submitted_actuals s join msp_assignments a using (assn_uid) join msp_resources r on r.res_uid = a.res_uid
  left join id2_users u on lower(u.userid) = lower(split_part(r.wres_account, '\', 2))
  where s.approved group by 1, 2, 3, 4, 5, 6, 8, 9 $$;

create function per_approved_ts_temp_candidates_fill(p_session uuid) returns void language sql as $$
  delete from approved_ts_temp_candidates;
  insert into approved_ts_temp_candidates select p_session, personnelnumber, min(lastname), min(firstname), obsname, budgetcodename,
    registrationdate, sum(hours) from approved_actuals() where budgetcodename is not null group by 2, 5, 6, 7 $$;

-- Candidates booked on a reorganised OBS move to its successor; the number of candidates altered.
create function per_approved_ts_temp_candidates_reorg() returns int language plpgsql as $$
declare n int;
begin
  update approved_ts_temp_candidates c set obsname = r.obsname_new from obs_reorganisations r where r.obsname_old = c.obsname and r.isvalid;
  get diagnostics n = row_count;
  return n;
end $$;

create function per_processed_actuals_temp_vmax_fill() returns void language sql as $$
  delete from processed_actuals_temp_vmax;
  insert into processed_actuals_temp_vmax select distinct on (personnelnumber, obsname, budgetcodename, registrationdate)
    personnelnumber, obsname, budgetcodename, registrationdate, version, hours from processed_actuals where status <> 'R'
    and autodistribute is distinct from 'R' -- distributed lines are the distribution's, not the person's own bookings
    order by personnelnumber, obsname, budgetcodename, registrationdate, version desc $$;

-- The delta to send: new registrations (version 1), changed ones (last version + 1) and withdrawn ones (0 hours); the
-- candidates that cannot be sent (no personnel number) are returned as lost.
create function per_processed_actuals_temp_toexport_fill(p_session uuid, out countnew int, out countsendagain int, out countlost int)
  language plpgsql as $$
begin
  delete from processed_actuals_temp_toexport;
  insert into processed_actuals_temp_toexport select p_session, c.personnelnumber, c.obsname, c.budgetcodename, c.registrationdate, 1, c.hours, c.hours
    from approved_ts_temp_candidates c where c.personnelnumber is not null and not exists (select 1 from processed_actuals_temp_vmax v
      where v.personnelnumber = c.personnelnumber and v.obsname = c.obsname and v.budgetcodename = c.budgetcodename and v.registrationdate = c.registrationdate);
  get diagnostics countnew = row_count;
  insert into processed_actuals_temp_toexport select p_session, v.personnelnumber, v.obsname, v.budgetcodename, v.registrationdate, v.version + 1,
      coalesce(c.hours, 0), coalesce(c.hours, 0) - v.hours
    from processed_actuals_temp_vmax v left join approved_ts_temp_candidates c on v.personnelnumber = c.personnelnumber and v.obsname = c.obsname
      and v.budgetcodename = c.budgetcodename and v.registrationdate = c.registrationdate
    where coalesce(c.hours, 0) <> v.hours and not exists (select 1 from autodist_budget_codes d where d.budgetcodename = v.budgetcodename);
  get diagnostics countsendagain = row_count;
  select count(*) into countlost from approved_ts_temp_candidates where personnelnumber is null;
end $$;

create function per_transfer_temp_toexport_to_processed_actuals() returns void language sql as $$
  insert into processed_actuals (id, sessionuid, personnelnumber, obsname, budgetcodename, registrationdate, version, hours, delta, status)
  select md5(random()::text || clock_timestamp()::text)::uuid, sessionuid, personnelnumber, obsname, budgetcodename, registrationdate, version, hours, delta, 'N'
  from processed_actuals_temp_toexport $$;

create function per_set_autodistribute_field() returns void language sql as $$
  update processed_actuals p set autodistribute = 'Y' where p.status = 'N' and p.autodistribute is null
    and exists (select 1 from autodist_budget_codes d where d.budgetcodename = p.budgetcodename) $$;

-- Distributed lines (autodistribute Y) of team leads up to the POV date, per week.
create function per_autodist_team_lead_bookings(p_pov timestamp, p_session uuid) returns table (personnelnumber text, obsname text,
  budgetcodename text, version int, periodname text, monday timestamp, sunday timestamp, hours numeric) language sql stable as $$
  select p.personnelnumber, p.obsname, p.budgetcodename, max(p.version), to_char(date_trunc('week', p.registrationdate), 'IYYY-"W"IW'),
    date_trunc('week', p.registrationdate), date_trunc('week', p.registrationdate) + interval '6 days', sum(p.hours)
  from processed_actuals p where p.autodistribute = 'Y' and p.registrationdate <= p_pov group by 1, 2, 3, 5, 6 $$;

-- Hours the other members of the OBS booked per budget code in that week (not on distribution codes).
create function per_autodist_team_budget_codes(p_obs text, p_monday timestamp, p_sunday timestamp, p_person text)
  returns table (budgetcodename text, summedhours numeric) language sql stable as $$
  select v.budgetcodename, sum(v.hours) from (select distinct on (personnelnumber, obsname, budgetcodename, registrationdate) * from processed_actuals
      where status <> 'R' order by personnelnumber, obsname, budgetcodename, registrationdate, version desc) v
  where v.obsname = p_obs and v.personnelnumber <> p_person and v.registrationdate between p_monday and p_sunday
    and not exists (select 1 from autodist_budget_codes d where d.budgetcodename = v.budgetcodename)
  group by 1 having sum(v.hours) <> 0 $$;

create function per_autodist_team_lead_existing(p_person text, p_obs text, p_monday timestamp, p_sunday timestamp)
  returns table (budgetcodename text, version int, autodistribute text, hours numeric) language sql stable as $$
  select distinct on (budgetcodename) budgetcodename, version, autodistribute, hours from processed_actuals
  where personnelnumber = p_person and obsname = p_obs and registrationdate = p_monday and autodistribute = 'R'
  order by budgetcodename, version desc $$;

-- Feedback of MIS NORVOTOR: the sent (P) versions it names become accepted (OK) or rejected (NOK).
create function per_update_status_import_feedback(p_session uuid) returns void language sql as $$
  update processed_actuals p set status = case f.status when 'OK' then 'A' else 'R' end from misnorvotor_feedback f
  where p.status = 'P' and p.personnelnumber = f.personnelnumber and p.obsname = f.obsname and p.budgetcodename = f.budgetcodename
    and p.registrationdate = f.registrationdate and p.version = f.version $$;

-- Service Center: approved actuals on the tasks imported from Peregrine objects, per object.
create function per_sc_approved_candidates_fill(p_session uuid, p_instance text) returns void language sql as $$
  delete from sc_approved_temp_candidates where sessionuid = p_session;
  insert into sc_approved_temp_candidates select p_session, p_instance, o.peregrineid, o.objecttype, sum(a.hours)
  from approved_actuals() a join pg_objects_in_project o on o.projectid = a.proj_uid and o.projecttaskuniqueid = a.task_id group by 3, 4 $$;

create function per_sc_processed_actuals_vmax_fill(p_session uuid) returns void language sql as $$
  delete from sc_processed_actuals_temp_vmax where sessionuid = p_session;
  insert into sc_processed_actuals_temp_vmax select p_session, peregrineid, objecttype, sum(hours) from sc_processed_actuals
  where status = 'A' group by 2, 3 $$;

-- What was not exported yet per object (approved hours minus the hours already accepted).
create function per_sc_temp_toexport_fill(p_session uuid, p_instance text) returns void language sql as $$
  delete from sc_temp_toexport; -- the export file reads the whole table: only this session's delta may be there
  insert into sc_temp_toexport select p_session, p_instance, c.peregrineid, c.objecttype, c.hours - coalesce(v.hours, 0)
  from sc_approved_temp_candidates c left join sc_processed_actuals_temp_vmax v on v.sessionuid = p_session and v.peregrineid = c.peregrineid
    and v.objecttype = c.objecttype
  where c.sessionuid = p_session and c.hours - coalesce(v.hours, 0) <> 0 $$;

-- Automatic distribution for Service Center: the hours booked on distribution codes spread over the objects of the session
-- in proportion to their hours.
create function per_sc_autodist_lines_fill() returns void language sql as $$
  delete from sc_autodist_lines;
  insert into sc_autodist_lines select null, null, coalesce(sum(a.hours), 0) from approved_actuals() a
  where exists (select 1 from autodist_budget_codes d where d.budgetcodename = a.budgetcodename) $$;

create function per_sc_autodist_create_redistributions(p_session uuid, p_instance text) returns void language sql as $$
  update sc_approved_temp_candidates c set hours = c.hours + round(c.hours / t.total * l.hours, 2)
  from (select sum(hours) total from sc_approved_temp_candidates where sessionuid = p_session) t, (select sum(hours) hours from sc_autodist_lines) l
  where c.sessionuid = p_session and t.total <> 0 $$;
