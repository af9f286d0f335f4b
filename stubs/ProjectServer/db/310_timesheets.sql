-- Stand-in for Project Server's timesheet tables that the timesheet rules, the population and the PSI timesheet agent read:
-- timesheet periods, timesheets with their lines, the assignments behind the lines (with the budget code and OBS the task
-- carries) and the queue's timesheet jobs. A plain subset of their columns, lower case.
create table msp_timesheet_periods (wprd_uid uuid primary key, wprd_name text not null, wprd_start_date timestamp not null,
  wprd_finish_date timestamp not null);
create table msp_timesheets (ts_uid uuid primary key, res_uid uuid not null references msp_resources, wprd_uid uuid not null
  references msp_timesheet_periods, ts_name text, ts_status_enum int not null default 0);
create table msp_assignments (assn_uid uuid primary key, proj_uid uuid, task_uid uuid, res_uid uuid references msp_resources,
  task_id int not null default 1, task_name text not null, assn_start timestamp, assn_finish timestamp, budget_code text, obsname text,
  line_class_uid uuid not null default '00000000-0000-0000-0000-000000000000', task_hierarchy text not null default '');
create table msp_timesheet_lines (ts_line_uid uuid primary key, ts_uid uuid not null references msp_timesheets on delete cascade,
  assn_uid uuid, proj_uid uuid, task_uid uuid, ts_line_status int not null default 0, ts_line_validation_type int not null default 0,
  ts_line_cached_assign_name text, ts_line_cached_proj_name text, ts_line_class_uid uuid);
create table msp_queue_jobs (job_uid uuid primary key, ts_uid uuid, msg_type text not null, created timestamp not null default now());

-- Jan Novak (a..1): weeks 1-3 of 2021; week 1 submitted, week 2 missing (a gap), week 3 in progress. Eva Kral (a..2): week 3, new.
insert into msp_timesheet_periods values
  ('90000000-0000-0000-0000-000000000001', 'Week 1 2021', '2021-01-04', '2021-01-10'),
  ('90000000-0000-0000-0000-000000000002', 'Week 2 2021', '2021-01-11', '2021-01-17'),
  ('90000000-0000-0000-0000-000000000003', 'Week 3 2021', '2021-01-18', '2021-01-24');
insert into msp_timesheets values
  ('91000000-0000-0000-0000-000000000001', 'a0000000-0000-0000-0000-000000000001', '90000000-0000-0000-0000-000000000001', 'My Timesheet', 2),
  ('91000000-0000-0000-0000-000000000003', 'a0000000-0000-0000-0000-000000000001', '90000000-0000-0000-0000-000000000003', 'My Timesheet', 0),
  ('91000000-0000-0000-0000-000000000013', 'a0000000-0000-0000-0000-000000000002', '90000000-0000-0000-0000-000000000003', 'My Timesheet', 0);
insert into msp_assignments (assn_uid, proj_uid, task_uid, res_uid, task_id, task_name, assn_start, assn_finish, budget_code, obsname) values
  ('d0000000-0000-0000-0000-000000000001', 'b0000000-0000-0000-0000-000000000001', 'c0000000-0000-0000-0000-000000000001', 'a0000000-0000-0000-0000-000000000001', 1, 'Analysis', '2020-12-01', '2021-06-30', 'S100.T200.A01', 'NORV.IT.DEV'),
  ('d0000000-0000-0000-0000-000000000002', 'b0000000-0000-0000-0000-000000000001', 'c0000000-0000-0000-0000-000000000001', 'a0000000-0000-0000-0000-000000000003', 1, 'Analysis', '2020-12-01', '2021-06-30', 'S100.T200.A01', 'NORV.IT.DEV'),
  ('d0000000-0000-0000-0000-000000000003', 'b0000000-0000-0000-0000-000000000001', 'c0000000-0000-0000-0000-000000000003', 'a0000000-0000-0000-0000-000000000001', 2, 'Archive scanning', '2020-12-01', '2021-06-30', 'S100.T300.A01', 'NORV.HR'),
  ('d0000000-0000-0000-0000-000000000004', 'b0000000-0000-0000-0000-000000000001', 'c0000000-0000-0000-0000-000000000004', 'a0000000-0000-0000-0000-000000000001', 3, 'Build', '2020-12-01', '2021-06-30', null, 'NORV.IT.DEV'),
  ('d0000000-0000-0000-0000-000000000005', 'b0000000-0000-0000-0000-000000000002', 'c0000000-0000-0000-0000-000000000005', 'a0000000-0000-0000-0000-000000000002', 1, 'Portal design', '2020-12-01', '2021-06-30', 'S100.T200.A02', 'NORV.IT.OPS'),
  ('d0000000-0000-0000-0000-000000000006', 'b0000000-0000-0000-0000-000000000002', 'c0000000-0000-0000-0000-000000000006', 'a0000000-0000-0000-0000-000000000002', 2, 'Portal test', '2020-12-01', '2021-06-30', 'S100.T200.A02', 'NORV.IT.OPS'),
  ('d0000000-0000-0000-0000-000000000007', 'b0000000-0000-0000-0000-000000000001', 'c0000000-0000-0000-0000-000000000007', 'a0000000-0000-0000-0000-000000000001', 4, 'Support', '2020-12-01', '2021-06-30', 'S200.T100', 'NORV.IT.DEV');
-- Week 1 of Jan Novak: a line on the analysis (approved) and one on archive scanning that was rejected.
insert into msp_timesheet_lines values
  ('92000000-0000-0000-0000-000000000001', '91000000-0000-0000-0000-000000000001', 'd0000000-0000-0000-0000-000000000001', 'b0000000-0000-0000-0000-000000000001', 'c0000000-0000-0000-0000-000000000001', 1, 0, 'Analysis', 'ERP upgrade', null),
  ('92000000-0000-0000-0000-000000000002', '91000000-0000-0000-0000-000000000001', 'd0000000-0000-0000-0000-000000000003', 'b0000000-0000-0000-0000-000000000001', 'c0000000-0000-0000-0000-000000000003', 2, 0, 'Archive scanning', 'ERP upgrade', null);
insert into msp_queue_jobs values ('93000000-0000-0000-0000-000000000001', '91000000-0000-0000-0000-000000000001', 'TimesheetSubmit', '2021-01-11');
