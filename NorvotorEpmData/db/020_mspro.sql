-- MS Project add-in: the NORVOTOR ribbon (tabs, groups, buttons per language) and admin broadcast messages.
create table ribbon_tab (ribbonid text, lcid int, label text not null, insertbefore text, sortorder int not null default 0,
  primary key (ribbonid, lcid));
create table ribbon_group (ribbonid text, groupid text, lcid int, label text not null, sortorder int not null default 0,
  primary key (ribbonid, groupid, lcid));
create table ribbon_button (ribbonid text, groupid text, buttonid text, lcid int, label text, screentip text,
  controlsize text not null default 'large', action text, image text, sortorder int not null default 0,
  primary key (ribbonid, groupid, buttonid, lcid));
create table admin_messages (msgid numeric, lcid int, title text not null, message text not null,
  startdate timestamp not null, enddate timestamp not null, interval numeric not null default 60, primary key (msgid, lcid));

insert into ribbon_tab values ('NORVOTOR', 1033, 'NORVOTOR', null, 1), ('NORVOTOR', 1043, 'NORVOTOR', null, 1);
insert into ribbon_group values
  ('NORVOTOR', 'grpTools', 1033, 'Tools', 1), ('NORVOTOR', 'grpTools', 1043, 'Hulpmiddelen', 1),
  ('NORVOTOR', 'grpHelp', 1033, 'Help', 2), ('NORVOTOR', 'grpHelp', 1043, 'Help', 2);
insert into ribbon_button values
  ('NORVOTOR', 'grpTools', 'btnServiceCenter', 1033, 'Service Center', 'Import Service Center objects', 'large', 'ServiceCenter', null, 1),
  ('NORVOTOR', 'grpTools', 'btnBudgetSearch', 1033, 'Budget codes', 'Search a budget code', 'large', 'BudgetSearch', null, 2),
  ('NORVOTOR', 'grpHelp', 'btnAbout', 1033, 'About', 'About Norvotor EPM', 'large', 'AboutEpm', null, 1),
  ('NORVOTOR', 'grpTools', 'btnServiceCenter', 1043, 'Service Center', 'Service Center objecten importeren', 'large', 'ServiceCenter', null, 1),
  ('NORVOTOR', 'grpTools', 'btnBudgetSearch', 1043, 'Budgetcodes', 'Een budgetcode zoeken', 'large', 'BudgetSearch', null, 2),
  ('NORVOTOR', 'grpHelp', 'btnAbout', 1043, 'Over', 'Over Norvotor EPM', 'large', 'AboutEpm', null, 1);
insert into admin_messages values
  (1, 1033, 'Maintenance', 'Project Server is down for maintenance on Saturday.', '2000-01-01', '2099-12-31', 60),
  (1, 1043, 'Onderhoud', 'Project Server is zaterdag onbeschikbaar wegens onderhoud.', '2000-01-01', '2099-12-31', 60),
  (2, 1033, 'Old news', 'This message has expired.', '2000-01-01', '2000-01-31', 60);
