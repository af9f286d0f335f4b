/*
 * Exports an in-memory DataSet through the catalog classes into text files: a delimited file made
 * in a new folder, a fixed-length file laid out by a TextRecord, and a DelimitedFile written
 * directly through its writer. Each test checks the lines on disk, including that an older, longer
 * file is fully replaced.
 */
using System;
using System.Data;
using System.IO;
using Nirvana.Common.Export;
using Nirvana.Core.Export;
using Xunit;

namespace Nirvana.Common.Tests
{
    public class ExportTests
    {
        /// <summary>Source catalog over a DataSet: one item per table, read through DataReaderWrapper.</summary>
        class DataSetSource : CatalogBase<DataSet, TableItem, DataTable>
        {
            /// <summary>
            /// The source only reads; GetDataWriter below throws for any item.
            /// </summary>
            public DataSetSource(DataSet dataSet) : base(dataSet) { Capabilities = CatalogCapabilities.Read; }
            /// <summary>
            /// One TableItem per DataTable, named after the table, so the item name becomes the
            /// destination file name.
            /// </summary>
            public override void FillItems() { FillItems(t => new TableItem(t.TableName)); }
            public override void FillItems<TC, TI, TT>(ICatalog<TC, TI, TT> source) { FillItems(source, t => new TableItem(t.TableName)); }
            public override void Open() { }
            public override void Close() { }
            public override bool Exists() { return true; }
            /// <summary>
            /// The metadata gives each table with its column names only; no column types or sizes
            /// are set here.
            /// </summary>
            public override ICatalogMetaData GetMetaData()
            {
                var metaData = new MetaData(Catalog);
                foreach (DataTable table in Catalog.Tables)
                {
                    var info = new TableInfo(table.TableName);
                    foreach (DataColumn column in table.Columns) info.Columns.Add(column.ColumnName, new ColumnInfo(column.ColumnName));
                    metaData.Tables.Add(table.TableName, info);
                }
                return metaData;
            }
        }

        class MetaData : CatalogMetaDataBase<DataSet> { public MetaData(DataSet dataSet) : base(dataSet) { } }

        class TableItem : CatalogItemBase<DataSet, DataTable>
        {
            public TableItem(string name) : base(name) { }
            public override ICatalogItemReader GetDataReader(DataSet catalog) { return new DataReaderWrapper(catalog.Tables[ItemName].CreateDataReader()); }
            public override ICatalogItemWriter<DataTable> GetDataWriter(DataSet catalog) { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Two rows; Maximilian has ten letters, more than the six-wide Name field of the
        /// fixed-length test.
        /// </summary>
        static DataSet People()
        {
            var dataSet = new DataSet();
            var table = dataSet.Tables.Add("People");
            table.Columns.Add("Id", typeof(int));
            table.Columns.Add("Name", typeof(string));
            table.Rows.Add(1, "Alice");
            table.Rows.Add(2, "Maximilian");
            return dataSet;
        }

        static string NewFolder()
        {
            return Path.Combine(Path.GetTempPath(), "nirvana-export-" + Guid.NewGuid().ToString("N"));
        }

        [Fact]
        public void ExportsDataSetToDelimitedFilesInNewFolder()
        {
            string folder = NewFolder();
            // The folder does not exist yet, and no item is registered on the destination, so the
            // table becomes a semicolon-delimited People.csv whose header and text values are
            // quoted and whose numbers are not.
            new DataSetSource(People()).ExportTo(new FileSystemCatalog(folder));

            Assert.Equal(new[] { "\"Id\";\"Name\"", "1;\"Alice\"", "2;\"Maximilian\"" }, File.ReadAllLines(Path.Combine(folder, "People.csv")));
        }

        [Fact]
        public void ExportsToFixedLengthFileCuttingAndAligningFields()
        {
            string folder = NewFolder();
            Directory.CreateDirectory(folder);
            // A 100-character file already sits at the target name, to show that the export
            // overwrites rather than appends.
            File.WriteAllText(Path.Combine(folder, "People.txt"), new string('x', 100));
            var layout = new TextRecord();
            // Id is right-aligned in 3 characters, so 1 becomes two spaces and 1; Name takes 6, so
            // Alice is padded with one space and Maximilian is cut to Maximi.
            layout.AddField(new TextField("Id", 3) { Alignment = FieldAlignment.Right });
            layout.AddField(new TextField("Name", 6));
            var destination = new FileSystemCatalog(folder);
            // Registering an item under the table's name makes the export use this fixed-length
            // layout and its People.txt file instead of a delimited file.
            destination.Items.Add("People", new FixedLengthFile("People", layout));

            new DataSetSource(People()).ExportTo(destination);

            Assert.Equal(new[] { "  1Alice ", "  2Maximi" }, File.ReadAllLines(Path.Combine(folder, "People.txt")));
            Assert.Throws<InvalidOperationException>(() => layout.AddField(new TextField("Late")));
        }

        [Fact]
        public void TextFileWriterReplacesOlderLongerFile()
        {
            string folder = NewFolder();
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "People.csv"), new string('x', 100));
            var file = new DelimitedFile("People", ',');
            // Only Id is in the layout, so the Name column of the reader is not written and the
            // comma delimiter never appears.
            file.RecordLayout.AddField(new TextField("Id"));

            using (var reader = new DataReaderWrapper(People().Tables[0].CreateDataReader()))
            using (var writer = file.GetDataWriter(new DirectoryInfo(folder)))
            {
                writer.Open(reader);
                while (reader.Read()) writer.WriteRecord(reader);
                writer.Close(reader);
            }

            Assert.Equal(new[] { "\"Id\"", "1", "2" }, File.ReadAllLines(Path.Combine(folder, "People.csv")));
        }
    }
}
