/*
 * Opens a SQL connection with a ReadCommitted transaction, attaches typed table adapters to it
 * through reflection, and later commits or rolls back while closing the connection. The caller
 * keeps the returned transaction and must end it with CommitAndDispose or RollbackAndDispose;
 * those are what dispose the connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Reflection;

namespace Norvotor.Epm.Business.Utils
{
    public static class EpmTransactionManager
    {
        public static SqlTransaction StartTransaction()
        {
            // The connection string is read by its full settings name; if that entry is missing,
            // the indexer returns null and reading ConnectionString throws.
            var cn = new SqlConnection(ConfigurationManager.ConnectionStrings["Norvotor.Epm.Data.Properties.Settings.ConnectionString"].ConnectionString);
            if (cn.State == ConnectionState.Closed) cn.Open();
            // The connection stays open while the transaction exists.
            var tx = cn.BeginTransaction(IsolationLevel.ReadCommitted);
            return tx;
        }

        /// <summary>
        /// Depends on non-public Adapter, CommandCollection and Connection properties on the
        /// adapter type; if one of them is missing, the lookup returns null and the next call on it
        /// throws.
        /// </summary>
        public static void JoinTransaction(Object tableAdapter, SqlTransaction transaction)
        {
            // http://stackoverflow.com/questions/2830410/how-to-wrap-multiple-typed-dataadapter-updates-in-a-transaction

            // Use reflection to set the transactions
            Type taType = tableAdapter.GetType();

            // First the Adapter.
            PropertyInfo adapterProp = taType.GetProperty("Adapter", BindingFlags.NonPublic | BindingFlags.Instance);
            var adapter = (SqlDataAdapter)adapterProp.GetValue(tableAdapter, null);
            // Insert, update and delete commands are optional on an adapter, so each one is set
            // only when present.
            if (adapter.InsertCommand != null)
            {
                adapter.InsertCommand.Transaction = transaction;
            }
            if (adapter.UpdateCommand != null)
            {
                adapter.UpdateCommand.Transaction = transaction;
            }
            if (adapter.DeleteCommand != null)
            {
                adapter.DeleteCommand.Transaction = transaction;
            }

            // Then the CommandCollection
            PropertyInfo commandCollectionProp = taType.GetProperty("CommandCollection", BindingFlags.NonPublic | BindingFlags.Instance);
            SqlCommand[] commands = (SqlCommand[])commandCollectionProp.GetValue(tableAdapter, null);

            foreach (SqlCommand cmd in commands)
                cmd.Transaction = transaction;

            // Finallz the Connection
            PropertyInfo connectionProp = taType.GetProperty("Connection", BindingFlags.NonPublic | BindingFlags.Instance);
            // SqlCommand requires its connection to be the transaction's connection when it runs,
            // so the adapter is pointed at that open connection.
            connectionProp.SetValue(tableAdapter, transaction.Connection, null);
        }

        public static void CommitAndDispose(SqlTransaction transaction)
        {
            if (transaction != null)
            {
                // The connection is captured first because a SqlTransaction no longer exposes it
                // after Commit or Rollback.
                var cn = transaction.Connection;
                // Commit must come before closing; closing the connection first would end the
                // transaction without committing it.
                transaction.Commit();
                if (cn != null)
                {
                    if (cn.State != ConnectionState.Closed)
                    {
                        cn.Close();
                    }
                    cn.Dispose();
                }
                transaction.Dispose();
            }
        }

        public static void RollbackAndDispose(SqlTransaction transaction)
        {
            if (transaction != null)
            {
                // The connection is captured before Rollback for the same reason as in
                // CommitAndDispose.
                var cn = transaction.Connection;
                transaction.Rollback();
                if (cn != null)
                {
                    if (cn.State != ConnectionState.Closed)
                    {
                        cn.Close();
                    }
                    cn.Dispose();
                }
                transaction.Dispose();
            }
        }
    }
}
