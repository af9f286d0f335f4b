-- Stand-in for Project Server's reporting rows of task custom field values (the budget code and OBS a task carries), read
-- by the imports' "in use in Project Server" queries.
create table msp_task_custom_field_values (proj_uid uuid, task_uid uuid, md_prop_uid uuid references msp_custom_fields,
  text_value text, code_value uuid, primary key (task_uid, md_prop_uid));
