/*
 * Writes records into a database table through one parameterised INSERT command. Open must run
 * first: it extends the command text, which arrives as "Insert into" plus a table name, with a
 * bracketed column list and a VALUES list, and adds one input parameter per field of the source
 * reader. WriteRecord then copies the current record's values into those parameters by position
 * and executes the command once per record. Disposing the writer disposes the command.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Text;
using Nirvana.Core.Export;
using Nirvana.Common.Export;

namespace Nirvana.Data.Ado.Export
{
    /// <summary>
    /// Implementation of ICatalogItemWriter for DbCommands.
    /// </summary>
    public class DbCommandWriter : CatalogItemWriterBase<DbCommand>
    {
        public DbCommandWriter(DbCommand command) : base(command)
        {
        }

        public override void WriteRecord(ICatalogItemReader dataRecord)
        {
            if (dataRecord == null)
            {
                throw new ArgumentNullException("dataRecord");
            }

            for (int i = 0; i < dataRecord.FieldCount; i++)
            {
                // Values are matched to parameters by index, so the reader's field order must
                // match the order seen by Open.
                ContainedType.Parameters[i].Value = dataRecord.GetValue(i);
            }
            ContainedType.ExecuteNonQuery();
        }

        public override void Open(ICatalogItemReader dataRecord)
        {
            var sb = new StringBuilder();
            sb.Append(ContainedType.CommandText + " (");
            for (int i = 0; i < dataRecord.FieldCount; i++)
            {
                if (i > 0)
                {
                    sb.Append(",");
                }
                sb.Append("[" + (dataRecord.GetName(i) ?? string.Empty).Replace("]", "]]") + "]");
            }
            sb.Append(") VALUES (");

            for (int i = 0; i < dataRecord.FieldCount; i++)
            {
                if (i > 0)
                {
                    sb.Append(",");
                }
                // For fields "Id" and "Name", text "Insert into T" becomes "Insert into T
                // ([Id],[Name]) VALUES (:Id,:Name)".
                sb.Append(":" + dataRecord.GetName(i));

                var p = ContainedType.CreateParameter();
                p.ParameterName = dataRecord.GetName(i);
                p.Direction = ParameterDirection.Input;
                // The DbType is parsed from the CLR type name: "Int32" gives Int32 and "DateTime"
                // gives DateTime, while a name that is no DbType member, such as "Byte[]", falls
                // back to String.
                var tc = TypeDescriptor.GetConverter(p.DbType);
                Type dataType = dataRecord.GetFieldType(i);
                if (tc.IsValid(dataType.Name))
                {
                    p.DbType = (DbType)tc.ConvertFrom(dataType.Name);
                }
                else
                {
                    p.DbType = DbType.String;
                }
                ContainedType.Parameters.Add(p);
            }
            sb.Append(")");
            ContainedType.CommandText = sb.ToString();
        }

        public override void Close(ICatalogItemReader reader)
        {}

        public override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.ContainedType.Dispose();
            }
            
            base.Dispose(disposing);
        }
    }
}
