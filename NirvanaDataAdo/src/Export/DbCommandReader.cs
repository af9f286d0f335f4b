/*
 * Wraps a command's data reader; the command executes when the wrapper is constructed.
 */
namespace Nirvana.Data.Ado.Export
{
    using System.Data.Common;

    using Nirvana.Common.Export;

    internal class DbCommandReader : DataReaderWrapper
    {
        public DbCommandReader(DbCommand dbCommand) : base(dbCommand.ExecuteReader()) 
        {
        }        
    }
}
