-- EPM custom database: the job log (requests with their status counts, details, parameters) and the clean-up's archive folders.
create sequence log_request_seq;
create sequence log_detail_seq;
create table log_request (requestid numeric primary key default nextval('log_request_seq'), moduleid int not null, instance text,
  startdate timestamp not null, enddate timestamp, statuscode int, statusmessage text,
  informationals int not null default 0, warnings int not null default 0, errors int not null default 0, criticals int not null default 0);
create table log_detail (logid numeric primary key default nextval('log_detail_seq'), requestid numeric not null references log_request,
  timestamp timestamp not null, logginglevel int not null, message text);
create table log_parameter (requestid numeric not null references log_request, name text not null, value text, primary key (requestid, name));

insert into parameter values (2100, 'ArchivePath', 1);
