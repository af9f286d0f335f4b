// Stand-in for the ADOX interop (ADO Extensions for DDL: Catalog, Tables, Columns, Keys, Indexes and their enums):
// an in-memory catalog model. Named collections throw COMException for an unknown name, as ADOX does.
namespace ADOX
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    public enum DataTypeEnum
    {
        adEmpty = 0, adSmallInt = 2, adInteger = 3, adSingle = 4, adDouble = 5, adCurrency = 6, adDate = 7, adBoolean = 11,
        adDecimal = 14, adUnsignedSmallInt = 18, adUnsignedInt = 19, adUnsignedBigInt = 21, adGUID = 72, adBinary = 128,
        adWChar = 130, adNumeric = 131, adDBTime = 134, adVarChar = 200, adLongVarChar = 201, adVarWChar = 202,
        adLongVarWChar = 203, adVarBinary = 204, adLongVarBinary = 205
    }

    public enum ColumnAttributesEnum { adColFixed = 1, adColNullable = 2 }

    public enum KeyTypeEnum { adKeyPrimary = 1, adKeyForeign = 2, adKeyUnique = 3 }

    public enum AllowNullsEnum { adIndexNullsAllow = 0, adIndexNullsDisallow = 1, adIndexNullsIgnore = 2, adIndexNullsIgnoreAny = 4 }

    /// <summary>Named collection of ADOX objects, reachable by position or name.</summary>
    public abstract class NamedCollection<T> where T : class
    {
        internal readonly List<T> List = new List<T>();

        protected abstract string NameOf(T item);

        public int Count { get { return List.Count; } }

        public T this[object index]
        {
            get
            {
                if (index is int) return List[(int)index];
                T found = List.Find(i => NameOf(i) == (string)index);
                if (found == null) throw new COMException("Item cannot be found in the collection: " + index);
                return found;
            }
        }

        protected void Add(T item)
        {
            if (List.Exists(i => NameOf(i) == NameOf(item))) throw new COMException("Object already exists: " + NameOf(item));
            List.Add(item);
        }
    }

    public interface _Column
    {
        string Name { get; set; }
        DataTypeEnum Type { get; set; }
        ColumnAttributesEnum Attributes { get; set; }
        int DefinedSize { get; set; }
        int Precision { get; set; }
        byte NumericScale { get; set; }
        string RelatedColumn { get; set; }
    }

    public interface Column : _Column { }

    public class ColumnClass : Column
    {
        public string Name { get; set; }
        public DataTypeEnum Type { get; set; }
        public ColumnAttributesEnum Attributes { get; set; }
        public int DefinedSize { get; set; }
        public int Precision { get; set; }
        public byte NumericScale { get; set; }
        public string RelatedColumn { get; set; }
    }

    public class Columns : NamedCollection<Column>
    {
        protected override string NameOf(Column item) { return item.Name; }

        public void Append(object item, DataTypeEnum type, int definedSize)
        {
            Add(item as Column ?? new ColumnClass { Name = (string)item, Type = type, DefinedSize = definedSize });
        }
    }

    public interface Key
    {
        string Name { get; set; }
        KeyTypeEnum Type { get; set; }
        string RelatedTable { get; set; }
        Columns Columns { get; }
    }

    public class KeyClass : Key
    {
        private readonly Columns _columns = new Columns();
        public string Name { get; set; }
        public KeyTypeEnum Type { get; set; }
        public string RelatedTable { get; set; }
        public Columns Columns { get { return _columns; } }
    }

    public class Keys : NamedCollection<Key>
    {
        protected override string NameOf(Key item) { return item.Name; }

        public void Append(object item, KeyTypeEnum type, object column, string relatedTable, string relatedColumn)
        {
            var key = item as Key ?? new KeyClass { Name = (string)item, Type = type, RelatedTable = relatedTable };
            if (column != null)
            {
                key.Columns.Append(column, DataTypeEnum.adEmpty, 0);
                key.Columns[column].RelatedColumn = relatedColumn;
            }
            Add(key);
        }
    }

    public interface Index
    {
        string Name { get; set; }
        AllowNullsEnum IndexNulls { get; set; }
        Columns Columns { get; }
    }

    public class IndexClass : Index
    {
        private readonly Columns _columns = new Columns();
        public string Name { get; set; }
        public AllowNullsEnum IndexNulls { get; set; }
        public Columns Columns { get { return _columns; } }
    }

    public class Indexes : NamedCollection<Index>
    {
        protected override string NameOf(Index item) { return item.Name; }

        public void Append(object item, object columns)
        {
            // The columns argument is ignored and item is cast to Index, so a name string throws
            // InvalidCastException in this stub. ADOX instead accepts a name or an Index object
            // and appends the given columns.
            Add((Index)item);
        }
    }

    public interface Table
    {
        string Name { get; set; }
        string Type { get; }
        Columns Columns { get; }
        Keys Keys { get; }
        Indexes Indexes { get; }
    }

    public class TableClass : Table
    {
        private readonly Columns _columns = new Columns();
        private readonly Keys _keys = new Keys();
        private readonly Indexes _indexes = new Indexes();
        public string Name { get; set; }
        /// <summary>
        /// Always "TABLE" in this stub, whereas ADOX also reports other kinds such as "VIEW" or
        /// "SYSTEM TABLE".
        /// </summary>
        public string Type { get { return "TABLE"; } }
        public Columns Columns { get { return _columns; } }
        public Keys Keys { get { return _keys; } }
        public Indexes Indexes { get { return _indexes; } }
    }

    public class Tables : NamedCollection<Table>
    {
        protected override string NameOf(Table item) { return item.Name; }

        public void Append(object item)
        {
            Add(item as Table ?? new TableClass { Name = (string)item });
        }
    }

    public interface Catalog
    {
        object ActiveConnection { get; set; }
        Tables Tables { get; }
        object Create(string connectionString);
    }

    public class CatalogClass : Catalog
    {
        private readonly Tables _tables = new Tables();
        public object ActiveConnection { get; set; }
        public Tables Tables { get { return _tables; } }

        /// <summary>Creates the (empty) catalog and returns the open connection to it, which becomes the active connection.</summary>
        public object Create(string connectionString)
        {
            // No database is created here: the catalog stays empty and the connection only records
            // its string and open state. ADOX creates the new database before returning its open
            // connection.
            var connection = new ADODB.ConnectionClass();
            connection.Open(connectionString, "", "", 0);
            ActiveConnection = connection;
            return connection;
        }
    }
}
