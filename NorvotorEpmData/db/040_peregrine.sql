-- Peregrine / Service Center objects imported into MS Project plans: objects, their link to project tasks, filters,
-- filter fields and operators, grid layouts (default and personal), per-project settings, translations.
create table pg_objects (
  peregrineobjectsobjecttype text not null default '', peregrineobjectsnumber text not null default '', exportnumber text, description text not null default '', status text not null default '',
  requestdate timestamp, coordinationteam text not null default '', coordinationworkentity text not null default '', coordinationworkentitydescription text not null default '',
  coordinatorname text not null default '', relationtype text not null default '', priority text not null default '', strategicfileid text not null default '', tacticalfileid text not null default '', tacticalactivitycode text not null default '',
  domain text not null default '', system text not null default '', subsystem text not null default '', estimatedworkload numeric not null default 0, approvedworkload numeric not null default 0, actualworkload numeric not null default 0,
  steeringcommitteedescription text not null default '', decidedon timestamp, executionteam text not null default '', exectutionworkentity text not null default '',
  executionworkentitydescription text not null default '', executionusername text not null default '', implementationdate timestamp, parentnumber text not null default '',
  timestamplastupdate timestamp, timestampclose timestamp, releaseidsubscription text not null default '', uoc text not null default '', requiredbydate timestamp,
  executionpersonnelnumber text not null default '', executionuserid text not null default '', completioncode text not null default '', created timestamp not null default now(),
  modified timestamp, isvalid boolean not null default true,
  primary key (peregrineobjectsobjecttype, peregrineobjectsnumber));
create table pg_objects_in_project (projectid uuid, peregrineid text, objecttype text, projecttaskuniqueid int not null,
  imported boolean not null default true, hidden boolean not null default false, username text,
  primary key (projectid, peregrineid, objecttype));
create table pg_projects_last_update (projectid uuid primary key, lastupdate timestamp not null);
create table pg_filter_list (filterlistid serial primary key, filtertype int not null, filtername text not null,
  filterexpressionsql text, filterexpressiongrid text, useridcreator text, useridmodifier text, lastusagedate timestamp);
create table pg_filters_in_project (projectid uuid, filterlistid int references pg_filter_list on delete cascade,
  primary key (projectid, filterlistid));
create table pg_filter_fields (filterfield text, lcid int, tablename text not null, datatype text not null,
  primary key (filterfield, lcid));
create table pg_filter_operators (operatorset text, lcid int, operator text, operatorvalue text not null,
  surroundwithjokers boolean not null default false, sortorder int not null default 0, primary key (operatorset, lcid, operator));
create table pg_grid_layout (gridname text, columnname text, lcid int, columnlabel text not null, columnwidth int not null,
  columnvisible boolean not null default true, columnorder int not null, primary key (gridname, columnname, lcid));
create table pg_personal_grid_layout (projectid uuid, username text, columnname text, columnwidth int, columnorder int,
  primary key (projectid, username, columnname));
create table pg_project_settings (projectid uuid primary key, projectname text, deffilterid numeric, milestonesonly boolean,
  insertposition int, importusers int, createdependencies boolean, updateusers int, missing boolean);
create table pg_multi_language (code text, lcid int, translation text not null, primary key (code, lcid));
create table pg_general_parameters (parametername text primary key, value text);

insert into pg_objects (peregrineobjectsobjecttype, peregrineobjectsnumber, description, status, requestdate, coordinationteam,
  priority, strategicfileid, tacticalfileid, tacticalactivitycode, domain, system, subsystem, estimatedworkload, approvedworkload,
  actualworkload, executionteam, executionusername, parentnumber, releaseidsubscription, uoc, completioncode, isvalid) values
  ('RFC', 'RFC0001', 'New invoice layout', 'Open', '2024-02-01', 'NORV.IT.DEV', '2', 'S100', 'T200', 'A01', 'Finance', 'ERP', 'Invoicing', 40, 40, 12, 'NORV.IT.DEV', 'Jan Novak (1001)', '', 'R24', 'R24', '0', true),
  ('RFC', 'RFC0002', 'Payroll export fix', 'Closed', '2023-11-15', 'NORV.IT.OPS', '1', 'S100', 'T300', 'A01', 'HR', 'Payroll', 'Export', 8, 8, 8, 'NORV.IT.OPS', 'Eva Kral (1002)', '', 'R23', 'R23', '1', true),
  ('INC', 'INC0100', 'Portal login slow', 'Open', '2024-03-10', 'NORV.IT.OPS', '3', 'S200', 'T100', 'A01', 'Web', 'Portal', 'Login', 4, 0, 1, 'NORV.IT.OPS', 'Eva Kral (1002)', '', 'R24', 'R24', '0', true),
  ('RFC', 'RFC0003', 'Withdrawn request', 'Cancelled', '2023-01-01', 'NORV.IT.DEV', '3', 'S100', 'T200', 'A02', 'Finance', 'ERP', 'Ledger', 0, 0, 0, 'NORV.IT.DEV', '', '', 'R23', 'R23', '2', false);
insert into pg_filter_fields values
  ('Object type', 1033, 'PeregrineObjectsObjectType', 'System.String'), ('Number', 1033, 'PeregrineObjectsNumber', 'System.String'),
  ('Description', 1033, 'Description', 'System.String'), ('Status', 1033, 'Status', 'System.String'),
  ('Request date', 1033, 'RequestDate', 'System.DateTime'), ('Estimated workload', 1033, 'EstimatedWorkLoad', 'System.Decimal'),
  ('Objecttype', 1043, 'PeregrineObjectsObjectType', 'System.String'), ('Nummer', 1043, 'PeregrineObjectsNumber', 'System.String'),
  ('Omschrijving', 1043, 'Description', 'System.String'), ('Status', 1043, 'Status', 'System.String'),
  ('Aanvraagdatum', 1043, 'RequestDate', 'System.DateTime'), ('Geschatte werklast', 1043, 'EstimatedWorkLoad', 'System.Decimal');
insert into pg_filter_operators values
  ('ANDOR', 1033, 'AND', 'and', false, 1), ('ANDOR', 1033, 'OR', 'or', false, 2),
  ('ANDOR', 1043, 'AND', 'en', false, 1), ('ANDOR', 1043, 'OR', 'of', false, 2),
  ('System.String', 1033, '=', 'equals', false, 1), ('System.String', 1033, 'LIKE', 'contains', true, 2),
  ('System.String', 1033, 'NOT LIKE', 'does not contain', true, 3), ('System.String', 1033, '<>', 'differs from', false, 4),
  ('System.String', 1043, '=', 'is gelijk aan', false, 1), ('System.String', 1043, 'LIKE', 'bevat', true, 2),
  ('System.String', 1043, 'NOT LIKE', 'bevat niet', true, 3), ('System.String', 1043, '<>', 'verschilt van', false, 4),
  ('System.Decimal', 1033, '=', '=', false, 1), ('System.Decimal', 1033, '>', '>', false, 2), ('System.Decimal', 1033, '<', '<', false, 3),
  ('System.DateTime', 1033, '=', '=', false, 1), ('System.DateTime', 1033, '>', 'after', false, 2), ('System.DateTime', 1033, '<', 'before', false, 3);
insert into pg_grid_layout values
  ('Objects', 'PeregrineObjectsObjectType', 1033, 'Type', 60, true, 1), ('Objects', 'PeregrineObjectsNumber', 1033, 'Number', 90, true, 2),
  ('Objects', 'Description', 1033, 'Description', 250, true, 3), ('Objects', 'Status', 1033, 'Status', 70, true, 4),
  ('Objects', 'EstimatedWorkLoad', 1033, 'Estimate', 60, true, 5),
  ('Objects', 'PeregrineObjectsObjectType', 1043, 'Type', 60, true, 1), ('Objects', 'PeregrineObjectsNumber', 1043, 'Nummer', 90, true, 2),
  ('Objects', 'Description', 1043, 'Omschrijving', 250, true, 3), ('Objects', 'Status', 1043, 'Status', 70, true, 4),
  ('Objects', 'EstimatedWorkLoad', 1043, 'Raming', 60, true, 5);
insert into pg_multi_language values
  ('FormPeregrine', 1033, 'Service Center objects'), ('FormPeregrine', 1043, 'Service Center objecten'),
  ('btnImport', 1033, 'Import'), ('btnImport', 1043, 'Importeren'), ('btnHide', 1033, 'Hide'), ('btnHide', 1043, 'Verbergen');
insert into pg_general_parameters values ('EXPORTGRACEPERIOD', '30'), ('PEREGRINEEXPORTNULL', '1'), ('SCWORKRECALCFACTOR', '444'),
  ('ShowOnTimeSheet', 'Yes'), ('TOP', '2000');

-- SP FilterList insert: a new filter, linked to the project; returns its id.
create function pg_filter_insert(p_project uuid, p_type int, p_name text, p_sql text, p_grid text, p_creator text,
  p_modifier text, p_last_usage timestamp) returns int language plpgsql as $$
declare id int;
begin
  insert into pg_filter_list (filtertype, filtername, filterexpressionsql, filterexpressiongrid, useridcreator, useridmodifier, lastusagedate)
  values (p_type, p_name, p_sql, p_grid, p_creator, p_modifier, p_last_usage) returning filterlistid into id;
  insert into pg_filters_in_project values (p_project, id);
  return id;
end $$;

-- SP FiltersInProject delete: unlinks the filter from the project; a filter no project uses any more goes.
create function pg_filter_delete(p_project uuid, p_filter int) returns int language plpgsql as $$
declare n int;
begin
  delete from pg_filters_in_project where projectid = p_project and filterlistid = p_filter;
  get diagnostics n = row_count;
  delete from pg_filter_list f where f.filterlistid = p_filter and not exists (select 1 from pg_filters_in_project p where p.filterlistid = p_filter);
  return n;
end $$;

-- SP ObjectsInProject insert: links an object to a task of the project, or updates the link.
create function pg_object_in_project_insert(p_project uuid, p_id text, p_type text, p_task int, p_imported boolean,
  p_hidden boolean, p_user text) returns int language sql as $$
  insert into pg_objects_in_project values (p_project, p_id, p_type, p_task, p_imported, p_hidden, p_user)
  on conflict (projectid, peregrineid, objecttype) do update set projecttaskuniqueid = excluded.projecttaskuniqueid,
    imported = excluded.imported, hidden = excluded.hidden, username = excluded.username;
  select 1 $$;

-- Last refresh of a project's objects: records now and returns it.
create function pg_projects_last_update_insert(p_project uuid) returns timestamp language sql as $$
  insert into pg_projects_last_update values (p_project, localtimestamp(0))
  on conflict (projectid) do update set lastupdate = excluded.lastupdate returning lastupdate $$;
