-- Stand-in for the Project Server reporting/published tables that the EPM queries read (resources, published projects,
-- project owners and team members, timesheet actuals per task and assignment, enterprise custom fields and lookup tables).
-- A plain subset of their columns, lower case; the Project Server stand-in (stubs/ProjectServer) keeps them.
create table msp_resources (res_uid uuid primary key, res_id int not null unique, res_name text not null, wres_account text);
create table msp_projects (proj_uid uuid primary key, proj_name text not null, wres_uid uuid references msp_resources,
  proj_published boolean not null default true);
create table msp_project_resources (proj_uid uuid references msp_projects, res_uid uuid references msp_resources,
  primary key (proj_uid, res_uid));
create table msp_timesheet_actual (proj_uid uuid, task_uid uuid, assn_uid uuid, res_uid uuid, time_by_day timestamp not null,
  actual_work numeric not null);
create table msp_lookup_table_values (lt_uid uuid, lt_struct_uid uuid primary key, lt_value_text text, lt_value_num numeric);
create table msp_custom_fields (md_prop_uid uuid primary key, md_prop_id int not null unique, md_prop_name text not null,
  md_lookup_table_uid uuid);

insert into msp_resources values
  ('a0000000-0000-0000-0000-000000000001', 1, 'Jan Novak', 'NORVOTOR\jnovak'),
  ('a0000000-0000-0000-0000-000000000002', 2, 'Eva Kral', 'NORVOTOR\ekral'),
  ('a0000000-0000-0000-0000-000000000003', 3, 'Petra Dvorak', 'NORVOTOR\pdvorak');
insert into msp_projects values
  ('b0000000-0000-0000-0000-000000000001', 'ERP upgrade', 'a0000000-0000-0000-0000-000000000001', true),
  ('b0000000-0000-0000-0000-000000000002', 'Portal refresh', 'a0000000-0000-0000-0000-000000000002', true),
  ('b0000000-0000-0000-0000-000000000003', 'Draft idea', 'a0000000-0000-0000-0000-000000000003', false);
insert into msp_project_resources values
  ('b0000000-0000-0000-0000-000000000001', 'a0000000-0000-0000-0000-000000000001'),
  ('b0000000-0000-0000-0000-000000000001', 'a0000000-0000-0000-0000-000000000003');
-- Task c..1 of the ERP plan carries actuals from 2020-12-28 to 2021-02-03.
insert into msp_timesheet_actual values
  ('b0000000-0000-0000-0000-000000000001', 'c0000000-0000-0000-0000-000000000001', 'd0000000-0000-0000-0000-000000000001', 'a0000000-0000-0000-0000-000000000001', '2020-12-28', 8),
  ('b0000000-0000-0000-0000-000000000001', 'c0000000-0000-0000-0000-000000000001', 'd0000000-0000-0000-0000-000000000001', 'a0000000-0000-0000-0000-000000000001', '2021-01-04', 6.5),
  ('b0000000-0000-0000-0000-000000000001', 'c0000000-0000-0000-0000-000000000001', 'd0000000-0000-0000-0000-000000000002', 'a0000000-0000-0000-0000-000000000003', '2021-02-03', 4);
insert into msp_lookup_table_values values
  ('e0000000-0000-0000-0000-000000000001', 'f0000000-0000-0000-0000-000000000001', 'NORV.IT.DEV', null),
  ('e0000000-0000-0000-0000-000000000001', 'f0000000-0000-0000-0000-000000000002', 'NORV.IT.OPS', null),
  ('e0000000-0000-0000-0000-000000000002', 'f0000000-0000-0000-0000-000000000003', null, 2020);
insert into msp_custom_fields values
  ('e1000000-0000-0000-0000-000000000001', 190873601, 'OBS', 'e0000000-0000-0000-0000-000000000001'),
  ('e1000000-0000-0000-0000-000000000002', 190873602, 'Budget Code', null),
  ('e1000000-0000-0000-0000-000000000003', 190873603, 'Fiscal Year', 'e0000000-0000-0000-0000-000000000002');
