// Stand-in for the ADODB interop (ADODB.Connection / ConnectionClass): a connection that keeps its connection string and
// open state. ADO's providers (Jet/OleDb) are Windows COM servers; there is none under Mono, so Open only records the state.
namespace ADODB
{
    using System;

    public interface Connection
    {
        string ConnectionString { get; set; }
        int State { get; }
        void Open(string connectionString, string userId, string password, int options);
        void Close();
    }

    public class ConnectionClass : Connection
    {
        public string ConnectionString { get; set; }

        /// <summary>adStateClosed = 0, adStateOpen = 1.</summary>
        public int State { get; private set; }

        public void Open(string connectionString, string userId, string password, int options)
        {
            if (State == 1) throw new InvalidOperationException("The connection is already open.");
            ConnectionString = string.IsNullOrEmpty(connectionString) ? ConnectionString : connectionString;
            if (string.IsNullOrEmpty(ConnectionString)) throw new ArgumentException("No connection string.", "connectionString");
            State = 1;
        }

        public void Close()
        {
            if (State != 1) throw new InvalidOperationException("The connection is not open.");
            State = 0;
        }
    }
}
