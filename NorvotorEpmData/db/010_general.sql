-- EPM custom database (replacement of the SQL Server database, see README): General area.
-- Column names are those of the typed DataTables (lower case); the TableAdapters fill them by name.
create table module (moduleid int primary key, modulename text not null unique);
create table parameter (parameterid int primary key, parametername text not null, valuetype int not null);
create table configuration (
  moduleid int not null references module, parameterid int not null references parameter,
  description text, valuedate timestamp, valuedecimal numeric, valueflag boolean, valuestring text, valueblob bytea,
  primary key (moduleid, parameterid));
create table error_message (errorcode int, lcid int, message text not null, primary key (errorcode, lcid));
create table epm_user (username text primary key, password_md5 text not null);
create table pwa_validation_message (messagename text, lcid int, assignment text, message text not null,
  primary key (messagename, lcid, assignment));

insert into module values (1, 'BTAW'), (2, 'MSProjectSettings'), (3, 'Peregrine'), (4, 'TimeSheet'), (5, 'PSI');
insert into parameter values
  (14, 'BTAW cut off date', 4), (16, 'Managed periods limit date', 4),
  (100, 'BCe_1 Does not exist', 2), (101, 'BCe_2 Archived', 2), (102, 'BCe_3 Actuals before start date', 2),
  (103, 'BCe_4 Actuals after end date', 2), (104, 'BCe_5 Closed', 2), (105, 'BCe_6 Not allowed', 2),
  (106, 'BCe_7 Not allowed to delete', 2), (107, 'OBSe_2 Archived', 2), (108, 'OBSe_6 Not allowed', 2),
  (200, 'Default Date Format', 1), (201, 'Currency Symbol', 1);
insert into configuration (moduleid, parameterid, description, valuedate, valuedecimal, valuestring) values
  (1, 14, 'No BTAW changes on actuals before', '2020-01-06', null, null),
  (1, 16, 'Periods before are managed', '2019-12-30', null, null),
  (1, 100, 'Blocking', null, 3, null), (1, 101, 'Blocking', null, 3, null), (1, 102, 'Warning', null, 2, null),
  (1, 103, 'Warning', null, 2, null), (1, 104, 'Blocking', null, 3, null), (1, 105, 'Blocking', null, 3, null),
  (1, 106, 'Blocking', null, 3, null), (1, 107, 'Blocking', null, 3, null), (1, 108, 'Warning', null, 2, null),
  (2, 200, 'MS Project date format', null, null, '20'), (2, 201, 'Euro', null, null, 'EUR');
insert into error_message values
  (1, 1033, 'The budget code does not exist.'), (1, 1043, 'De budgetcode bestaat niet.'),
  (2, 1033, 'The record was changed by another user.'), (2, 1043, 'Het record werd door een andere gebruiker gewijzigd.');
insert into epm_user values ('epmadmin', md5('epmadmin'));
insert into pwa_validation_message values
  ('MaxHoursPerDayExceeded', 1033, 'TS', 'Week {0}: {1} hours above the maximum per day.'),
  ('MaxHoursPerDayExceeded', 1043, 'TS', 'Week {0}: {1} uren boven het maximum per dag.'),
  ('MaxHoursPerDayExceeded', 1033, 'AC', 'Week {0}: {1} actual hours above the maximum per day.'),
  ('E_BUDGET_CODE_MISSING', 1033, 'TS', 'Task {0} has no budget code.');

-- User validation: 1 when the user exists with that password.
create function validate_user(p_user text, p_password text) returns table (valid int) language sql as $$
  select count(*)::int from epm_user where lower(username) = lower(p_user) and password_md5 = md5(p_password) $$;

-- ID2 users (identity management export): user id, name, personnel number.
create table id2_users (userid text primary key, name text not null, personnelnumber text);
insert into id2_users values ('jnovak', 'Jan Novak', '1001'), ('ekral', 'Eva Kral', '1002'), ('pdvorak', 'Petra Dvorak', '1003');
