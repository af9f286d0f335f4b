/*
 * Checks a table of budget code rows in place and marks every row that fails as deleted, writing a
 * warning to the context logger for each failure. Every row gets the name check. With key Level1
 * it then gets level-dependent field checks; with any other key it gets a fixed set of
 * mandatory-field checks. Both paths can use the registration period check. The current row's name
 * and the list of recorded row indices are kept in fields across these helper calls.
 */
using System;
using System.Collections.Generic;
using Norvotor.Epm.Context;
using Norvotor.Epm.Entities.MisNORVOTOR;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Common.Enumerables.Batch;
using System.Text.RegularExpressions;


namespace Norvotor.Epm.Business.BudgetCode
{
	//Intern
	internal class ValidateBudgetCodesOperation : Operation
	{
		/// <summary>
		/// Set by Execute and used for logging in every check, so no helper may run before Execute
		/// has assigned it.
		/// </summary>
		private Context.Context _context;
		/// <summary>
		/// Registration period dates must fall between these two bounds, inclusive.
		/// </summary>
		private DateTime minDate = new DateTime(1984, 1, 1);
		private DateTime maxDate = new DateTime(2049, 12, 26);
		private char separator = '.';
		/// <summary>
		/// Indices of rows that failed the name or period checks. The start-after-end check skips
		/// any index already recorded here.
		/// </summary>
		private List<int> rowsToDelete = new List<int>();
		/// <summary>
		/// Holds the name of the row currently being checked, for use in log messages.
		/// </summary>
		private string budgetCode = string.Empty;

		public ValidateBudgetCodesOperation(string instanceUrl, string epmConfigPath)
			: base(instanceUrl, epmConfigPath)
		{
		}
		public BudgetCodeDataTable Execute(Context.Context context, BudgetCodeDataTable inputDataTable, EBudgetCodeKey budgetCodeKey)
		{
			_context = context;
			bool resultValid;    

			// Walks from the last row to the first. Delete removes a newly added row from the
			// collection at once, and going backwards keeps the indices of rows not yet visited
			// valid.
			for (int i = inputDataTable.Rows.Count - 1; i >= 0; i--)
			{
				// Values of a row that is already deleted can't be read, so such rows are left as
				// they are.
				if (inputDataTable[i].RowState != System.Data.DataRowState.Deleted)
				{

					budgetCode = inputDataTable[i].BudgetCodeName;                  

					if (budgetCodeKey == EBudgetCodeKey.Level1)
					{
						// The field check runs before && resultValid is evaluated, so it runs and
						// logs even when the name has already failed. A row can therefore log
						// several warnings.
						resultValid = ValidateBudgetCodeName(ref inputDataTable, i);
						resultValid = ValidateMandatoryFieldsICT(ref inputDataTable, i) && resultValid;

						if (!resultValid)
							inputDataTable[i].Delete();
					}
					else
					{
						resultValid = ValidateBudgetCodeName(ref inputDataTable, i);
						resultValid = ValidateMandatoryFieldsCMM(ref inputDataTable, i) && resultValid;

						if (!resultValid)
							inputDataTable[i].Delete();
					}
				}
			}
			return inputDataTable;
		}

		/// <summary>
		/// The checks depend on Level. Level 1 needs only Description. Level 2 also needs
		/// TacticalFileTypeID. Level 3 also needs valid CheckBudget and TimeRegistrationStatus
		/// values and a valid period. Any other level passes. Checking stops at the first failure.
		/// </summary>
		private bool ValidateMandatoryFieldsICT(ref BudgetCodeDataTable inputDataTable, int i)
		{

			switch (inputDataTable[i].Level)
			{
				case 1:
					if (inputDataTable[i].IsDescriptionNull() || string.IsNullOrEmpty(inputDataTable[i].Description))
					{
						_context.Logger.Write(ELoggingLevel.Warning, "Description is Empty for BudgetCode {0}, insert aborted", budgetCode);
						return false;
					}
					break;
				case 2:
					if (inputDataTable[i].IsDescriptionNull() || string.IsNullOrEmpty(inputDataTable[i].Description))
					{
						_context.Logger.Write(ELoggingLevel.Warning, "Description is Empty for BudgetCode {0}, insert aborted", budgetCode);
						return false;
					}

					if (inputDataTable[i].IsTacticalFileTypeIDNull())
					{
						_context.Logger.Write(ELoggingLevel.Warning, "TacticalFileTypeID is Empty for BudgetCode {0}, insert aborted", budgetCode);
						return false;
					}

					break;
				case 3:
					if (inputDataTable[i].IsDescriptionNull() || string.IsNullOrEmpty(inputDataTable[i].Description))
					{
						_context.Logger.Write(ELoggingLevel.Warning, "Description is Empty for BudgetCode {0}, insert aborted", budgetCode);
						return false;
					}
					if (inputDataTable[i].IsTacticalFileTypeIDNull())
					{
						_context.Logger.Write(ELoggingLevel.Warning, "TacticalFileTypeID is Empty for BudgetCode {0}, insert aborted", budgetCode);
						return false;
					}
					// The comparison ignores case, so "y" or "n" is accepted, while "Yes" or an
					// empty value is rejected.
					if ((inputDataTable[i].IsCheckBudgetNull() || string.IsNullOrEmpty(inputDataTable[i].CheckBudget)) ||
						(!(string.Compare(inputDataTable[i].CheckBudget, "Y", true) == 0 || string.Compare(inputDataTable[i].CheckBudget, "N", true) == 0)))
					{
						_context.Logger.Write(ELoggingLevel.Warning, "CheckBudget is Not Valid for BudgetCode {0}, insert aborted", budgetCode);
						return false;

					}
					// Only Open, Closed or NA pass, ignoring case. For example, "closed" passes
					// and "Pending" fails.
					if ((inputDataTable[i].IsTimeRegistrationStatusNull() || string.IsNullOrEmpty(inputDataTable[i].TimeRegistrationStatus)) ||
						(!(string.Compare(inputDataTable[i].TimeRegistrationStatus, "Open", true) == 0 || string.Compare(inputDataTable[i].TimeRegistrationStatus, "Closed", true) == 0 || string.Compare(inputDataTable[i].TimeRegistrationStatus, "NA", true) == 0)))
					{
						_context.Logger.Write(ELoggingLevel.Warning, "TimeRegistrationStatus is Not Valid for BudgetCode {0}, insert aborted", budgetCode);
						return false;

					}
					if (!ValidateTimeRegistrationPeriod(ref inputDataTable, i))
						return false;
					break;
			}
			return true;
		}

		/// <summary>
		/// Unlike the Level1 path, CheckBudget and TimeRegistrationStatus only have to be present
		/// here; their values are not checked against a list.
		/// </summary>
		private bool ValidateMandatoryFieldsCMM(ref BudgetCodeDataTable inputDataTable, int i)
		{
			if (inputDataTable[i].IsDescriptionNull() || string.IsNullOrEmpty(inputDataTable[i].Description))
			{
				_context.Logger.Write(ELoggingLevel.Warning, "Description is Empty for BudgetCode {0}, insert aborted", budgetCode);
				return false;
			}
			if (inputDataTable[i].IsTacticalFileTypeIDNull())
			{
				_context.Logger.Write(ELoggingLevel.Warning, "TacticalFileTypeID is Empty for BudgetCode {0}, insert aborted", budgetCode);
				return false;
			}
			if (inputDataTable[i].IsCheckBudgetNull() || string.IsNullOrEmpty(inputDataTable[i].CheckBudget))
			{
				_context.Logger.Write(ELoggingLevel.Warning, "CheckBudget is Empty for BudgetCode {0}, insert aborted", budgetCode);
				return false;
			}
			if (inputDataTable[i].IsTimeRegistrationStatusNull() || string.IsNullOrEmpty(inputDataTable[i].TimeRegistrationStatus))
			{
				_context.Logger.Write(ELoggingLevel.Warning, "TimeRegistrationStatus is Empty for BudgetCode {0}, insert aborted", budgetCode);
				return false;
			}

			// The result is ignored, so a bad period still logs a warning and records the index,
			// but the row is kept.
			ValidateTimeRegistrationPeriod(ref inputDataTable, i); //Initial load, no validation

			return true;
		}

		/// <summary>
		/// Checks run in a fixed order: start after end, start before the minimum, start after the
		/// maximum, end after the maximum, end before the minimum. The first failure returns, so at
		/// most one warning is logged. A null date skips every check that uses it.
		/// </summary>
		private bool ValidateTimeRegistrationPeriod(ref BudgetCodeDataTable inputDataTable, int i)
		{
			// Applies only when both dates are present. For example, a start of 2020-05-01 with an
			// end of 2020-04-01 fails here, unless this index was already recorded.
			if (!inputDataTable[i].IsStartTimeRegistrationPeriodNull() && !inputDataTable[i].IsEndTimeRegistrationPeriodNull() && inputDataTable[i].StartTimeRegistrationPeriod > inputDataTable[i].EndTimeRegistrationPeriod && !rowsToDelete.Contains(i))
			{
				rowsToDelete.Add(i);
				_context.Logger.Write(ELoggingLevel.Warning, "BudgetCode '{0}' insert aborted, start date '{1}' is smaller than end date '{2}'.", budgetCode, inputDataTable[i].StartTimeRegistrationPeriod, inputDataTable[i].EndTimeRegistrationPeriod);


				return false;
			}
			else if (!inputDataTable[i].IsStartTimeRegistrationPeriodNull() && inputDataTable[i].StartTimeRegistrationPeriod < minDate)
			{
				rowsToDelete.Add(i);
				_context.Logger.Write(ELoggingLevel.Warning, "BudgetCode '{0}' insert aborted, start date '{1}' is smaller than minimum date '{2}'.", budgetCode, inputDataTable[i].StartTimeRegistrationPeriod, minDate);


				return false;
			}

			// For example, a start of 2050-01-01 with no end date passes the first two checks and
			// fails here against the maximum of 2049-12-26.
			if (!inputDataTable[i].IsStartTimeRegistrationPeriodNull() && inputDataTable[i].StartTimeRegistrationPeriod > maxDate)
			{
				rowsToDelete.Add(i);
				_context.Logger.Write(ELoggingLevel.Warning, "BudgetCode '{0}' insert aborted, start date '{1}' is higher than maximum date '{2}'.", budgetCode, inputDataTable[i].StartTimeRegistrationPeriod, maxDate);


				return false;
			}


			if (!inputDataTable[i].IsEndTimeRegistrationPeriodNull() && inputDataTable[i].EndTimeRegistrationPeriod > maxDate)
			{
				rowsToDelete.Add(i);
				_context.Logger.Write(ELoggingLevel.Warning, "BudgetCode '{0}' insert aborted, end date '{1}' is higer than maximum date '{2}'.", budgetCode, inputDataTable[i].EndTimeRegistrationPeriod, maxDate);


				return false;
			}
			else if (!inputDataTable[i].IsEndTimeRegistrationPeriodNull() && inputDataTable[i].EndTimeRegistrationPeriod < minDate)
			{
				rowsToDelete.Add(i);
				_context.Logger.Write(ELoggingLevel.Warning, "BudgetCode '{0}' insert aborted, end date '{1}' is smaller than minimum date '{2}'.", budgetCode, inputDataTable[i].EndTimeRegistrationPeriod, minDate);


				return false;
			}
			return true;
		}

		/// <summary>
		/// With separator '.', the name is rejected if it is blank after trimming, starts or ends
		/// with a dot, or contains two dots in a row. For example, "A.B" passes, while ".A", "A."
		/// and "A..B" fail. The leading and trailing checks use the untrimmed name.
		/// </summary>
		private bool ValidateBudgetCodeName(ref BudgetCodeDataTable inputDataTable, int i)
		{
			if (string.IsNullOrEmpty(inputDataTable[i].BudgetCodeName.Trim()))
			{
				rowsToDelete.Add(i);

				_context.Logger.Write(ELoggingLevel.Warning, "Invalid value for Budget Code: Budget code is empty. Insert/update record aborted");
				return false;
			}
			else if (inputDataTable[i].BudgetCodeName.EndsWith(separator.ToString()))
			{
				rowsToDelete.Add(i);

				_context.Logger.Write(ELoggingLevel.Warning, "Input row validation failed due invalid BudgetCodeName [{0}]", inputDataTable[i].BudgetCodeName);
				return false;

			}
			else if (inputDataTable[i].BudgetCodeName.StartsWith(separator.ToString()))
			{
				rowsToDelete.Add(i);

				_context.Logger.Write(ELoggingLevel.Warning, "Input row validation failed due invalid BudgetCodeName [{0}]", inputDataTable[i].BudgetCodeName);
				return false;

			}
			else if (inputDataTable[i].BudgetCodeName.Contains(string.Concat(separator, separator)))
			{
				rowsToDelete.Add(i);

				_context.Logger.Write(ELoggingLevel.Warning, "Input row validation failed due invalid BudgetCodeName [{0}]", inputDataTable[i].BudgetCodeName);
				return false;

			}
			else if (!BudgetCodeContainsValidCharacters(inputDataTable[i].BudgetCodeName))
			{
				_context.Logger.Write(ELoggingLevel.Warning, "Invalid BudgetCode [{0}], insert aborted.", inputDataTable[i].BudgetCodeName);
				return false;
			}
			return true;
		}

		/// <summary>
		/// The pattern becomes [\d\w\.]*, which matches runs of digits, word characters (underscore
		/// included) and dots. The code passes only if one match equals the whole string. For
		/// example, "AB_1.C" matches as a whole, while "AB-1" yields "AB" and "1", so it fails.
		/// </summary>
		private bool BudgetCodeContainsValidCharacters(string budgetCode)
		{
			// The separator is escaped with a backslash inside the character class, so it is
			// matched literally rather than as a regex wildcard.
			Regex regex = new Regex(@"[\d\w\" + separator + "]*");

			MatchCollection matchCollection = regex.Matches(budgetCode);


			foreach (Match collection in matchCollection)
			{
				if (collection.Value == budgetCode)
				{
					return true;
				}
			}

			return false;
		}
	}
}
