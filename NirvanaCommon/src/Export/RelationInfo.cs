namespace Nirvana.Common.Export {
    using System.Collections.Generic;
    using Core.Export;

    /// <summary>
    /// Default implementation of the IRelationMetaData which describes meta data for relations.
    /// </summary>
    public class RelationInfo : IRelationMetaData {
        /// <summary>
        /// Initializes a new instance of the <see cref="RelationInfo"/> class.
        /// </summary>
        /// <param name="relationName">Name of the relation.</param>
        public RelationInfo(string relationName) {
            // RelationName can be changed again only from inside this assembly. TableFrom and
            // TableTo stay null until they are assigned.
            RelationName = relationName;
        }

        /// <summary>
        /// Gets the name of the relation.
        /// </summary>
        /// <value>The name of the relation.</value>
        public string RelationName { get; internal set; }

        /// <summary>
        /// Gets or sets the name of the table from.
        /// </summary>
        /// <value>The name of the table from.</value>
        public string TableFrom { get; set; }
        /// <summary>
        /// Gets or sets the name of the table to.
        /// </summary>
        /// <value>The name of the table to.</value>
        public string TableTo { get; set; }

        /// <summary>
        /// Gets the columns.
        /// </summary>
        /// <value>The columns.</value>
        public Dictionary<string, string> Columns { get { return _columns; } }

        /// <summary>
        /// Never replaced, so Columns returns this instance and callers add entries to it directly.
        /// Unlike TableInfo and IndexInfo, the values are plain strings, not column metadata.
        /// </summary>
        readonly Dictionary<string, string> _columns = new Dictionary<string, string>();
    }
}
