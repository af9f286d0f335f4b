/*
 * Builds the in-memory export dataset for one session. Each row that DataForExportFileTableAdapter
 * returns for the session uid becomes one registration row in a new root dataset, which is
 * returned to the caller. The budget code name of each row is split into a tactical file name and
 * a time registration code. A code with fewer than two dot-separated parts stops the whole build
 * with a BusinessException. All rows share one timestamp and carry processing code P.
 */
using System;
using System.Linq;
using Norvotor.Epm.Business.General;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.TimeRegistrations;
using Norvotor.Epm.Data.TimeRegistrations.ExportTimeRegistrationDataTableAdapters;
using Nirvana.Core.Business;
using Nirvana.Core.Transactions;

namespace Norvotor.Epm.Business.TimeRegistrations
{
    using Operation = Nirvana.Core.Business.Operation;
	internal class CreateExportTimeRegistrationXmlDataOperation : Operation
	{
		public CreateExportTimeRegistrationXmlDataOperation(ISession session) : base(session)
		{
		}

		internal global::Norvotor.Epm.Data.TimeRegistrations.root Execute(Guid sessionUiId, Context.Context context)
		{
			context.Logger.Write(ELoggingLevel.Information, "STARTING 'Prepare export data' at {0}", DateTime.Now);

			var dataForExportFileDataTable = new DataForExportFileTableAdapter(context.InstanceUrl, context.EpmConfigPath).GetData(sessionUiId);

			//Get configuration parameter 261 Setting for the budgetcode split 
			var configuration = GeneralFacade.GetConfigurationByModuleIDAndParameterID(context.InstanceUrl, context.EpmConfigPath, 261, 150);

			// Uses the decimal value of the configuration entry for module 261, parameter 150 when
			// exactly one entry exists, and 2 otherwise. The result is passed on to the split
			// helper.
			var budgetCodeKey = Convert.ToInt32(configuration.Count() == 1 ? configuration[0].ValueDecimal : 2);

			// Read once before the loop so that every row in this export carries the same
			// timestamp.
			var sendDate = DateTime.Now;

			var dataForExport = new global::Norvotor.Epm.Data.TimeRegistrations.root();

			//Add each row to datatable
			foreach (ExportTimeRegistrationData.DataForExportFileRow timeRegistration in dataForExportFileDataTable)
			{
				string strategicFileName;
				string tacticalFileName;
				string timeRegistrationCode;
				GetTacticalFileNameAndTimeRegistrationCode(context, timeRegistration.BudgetCodeName, budgetCodeKey, timeRegistration.PersonnelNumber, out strategicFileName, out tacticalFileName, out timeRegistrationCode);

				var registrationRow = dataForExport.registration.NewregistrationRow();

				registrationRow.lastname = timeRegistration.lastname;
				registrationRow.firstname = timeRegistration.firstname;
				registrationRow.employeeid = timeRegistration.PersonnelNumber;
				registrationRow.day = timeRegistration.RegistrationDate;
				// The strategic file name is written empty here, whatever the helper returns for
				// it.
				registrationRow.strategicfilename = string.Empty;
				registrationRow.tacticalfilename = tacticalFileName;
				registrationRow.timeregistrationcode = timeRegistrationCode;
				// Math.Round defaults to round-half-to-even, so 2.125 becomes 2.12.
				registrationRow.hours = Math.Round(timeRegistration.Hours, 2);
				registrationRow.versionnumber = timeRegistration.Version.ToString();
				registrationRow.timestamp = sendDate;
				registrationRow.processingcode = "P";
				registrationRow.organizationunit = timeRegistration.OBSname;
								
				dataForExport.registration.AddregistrationRow(registrationRow);

			}

			return dataForExport;
		}

		/// <summary>
		/// Splits on '.' and takes the first two parts: 'ABC.123' gives 'ABC' and '123', and
		/// 'A.B.C' gives 'A' and 'B' with the rest dropped. Fewer than two parts is logged and
		/// thrown, which aborts the whole Execute call. A null budget code throws a
		/// NullReferenceException at the Split call.
		/// </summary>
		private void GetTacticalFileNameAndTimeRegistrationCode(Context.Context context, string budgetCode, int budgetCodeKey, string personnelnumber, out string strategicFileName, out string tacticalFileName, out string timeRegistrationCode)
		{
			var budgetCodeArr = budgetCode.Split('.');

			if (budgetCodeArr.Length < 2)
			{
				context.Logger.Write(ELoggingLevel.Error, "Export record could not be created because budgetcode is corrupt (record with personnelnumber: {0}). Budgetcode is '{1}'", personnelnumber, budgetCode);
				throw new BusinessException("Export record could not be created because budgetcode is corrupt (record with personnelnumber: {0}). Budgetcode is '{1}'", personnelnumber, budgetCode);
			}

			strategicFileName = string.Empty;
			tacticalFileName = budgetCodeArr[0];
			timeRegistrationCode = budgetCodeArr[1];
		}
	}
}
