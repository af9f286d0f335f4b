-- Nirvana database, Oracle flavour (Nirvana.Data.Oracle: CodeSet, GlobalizationSet, DataResourceHelper), on PostgreSQL.
-- NUMBER columns are numeric, flags 0/1, keys from sequences. Schema nirvana_oracle (connection string: Search Path=nirvana_oracle).
CREATE SCHEMA nirvana_oracle;
SET search_path = nirvana_oracle;

CREATE TABLE language (language_id numeric(10) PRIMARY KEY, name varchar(50) NOT NULL, iso_name varchar(3) NOT NULL UNIQUE, is_default numeric(1) NOT NULL DEFAULT 0);
CREATE TABLE translatable (translatable_id numeric(10) PRIMARY KEY);
CREATE TABLE translation (
  translation_id numeric(10) PRIMARY KEY, version numeric(10) NOT NULL DEFAULT 0,
  translatable_id numeric(10) NOT NULL REFERENCES translatable, language_id numeric(10) NOT NULL REFERENCES language,
  translation varchar(2000), UNIQUE (translatable_id, language_id));
CREATE TABLE code (
  code_id numeric(10) PRIMARY KEY, type_name varchar(100) NOT NULL UNIQUE, name_tr_id numeric(10) NOT NULL REFERENCES translatable,
  version numeric(10) NOT NULL DEFAULT 0, is_generated numeric(1) NOT NULL DEFAULT 0);
CREATE TABLE code_value (
  value_id numeric(10) PRIMARY KEY, code_id numeric(10) NOT NULL REFERENCES code, value varchar(100) NOT NULL,
  display_tr_id numeric(10) NOT NULL REFERENCES translatable, rank numeric(10) NOT NULL DEFAULT 0, is_default numeric(1) NOT NULL DEFAULT 0,
  start_date date, end_date date, version numeric(10) NOT NULL DEFAULT 0, UNIQUE (code_id, value));
CREATE TABLE resource (
  resource_id numeric(10) PRIMARY KEY, virtual_path varchar(500), class_name varchar(200), resource_key varchar(200) NOT NULL,
  value_tr_id numeric(10) NOT NULL REFERENCES translatable);
CREATE SEQUENCE translatable_seq START 1000;
CREATE SEQUENCE translation_seq START 1000;
CREATE SEQUENCE code_seq START 1000;
CREATE SEQUENCE code_value_seq START 1000;

INSERT INTO language VALUES (1, 'English', 'EN', 1), (2, 'Nederlands', 'NL', 0), (3, 'Français', 'FR', 0);
INSERT INTO translatable VALUES (1), (2), (3), (4), (5);
INSERT INTO translation VALUES
  (1, 0, 1, 1, 'Country'), (2, 0, 1, 2, 'Land'),
  (3, 0, 2, 1, 'Belgium'), (4, 0, 2, 2, 'België'),
  (5, 0, 3, 1, 'The Netherlands'), (6, 0, 3, 2, 'Nederland'),
  (7, 0, 4, 1, 'Welcome'), (8, 0, 4, 2, 'Welkom'),
  (9, 0, 5, 1, 'Save');
INSERT INTO code VALUES (1, 'Country', 1, 0, 0);
INSERT INTO code_value VALUES (1, 1, 'BE', 2, 1, 1, NULL, NULL, 0), (2, 1, 'NL', 3, 2, 0, DATE '2000-01-01', DATE '2009-12-31', 0);
INSERT INTO resource VALUES (1, 'Default.aspx', NULL, 'Title', 4), (2, 'Default.aspx', NULL, 'SaveButton.Text', 5);
