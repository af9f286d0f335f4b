/*
 * Snaps dates to week boundaries, with end dates moved to a Sunday and start dates moved to a
 * Monday. The result is then clamped to the EPM minimum and maximum dates exposed here.
 */
using System;

namespace Norvotor.Epm.Business.Resources2
{
	public static class DateCalculator
	{
		private static DateTime _epmMinDate = new DateTime(1984, 01, 02).Date;
		private static DateTime _epmMaxDate = new DateTime(2049, 12, 26).Date;

		public static DateTime EpmMinDate
		{
			get { return _epmMinDate; }
		}

		public static DateTime EpmMaxDate
		{
			get { return _epmMaxDate; }
		}

		public static DateTime RecalculateEndDate(DateTime endDate)
		{
			DayOfWeek weekDay = endDate.DayOfWeek;
			// Sunday is 0, so a Wednesday (3) gains 4 days and lands on Sunday. The MaxValue guard
			// prevents AddDays from overflowing near the top of the DateTime range.
			if (weekDay != DayOfWeek.Sunday &&
				endDate < DateTime.MaxValue.AddDays(-6))
			{
				endDate = endDate.AddDays(7 - (int)weekDay);
			}

			return RecalculateByMaxAndMinDate(endDate);
		}

		public static DateTime RecalculateStartDate(DateTime startDate)
		{
			DayOfWeek weekDay = startDate.DayOfWeek;
			// Tuesday through Friday move back to the Monday of the same week; for example,
			// Thursday (4) moves back 3 days. Saturday and Sunday move forward to the next Monday.
			switch (weekDay)
			{
				case DayOfWeek.Monday:
					break;
				case DayOfWeek.Tuesday:
				case DayOfWeek.Wednesday:
				case DayOfWeek.Thursday:
				case DayOfWeek.Friday:
					startDate = startDate.AddDays(-((int)weekDay - 1));
					break;
				case DayOfWeek.Saturday:
					startDate = startDate.AddDays(2);
					break;
				case DayOfWeek.Sunday:
					startDate = startDate.AddDays(1);
					break;
			}

			return RecalculateByMaxAndMinDate(startDate);
		}

		public static DateTime RecalculateByMaxAndMinDate(DateTime date)
		{
			// Comparison uses only the date part. A clamped result is returned at midnight, while
			// an in-range date keeps its time of day.
			if (date.Date > _epmMaxDate.Date)
			{
				return _epmMaxDate.Date;
			}
			else if (date.Date < _epmMinDate.Date)
			{
				return _epmMinDate.Date;
			}
			else
			{
				return date;
			}
		}
	}
}
