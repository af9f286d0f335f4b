/*
 * Shows a list of status messages, one row per message with an icon followed by wrapped text. The
 * constructor loads the four icons and builds the two grid columns, and callers then append rows
 * with AddMessage. A caller can also hand over a task-change table through TaskChangesTable and
 * show the detail button. Clicking that button opens FormUpdateDetails on the table.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Norvotor.Epm.AddIns.Peregrine;

namespace Norvotor.Epm.Addins.Peregrine
{
    public partial class FormMessageCenter : Form
    {
        private Icon _icTrue;
        private Icon _icFalse;
        private Icon _icBullet;
        private Icon _icWarning;
        /// <summary>
        /// Handed to FormUpdateDetails by the detail button, so it must be set before that button
        /// is clicked. SetDetails reads its Rows and removes hidden columns from it in place.
        /// </summary>
        private DataTable _dtTaskChanges;

        public enum Status
        {
            Succes,
            Failed,
            Bullet,
            Warning
        }
        public DataTable TaskChangesTable
        {
            set { _dtTaskChanges = value; }
        }

        /// <summary>
        /// The detail button starts hidden in the designer, so a caller must set this to true
        /// before task changes can be viewed.
        /// </summary>
        public bool detailVisible
        {
            set { BTN_Detail.Visible = value; }
        }

        public bool detailEnabled
        {
            set { BTN_Detail.Enabled = value; }
        }

        public FormMessageCenter()
        {
            InitializeComponent();
            Translate();

            _icTrue = Properties.Resources.True;
            _icFalse = Properties.Resources.False;
            _icBullet = Properties.Resources.Info;
            _icWarning = Properties.Resources.Warning;
            // A white selection background with black text makes a selected row look the same as
            // an unselected one.
            DG_message.DefaultCellStyle.SelectionBackColor = Color.White;
            DG_message.DefaultCellStyle.SelectionForeColor = Color.Black;
            BuildGrid();
        }
        private void Translate()
        {
            Text = PeregrineController.GetTranslation("TextFormMessageCenter");
        }
        private Icon GetIcon(string fileName)
        {
            Assembly assembly;
            Stream fileStream;
            Icon fileIcon;

            assembly = Assembly.GetEntryAssembly();
            fileStream = assembly.GetFile(fileName);
            fileIcon = new Icon(fileStream);
            fileStream.Close();

            return fileIcon;
        }

        private void BuildGrid()
        {

            DG_message.RowHeadersVisible = false;
            // With wrapping on and rows sized to all cells, a long message makes its row taller
            // instead of being cut off at the 420-pixel column width.
            DG_message.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            DG_message.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            // The true argument marks cell values as Icon objects, which matches the Icon fields
            // that AddMessage passes.
            DataGridViewImageColumn buttonicon = new DataGridViewImageColumn(true);
            buttonicon.Name = "col_icon";
            buttonicon.Width = 20;

            DG_message.Columns.Add(buttonicon);
            DataGridViewTextBoxColumn cmbMonth = new DataGridViewTextBoxColumn();
            cmbMonth.Name = "col_text";
            cmbMonth.Width = 420;
            DG_message.Columns.Add(cmbMonth);
            DG_message.DefaultCellStyle.SelectionBackColor = Color.White;

        }

        /// <summary>
        /// Appends one row, with the icon first because the icon column was added before the text
        /// column. A Status value outside the four cases adds no row.
        /// </summary>
        public void AddMessage(string message, Status check)
        {
            switch ((Status)Enum.Parse(typeof(Status), check.ToString()))
            {
                case Status.Failed: DG_message.Rows.Add(_icFalse, message); break;
                case Status.Succes: DG_message.Rows.Add(_icTrue, message); break;
                case Status.Bullet: DG_message.Rows.Add(_icBullet, message); break;
                case Status.Warning: DG_message.Rows.Add(_icWarning, message); break;
            }
        }

        private void BTN_close_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void BTN_Detail_Click(object sender, System.EventArgs e)
        {
            FormUpdateDetails frmDetails = new FormUpdateDetails();
            frmDetails.SetDetails(_dtTaskChanges);
            frmDetails.ShowDialog();
        }
    }
}
