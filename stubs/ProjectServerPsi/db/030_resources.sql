-- Stand-in for Project Server's reporting rows of resource custom field values (the employee id a resource carries) and of
-- security-group members, read by the resource imports and the delete-timesheet check.
create table msp_resource_custom_field_values (res_uid uuid references msp_resources, md_prop_uid uuid references msp_custom_fields,
  text_value text, code_value uuid, primary key (res_uid, md_prop_uid));
create table msp_security_group_members (res_uid uuid references msp_resources, wsec_grp_name text not null, primary key (res_uid, wsec_grp_name));
insert into msp_security_group_members values ('a0000000-0000-0000-0000-000000000003', 'Delete Timesheets');
