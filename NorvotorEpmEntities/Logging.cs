// Search criteria of the job-logging screens (Norvotor.Epm.Entities.Logging): requests started in a period, of one module.
namespace Norvotor.Epm.Entities.Logging
{
    using System;

    [Serializable]
    public class LoggingSearchCriteria
    {
        /// <summary>Requests started on or after this moment; null for no lower bound.</summary>
        public DateTime? StartDate { get; set; }

        /// <summary>Requests started before the end of this day; null for no upper bound.</summary>
        public DateTime? EndDate { get; set; }

        /// <summary>The module of the job; null (or 0) for every module.</summary>
        public int? ModuleId { get; set; }
    }
}
