-- EPM custom database: WBS export for SAP, the planned work per budget code (tactical file . time registration code), OBS and month.
create table wbs_planned_work (budgetcodename text, obsname text, period_year int, period_month int, hours numeric not null,
  primary key (budgetcodename, obsname, period_year, period_month));
create view wbs_for_upload as
  select split_part(budgetcodename, '.', 1) || '.' || split_part(budgetcodename, '.', 2) as budgetcode_l2,
    split_part(budgetcodename, '.', 3) as budgetcode_l3, obsname as obs_full, period_year, period_month, hours as monthly_work_in_hours
  from wbs_planned_work;
insert into wbs_planned_work values ('S100.T200.A01', 'NORV.IT.DEV', 2021, 1, 120), ('S100.T200.A01', 'NORV.IT.DEV', 2021, 2, 80),
  ('S100.T200.A01', 'NORV.IT.DEV', 2022, 1, 40), ('S100.T200.A02', 'NORV.IT.OPS', 2021, 3, 16), ('S100.T300.A01', 'NORV.IT.OPS', 2021, 1, 8);
