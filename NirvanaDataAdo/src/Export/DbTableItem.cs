/*
 * Catalog item for a table reached through a DbConnection: reading runs "Select * from" plus the
 * item name, and writing hands "Insert into" plus the name to a DbCommandWriter, whose Open adds
 * the column and value lists.
 */
namespace Nirvana.Data.Ado.Export
{
    #region Using Directives

    using System;
    using System.Data;
    using System.Data.Common;

    using Nirvana.Core.Export;

    using Nirvana.Common.Export;

	#endregion

    /// <summary>
    /// CatalogItem for a DbTable
    /// </summary>
    [CLSCompliant(false)]
    public class DbTableItem<TDbConnection> : CatalogItemBase<TDbConnection, DbCommand>
        where TDbConnection : DbConnection
    {
        public DbTableItem(string tableName)
            : base(tableName)
        {
        }

        public override ICatalogItemReader GetDataReader(TDbConnection connection)
        {
            var command = connection.CreateCommand();
            command.CommandType = CommandType.Text;
            // The item name is used as given; AccessTable overrides this method to add bracket
            // quoting.
            command.CommandText = "Select * from " + this.ItemName;
            return new DbCommandReader(command);
        }

        public override ICatalogItemWriter<DbCommand> GetDataWriter(TDbConnection connection)
        {
            var command = connection.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = "Insert into " + this.ItemName;
            return new DbCommandWriter(command);
        }
    }
}
