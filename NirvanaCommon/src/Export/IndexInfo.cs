namespace Nirvana.Common.Export {
    using System.Collections.Generic;
    using Core.Export;

    /// <summary>
    /// Default implementation of the IIndexMetaData interface which describes catalog index meta data.
    /// </summary>
    public class IndexInfo : IIndexMetaData {
        /// <summary>
        /// Initializes a new instance of the <see cref="IndexInfo"/> class.
        /// </summary>
        /// <param name="indexName">Name of the index.</param>
        public IndexInfo(string indexName) {
            // IndexName can be changed again only from inside this assembly. TableName stays null
            // until a caller sets it.
            IndexName = indexName;
        }

        /// <summary>
        /// Gets or sets the name of the table.
        /// </summary>
        /// <value>The name of the table.</value>
        public string TableName { get; set; }

        /// <summary>
        /// Gets  the name of the index.
        /// </summary>
        /// <value>The name of the index.</value>
        public string IndexName { get; internal set; }

        /// <summary>
        /// Gets the columns which define the index.
        /// </summary>
        /// <value>The columns.</value>
        public Dictionary<string, IColumnMetaData> Columns { get { return _columns; } }

        /// <summary>
        /// Created once and never replaced, so Columns always returns this same dictionary and
        /// callers fill it in place.
        /// </summary>
        readonly Dictionary<string, IColumnMetaData> _columns = new Dictionary<string, IColumnMetaData>();
    }
}
