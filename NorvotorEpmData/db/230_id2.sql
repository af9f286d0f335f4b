-- EPM custom database: the ID2 users/roles import (fixed-width flat files, their layouts, the ID2 key of each instance,
-- ID2 profiles mapped to EPM profiles, which are Project Server security groups) and AD domain reorganisations.
alter table id2_users add column domain text, add column languagecode text, add column created timestamp;
create table id2_roles (userid text not null, roleid numeric not null, enddate timestamp, created timestamp, primary key (userid, roleid));
create table id2_flat_file_layout (flatfiletype int not null, fieldname text not null, startposition int not null, fieldlength int not null,
  primary key (flatfiletype, fieldname));
create table ref_addomain_reorg (personnelnumber text primary key, addomain text not null);
create table map_id2key_epm_instance (pwaurl text primary key, id2key text not null);
create table ref_epm_profiles (epmprofileid numeric primary key, epmprofilename text not null, securitygroupname text);
create table map_id2profiles_epmprofiles (id2profileid text not null, epmprofileid numeric not null references ref_epm_profiles,
  primary key (id2profileid, epmprofileid));

-- Layouts (EID2FlatFile: 1 users, 2 roles); every file starts with a header line.
insert into id2_flat_file_layout values
  (1, 'ID2Users_PersonnelNumber', 0, 8), (1, 'ID2Users_UserID', 8, 12), (1, 'ID2Users_LastName', 20, 20),
  (1, 'ID2Users_FirstName', 40, 15), (1, 'ID2Users_LanguageCode', 55, 2), (1, 'ID2Users_Domain', 57, 10),
  (2, 'ID2Auth_UserID', 0, 12), (2, 'ID2Auth_Application', 12, 6), (2, 'ID2Auth_Pillar', 18, 4), (2, 'ID2Auth_Key', 22, 6),
  (2, 'ID2Auth_RoleID', 28, 10), (2, 'ID2Auth_EndDate', 38, 8);
insert into ref_epm_profiles values (1, 'Team member', 'Team Members'), (2, 'Project manager', 'Project Managers'),
  (3, 'Resource manager', 'Resource Managers'), (4, 'Administrator', 'Administrators');
insert into map_id2profiles_epmprofiles values ('EPM_TM', 1), ('EPM_PM', 1), ('EPM_PM', 2), ('EPM_RM', 3), ('EPM_ADM', 4);
