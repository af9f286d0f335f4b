using System;
using System.Globalization;

namespace Norvotor.Epm.Common.Utility
{
    /// <summary>
    /// A day of a timesheet that formats itself in the culture of the message it is put in.
    /// </summary>
    public class EpmDayOfWeek
    {
        public DateTime Date { get; private set; }
        public CultureInfo CultureInfo { get; set; }

        public EpmDayOfWeek(DateTime date)
        {
            Date = date;
            // The culture is taken when the object is built; setting CultureInfo later changes the
            // name it gives.
            CultureInfo = CultureInfo.CurrentCulture;
        }

        public override string ToString()
        {
            // Only the day name is given, e.g. "Monday" in en-US; the date itself is not shown.
            return CultureInfo.DateTimeFormat.GetDayName(Date.DayOfWeek);
        }
    }
}
