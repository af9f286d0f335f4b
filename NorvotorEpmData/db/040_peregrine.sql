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
  surroundwithjokers boolean not null default false, sortorder int not null default 0, datatype text not null default 'ALL',
  primary key (operatorset, lcid, datatype, operator));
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
-- Set AND/OR joins the rows of a filter; set LOGIC holds every operator once as data type ALL (the operator column of the
-- filter grid) and again under each data type of the filter fields (the operators a field of that type offers).
insert into pg_filter_operators values
  ('AND/OR', 1033, 'AND', 'and', false, 1), ('AND/OR', 1033, 'OR', 'or', false, 2),
  ('AND/OR', 1043, 'AND', 'en', false, 1), ('AND/OR', 1043, 'OR', 'of', false, 2);
insert into pg_filter_operators (operatorset, lcid, datatype, operator, operatorvalue, surroundwithjokers, sortorder)
  select 'LOGIC', l.lcid, t.datatype, o.operator, case l.lcid when 1043 then o.nl else o.en end, o.operator like '%LIKE', o.sortorder
  from (values (1033), (1043)) l(lcid),
    (values ('=', 'equals', 'is gelijk aan', 1), ('<>', 'differs from', 'verschilt van', 2), ('LIKE', 'contains', 'bevat', 3),
      ('NOT LIKE', 'does not contain', 'bevat niet', 4), ('>', 'greater than', 'groter dan', 5), ('<', 'less than', 'kleiner dan', 6)) o(operator, en, nl, sortorder),
    (values ('ALL', '{=,<>,LIKE,NOT LIKE,>,<}'), ('System.String', '{=,<>,LIKE,NOT LIKE}'), ('System.Decimal', '{=,<>,>,<}'), ('System.DateTime', '{=,<>,>,<}')) t(datatype, operators)
  where o.operator = any(t.operators::text[]);
-- The grids of the Service Center screens: PEREGRINE (FormPeregrine, personal layouts over it), FILTER (FormFilter) and DETAIL
-- (FormUpdateDetails and the refresh's changes); a column's order is its display index in the grid. Dutch: the same with its labels.
insert into pg_grid_layout (gridname, columnname, lcid, columnlabel, columnwidth, columnvisible, columnorder) values
  ('PEREGRINE', 'Select', 1033, 'Select', 45, true, 0), ('PEREGRINE', 'Imported', 1033, 'Imported', 55, true, 1),
  ('PEREGRINE', 'Hidden', 1033, 'Hidden', 50, true, 2), ('PEREGRINE', 'PeregrineObjectsObjectType', 1033, 'Type', 45, true, 3),
  ('PEREGRINE', 'PeregrineObjectsNumber', 1033, 'Number', 75, true, 4), ('PEREGRINE', 'Description', 1033, 'Description', 200, true, 5),
  ('PEREGRINE', 'Status', 1033, 'Status', 65, true, 6), ('PEREGRINE', 'RequestDate', 1033, 'Request date', 80, true, 7),
  ('PEREGRINE', 'CoordinationTeam', 1033, 'Coordination team', 100, false, 8), ('PEREGRINE', 'CoordinationWorkEntity', 1033, 'Coordination work entity', 100, false, 9),
  ('PEREGRINE', 'CoordinationWorkEntityDescription', 1033, 'Coordination work entity description', 150, false, 10),
  ('PEREGRINE', 'RelationType', 1033, 'Relation type', 80, false, 11), ('PEREGRINE', 'Priority', 1033, 'Priority', 55, true, 12),
  ('PEREGRINE', 'ImplementationDate', 1033, 'Implementation date', 90, false, 13), ('PEREGRINE', 'coordinatorName', 1033, 'Coordinator', 100, false, 14),
  ('PEREGRINE', 'TimeStampLastUpdate', 1033, 'Last update', 110, false, 15), ('PEREGRINE', 'StrategicFileID', 1033, 'Strategic file', 70, true, 16),
  ('PEREGRINE', 'TacticalFileID', 1033, 'Tactical file', 70, true, 17), ('PEREGRINE', 'TacticalActivityCode', 1033, 'Activity', 60, true, 18),
  ('PEREGRINE', 'Domain', 1033, 'Domain', 70, false, 19), ('PEREGRINE', 'System', 1033, 'System', 70, false, 20),
  ('PEREGRINE', 'SubSystem', 1033, 'Subsystem', 70, false, 21), ('PEREGRINE', 'EstimatedWorkLoad', 1033, 'Estimated workload', 70, true, 22),
  ('PEREGRINE', 'SteeringCommitteeDescription', 1033, 'Steering committee', 120, false, 23), ('PEREGRINE', 'DecidedOn', 1033, 'Decided on', 80, false, 24),
  ('PEREGRINE', 'ExecutionTeam', 1033, 'Execution team', 100, true, 25), ('PEREGRINE', 'ExectutionWorkEntity', 1033, 'Execution work entity', 100, false, 26),
  ('PEREGRINE', 'ExecutionWorkEntityDescription', 1033, 'Execution work entity description', 150, false, 27),
  ('PEREGRINE', 'ExecutionUserName', 1033, 'Execution users', 120, true, 28), ('PEREGRINE', 'Release', 1033, 'Release', 60, false, 29),
  ('PEREGRINE', 'RequiredByDate', 1033, 'Required by', 80, false, 30), ('PEREGRINE', 'UOC', 1033, 'UOC', 50, false, 31),
  ('PEREGRINE', 'ParentNumber', 1033, 'Parent', 70, false, 32),
  ('FILTER', 'col_andor', 1033, 'And/Or', 60, true, 0), ('FILTER', 'col_open', 1033, '(', 30, true, 1), ('FILTER', 'col_filterfields', 1033, 'Field', 150, true, 2),
  ('FILTER', 'col_operators', 1033, 'Operator', 110, true, 3), ('FILTER', 'col_value', 1033, 'Value', 150, true, 4), ('FILTER', 'col_close', 1033, ')', 30, true, 5),
  ('DETAIL', 'DT_TaskID', 1033, 'Task', 45, true, 0), ('DETAIL', 'DT_ObjType', 1033, 'Type', 45, true, 1), ('DETAIL', 'DT_ObjNr', 1033, 'Number', 75, true, 2),
  ('DETAIL', 'DT_TaskName', 1033, 'Task name', 180, true, 3), ('DETAIL', 'DT_STA', 1033, 'STA', 90, true, 4), ('DETAIL', 'DT_ExecTeam', 1033, 'Execution team', 100, true, 5),
  ('DETAIL', 'DT_Status', 1033, 'Status', 70, true, 6), ('DETAIL', 'DT_RelationType', 1033, 'Relation type', 80, true, 7),
  ('DETAIL', 'DT_EstimWorkload', 1033, 'Estimated workload', 70, true, 8), ('DETAIL', 'DT_Release', 1033, 'Release', 60, true, 9),
  ('DETAIL', 'DT_RequiredByDate', 1033, 'Required by', 80, true, 10), ('DETAIL', 'DT_Priority', 1033, 'Priority', 55, true, 11),
  ('DETAIL', 'DT_ExecUsers', 1033, 'Execution users', 120, true, 12), ('DETAIL', 'DT_SteerCommittee', 1033, 'Steering committee', 120, true, 13),
  ('DETAIL', 'DT_WorkEntity', 1033, 'Work entity', 100, true, 14), ('DETAIL', 'DT_ImplementDate', 1033, 'Implementation date', 90, true, 15);
insert into pg_grid_layout select g.gridname, g.columnname, 1043, coalesce(nl.label, g.columnlabel), g.columnwidth, g.columnvisible, g.columnorder
  from pg_grid_layout g left join (values ('Select', 'Selectie'), ('Imported', 'Geïmporteerd'), ('Hidden', 'Verborgen'), ('PeregrineObjectsNumber', 'Nummer'),
    ('Description', 'Omschrijving'), ('RequestDate', 'Aanvraagdatum'), ('Priority', 'Prioriteit'), ('EstimatedWorkLoad', 'Geschatte werklast'),
    ('ExecutionTeam', 'Uitvoerend team'), ('ExecutionUserName', 'Uitvoerders'), ('col_andor', 'En/Of'), ('col_filterfields', 'Veld'),
    ('col_value', 'Waarde'), ('DT_TaskID', 'Taak'), ('DT_ObjNr', 'Nummer'), ('DT_TaskName', 'Taaknaam'), ('DT_ExecTeam', 'Uitvoerend team'),
    ('DT_EstimWorkload', 'Geschatte werklast'), ('DT_Priority', 'Prioriteit'), ('DT_ExecUsers', 'Uitvoerders')) nl(columnname, label) on nl.columnname = g.columnname
  where g.lcid = 1033;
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
-- The plan "ERP upgrade" starts with one filter, as the add-in's filter screen stores it (its SQL and grid strings).
select pg_filter_insert('b0000000-0000-0000-0000-000000000001', 4, 'Open objects', 'Status = ''Open'' COLLATE Latin1_General_CI_AI_WS ',
  '@*|Status|=|Open|*', 'jnovak', 'jnovak', '2024-03-10');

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

-- Last refresh of a project's objects: records now and returns the previous one (now for a project never refreshed).
create function pg_projects_last_update_insert(p_project uuid) returns timestamp language sql as $$
  with previous as (select lastupdate from pg_projects_last_update where projectid = p_project)
  insert into pg_projects_last_update values (p_project, localtimestamp(0))
  on conflict (projectid) do update set lastupdate = excluded.lastupdate returning coalesce((select lastupdate from previous), lastupdate) $$;
