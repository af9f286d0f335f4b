/*
 * Bundles one input resource row with all period rows reached through its timeregistrationperiods
 * rows in the same input dataset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norvotor.Epm.Data.ImportResources;

namespace Norvotor.Epm.Business.Resources2
{
    public class InputIndividualResourceData
    {
        public InputIndividualResourceData(NewDataSet inputFile, NewDataSet.resourceRow resource)
        {
            Resource = resource;
            // Resource must be assigned first, because the lookup builds its filter from
            // Resource.resource_Id.
            Periods = GetPeriodsForResource_Quick(inputFile);
        }
        private List<NewDataSet.periodRow> GetPeriodsForResource_Quick(NewDataSet inputFile)
        {

            // DataTable.Select filters by an expression string; a resource with no matching
            // timeregistrationperiods rows yields an empty Periods list.
            var resourceperiods = (NewDataSet.timeregistrationperiodsRow[])inputFile.timeregistrationperiods.Select("resource_id=" + Resource.resource_Id.ToString());
            var timeregistrationPeriodsRow = new List<NewDataSet.periodRow>();
            foreach (var trp in resourceperiods)
            {
                var periods = (NewDataSet.periodRow[])inputFile.period.Select("timeregistrationperiods_Id=" + trp["timeregistrationperiods_Id"].ToString());
                foreach(var p in periods)
                {
                    // A row object reached through two timeregistrationperiods rows is added only
                    // once, keeping the order of first encounter.
                    if (!timeregistrationPeriodsRow.Contains(p))
                        timeregistrationPeriodsRow.Add(p);
                }
            }
          

            return timeregistrationPeriodsRow;
        }

        public NewDataSet.resourceRow Resource { get; set; }

        public List<NewDataSet.periodRow> Periods { get; set; }
    }
}
