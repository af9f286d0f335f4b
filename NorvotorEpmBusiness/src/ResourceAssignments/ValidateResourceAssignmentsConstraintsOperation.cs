namespace Norvotor.Epm.Business.ResourceAssignments
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Common.Enumerables.Logging;
    using Data.MisNORVOTOR.MisNORVOTORTableAdapters;
    using Entities.MisNORVOTOR;

    //This operation validates the resource assignments before it is inserted into mirror table
    internal class ValidateResourceAssignmentsConstraintsOperation : Operation
    {
        /// <summary>
        /// The instance URL and EPM config path are passed to the base operation; the lookup
        /// adapters below read them back through InstanceUrl and EpmConfigPath.
        /// </summary>
        public ValidateResourceAssignmentsConstraintsOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath)
        {
        }

        /// <summary>
        /// Filters inputDataTable in place and returns the same instance. Rejected rows are removed
        /// with DataRow.Delete, so an Added row drops out of the table and an existing row stays in
        /// Deleted state.
        /// </summary>
        public ResourceAssignmentsDataTable Execute(Context.Context context, ResourceAssignmentsDataTable inputDataTable)
        {
            // Both lookup lists are loaded from the EPM instance on every call, once per call
            // rather than once per row.
            List<string> resourcesOrderedList = CreateResourcesOrderedList();
            List<string> obsOrderedList = CreateObsOrderedList();

            //get column names
            string obsNameColumnName = inputDataTable.OBSNameColumn.ColumnName;
            // The names are needed for IsNull, because the typed StartDate and EndDate getters
            // throw when the column holds DBNull.
            string startDateColumnName = inputDataTable.StartDateColumn.ColumnName;
            string endDateColumnName = inputDataTable.EndDateColumn.ColumnName;

            List<int> rowsToBeDeleted = new List<int>(); 
            // Accepted window for assignment dates. A start before minDate is moved up to it, and
            // an end after maxDate is cut back to it. A start after maxDate or an end before
            // minDate rejects the row.
            DateTime minDate = new DateTime(1984, 1, 1);
            DateTime maxDate = new DateTime(2049, 12, 26);

            // Walks backwards because Delete on an Added row removes it from the table. Walking
            // forwards would shift the indexes of the rows not yet visited.
            for (int index = inputDataTable.Count - 1; index >= 0; index--)
            {
                //Check if PersonnelNumber is null
                if (string.IsNullOrEmpty(inputDataTable[index].PersonnelNumber))
                {
                    context.Logger.Write(ELoggingLevel.Warning, "Invalid value for Resource: Employeeid is empty. Insert aborted.", inputDataTable[index].PersonnelNumber);
                    inputDataTable[index].Delete();
                    continue;
                }

                //Check if resource is known
                if (string.IsNullOrEmpty(FindKeyInList(resourcesOrderedList, inputDataTable[index].PersonnelNumber)))
                {
                    context.Logger.Write(ELoggingLevel.Warning, "Resource with employeeid '{0}' not known in Custom Tables. Insert aborted.", inputDataTable[index].PersonnelNumber);
                    inputDataTable[index].Delete();
                    continue;
                }

                //Check if obs is known
                if (!rowsToBeDeleted.Contains(index) && string.IsNullOrEmpty(FindKeyInList(obsOrderedList, inputDataTable[index].OBSName)))
                {
                    context.Logger.Write(ELoggingLevel.Information, "Resource with emplyeeid '{0}' is assigned to an unknown OBS '{1}'. Insert aborted.", inputDataTable[index].PersonnelNumber, inputDataTable[index].OBSName);
                    inputDataTable[index].Delete();
                    continue;
                }

                //Check if StartDate exists
                if (inputDataTable[index].IsNull(startDateColumnName))
                {
                    context.Logger.Write(ELoggingLevel.Warning, "Invaild assignment periods. Empty value for start date in assignment '{0}'. Insert aborted.", inputDataTable[index].PersonnelNumber);
                    inputDataTable[index].Delete();
                    continue;
                }
                //Check if EndDate exists
                if (inputDataTable[index].IsNull(endDateColumnName))
                {
                    context.Logger.Write(ELoggingLevel.Warning, "Invaild assignment periods. Empty value for end date in assignment '{0}'. Insert aborted.", inputDataTable[index].PersonnelNumber);
                    inputDataTable[index].Delete();
                    continue;
                }

                //Check if START DATE is later than END DATE
                if (!rowsToBeDeleted.Contains(index) && inputDataTable[index].StartDate > inputDataTable[index].EndDate)
                {
                    context.Logger.Write(ELoggingLevel.Warning, "Invaild period for assignment '{0}', start date '{1}' is higher than end date '{2}. Insert aborted.", inputDataTable[index].PersonnelNumber, inputDataTable[index].StartDate, inputDataTable[index].EndDate);
                    inputDataTable[index].Delete();
                    continue;
                }

                //Check if START IS BEYOND MIN DATE
                if (inputDataTable[index].StartDate < minDate)
                {
                    inputDataTable[index].StartDate = minDate;
                }

                //Check if START IS BEYOND MAX DATE
                if (inputDataTable[index].StartDate > maxDate)
                {
                    context.Logger.Write(ELoggingLevel.Warning, "Invaild period for assignment '{0}' start date '{1}' is higher than maximum date '{2}'. Insert aborted.", inputDataTable[index].PersonnelNumber, inputDataTable[index].StartDate, maxDate);
                    inputDataTable[index].Delete();
                    continue;
                }

                //Check if END IS BEYOND MAX DATE
                if (inputDataTable[index].EndDate > maxDate)
                {
                    inputDataTable[index].EndDate = maxDate;
                }

                //Check if END IS BEYOND MIN DATE
                if (inputDataTable[index].EndDate < minDate)
                {
                    context.Logger.Write(ELoggingLevel.Warning, "Invaild period for assignment '{0}' end date '{1}' is smaller than minimum date '{2}'. Insert aborted.", inputDataTable[index].PersonnelNumber, inputDataTable[index].EndDate, minDate);
                    inputDataTable[index].Delete();
                    continue;
                }
            }

            Delete(inputDataTable, rowsToBeDeleted);
            
            return inputDataTable;
        }

        /// <summary>
        /// Create an ordered list of resources employees based on persons in the EPM Instance (< NOT ACTIVITY >)
        /// </summary>
        private List<string> CreateResourcesOrderedList()
        {
            //Get Resources from EPM SERVER
            ResourcesTableAdapter resourcesTableAdapter = new ResourcesTableAdapter(InstanceUrl, EpmConfigPath);
            // Queries the EPM instance each time this method is called.
            var resourcesDataTable = resourcesTableAdapter.GetResources();
            
            //Create list of resources employee
            List<string> resourcesOrderedList = new List<string>();
            string personnelNumberColumnName = resourcesDataTable.PersonnelNumberColumn.ColumnName;

            for (int index = 0; index < resourcesDataTable.Rows.Count; index++)
            {
                resourcesOrderedList.Add(resourcesDataTable[index][personnelNumberColumnName].ToString());
            }

            //Order list ascending
            resourcesOrderedList.Sort();

            return resourcesOrderedList;
        }

        /// <summary>
        /// Create an ordered list of OBS based on Obs the EPM Instance (< NOT ACTIVITY >)
        /// </summary>
        /// <returns>List</returns>
        private List<string> CreateObsOrderedList()
        {
            ObsTableAdapter obsTableAdapter = new ObsTableAdapter(InstanceUrl, EpmConfigPath);
            var obsDataTable = obsTableAdapter.GetObs();

            List<string> orderedList = new List<string>();
            string obsNameColumnName = obsDataTable.OBSNameColumn.ColumnName;

            for (int index = 0; index < obsDataTable.Rows.Count; index++)
            {
                orderedList.Add(obsDataTable[index][obsNameColumnName].ToString());
            }

            //Order list ascending
            orderedList.Sort();

            return orderedList;
        }

        /// <summary>
        /// Finds a key in a list of key
        /// </summary>
        /// <param name="keyLists"></param>
        /// <param name="key"></param>
        /// <returns>It returns the key founded and null if key is not in list</returns>
        private string FindKeyInList(List<string> keyLists, string key)
        {
            // Linear scan with ordinal string equality. Returns the first equal entry, or null
            // when nothing matches or the list is empty.
            string result = (from t in keyLists where t == key select t).DefaultIfEmpty(null).FirstOrDefault();
            return result;
        }

        private void Delete(ResourceAssignmentsDataTable inputDataTable, List<int> rowsToDelete)
        {
            for (int index = rowsToDelete.Count - 1; index >= 0; index--)
            {
                inputDataTable[index].Delete();
            }
        }
    }
}
