/*
 * Fills in the resource UID of each resource assignment row by matching its personnel number
 * against the resource list. The input table is changed in place and that same table is returned.
 * Rows without a matching resource keep whatever RESOURCEUID they already had.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Common.Utility;
using Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters;
using Norvotor.Epm.Entities.MisNORVOTOR;
using Norvotor.Epm.Context;

namespace Norvotor.Epm.Business.ResourceAssignments
{
    internal class ProcessResourceAssignmentsOperation : Operation
    {
        private Context.Context _context;

        public ProcessResourceAssignmentsOperation(Context.Context context)
            : base(context.InstanceUrl, context.EpmConfigPath)
        {
            _context = context;
        }

        public ResourceAssignmentsDataTable Execute(ResourceAssignmentsDataTable inputDataTable)
        {
            Process(ref inputDataTable);

            return inputDataTable;
        }

        /// <summary>
        /// The resource list is read once per call and scanned for every input row; resources whose
        /// EPM_ResourceUID is null are never matched.
        /// </summary>
        private void Process(ref ResourceAssignmentsDataTable inputDataTable)
        {
            var resourceKeys = new Dictionary<string, Guid>();
            var resources = new ResourcesTableAdapter(InstanceUrl, EpmConfigPath).GetResources();
            foreach (ResourceAssignmentsRow row in inputDataTable)
            {
                var BoekhoudVal = from resourceRow in resources.Where(resourceRow => !resourceRow.IsEPM_ResourceUIDNull() &&
                                resourceRow.PersonnelNumber == row.PersonnelNumber)
                                select resourceRow.EPM_ResourceUID;

                // When several resources share a personnel number, the first one in the order
                // returned by GetResources wins: two matches listed as A then B give A.
                if (BoekhoudVal.Count() > 0) row.RESOURCEUID = BoekhoudVal.First();
            }
        }

        private void AddNewRow(ref ResourceAssignmentsDataTable existingDataTable, ResourceAssignmentsRow newRow)
        {
            try
            {
                var row = existingDataTable.NewResourceAssignmentsRow();
                row.PersonnelNumber = newRow.PersonnelNumber;
                row.OBSName = newRow.OBSName;
                row.StartDate = newRow.StartDate;
                row.EndDate = newRow.EndDate;
                row.Created = DateTime.Now;
                if (row.RowState == System.Data.DataRowState.Detached)
                {
                    existingDataTable.Rows.Add(row);
                }
            }
            catch(Exception ex)
            {
                _context.Logger.Write(ELoggingLevel.Warning, "Adding Row [{0}, {1}] Failed\r\n {2}", newRow.PersonnelNumber, newRow.OBSName, ex.Message);
            }
        }
    }
}
