// Typed DataSet root (actual-work file for Service Center: days of work per object), in the style of the typed DataSet generator; only the tables and columns the callers use.
#pragma warning disable 1591
namespace Norvotor.Epm.Data.ServiceCenter {
    using System;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class root : DataSet {
        private actualworkDataTable tableactualwork;

        public root() {
            this.DataSetName = "root";
            this.Namespace = "";
            this.tableactualwork = new actualworkDataTable();
            base.Tables.Add(this.tableactualwork);
        }

        public actualworkDataTable actualwork { get { return this.tableactualwork; } }

        public override DataSet Clone() { root cln = ((root)(base.Clone())); cln.tableactualwork = ((actualworkDataTable)(cln.Tables["actualwork"])); if (cln.tableactualwork != null) { cln.tableactualwork.InitVars(); } return cln; }

        [Serializable()]
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public partial class actualworkDataTable : TypedTableBase<actualworkRow> {
            private DataColumn columnobjectnumber;
            private DataColumn columnobjecttype;
            private DataColumn columnactualwork;

            public actualworkDataTable() {
                this.TableName = "actualwork";
                this.Namespace = "";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected actualworkDataTable(SerializationInfo info, StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn objectnumberColumn { get { return this.columnobjectnumber; } }
            public DataColumn objecttypeColumn { get { return this.columnobjecttype; } }
            public DataColumn actualworkColumn { get { return this.columnactualwork; } }

            public int Count { get { return this.Rows.Count; } }

            public actualworkRow this[int index] { get { return ((actualworkRow)(this.Rows[index])); } }

            public void AddactualworkRow(actualworkRow row) { this.Rows.Add(row); }

            public void RemoveactualworkRow(actualworkRow row) { this.Rows.Remove(row); }

            public actualworkRow NewactualworkRow() { return ((actualworkRow)(this.NewRow())); }

            public override DataTable Clone() {
                actualworkDataTable cln = ((actualworkDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new actualworkDataTable(); }

            internal void InitVars() {
                this.columnobjectnumber = base.Columns["objectnumber"];
                this.columnobjecttype = base.Columns["objecttype"];
                this.columnactualwork = base.Columns["actualwork"];
            }

            private void InitClass() {
                this.columnobjectnumber = new DataColumn("objectnumber", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnobjectnumber);
                this.columnobjecttype = new DataColumn("objecttype", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnobjecttype);
                this.columnactualwork = new DataColumn("actualwork", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnactualwork);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new actualworkRow(builder); }

            protected override Type GetRowType() { return typeof(actualworkRow); }
        }

        public partial class actualworkRow : DataRow {
            private actualworkDataTable tableactualwork;

            internal actualworkRow(DataRowBuilder rb) : base(rb) { this.tableactualwork = ((actualworkDataTable)(this.Table)); }
            public string objectnumber {
                get { try { return ((string)(this[this.tableactualwork.objectnumberColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'objectnumber' in table 'actualwork' is DBNull.", e); } }
                set { this[this.tableactualwork.objectnumberColumn] = value; }
            }
            public string objecttype {
                get { try { return ((string)(this[this.tableactualwork.objecttypeColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'objecttype' in table 'actualwork' is DBNull.", e); } }
                set { this[this.tableactualwork.objecttypeColumn] = value; }
            }
            public decimal actualwork {
                get { try { return ((decimal)(this[this.tableactualwork.actualworkColumn])); } catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'actualwork' in table 'actualwork' is DBNull.", e); } }
                set { this[this.tableactualwork.actualworkColumn] = value; }
            }
        }

    }
}
