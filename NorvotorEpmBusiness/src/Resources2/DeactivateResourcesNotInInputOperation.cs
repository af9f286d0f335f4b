/*
 * Deactivates resources that are interfaced in the project data but no longer active in the import
 * input. The reference date comes from GetPovDate, or the current time if that returns null.
 * Employee ids whose entrance/exit span covers that date are subtracted from the personnel numbers
 * of project resources that carry a customDevPersonnelNumber. Non-manual project resource GUIDs
 * for the remaining numbers are deactivated through the resource web service. The matching
 * existing resource rows and their latest registration periods get a recalculated end date, and
 * these changed rows are then written back through table adapters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norvotor.Epm.Services.WebServiceResource;
using Norvotor.Epm.Data.ImportResources;
using Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters;
using System.Data;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Data.MisNORVOTOR;


namespace Norvotor.Epm.Business.Resources2
{
    public class DeactivateResourcesNotInInputOperation : Operation
    {
        private Context.Context _context;

        public DeactivateResourcesNotInInputOperation(Context.Context context) :base(context.InstanceUrl, context.EpmConfigPath)
        {
            _context = context;
        }

        /// <summary>
        /// Turns a yyyy-MM-dd string into a date; a value starting with 9999 means open-ended and
        /// 0000 means earliest. Any other value that fails to parse also becomes DateTime.MaxValue,
        /// so an unreadable exit date counts as still present.
        /// </summary>
        private static DateTime parseDate(string sDate)
        {
            if (sDate.StartsWith("9999")) return DateTime.MaxValue;
            if (sDate.StartsWith("0000")) return DateTime.MinValue;
            try
            {
                return DateTime.ParseExact(sDate, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return DateTime.MaxValue;
            }
        }

        public void Execute(NewDataSet.resourceDataTable inputResources, ImportResourcesSupportData resourcesSupportData)
        {
            var serviceResource =new WebServiceResourceServiceAgent(_context.InstancePwaUrl, _context.EpmConfigPath);

            DateTime? povDate = null;
            povDate = new Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters.ScalarTableAdapter(_context.InstanceUrl, _context.EpmConfigPath).GetPovDate();
            if (povDate == null)
            {
                povDate = DateTime.Now;
            }

            // A row counts as present only when entrance <= povDate <= exit. An open or
            // unparseable exit date gives MaxValue, so only the entrance date limits the row. An
            // unparseable entrance date also becomes MaxValue, which excludes the row.
            var idInInput = inputResources
                .Where(x => parseDate(x.exitdate) >= povDate && parseDate(x.entrancedate) <= povDate)
                .Select(x => x.employeeid).ToList();

            var interfacedResources =
                resourcesSupportData.ProjectResourcesTable.Where(x => ! x.IscustomDevPersonnelNumberNull() && x.customDevPersonnelNumber != "")
                    .Select(x => x.personnelNumber).ToList();

            // Except compares personnelNumber against employeeid as plain values and drops
            // duplicates; a number left here has no currently active row in the input.
            var noLongerExistingResourcesPersonnelNumbers = interfacedResources.Except(idInInput).ToList();

            var noLongereExistingResourcesRessourceGuids = resourcesSupportData.ProjectResourcesTable
                .Where(x => (x.IsManualEpmUserNull() || !x.ManualEpmUser) && noLongerExistingResourcesPersonnelNumbers.Contains(x.personnelNumber))
                .Select(x=>x.ResourceGuid).ToList();

            // Rows already flagged NoLongerInterfaced or marked manual are skipped, so running the
            // operation again leaves them untouched.
            var noLongereExistingResources = resourcesSupportData.ExistingResourcesTable
                .Where(x => ! x.NoLongerInterfaced && ! x.ManualEpmUser && noLongerExistingResourcesPersonnelNumbers.Contains(x.PersonnelNumber)).ToList();

            _context.Logger.Write(ELoggingLevel.Information, "Info: Resource to deactivate :{0}", noLongereExistingResources.Count);

            var idsToChange = new List<Norvotor.Epm.Entities.MisNORVOTOR.RegistrationPeriodsRow>();

            foreach (var resourceRow in noLongereExistingResources)
            {
                resourceRow.NoLongerInterfaced = true;
                resourceRow.EndDateLastTRP = DateCalculator.RecalculateEndDate((DateTime)povDate);

                try
                {
                    // Takes the period with the highest SequenceNumber for this person; if none
                    // exists the period step is skipped. Exceptions are only logged as warnings,
                    // and the resource row stays deactivated either way.
                    var activePeriodRow = resourcesSupportData.ExistingResourcePeriodsTable.Where(x => x.PersonnelNumber == resourceRow.PersonnelNumber)
                        .OrderByDescending(x => x.SequenceNumber).Take(1).FirstOrDefault();
                    if (activePeriodRow != null)
                    {
                        activePeriodRow.EndDateTRP = resourceRow.EndDateLastTRP;
                        idsToChange.Add(activePeriodRow);
                    }
                }
                catch (Exception e)
                {
                    _context.Logger.Write(ELoggingLevel.Warning, "Warning: Resource period wasn't found  '{0}' ", e.ToString());
 
                }

                _context.Logger.Write(ELoggingLevel.Information, "Info: Resource with personnelnumber '{0}' was deactivated", resourceRow.PersonnelNumber);
                
              
            }

            // Deactivates in batches of at most 200 GUIDs per web service call; for example, 450
            // GUIDs give calls of 200, 200 and 50.
            var idsToChange2 = new List<Guid>(noLongereExistingResourcesRessourceGuids);
            while (idsToChange2.Count > 0)
            {
                var max = 200;
                var idsToChangeSublist = new List<Guid>();
                while (idsToChange2.Count > 0 && max > 0)
                {
                    max--;
                    idsToChangeSublist.Add(idsToChange2[0]);
                    idsToChange2.RemoveAt(0);
                }
                serviceResource.DeactivateResources( idsToChangeSublist.ToArray(), false);
            }

            
            // Database writes happen after the web service calls, and only the rows changed in the
            // loop above are passed to Update.
            using (var resourceTableAdapter = new ResourcesTableAdapter(_context.InstanceUrl, _context.EpmConfigPath))
                resourceTableAdapter.Update(noLongereExistingResources.ToArray());
            using (var periodsTableAdapter = new RegistrationPeriodsTableAdapter(_context.InstanceUrl, _context.EpmConfigPath))
                periodsTableAdapter.Update(idsToChange.ToArray());
        }

    }
}
