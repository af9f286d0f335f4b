-- Stand-in for Project Server's reporting rows of the resource custom fields and lookup values that the in-memory PSI
-- (stubs/ProjectServerPsi, ProjectServerStore) is configured with: same ids (md5 of the name, as ProjectServerStore.Uid).
insert into msp_custom_fields (md_prop_uid, md_prop_id, md_prop_name, md_lookup_table_uid)
select md5('field:' || f.name)::uuid, 190000000 + f.n, f.name, case when f.lut is null then null else md5('lookup:' || f.lut)::uuid end
from (values (1, 'Last Name', null), (2, 'First Name', null), (3, 'Working Time per week', null), (4, 'Administrative Unit', null),
  (5, 'Entrance Date', null), (6, 'Exit Date', null), (7, 'Current Role', 'LUT_Current_Role'), (8, 'Resource__Type', 'LUT_Resource_Type'),
  (9, 'RBS', 'LUT_RBS'), (10, 'Subject To Time Registration Rules', 'LUT_Yes_No'), (11, 'Start Date Time Registration Period', null),
  (12, 'End Date Time Registration Period', null), (13, 'Employee ID', null), (14, 'Official Employment Percentage', null),
  (15, 'User ID', null), (16, 'OBS-MV', null)) as f(n, name, lut);
insert into msp_lookup_table_values (lt_uid, lt_struct_uid, lt_value_text)
select md5('lookup:' || v.lut)::uuid, md5('lookup:' || v.lut || ':' || v.value)::uuid, v.value
from (values ('LUT_RBS', 'NORVOTOR'), ('LUT_Yes_No', 'Yes'), ('LUT_Yes_No', 'No'), ('LUT_Resource_Type', 'Employee'),
  ('LUT_Resource_Type', 'External')) as v(lut, value);
