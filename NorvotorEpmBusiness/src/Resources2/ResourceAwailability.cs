/*
 * Reads a resource's availability rows from the project server and expands those that overlap a
 * requested period into a per-day map of availability units. Execute walks the rows in the order
 * returned, narrows each overlapping row to the period, and carries one row's end day forward as
 * the start for the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norvotor.Epm.Entities.ID2;
using Norvotor.Epm.Services.WebServiceResource;

namespace Norvotor.Epm.Business.Resources2
{
    public class ResourceAwailability : Operation
    {
        private WebServiceResourceServiceAgent _webServiceResourceServiceAgent = null;

        public ResourceAwailability(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {
            // The web service calls use the current process's default network credentials.
            _webServiceResourceServiceAgent = new WebServiceResourceServiceAgent(this.InstanceUrl, this.EpmConfigPath, System.Net.CredentialCache.DefaultNetworkCredentials);
        }


        public ResourceAwailabilityResult Execute(Guid resourceUid, DateTime dFrom, DateTime dTo)
        {
            ResourceAwailabilityResult result = new ResourceAwailabilityResult { From = dFrom, To = dTo};
            ResourceDataSet dataSet = _webServiceResourceServiceAgent.ReadResource(resourceUid);
            if (dataSet.ResourceAvailabilities.Rows.Count != 0)
            {
                DateTime start = dFrom;
                foreach (ResourceDataSet.ResourceAvailabilitiesRow rowAval in dataSet.ResourceAvailabilities)
                {
                    DateTime end = dTo;
                    // Missing row bounds mean open-ended, and missing units count as 0, which the
                    // > 0.1 test below then skips.
                    DateTime from = DateTime.MinValue;
                    DateTime to = DateTime.MaxValue;
                    double units = 0;

                    if (!rowAval.IsRES_AVAIL_FROMNull())
                    {
                        from = rowAval.RES_AVAIL_FROM;
                    }

                    if (!rowAval.IsRES_AVAIL_TONull())
                    {
                        to = rowAval.RES_AVAIL_TO;
                    }

                    if (!rowAval.IsRES_AVAIL_UNITSNull())
                    {
                        units = rowAval.RES_AVAIL_UNITS;
                    }

                    // True when either the requested start lies inside the row's range or the
                    // row's start lies inside the requested range.
                    if ((dFrom >= from && dFrom <= to && (dTo >= from || dTo <= to)) || (from >= dFrom && from <= dTo && (to >= dFrom || to <= dTo)))
                    {
                        // For a period of Jan 1 to Jan 10 and a row from Jan 5 to Jan 20, start
                        // moves to Jan 5. End stays Jan 10 because Jan 10 is before Jan 20, so the
                        // six days Jan 5 to Jan 10 get the row's units.
                        if (start < from && from <= dTo)
                        {
                            start = from; 
                        }

                        if (end >= to && start <= to)
                        { 
                            end = to;
                        }

                        // end.AddDays(1) makes the last day inclusive; Dictionary.Add throws
                        // ArgumentException if a day is already a key.
                        for (DateTime dt = start; dt < end.AddDays(1); dt = dt.AddDays(1))
                        {
                            if (units > 0.1)
                            {
                                result.DaysAvailability.Add(dt, Convert.ToDecimal(units)); //for each day we add the units of "Units availability" row to dictionary for that day
                            }
                        }

                        // The next overlapping row starts from this row's end day instead of from
                        // dFrom.
                        start = end; //reinitializer
                    }
                }
            }

            return result;
        }

    }



    public class ResourceAwailabilityResult
    {
        /// <summary>
        /// The defaults describe an unbounded period; Execute overwrites From and To with the
        /// requested dates.
        /// </summary>
        public ResourceAwailabilityResult()
        {
            From = DateTime.MinValue;
            To = DateTime.MaxValue;
            DaysAvailability = new Dictionary<DateTime, decimal>();
        }

        public DateTime From { get; set; }
        public DateTime To { get; set; }
        public decimal TotalWorkingDays { get; set; }
        public Dictionary<DateTime, decimal> DaysAvailability { get; set; }
    }
}
