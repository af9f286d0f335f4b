namespace Nirvana.Common.Export {
    using System.Collections.Generic;
    using Core.Export;

    /// <summary>
    /// Default implementation of the ITableMetaData interface. 
    /// The TableInfo class is a data container which describes a catalog table.
    /// </summary>
    public class TableInfo : ITableMetaData {
        /// <summary>
        /// Initializes a new instance of the <see cref="TableInfo"/> class.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        public TableInfo(string tableName) {
            // TableName can only be set here or from inside this assembly.
            TableName = tableName;
        }

        /// <summary>
        /// Gets the name of the table.
        /// </summary>
        /// <value>The name of the table.</value>
        public string TableName { get; internal set; }

        /// <summary>
        /// Gets the columns which make up the table.
        /// </summary>
        public Dictionary<string, IColumnMetaData> Columns { get { return _columns; } }

        /// <summary>
        /// Columns exposes this one instance, so any change made through the getter changes the
        /// table description itself.
        /// </summary>
        readonly Dictionary<string, IColumnMetaData> _columns = new Dictionary<string, IColumnMetaData>();
    }
}
