/*
 * Describes one Access table for the export code, reading it with a bracket-quoted SELECT and
 * writing through the base insert writer with bracket escapes for field names.
 */
namespace Nirvana.Data.Ado.Export
{
    #region Using Directives

    using System;
    using System.Data;
    using System.Data.Common;
    using System.Data.OleDb;
    using Nirvana.Core.Export;
    using Nirvana.Core.Common;

    #endregion

    /// <summary>
    /// CatalogItem for an Access table
    /// </summary>
    public class AccessTable : DbTableItem<OleDbConnection>
    {
        public AccessTable(string tableName) : base(tableName)
        {
            using (Tracing.NewTraceInputs(tableName))
            {}
        }

        public override ICatalogItemReader GetDataReader(OleDbConnection connection)
        {
            var command = connection.CreateCommand();
            command.CommandType = CommandType.Text;
            // The name is wrapped in brackets with each "]" doubled, so "Sales]2" becomes
            // "[Sales]]2]"; a null name gives "[]".
            command.CommandText = "Select * from [" + (this.ItemName ?? string.Empty).Replace("]", "]]") + "]";

            return new DbCommandReader(command);
        }

        public override ICatalogItemWriter<DbCommand> GetDataWriter(OleDbConnection connection)
        {
            using (Tracing.NewTraceInputs(connection))
            {
                var dataWriter = base.GetDataWriter(connection);
                // Sets the escape strings of the writer built by the base class to square
                // brackets.
                dataWriter.FieldEscapeBegin = "[";
                dataWriter.FieldEscapeEnd = "]";
                return dataWriter;
            }
        }
    }
}
