/*
 * Base for catalogs backed by an ADO.NET DbConnection, held as Catalog, whose open, close and
 * existence checks look at the connection state first. Open and Close do nothing when the
 * connection is already in the target state, and the connection is disposed with the catalog.
 */
using System;
using System.Data;
using System.Data.Common;
using Nirvana.Common.Export;
using Nirvana.Core.Export;

namespace Nirvana.Data.Ado.Export
{
	public abstract class DbCatalog<TDbConnection> : CatalogBase<TDbConnection, DbTableItem<TDbConnection>, DbCommand>
		where TDbConnection : DbConnection
	{
		#region .Ctor

		protected DbCatalog(TDbConnection connection) : base(connection)
		{
		}
		#endregion

		public override void Open()
		{
			if (Catalog.State == ConnectionState.Closed)
			{
				Catalog.Open();
			}
		}

		public override void Close()
		{
			if (Catalog.State != ConnectionState.Closed)
			{
				Catalog.Close();
			}
		}

		public override bool Exists()
		{
			// An already open connection counts as existing without a probe. A closed one is
			// opened and closed again, and any exception during that probe means false.
			bool result = true;
			try
			{
				if (Catalog.State == ConnectionState.Closed)
				{
					Open();
					Close();
				}
			}
			catch (Exception)
			{
				result = false;
			}
			return result;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The catalog disposes the connection it was constructed with.
				Catalog.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
