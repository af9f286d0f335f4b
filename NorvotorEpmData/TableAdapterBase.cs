// Base of the TableAdapters, in the style of the designer-generated ones: a Component (IDisposable) holding the
// connection of one EPM instance (its connection string read from the EPM config file), commands run through Npgsql.
// Parameters are passed in order as @p0, @p1, ... (values, or NpgsqlParameters given their name); a null is sent as DBNull.
namespace Norvotor.Epm.Data
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Threading;
    using Norvotor.Epm.Common.Configuration;
    using Npgsql;

    [DesignerCategory("code")]
    public abstract class TableAdapterBase : Component
    {
        private NpgsqlConnection _connection;

        protected TableAdapterBase(string instanceUrl, string epmConfigPath)
        {
            _connection = new NpgsqlConnection(new Instance(instanceUrl, epmConfigPath).ConnectionString);
            ClearBeforeFill = true;
        }

        internal NpgsqlConnection Connection
        {
            get { return _connection; }
            set { _connection = value; }
        }

        public bool ClearBeforeFill { get; set; }

        /// <summary>The account of the caller (the WCF caller's identity when impersonated), for personal data.</summary>
        protected static string CurrentUser
        {
            get
            {
                var principal = Thread.CurrentPrincipal;
                return principal != null && principal.Identity != null && !string.IsNullOrEmpty(principal.Identity.Name)
                    ? principal.Identity.Name : Environment.UserName;
            }
        }

        protected NpgsqlCommand NewCommand(string sql, object[] args)
        {
            var command = new NpgsqlCommand(sql, _connection);
            for (int i = 0; i < args.Length; i++)
                if (args[i] is NpgsqlParameter) command.Parameters.Add((NpgsqlParameter)args[i]).ParameterName = "p" + i;
                else command.Parameters.AddWithValue("p" + i, args[i] ?? DBNull.Value);
            return command;
        }

        protected T Fill<T>(T table, string sql, params object[] args) where T : DataTable
        {
            using (var command = NewCommand(sql, args))
            using (var adapter = new NpgsqlDataAdapter(command))
            {
                if (ClearBeforeFill) table.Clear();
                adapter.Fill(table);
            }
            return table;
        }

        protected int Execute(string sql, params object[] args)
        {
            return Run(sql, args, c => c.ExecuteNonQuery());
        }

        protected object Scalar(string sql, params object[] args)
        {
            return Run(sql, args, c => c.ExecuteScalar());
        }

        /// <summary>The first row of a statement (the OUT parameters of a function), null when none.</summary>
        protected object[] FirstRow(string sql, params object[] args)
        {
            return Run(sql, args, c =>
            {
                using (var reader = c.ExecuteReader())
                {
                    if (!reader.Read()) return null;
                    var values = new object[reader.FieldCount];
                    reader.GetValues(values);
                    return values;
                }
            });
        }

        protected static T? Value<T>(object value) where T : struct
        {
            return value == null || value is DBNull ? (T?)null : (T)Convert.ChangeType(value, typeof(T));
        }

        private TResult Run<TResult>(string sql, object[] args, Func<NpgsqlCommand, TResult> run)
        {
            using (var command = NewCommand(sql, args))
            {
                bool open = _connection.State == ConnectionState.Open;
                if (!open) _connection.Open();
                try { return run(command); }
                finally { if (!open) _connection.Close(); }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _connection != null) _connection.Dispose();
            base.Dispose(disposing);
        }
    }
}
