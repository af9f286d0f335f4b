// TableAdapters of the General area: module configuration and parameters, error messages, user validation.
namespace Norvotor.Epm.Data.General.GeneralTableAdapters
{
    using System;
    using System.Data;
    using Norvotor.Epm.Entities.General;

    public partial class ConfigurationTableAdapter : TableAdapterBase
    {
        /// <summary>
        /// Shared select that callers complete with a join and/or where clause; the trailing space
        /// keeps the appended text apart.
        /// </summary>
        private const string Select = "select c.moduleid, c.parameterid, p.parametername, p.valuetype, c.description, c.valuedate, c.valuedecimal, c.valueflag, c.valuestring from configuration c join parameter p on p.parameterid = c.parameterid ";

        public ConfigurationTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual ConfigurationDataTable GetConfigurationByModuleName(string moduleName)
        {
            return Fill(new ConfigurationDataTable(), Select + "join module m on m.moduleid = c.moduleid where m.modulename = @p0 order by c.parameterid", moduleName);
        }

        public virtual ConfigurationDataTable GetConfigurationByModuleIDAndParameterID(decimal moduleID, decimal parameterID)
        {
            // Decimal IDs are cast to int before binding, which drops any fraction: 3.7 becomes 3.
            return Fill(new ConfigurationDataTable(), Select + "where c.moduleid = @p0 and c.parameterid = @p1", (int)moduleID, (int)parameterID);
        }

        public virtual int InsertConfiguration(decimal moduleID, decimal parameterID, string description, DateTime? valueDate,
            decimal? valueDecimal, bool? valueFlag, string valueString, byte[] valueBlob)
        {
            // Positional insert, so the values must follow the table's column order; the casts
            // give the parameters a type even when a value is null.
            return Execute("insert into configuration values (@p0, @p1, @p2, @p3::timestamp, @p4::numeric, @p5::boolean, @p6, @p7::bytea)",
                (int)moduleID, (int)parameterID, description, valueDate, valueDecimal, valueFlag, valueString, valueBlob);
        }

        public virtual int DeleteConfiguration(decimal moduleID, decimal parameterID)
        {
            return Execute("delete from configuration where moduleid = @p0 and parameterid = @p1", (int)moduleID, (int)parameterID);
        }

        public virtual int Update(ConfigurationDataTable dataTable)
        {
            int count = 0;
            // Rows are copied to an array first, because accepting a deleted row removes it from
            // Rows, and that would break an enumeration of the live collection.
            DataRow[] rows = new DataRow[dataTable.Rows.Count];
            dataTable.Rows.CopyTo(rows, 0);
            // Unchanged rows add 0. The first failing row throws, and rows handled before it are
            // already written and accepted.
            foreach (ConfigurationRow row in rows) count += Update(row);
            return count;
        }

        /// <summary>Writes the values of a changed or added row, deletes a deleted one.</summary>
        public virtual int Update(ConfigurationRow row)
        {
            int count;
            switch (row.RowState)
            {
                case DataRowState.Added:
                    // Field returns null for columns the table lacks. The blob is always inserted
                    // as null.
                    count = InsertConfiguration(row.ModuleID, row.ParameterID, Field<string>(row, "Description"), Field<DateTime?>(row, "ValueDate"),
                        Field<decimal?>(row, "ValueDecimal"), Field<bool?>(row, "ValueFlag"), Field<string>(row, "ValueString"), null);
                    break;
                case DataRowState.Modified:
                    // The where clause uses the row's current ModuleID and ParameterID.
                    count = Execute("update configuration set description = @p2, valuedate = @p3::timestamp, valuedecimal = @p4::numeric, valueflag = @p5::boolean, valuestring = @p6 where moduleid = @p0 and parameterid = @p1",
                        row.ModuleID, row.ParameterID, Field<string>(row, "Description"), Field<DateTime?>(row, "ValueDate"),
                        Field<decimal?>(row, "ValueDecimal"), Field<bool?>(row, "ValueFlag"), Field<string>(row, "ValueString"));
                    break;
                case DataRowState.Deleted:
                    // The values of a deleted row can only be read through its Original version.
                    count = DeleteConfiguration((int)row["ModuleID", DataRowVersion.Original], (int)row["ParameterID", DataRowVersion.Original]);
                    break;
                default:
                    // Unchanged or detached rows are not written and keep their state.
                    return 0;
            }
            // No affected row means the key was not found in the database. The exception comes
            // before AcceptChanges, so the row keeps its pending state.
            if (count == 0) throw new DBConcurrencyException("Concurrency violation: the configuration row was changed or deleted.");
            // Added and modified rows become Unchanged; a deleted row is removed from its table.
            row.AcceptChanges();
            return count;
        }

        private static T Field<T>(DataRow row, string column)
        {
            // Gives default(T) (null for nullable and reference types) when the table has no such
            // column, so tables with fewer columns can still be written.
            return row.Table.Columns.Contains(column) ? row.Field<T>(column) : default(T);
        }
    }

    public partial class ConfigurationListTableAdapter : TableAdapterBase
    {
        private const string Select = "select c.moduleid, m.modulename, c.parameterid, p.parametername, c.description, p.valuetype, c.valuedate, c.valuedecimal, c.valueflag, c.valuestring from configuration c join module m on m.moduleid = c.moduleid join parameter p on p.parameterid = c.parameterid ";

        public ConfigurationListTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual ConfigurationListDataTable GetData()
        {
            return Fill(new ConfigurationListDataTable(), Select + "order by m.modulename, c.parameterid");
        }

        /// <summary>The configuration of a module and/or parameter; -1 (or 0) stands for any.</summary>
        public virtual ConfigurationListDataTable GetConfigurationBySearchCriteria(decimal moduleID, decimal parameterID)
        {
            // A value of 0 or less makes its condition true. For example, (-1, 4) returns
            // parameter 4 of every module, ordered by module name.
            return Fill(new ConfigurationListDataTable(), Select + "where (@p0 <= 0 or c.moduleid = @p0) and (@p1 <= 0 or c.parameterid = @p1) order by m.modulename, c.parameterid",
                (int)moduleID, (int)parameterID);
        }
    }

    public partial class ParametersTableAdapter : TableAdapterBase
    {
        public ParametersTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual ParametersDataTable GetParameters()
        {
            return Fill(new ParametersDataTable(), "select parameterid, parametername, valuetype from parameter order by parameterid");
        }

        public virtual ParametersDataTable GetParameterByParameterID(decimal parameterID)
        {
            return Fill(new ParametersDataTable(), "select parameterid, parametername, valuetype from parameter where parameterid = @p0", (int)parameterID);
        }

        public virtual int InsertParameter(decimal parameterID, string parameterName, int valueType)
        {
            // Positional insert in column order: parameterid, parametername, valuetype.
            return Execute("insert into parameter values (@p0, @p1, @p2)", (int)parameterID, parameterName, valueType);
        }

        public virtual int DeleteParameter(decimal parameterID)
        {
            return Execute("delete from parameter where parameterid = @p0", (int)parameterID);
        }
    }

    public partial class ModulesTableAdapter : TableAdapterBase
    {
        public ModulesTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual ModulesDataTable GetModules()
        {
            return Fill(new ModulesDataTable(), "select moduleid, modulename from module order by modulename");
        }
    }

    public partial class ErrorMessageTableAdapter : TableAdapterBase
    {
        public ErrorMessageTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        /// <summary>Fills the message of an error code in a language; returns the number of rows.</summary>
        public virtual int GetErrorMessageByErrorCodeAndLCID(ErrorMessageDataTable dataTable, int errorCode, int lcid)
        {
            // Fill returns the table passed in; its row count is the result.
            return Fill(dataTable, "select errorcode, lcid, message from error_message where errorcode = @p0 and lcid = @p1", errorCode, lcid).Count;
        }
    }

    public partial class UserTableAdapter : TableAdapterBase
    {
        public UserTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        /// <summary>One row whose first column is 1 when the user name and password match.</summary>
        public virtual UserDataTable ValidateUser(string userName, string password)
        {
            // Null user names or passwords are passed as empty strings, so the function never gets
            // a null argument.
            return Fill(new UserDataTable(), "select valid from validate_user(@p0, @p1)", userName ?? string.Empty, password ?? string.Empty);
        }
    }
}
