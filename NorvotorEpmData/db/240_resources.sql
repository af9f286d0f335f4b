-- EPM custom database: the resources of MIS NORVOTOR with their time-registration periods and OBS assignments, and the
-- reference data of the resource imports (resource types, availability schemas = Project Server base calendars).
create table resources (personnelnumber text primary key, epm_resourceuid uuid, userid text, resourcename_calc text not null,
  initials_calc text, lastname text, firstname text, email text, administrativeunit text, currentrole text, entrancedate timestamp,
  exitdate timestamp, type text, type_calc numeric, workingtimeperweek numeric, calendarid_calc numeric, officialassignmentpercentage numeric,
  tsprofileid_calc numeric, acprofileid_calc numeric, startdatelasttrp timestamp, enddatelasttrp timestamp, subject2tsrules_calc boolean,
  nolongerinterfaced boolean not null default false, manualepmuser boolean not null default false, psisyncmiskbc boolean, psisyncid2 boolean,
  created timestamp, modified timestamp);
create table registration_periods (personnelnumber text not null, sequencenumber int not null, startdatetrp timestamp not null,
  enddatetrp timestamp not null, created timestamp, modified timestamp, primary key (personnelnumber, sequencenumber));
create table resource_assignments (personnelnumber text not null, obsname text not null, startdate timestamp not null, enddate timestamp not null,
  resourceuid uuid, created timestamp, primary key (personnelnumber, obsname, startdate));
create table ref_resource_types (resourcetype_id numeric primary key, miskbc_name text not null unique, epm_name text not null,
  defaulttsprofileid numeric, defaultacprofileid numeric, epm_defaultbasecalendar numeric, defaultworkingtimeperweek numeric);
create table ref_availability_schemas (calendarid numeric primary key, miskbcbasecalendarid numeric, epmcalendarname text, epmcalendarguid uuid);

insert into parameter values (2101, 'POV Date', 4);
insert into ref_availability_schemas values (1, 100, 'Standard', md5('calendar:Standard')::uuid), (2, 80, 'Part time 80%', md5('calendar:Part time 80%')::uuid);
insert into ref_resource_types values (1, 'Default', 'Employee', 1, 1, 1, 40), (2, 'EXT', 'External', 1, 1, 1, 40);
