using System;

namespace Norvotor.Epm.Common.Constants
{
    /// <summary>
    /// These are static readonly rather than const, since a DateTime cannot be a C# constant.
    /// </summary>
    public static class Batch
    {
        // Range of dates that the EPM database and Project Server accept (SQL Server smalldatetime)
        public static readonly DateTime MINDATE = new DateTime(1984, 1, 1);
        public static readonly DateTime MAXDATE = new DateTime(2049, 12, 31);
    }
}
