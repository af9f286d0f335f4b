/*
 * Checks each registration period against the resource rows that share its PersonnelNumber. If
 * that resource is Invalid, the period is deleted. Otherwise the period's dates are clamped into a
 * fixed range, and the period is deleted if its start then falls after its end. Rows are deleted
 * in place, and the same table is returned.
 */
using Norvotor.Epm.Common.Configuration;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Context;
using Nirvana.Core.Transactions;
using System;
using System.Data;
using System.Linq;
using DAL = Norvotor.Epm.Data.MisNORVOTOR;
using Entities = Norvotor.Epm.Entities;

namespace Norvotor.Epm.Business.Resources
{
	internal class ValidateRegistrationPeriodsOperation : Nirvana.Core.Business.Operation
    {
        private Context.Context _context;

        /// <summary>
        /// Both bounds are inclusive clamps. For example, a start of 1980-05-01 becomes 1984-01-01,
        /// and an end of 2060-01-01 becomes 2049-12-26.
        /// </summary>
        private DateTime minDate = new DateTime(1984, 01, 01);
        private DateTime maxDate = new DateTime(2049, 12, 26);

        public ValidateRegistrationPeriodsOperation(ISession session)
            : base(session)
        {
        }

        public Entities.MisNORVOTOR.RegistrationPeriodsDataTable Execute(Context.Context context, Entities.MisNORVOTOR.RegistrationPeriodsDataTable inputPeriodsDataTable, Entities.MisNORVOTOR.ResourcesDataTable inputResourceDataTable)
        {
            _context = context;

            context.Logger.Write(ELoggingLevel.Information, "Validating Registration Periods");

            // Pairs every period with every resource and keeps the non-deleted pairs with an equal
            // PersonnelNumber. A period matched by two resource rows is therefore handled twice,
            // and one matched by none is left untouched. The cast expects EpmRowState to hold an
            // EEpmRowState value. ToList builds the full list before any Delete, so deleting rows
            // cannot disturb the enumeration.
            var itemsToDelete = inputPeriodsDataTable
                .SelectMany(
                    p => inputResourceDataTable,
                    (p, r) => new { p, r })
                .Where(
                    a => a.p.RowState != DataRowState.Deleted && a.r.RowState != DataRowState.Deleted
                         && a.p.PersonnelNumber == a.r.PersonnelNumber)
                .Select(
                    a => new
                    {
                        RegistrationPeriodRow = a.p,
                        Invalid = ((EEpmRowState)a.r["EpmRowState"] == EEpmRowState.Invalid)
                    })
                .ToList();

            foreach (var tuple in itemsToDelete)
            {
                if (tuple.Invalid)
                    tuple.RegistrationPeriodRow.Delete();
                else // if valid
                    ValidateTimeRegistrationPeriod(tuple.RegistrationPeriodRow);
            }

            return inputPeriodsDataTable;
        }

        private bool ValidateTimeRegistrationPeriod(Entities.MisNORVOTOR.RegistrationPeriodsRow inputRow)
        {
            if (inputRow.StartDateTRP < minDate)
                inputRow.StartDateTRP = minDate;

            if (inputRow.StartDateTRP > maxDate)
                inputRow.StartDateTRP = maxDate;

            if (inputRow.EndDateTRP > maxDate)
                inputRow.EndDateTRP = maxDate;

            if (inputRow.EndDateTRP < minDate)
                inputRow.EndDateTRP = minDate;

            // This check runs after clamping. Start 2050-03-01 with end 2051-01-01 becomes
            // 2049-12-26 to 2049-12-26 and is kept, while start 2030-06-01 with end 2020-01-01 is
            // deleted.
            if (inputRow.StartDateTRP > inputRow.EndDateTRP)
            {
                _context.Logger.Write(ELoggingLevel.Information, "Resource [{0}] insert aborted, start date '{1}' is higher than end date '{2}'.", 
                                      inputRow.PersonnelNumber, inputRow.StartDateTRP, inputRow.EndDateTRP);

                inputRow.Delete();
                // False means the period was deleted; true means it was kept, possibly with
                // clamped dates.
                return false;
            }

            return true;
        }
	}
}
