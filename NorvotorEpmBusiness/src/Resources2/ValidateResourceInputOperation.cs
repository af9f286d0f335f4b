/*
 * Checks one incoming individual resource record and its optional periods before the record is
 * inserted or updated. Every check runs even after an earlier one fails, and each failure is
 * logged as an error through the context's logger, so one call reports every problem in the
 * record. The caller gets a single flag that decides whether the record is aborted. Parsed values
 * are thrown away, because only whether a value parses matters.
 */
using System;
using System.Globalization;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Context;


namespace Norvotor.Epm.Business.Resources2
{
	public class ValidateResourceInputOperation : Operation
	{
		/// <summary>
		/// Kept for its Logger, because the base class receives only the URL and the config path.
		/// </summary>
		private readonly Context.Context _context;

		public ValidateResourceInputOperation(Context.Context context)
			: base(context.InstanceUrl, context.EpmConfigPath)
		{
			_context = context;
		}

		/// <summary>
		/// Returns true only when no check below failed, because valid is only ever set to false.
		/// </summary>
		public bool Execute(InputIndividualResourceData resourceData)
		{
			bool valid = true;

			// Every later message quotes the employee id, so when this check fails those messages
			// show an empty id.
			if (String.IsNullOrEmpty(resourceData.Resource.employeeid))
			{
				_context.Logger.Write(ELoggingLevel.Error, "Missing or empty employeeNumber. Insert/Update record aborted.");
				valid = false;
			}

			if (resourceData.Resource.IslastnameNull() || String.IsNullOrEmpty(resourceData.Resource.lastname))
			{
				_context.Logger.Write(ELoggingLevel.Error, "Missing or empty lastname for resource with personnelNumber '{0}'. Insert/Update record aborted.", resourceData.Resource.employeeid);
				valid = false;
			}

			if (resourceData.Resource.IsfirstnameNull() || String.IsNullOrEmpty(resourceData.Resource.firstname))
			{
				_context.Logger.Write(ELoggingLevel.Error, "Missing or empty firstname for resource with personnelNumber '{0}'. Insert/Update record aborted.", resourceData.Resource.employeeid);
				valid = false;
			}

			// The entrance and exit dates are checked here only for presence. Whether they parse
			// as dates is checked separately below.
			if (resourceData.Resource.IsentrancedateNull())
			{
				_context.Logger.Write(ELoggingLevel.Error, "Missing or empty entrancedate for resource with personnelNumber '{0}'. Insert/Update record aborted.", resourceData.Resource.employeeid);
				valid = false;
			}

			if (resourceData.Resource.IsexitdateNull())
			{
				_context.Logger.Write(ELoggingLevel.Error, "Missing or empty exitdate for resource with personnelNumber '{0}'. Insert/Update record aborted.", resourceData.Resource.employeeid);
				valid = false;
			}

			if (resourceData.Resource.IsofficialemploymentpercentageNull() || String.IsNullOrEmpty(resourceData.Resource.officialemploymentpercentage))
			{
				_context.Logger.Write(ELoggingLevel.Error, "Missing or empty officialemploymentpercentage for resource with personnelNumber '{0}'. Insert/Update record aborted.", resourceData.Resource.employeeid);
				valid = false;
			}

			DateTime outdate;
			// DateTime.TryParse uses the current culture, so whether a value such as 03/04/2020 is
			// accepted, and how it is read, depends on the machine's settings.
			if (!DateTime.TryParse(resourceData.Resource.entrancedate, out outdate))
			{
				_context.Logger.Write(ELoggingLevel.Error, "Record with employeenumber '{0}' aborted because entrancedate is not a valid date. Value: '{1}'", resourceData.Resource.employeeid, resourceData.Resource.entrancedate);
				valid = false;
			}

			if (!DateTime.TryParse(resourceData.Resource.exitdate, out outdate))
			{
				_context.Logger.Write(ELoggingLevel.Error, "Record with employeenumber '{0}' aborted because exitdate is not a valid date. Value: '{1}'", resourceData.Resource.employeeid, resourceData.Resource.exitdate);
				valid = false;
			}

			decimal outdecimal;
			// Working time is optional: a null or empty value passes, and only a value that is
			// present must parse. Because the invariant culture is used with NumberStyles.Any,
			// 37.5 is read the same way on every machine.
			if (!resourceData.Resource.IsofficialworkingtimeperweekNull() && !String.IsNullOrEmpty(resourceData.Resource.officialworkingtimeperweek) &&
			    !Decimal.TryParse(resourceData.Resource.officialworkingtimeperweek, NumberStyles.Any, CultureInfo.InvariantCulture, out outdecimal))
			{
				_context.Logger.Write(ELoggingLevel.Error, "Record with employeenumber '{0}' aborted because officialworkingtimeperweek is not a valid number. Value: '{1}'",
				                      resourceData.Resource.employeeid, resourceData.Resource.officialworkingtimeperweek);
				valid = false;
			}

			// Whether the percentage is present was checked above, so this adds a format check
			// only when a value exists.
			if (!String.IsNullOrEmpty(resourceData.Resource.officialemploymentpercentage) &&
			    !Decimal.TryParse(resourceData.Resource.officialemploymentpercentage, NumberStyles.Any, CultureInfo.InvariantCulture, out outdecimal))
			{
				_context.Logger.Write(ELoggingLevel.Error, "Record with employeenumber '{0}' aborted because officialemploymentpercentage is not a valid number. Value: '{1}'",
				                      resourceData.Resource.employeeid, resourceData.Resource.officialemploymentpercentage);
				valid = false;
			}

			// Unlike the two numbers above, this value is parsed with the current culture and the
			// default number styles.
			if (!resourceData.Resource.IskeybasecalenderepmNull() && !String.IsNullOrEmpty(resourceData.Resource.keybasecalenderepm) &&
			    !Decimal.TryParse(resourceData.Resource.keybasecalenderepm, out outdecimal))
			{
				_context.Logger.Write(ELoggingLevel.Error, "Record with employeenumber '{0}' aborted because keybasecalenderepm is not a valid number. Value: '{1}'", resourceData.Resource.employeeid,
				                      resourceData.Resource.keybasecalenderepm);
				valid = false;
			}

			// A null period list passes. Each listed period needs a start date and an end date
			// that are present and both parse, and every bad period adds its own log entries.
			if (resourceData.Periods != null)
				foreach (var period in resourceData.Periods)
				{
					if (period.IsstartdateNull() || String.IsNullOrEmpty(period.startdate) || !DateTime.TryParse(period.startdate, out outdate))
					{
						_context.Logger.Write(ELoggingLevel.Error, "Record with employeenumber '{0}' aborted because period startdate is not a valid date. Value: '{1}'", resourceData.Resource.employeeid, period.startdate);
						valid = false;
					}

					if (period.IsenddateNull() || String.IsNullOrEmpty(period.enddate) || !DateTime.TryParse(period.enddate, out outdate))
					{
						_context.Logger.Write(ELoggingLevel.Error, "Record with employeenumber '{0}' aborted because period enddate is not a valid date. Value: '{1}'", resourceData.Resource.employeeid, period.enddate);
						valid = false;
					}
				}


			return valid;
		}
	}
}
