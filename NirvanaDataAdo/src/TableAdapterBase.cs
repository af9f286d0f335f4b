/*
 * Base component for table adapters that reads the derived class's Adapter and Connection
 * properties by reflection, even when they are not public. It hooks connection state changes to an
 * audit method that derived classes may override. The hook is set up from the base constructor, so
 * it is attached only if auditing is enabled then and the connection already exists. The
 * row-update handlers only trace, and they are not attached here.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using Nirvana.Core.Common;

namespace Nirvana.Data.Ado
{
    public class TableAdapterBase : Component
    {
        private bool _auditingEnabled = true;
        private bool _tracingEnabled = true;

        public TableAdapterBase()
        {
            // Runs inside the base constructor, so an override executes before the derived
            // constructor's body, after only the derived field initializers.
            OnCustomInitialize();
        }

        protected virtual void OnCustomInitialize()
        {
            // No setter can run before this point, so this reads the default value unless an
            // override returns something else.
            if (AuditingEnabled)
            {
                DbConnection connection = DbConnection;
                // With a null connection no audit hook is attached, and nothing in this class
                // attaches it later.
                if (connection != null) connection.StateChange += Connection_StateChange;
            }
        }

        /// <summary>
        /// Audit database connection
        /// </summary>
        /// <param name="connection"></param>
        protected virtual void AuditConnection(DbConnection connection) {}

        #region Non public properties

        protected virtual DbDataAdapter DbAdapter
        {
            get
            {
                // GetProperty searches only members declared on the runtime type itself, so
                // Adapter must be declared on the most derived class. A missing property throws
                // ArgumentException.
                return (DbDataAdapter)GetProperty("Adapter", this);
            }
        }

        protected virtual DbConnection DbConnection
        {
            get
            {
                return (DbConnection)GetProperty("Connection", this);
            }
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Enables or disables auditing database connections.
        /// Default is set to true
        /// </summary>
        public virtual bool AuditingEnabled
        {
            get { return _auditingEnabled; }
            set { _auditingEnabled = value; }
        }

        /// <summary>
        /// Enables or disables tracing. Default is set to true.
        /// </summary>
        public virtual bool TracingEnabled
        {
            get { return _tracingEnabled; }
            set { _tracingEnabled = value; }
        }

        #endregion

        #region Event handlers

        protected void Adapter_RowUpdating(object sender, RowUpdatingEventArgs e)
        {
            Tracing.Trace("RowUpdating: ", e.Command);
        }

        protected void Adapter_RowUpdated(object sender, RowUpdatedEventArgs e)
        {
            Tracing.Trace("RowUpdated: RecordsAffected=[{0}], ", e.RecordsAffected);
        }

        private void Connection_StateChange(object sender, StateChangeEventArgs e)
        {
            // Audits on every state change, such as opening and closing. It reads the property
            // again rather than using sender.
            AuditConnection(DbConnection);
        }

        #endregion

        /// <summary>
        /// Gets a property from an object even if it is not public
        /// </summary>
        /// <param name="name"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        internal static object GetProperty(string name, object target)
        {
            object value = null;

            const System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.DeclaredOnly
                                                         | System.Reflection.BindingFlags.Instance |
                                                         System.Reflection.BindingFlags.Public |
                                                         System.Reflection.BindingFlags.NonPublic |
                                                         System.Reflection.BindingFlags.GetProperty;
            Type type = target.GetType();

            System.Reflection.PropertyInfo pi = type.GetProperty(name, flags);
            if (pi == null) throw new ArgumentException("property not found");
            if (pi != null)
            {
                // InvokeMember with the GetProperty flag calls the getter, so non-public getters
                // also work.
                value = type.InvokeMember(name, flags, null, target, null, System.Globalization.CultureInfo.InvariantCulture);
            }
            return value;
        }
    }
}
