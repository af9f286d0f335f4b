/*
 * Two small WinForms extensions: a text-box grid column that carries a Guid ColumnId, and
 * form-closed event arguments with an OperationWasCanceled flag.
 */
using System;
using System.Windows.Forms;

namespace Norvotor.Epm.AddIns.Peregrine
{
    public class CustomDataGridViewTextBoxColumn : DataGridViewTextBoxColumn
    {
        private Guid _columnId;

        public Guid ColumnId
        {
            get { return _columnId; }
            set { _columnId = value; }
        }
    }

    public class CustomFormClosedEventArgs : FormClosedEventArgs
    {
        /// <summary>
        /// The base close reason is always UserClosing, so listeners can tell cancel from confirm
        /// only through OperationWasCanceled.
        /// </summary>
        public CustomFormClosedEventArgs() : base(CloseReason.UserClosing)
        {
        }

        private bool _operationWasCanceled;
        public bool OperationWasCanceled
        {
            get { return _operationWasCanceled; }
            set { _operationWasCanceled = value; }
        }
    }
}
