/*
 * Loads an imported feedback file into a database table. The table is cleared first. Each
 * registration that passes validation then becomes one row in an in-memory data table, and all
 * rows are written in a single adapter Update at the end. Rows that fail validation or throw while
 * being converted are logged as warnings and skipped, so one bad record does not stop the import.
 * Because the clear runs before any row is checked, a file with no valid rows leaves the table
 * empty.
 */
using System;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.TimeRegistrations.ImportMiskbcFeedback;
using Norvotor.Epm.Data.TimeRegistrations.ImportMiskbcFeedback.ImportMisNorvotorFeedbackDataTableAdapters;
using Nirvana.Core.Business;
using Nirvana.Core.Transactions;

namespace Norvotor.Epm.Business.TimeRegistrations
{
    using Operation = Nirvana.Core.Business.Operation;
	internal class FillMisNorvotorFeedbackOperation : Operation
	{
		/// <summary>
		/// Set at the start of each Execute call so the per-row catch block can log. It holds the
		/// context most recently passed in.
		/// </summary>
		private Context.Context _context;

		public FillMisNorvotorFeedbackOperation(ISession session) : base(session)
		{
		}

		internal void Execute(Context.Context context, global::Norvotor.Epm.Data.TimeRegistrations.ImportMiskbcFeedback.root file)
		{
			_context = context;

			context.Logger.Write(ELoggingLevel.Information, "STARTING 'Fill import feedback temp table' at {0}", DateTime.Now);

			using (MisNorvotorFeedbackTableAdapter mkbcfta = new MisNorvotorFeedbackTableAdapter(context.InstanceUrl, context.EpmConfigPath))
			{
				//Clear data in MisNorvotorFeedback table
				mkbcfta.ClearTable();

				//Create a new datatable
				ImportMisNorvotorFeedbackData.MisNorvotorFeedbackDataTable misNorvotorFeedbackDt = new ImportMisNorvotorFeedbackData.MisNorvotorFeedbackDataTable();


				foreach (root.registrationRow registration in file.registration)
				{
					try
					{
						// A rejected row has already been logged by ValidateRow, so it is skipped
						// without adding anything.
						if (!ValidateRow(context, registration))
							continue;

						//Create data row to save in the database table
						ImportMisNorvotorFeedbackData.MisNorvotorFeedbackRow regRow = misNorvotorFeedbackDt.NewMisNorvotorFeedbackRow();

						regRow.PersonnelNumber = registration.employeeid;
						// ValidateRow has already checked that this value parses with
						// DateTime.TryParse, so Parse succeeds here on the same input.
						regRow.RegistrationDate = DateTime.Parse(registration.day);
						regRow.OBSname = registration.organizationunit;
						regRow.Version = Convert.ToInt32(registration.versionnumber);
						// Rebuilds the 'tactical.code' form that the export splits apart, so 'ABC'
						// and '123' become 'ABC.123'.
						regRow.BudgetCodeName = string.Format("{0}.{1}", registration.tacticalfilename, registration.timeregistrationcode);
						// Holds only OK or NOK, because ValidateRow rejects every other value.
						regRow.Status = registration.processingcode;

						misNorvotorFeedbackDt.AddMisNorvotorFeedbackRow(regRow);
					}
					catch(Exception ex)
					{
						_context.Logger.Write(ELoggingLevel.Warning, "Error while creating data in database. EXCEPTION: {0}. STACKTRACE: {1}", ex.Message, ex.StackTrace);
					}
				}

				//Fill data in database
				mkbcfta.Update(misNorvotorFeedbackDt);
			}
		}

		/// <summary>
		/// Checks the fields in a fixed order and stops at the first failure, logging the rejected
		/// field and value. Employee id and organization unit must be non-empty and at most 255
		/// characters. Day must parse as a date, and the version number as an int. Tactical file
		/// name and code must be non-empty, and their lengths plus one for the dot must not exceed
		/// 255: 200 + 54 + 1 = 255 passes, 200 + 55 + 1 fails. Processing code must be exactly OK
		/// or NOK, case-sensitive.
		/// </summary>
		private bool ValidateRow(Context.Context context, root.registrationRow registration)
		{
			if (string.IsNullOrEmpty(registration.employeeid) || registration.employeeid.Length > 255)
			{
				context.Logger.Write(ELoggingLevel.Warning, "Invalid data found in Input file. EmployeeId was null or larger as 255 characters. Value: '{0}'", registration.employeeid);
				return false;
			}

			DateTime day;
			if (!DateTime.TryParse(registration.day, out day))
			{
				context.Logger.Write(ELoggingLevel.Warning, "Invalid data found in Input file for employeeId:'{0}'. Day was invalid. Value: '{1}'", registration.employeeid, registration.day);
				return false;
			}

			if (string.IsNullOrEmpty(registration.organizationunit) || registration.organizationunit.Length > 255)
			{
				context.Logger.Write(ELoggingLevel.Warning, "Invalid data found in Input file for employeeId:'{0}'. Organization unit was null or larger as 255 characters. Value: '{1}'", registration.employeeid, registration.organizationunit);
				return false;
			}

			int versionNumber = 0;
			if (string.IsNullOrEmpty(registration.versionnumber) || !int.TryParse(registration.versionnumber, out versionNumber))
			{
				context.Logger.Write(ELoggingLevel.Warning, "Invalid data found in Input file for employeeId:'{0}'. Version number was null or invalid. Value: '{1}'", registration.employeeid, registration.versionnumber);
				return false;
			}

			if (string.IsNullOrEmpty(registration.timeregistrationcode) || string.IsNullOrEmpty(registration.tacticalfilename) || (registration.timeregistrationcode.Length + registration.tacticalfilename.Length + 1) > 255)
			{
				context.Logger.Write(ELoggingLevel.Warning, "Invalid data found in Input file for employeeId:'{0}'. Time registration code or tactical file name was null or combined larger as 255 characters. Value: '{1}'", registration.employeeid, registration.timeregistrationcode);
				return false;
			}

			if (registration.processingcode != "OK" && registration.processingcode != "NOK")
			{
				context.Logger.Write(ELoggingLevel.Warning, "Invalid data found in Input file for employeeId:'{0}'. Processing code was not 'OK' or 'NOK'. Value: '{1}'", registration.employeeid, registration.processingcode);
				return false;
			}

			return true;
		}
	}
}
