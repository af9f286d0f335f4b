-- EPM custom database: the Peregrine objects imported as tasks whose approved hours the Service Center export sends.
insert into pg_objects_in_project (projectid, peregrineid, objecttype, projecttaskuniqueid) values
  ('b0000000-0000-0000-0000-000000000001', 'RFC0001', 'RFC', 5), ('b0000000-0000-0000-0000-000000000002', 'INC0100', 'INC', 3);
