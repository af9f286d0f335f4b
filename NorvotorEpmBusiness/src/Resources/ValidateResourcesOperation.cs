/*
 * Marks each resource row Valid or Invalid by writing to its EpmRowState column, and logs the
 * reason whenever a row fails. A row first has to pass a fixed sequence of presence checks. A row
 * that passes has its entrance and exit dates clamped into a fixed range and is then set Invalid
 * if its PersonnelNumber contains anything other than digits. Rows are never removed here; the
 * same table is returned with states and dates updated.
 */
using Norvotor.Epm.Common.Configuration;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Context;
using Nirvana.Core.Transactions;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using DAL = Norvotor.Epm.Data.MisNORVOTOR;
using Entities = Norvotor.Epm.Entities;

namespace Norvotor.Epm.Business.Resources
{
	internal class ValidateResourcesOperation : Nirvana.Core.Business.Operation
    {
        private Context.Context _context;
        /// <summary>
        /// These bounds are inclusive. The lower bound is one day earlier than
        /// DateCalculator.EpmMinDate.
        /// </summary>
        private DateTime minDate = new DateTime(1984, 01, 01);
        private DateTime maxDate = new DateTime(2049, 12, 26);

        private List<Int32> rowsToDelete = new List<Int32>();
        private String _personnelNumber = String.Empty;

        public ValidateResourcesOperation(ISession session)
            : base(session)
        {
        }

        public Entities.MisNORVOTOR.ResourcesDataTable Execute(Context.Context context, Entities.MisNORVOTOR.ResourcesDataTable inputDataTable)
        {
            _context = context;

            context.Logger.Write(ELoggingLevel.Information, "Validating Resources");

            // Visits every index once, from last to first. Each visited row ends up either Valid
            // or Invalid.
            for (int i = inputDataTable.Count - 1; i >= 0; i--)
            {
                // Kept in a field so the helper methods can name the row in their log messages
                // without being passed it.
                _personnelNumber = inputDataTable[i].PersonnelNumber;

                // A row with a missing field is marked Invalid, and the date clamping and digit
                // check are skipped for it.
                if (!ValidateMandatoryFields(ref inputDataTable, i))
                {
                    inputDataTable[i]["EpmRowState"] = EEpmRowState.Invalid;
                    continue;
                }

                // Valid is set before the later checks, so the digit check below can only
                // downgrade it.
                inputDataTable[i]["EpmRowState"] = EEpmRowState.Valid;


                // Exit and entrance dates are clamped independently; nothing here checks that the
                // entrance comes before the exit.
                ValidateAndCorrectExitDate(ref inputDataTable, i);
                ValidateAndCorrectEntranceDate(ref inputDataTable, i);
                
                if (!ValidatePersonnelNumber(ref inputDataTable, i))
                {
                    inputDataTable[i]["EpmRowState"] = EEpmRowState.Invalid;
                }

            }

            return inputDataTable;
        }

        private bool ValidateMandatoryFields(ref Entities.MisNORVOTOR.ResourcesDataTable inputDataTable, int i)
        {
            // Fields are tested in this order, and the first empty one is logged and ends the
            // check, so a row with several gaps produces a single warning. Trim makes
            // whitespace-only text count as empty.
            if (String.IsNullOrEmpty(inputDataTable[i].PersonnelNumber.Trim()))
            {
                _context.Logger.Write(ELoggingLevel.Warning, "PersonnelNumber is Empty for Resource {0}, insert aborted", _personnelNumber);
                return false;
            }

            if (String.IsNullOrEmpty(inputDataTable[i].ResourceName_Calc.Trim()))
            {
                _context.Logger.Write(ELoggingLevel.Warning, "ResourceName_Calc is Empty for Resource {0}, insert aborted", _personnelNumber);
                return false;
            }

            // These columns check their Is…Null accessor before calling Trim, so a DBNull value is
            // reported as empty.
            if (inputDataTable[i].IsInitials_CalcNull() || String.IsNullOrEmpty(inputDataTable[i].Initials_Calc.Trim()))
            {
                _context.Logger.Write(ELoggingLevel.Warning, "Initials_Calc is Empty for Resource {0}, insert aborted", _personnelNumber);
                return false;
            }

            if (inputDataTable[i].IsLastNameNull() || String.IsNullOrEmpty(inputDataTable[i].LastName.Trim()))
            {
                _context.Logger.Write(ELoggingLevel.Warning, "LastName is Empty for Resource {0}, insert aborted", _personnelNumber);
                return false;
            }

            if (inputDataTable[i].IsFirstNameNull() || String.IsNullOrEmpty(inputDataTable[i].FirstName.Trim()))
            {
                _context.Logger.Write(ELoggingLevel.Warning, "FirstName is Empty for Resource {0}, insert aborted", _personnelNumber);
                return false;
            }

            // From here on only presence is tested; this method does not range-check the date, ID
            // or percentage values.
            if (inputDataTable[i].IsEntranceDateNull())
            {
                _context.Logger.Write(ELoggingLevel.Warning, "EntranceDate is Empty for Resource {0}, insert aborted", _personnelNumber);
                return false;
            }

            if (inputDataTable[i].IsExitDateNull())
            {
                _context.Logger.Write(ELoggingLevel.Warning, "ExitDate is Empty for Resource {0}, insert aborted", _personnelNumber);
                return false;
            }

            if (inputDataTable[i].IsType_CalcNull())
            {
                _context.Logger.Write(ELoggingLevel.Warning, "Type_CalcNull is Empty for Resource {0}, insert aborted", _personnelNumber);
                return false;
            }

            if (inputDataTable[i].IsCalendarID_CalcNull())
            {
                _context.Logger.Write(ELoggingLevel.Warning, "CalendarID_Calc is Empty for Resource {0}, insert aborted", _personnelNumber);
                return false;
            }

            if (inputDataTable[i].IsOfficialAssignmentPercentageNull())
            {
                _context.Logger.Write(ELoggingLevel.Warning, "OfficialAssignmentPercentage is Empty for Resource {0}, insert aborted", _personnelNumber);
                return false;
            }

            if (inputDataTable[i].IsTSProfileID_CalcNull())
            {
                _context.Logger.Write(ELoggingLevel.Warning, "TSProfileID_Calc is Empty for Resource {0}, insert aborted", _personnelNumber);
                return false;
            }

            if (inputDataTable[i].IsACProfileID_CalcNull())
            {
                _context.Logger.Write(ELoggingLevel.Warning, "ACProfileID_Calc is Empty for Resource {0}, insert aborted", _personnelNumber);
                return false;
            }

            return true;
        }

        private void ValidateAndCorrectExitDate(ref Entities.MisNORVOTOR.ResourcesDataTable inputDataTable, Int32 i)
        {
            // For example, an exit date of 2099-01-01 becomes 2049-12-26 and one of 1970-06-30
            // becomes 1984-01-01, while dates within the bounds are unchanged.
            if (inputDataTable[i].ExitDate < minDate)
            {
                inputDataTable[i].ExitDate = minDate;
            }

            if (inputDataTable[i].ExitDate > maxDate)
            {
                inputDataTable[i].ExitDate = maxDate;
            }
        }

        private void ValidateAndCorrectEntranceDate(ref Entities.MisNORVOTOR.ResourcesDataTable inputDataTable, Int32 i)
        {
            if (inputDataTable[i].EntranceDate < minDate)
            {
                inputDataTable[i].EntranceDate = minDate;
            }

            if (inputDataTable[i].EntranceDate > maxDate)
            {
                inputDataTable[i].EntranceDate = maxDate;
            }
        }

        private bool ValidatePersonnelNumber(ref Entities.MisNORVOTOR.ResourcesDataTable inputDataTable, int i)
        {
            if (!PersonnelNumberContainsValidCharacters(inputDataTable[i].PersonnelNumber))
            {
                // Logged at Error level, unlike the Warning level used for missing fields.
                _context.Logger.Write(ELoggingLevel.Error, "Invalid PersonnelNumber [{0}], insert aborted.", inputDataTable[i].PersonnelNumber);
                return false;
            }
            return true;
        }

        private bool PersonnelNumberContainsValidCharacters(string resource)
        {
            // The pattern matches runs of zero or more digits, including empty matches. The method
            // returns true only when one match is the whole string, meaning every character is a
            // digit. For example, "12345" yields the match "12345" and passes, while "12A45"
            // yields "12", "", "45" and "" and fails. In .NET, \d also accepts non-ASCII Unicode
            // decimal digits.
            Regex rx = new Regex("[\\d]*");
            MatchCollection mc = rx.Matches(resource);
            foreach (Match m in mc)
            {
                if (m.Value == resource)
                {
                    return true;
                }
            }
            return false;
        }
	}
}
