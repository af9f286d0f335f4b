/*
 * Filters imported ID2 user rows, keeping only rows whose UserID, PersonnelNumber and LanguageCode
 * are all filled. Execute stores the logging context in a field that the validation helper reads,
 * so the helper depends on Execute having run first. Each failing row gets one warning, for the
 * first empty column found, and is then marked deleted. The same table instance is changed in
 * place and returned.
 */
using System;

using Norvotor.Epm.Entities.ID2;

using Norvotor.Epm.Common;
using Norvotor.Epm.Common.Configuration;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Context;
using Norvotor.Epm.Entities;


namespace Norvotor.Epm.Business.ID2
{
	class ValidateUserDataOperation : Operation
	{
		private Norvotor.Epm.Context.Context _context;

		private const string USERID = "UserID";
		private const string LASTNAME = "LastName";
		private const string FIRSTNAME = "FirstName";
		private const string NAME = "Name";
		private const string FULLNAME = "FullName";
		private const string PERSONNELNUMBER = "PersonnelNumber";
		private const string LANGUAGE = "LanguageCode";
		private const string ROWNUMBER = "RowNumber";

		public ValidateUserDataOperation(string instanceUrl, string epmConfigPath)
			: base(instanceUrl, epmConfigPath)
		{ }

		public UsersDataTable Execute(Norvotor.Epm.Context.Context context, UsersDataTable userInputData)
		{
			_context = context;
			return ValidateUsersInputData(userInputData);
		}

		private UsersDataTable ValidateUsersInputData(UsersDataTable userInputData)
		{
			// The loop runs from the last row to the first because deleting a newly added row
			// takes it out of the collection at once, which would shift later indices in a forward
			// loop.
			for (int i = userInputData.Rows.Count - 1; i >= 0; i--)
			{
				Boolean valid = true;
				UsersRow userInputRow = userInputData[i];

				//Check for Not nullables
				if (valid) valid = NotNullableValidation(userInputRow, USERID);
				if (valid) valid = NotNullableValidation(userInputRow, PERSONNELNUMBER);
				if (valid) valid = NotNullableValidation(userInputRow, LANGUAGE);

				if (!valid)
				{
					userInputRow.Delete();
				}
			}
			return userInputData;
		}

		private Boolean NotNullableValidation(UsersRow row, String colName)
		{
			// A DBNull value converts to an empty string and whitespace is trimmed, so null, empty
			// and blank values all count as missing.
			if (String.IsNullOrEmpty(row[colName].ToString().Trim()))
			{
				if (colName == USERID)
					_context.Logger.Write(ELoggingLevel.Warning, "ID2 USERS: Userid '{0}' with autorisations for line '{1}' is not known in  EPM Custom table ID2_Users. Insert aborted.",
						row[USERID], row[ROWNUMBER]);
				else
					_context.Logger.Write(ELoggingLevel.Warning, "ID2 USERS: {0} is empty for UserID '{1}' for line '{2}'. Insert aborted.",
						colName, row[USERID], row[ROWNUMBER]);
				return false;
			}
			return true;
		}
	}
}
