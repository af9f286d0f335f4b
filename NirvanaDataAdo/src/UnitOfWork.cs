/*
 * Registers undo actions on the given transaction, optionally running the matching action first.
 */
using System;
using Nirvana.Core.Transactions;

namespace Nirvana.Data.Ado
{
    public class UnitOfWork
    {
        private ITransaction _transaction;

        public UnitOfWork(ITransaction transaction)
        {
            _transaction = transaction;
        }

        public void Add(Action undoAction)
        {
            // A null undo action is ignored.
            if (undoAction != null) _transaction.AddUndoAction(undoAction);
        }

        public void Add(Action action, Action undoAction)
        {
            // The action runs first, so if it throws, its undo is never registered.
            action();
            if (undoAction != null) _transaction.AddUndoAction(undoAction);
        }
      
    }
}
