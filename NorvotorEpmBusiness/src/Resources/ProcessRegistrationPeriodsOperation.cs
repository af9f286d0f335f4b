/*
 * Rebuilds time registration periods from an input table. Execute runs the delete operation,
 * fetches a RegistrationPeriodsDataTable to fill, and has ValidatePeriods drop rows with missing
 * or reversed dates. It then copies each remaining row after clamping its dates to the Batch
 * MINDATE–MAXDATE range and widening them to whole Monday-to-Sunday weeks. The caller's input
 * table is changed along the way: invalid rows are deleted and kept rows get their clamped dates
 * written back.
 */
using System;
using System.Data;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Entities;
using MisNORVOTOR = Norvotor.Epm.Entities.MisNORVOTOR;
using Norvotor.Epm.Data.ID2;
using Norvotor.Epm.Context;
using Norvotor.Epm.Common;
using Norvotor.Epm.Common.Constants;

namespace Norvotor.Epm.Business.Resources
{
    internal class ProcessRegistrationPeriodsOperation : Operation
    {
        /// <summary>
        /// Context given to the constructor; ValidatePeriods logs through it, while Execute logs
        /// through the context passed as its own argument.
        /// </summary>
        private Norvotor.Epm.Context.Context _context;
        public ProcessRegistrationPeriodsOperation(Norvotor.Epm.Context.Context context) : base(context.InstanceUrl, context.EpmConfigPath)
        {
            _context = context;
        }

        public MisNORVOTOR.RegistrationPeriodsDataTable Execute(Norvotor.Epm.Context.Context context, MisNORVOTOR.RegistrationPeriodsDataTable inPeriodsDataTable)
        {
            context.Logger.Write(ELoggingLevel.Information, "Processing Registration Periods");

            //Delete All TimeRegistrationPeriods
            DeleteRegistrationPeriodsOperation delete = new DeleteRegistrationPeriodsOperation(InstanceUrl, EpmConfigPath);
            // The delete runs before any input row is checked, so it happens even when every input
            // row later proves invalid or fails.
            delete.Execute(context);

            //Get empty RegistrationPeriodsDataTable
            MisNORVOTOR.RegistrationPeriodsDataTable outPeriodsDataTable = new GetRegistrationPeriodsOperation(InstanceUrl, EpmConfigPath).Execute();

            //Validate Data in Context.InPeriodsDataTable
            ValidatePeriods(inPeriodsDataTable);

            //Fill RegistrationPeriodsDataTable
            foreach (MisNORVOTOR.RegistrationPeriodsRow inRow in inPeriodsDataTable)
            {
                // Rows deleted by ValidatePeriods are skipped here; reading fields of a deleted
                // DataRow would throw DeletedRowInaccessibleException.
                if (inRow.RowState == DataRowState.Deleted)
                {
                    continue;
                }

                try
                {
                    // Clamps the input row's own dates in place before they are copied, so the
                    // caller's table also sees the clamped values.
                    AdjustDatesForEPM(inRow);

                    //Adjust StartDate and EndDate
                    MisNORVOTOR.RegistrationPeriodsRow outRow = outPeriodsDataTable.NewRegistrationPeriodsRow();
                    outRow.PersonnelNumber = inRow.PersonnelNumber;

                    outRow.StartDateTRP = inRow.StartDateTRP;
                    outRow.EndDateTRP = inRow.EndDateTRP;
                    // The snapped values replace the raw copies just assigned, so the output
                    // period starts on a Monday and ends on a Sunday.
                    outRow.StartDateTRP = SetPeriodStartDateTRP(inRow.StartDateTRP);
                    outRow.EndDateTRP = SetPeriodEndDateTRP(inRow.EndDateTRP);

                    outRow.SequenceNumber = inRow.SequenceNumber;
                    outRow.Created = inRow.Created;

                    outPeriodsDataTable.AddRegistrationPeriodsRow(outRow);
                }

                catch
                {
                    // An exception while adjusting or adding a row lands here; that row is left
                    // out of the result and the loop moves on.
                    context.Logger.Write(ELoggingLevel.Error, "Creating Time Registration Period failed for Resource {0}", inRow.PersonnelNumber);
                }
            }

            return outPeriodsDataTable;
        }

        /// <summary>
        /// Clamps to MINDATE, then moves to a Monday: Tuesday to Friday go back to that week's
        /// Monday (Wednesday is 3, so intDiff is 2 and the date goes two days back), while Saturday
        /// and Sunday go forward to the next Monday.
        /// </summary>
        private DateTime SetPeriodStartDateTRP(DateTime startDateTrp)
        {
            DateTime dt;
            if (startDateTrp < Batch.MINDATE) { dt = Batch.MINDATE; } else { dt = startDateTrp; } 

            //Snap to Monday
            if (dt.DayOfWeek != DayOfWeek.Monday)
            {
                if (dt.DayOfWeek == DayOfWeek.Saturday)
                {
                    dt = dt.AddDays(+2);
                }
                else if (dt.DayOfWeek == DayOfWeek.Sunday)
                {
                    dt = dt.AddDays(+1);
                }
                else
                {
                    int intDiff = (int)dt.DayOfWeek - 1;
                    if (intDiff < 0)
                    {
                        dt = dt.AddDays(+1);
                    }
                    else if (intDiff > 0)
                    {
                        dt = dt.AddDays(intDiff * -1);
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// Clamps to MAXDATE, then moves forward to the coming Sunday by adding 7 minus DayOfWeek;
        /// a Thursday gets 7 - 4 = 3 days, and a Sunday, value 0, stays as it is.
        /// </summary>
        private DateTime SetPeriodEndDateTRP(DateTime endDateTrp)
        {
            DateTime dt;
            if (endDateTrp > Batch.MAXDATE) { dt = Batch.MAXDATE; } else { dt = endDateTrp; }

            //Snap to Sunday
            if ((int)dt.DayOfWeek != 0)
            {
                int intDiff = 7 - (int)dt.DayOfWeek;
                dt = dt.AddDays(intDiff);
            }
            return dt;
        }

        /// <summary>
        /// Logs and deletes each row whose start date is missing, whose end date is missing, or
        /// whose start is after its end, and returns false if any row was deleted. These checks use
        /// the raw dates, before clamping or snapping.
        /// </summary>
        public bool ValidatePeriods(MisNORVOTOR.RegistrationPeriodsDataTable inPeriodsDataTable)
        {
            bool blnResult = true;

            // Walks backwards because deleting a row that was added and never accepted removes it
            // from the table, which would shift later indexes in a forward loop.
            for (int i = inPeriodsDataTable.Count - 1; i >= 0; i--)
            {
                MisNORVOTOR.RegistrationPeriodsRow row = inPeriodsDataTable[i];

                if (row.IsNull(inPeriodsDataTable.StartDateTRPColumn))
                {
                    blnResult = false;
                    _context.Logger.Write(ELoggingLevel.Information, "Timeregistration Period for Resource '{0}' is invalid (StartDate is Empty), insert aborted.", row.PersonnelNumber);
                    row.Delete();
                }
                else if (row.IsNull(inPeriodsDataTable.EndDateTRPColumn))
                {
                    blnResult = false;
                    _context.Logger.Write(ELoggingLevel.Information, "Timeregistration Period for Resource '{0}' is invalid (EndDate is Empty), insert aborted.", row.PersonnelNumber);
                    row.Delete();
                }
                else if (row.StartDateTRP > row.EndDateTRP)
                {
                    blnResult = false;
                    _context.Logger.Write(ELoggingLevel.Information, "Timeregistration Period '{1}' - '{2}'  for Resource '{0}' is invalid (StartDate is higher than EndDate), insert aborted.", row.PersonnelNumber, row.StartDateTRP, row.EndDateTRP);
                    row.Delete();
                }
            }

            return blnResult;
        }


        /// <summary>
        /// Clamps both dates into the MINDATE–MAXDATE range by writing to the row itself; it
        /// returns true in every case and rejects no row.
        /// </summary>
        private bool AdjustDatesForEPM(MisNORVOTOR.RegistrationPeriodsRow inRow)
        {
            if (inRow.StartDateTRP < Norvotor.Epm.Common.Constants.Batch.MINDATE)
            { inRow.StartDateTRP = Norvotor.Epm.Common.Constants.Batch.MINDATE; }

            if (inRow.StartDateTRP > Norvotor.Epm.Common.Constants.Batch.MAXDATE)
            { inRow.StartDateTRP = Norvotor.Epm.Common.Constants.Batch.MAXDATE; }

            //Correct EndDate
            if (inRow.EndDateTRP > Norvotor.Epm.Common.Constants.Batch.MAXDATE)
            { inRow.EndDateTRP = Norvotor.Epm.Common.Constants.Batch.MAXDATE; }

            if (inRow.EndDateTRP < Norvotor.Epm.Common.Constants.Batch.MINDATE)
            { inRow.EndDateTRP = Norvotor.Epm.Common.Constants.Batch.MINDATE; }

            return true;
        }

    }
}
