/*
 * Works out the cutoff date for automatic actual distribution. It reads one pov date from the
 * database, moves it back to a weekend day at 23:59:59, and returns either that date or the date a
 * week earlier, depending on how many days have passed since it. A missing pov date is logged and
 * raised as a BusinessException.
 */
using System;
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.TimeRegistrations.ExportTimeRegistrationDataTableAdapters;
using Nirvana.Core.Business;
using Nirvana.Core.Transactions;


namespace Norvotor.Epm.Business.TimeRegistrations
{
    using Operation = Nirvana.Core.Business.Operation;
	internal class CalculateAutoDistPovDateOperation : Operation
	{
		public CalculateAutoDistPovDateOperation(ISession session) : base(session)
		{

		}

		/// <summary>
		/// Uses the current local time as today; ProcessAutomaticActualDistributionOperation calls
		/// this overload.
		/// </summary>
		public DateTime Execute(Context.Context context, decimal autoDistPovDateDays)
		{
			return Execute(context, DateTime.Now, autoDistPovDateDays);
		}

		public DateTime Execute(Context.Context context, DateTime today, decimal autoDistPovDateDays)
		{
			var povDate = new QueriesTableAdapter(context.InstanceUrl, context.EpmConfigPath).GetPovDate();

			if (povDate != null)
			{
				var modifiedPovDate = CalculateModifiedPovDate(povDate.Value);

				// autoDistPovDateDays is a grace period after the cutoff. For example, with a
				// cutoff of Sunday 23:59:59 and 3 days, any today later than Wednesday 23:59:59
				// returns that Sunday; otherwise the Sunday a week before is returned. Fractional
				// days are kept by the conversion to double.
				if (today > modifiedPovDate.AddDays(Convert.ToDouble(autoDistPovDateDays)))
				{
					return modifiedPovDate;
				}

				return modifiedPovDate.AddDays(-7);
			}

			context.Logger.Write(Common.Enumerables.Logging.ELoggingLevel.Error, "No pov date found");
			throw new BusinessException("No pov date found");
		}

		/// <summary>
		/// Monday to Thursday step back to the preceding Sunday, so Wednesday the 10th becomes
		/// Sunday the 7th. Friday, Saturday and Sunday keep their own day. The time is then
		/// replaced by 23:59:59 so the whole day is included.
		/// </summary>
		private DateTime CalculateModifiedPovDate(DateTime povDate)
		{
			// Every DayOfWeek value is handled in the switch, so this initial value is always
			// replaced.
			DateTime modifiedPovDate = DateTime.Now;

			switch (povDate.DayOfWeek)
			{
				case DayOfWeek.Sunday:
				case DayOfWeek.Friday:
				case DayOfWeek.Saturday:
					modifiedPovDate = povDate;
					break;
				case DayOfWeek.Monday:
					modifiedPovDate = povDate.AddDays(-1);
					break;
				case DayOfWeek.Tuesday:
					modifiedPovDate = povDate.AddDays(-2);
					break;
				case DayOfWeek.Wednesday:
					modifiedPovDate = povDate.AddDays(-3);
					break;
				case DayOfWeek.Thursday:
					modifiedPovDate = povDate.AddDays(-4);
					break;
			}
			return new DateTime(modifiedPovDate.Year, modifiedPovDate.Month, modifiedPovDate.Day, 23, 59, 59);
		}
	}
}
