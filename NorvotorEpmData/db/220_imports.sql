-- EPM custom database: what the MIS NORVOTOR imports keep beside the budget codes and OBS (budget codes, OBS and their
-- reorganisations get their import columns; tactical budgets; tactical file types).
alter table budget_code add column isvalid boolean not null default true, add column created timestamp, add column modified timestamp;
alter table obs add column created timestamp;
alter table obs_reorganisations add column archive boolean not null default false;
alter table file_type_obs add column isvalid boolean not null default true, add column created timestamp, add column modified timestamp;
create table tactical_budgets (budgetcodename text not null, obsname text not null, year int, budget numeric, created timestamp,
  primary key (budgetcodename, obsname));
create table tactical_file_type (tacticalfiletypeid numeric primary key, description text, isvalid boolean not null default true,
  created timestamp, modified timestamp);
