/*
 * Oracle table item that only passes its name to DbTableItem.
 */
using System.Data.OracleClient;
using Nirvana.Data.Ado.Export;

namespace Nirvana.Data.Oracle.Export
{

public class OracleTable : DbTableItem<OracleConnection>
{
	public OracleTable(string tableName) : base(tableName)
	{
	}
}

}
