/*
 * Builds a table of the valid Peregrine objects that a query returns for a project, adds Selected
 * and Imported flags, and sets Imported on each row whose number appears in a task of the active
 * Microsoft Project plan. SQL errors go to the caller. Other load errors are logged, leaving an
 * empty table that still gets both flag columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Norvotor.Epm.Addins.Common;
using Norvotor.Epm.Addins.WSFacade;
using Norvotor.Epm.Common;
using Norvotor.Epm.Entities.Peregrine;
using Microsoft.Office.Interop.MSProject;

namespace Norvotor.Epm.Addins.Peregrine
{
    class PeregrineObjects
    {
        #region DataTable
        public ObjectsInProjectDataTable Dv { get; private set; }
        #endregion

        public PeregrineObjects()
        {
           
        }
        public void Load(string sqlexpression, Guid projid)
        {
             Dv = new ObjectsInProjectDataTable();
            try
            {
                ObjectsInProjectDataTable d = PeregrineFacade.LoadServiceCenterObjects(EpmApplication.InstanceUrl,
                                                                                       sqlexpression, projid);
                // Only rows whose IsValid is true are copied into Dv.
                foreach (ObjectsInProjectRow i in d.Where(o => o.IsValid))
                {
                    Dv.ImportRow(i);
                }
            }
            catch(System.Data.SqlClient.SqlException e)
            {
                // SqlException reaches the caller, after the finally block has added the columns.
                throw e;
            }
            catch (Exception ex)
            {
                Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory,ex);
            }
            finally
            {
                // This runs on every path, so Selected and Imported exist even when loading
                // failed.
                var col = new DataColumn();
                col.DataType = typeof(bool);
                col.DefaultValue = false;
                col.ColumnName = "Selected";
                Dv.Columns.Add(col);
                var col2 = new DataColumn();
                col2.DataType = typeof(bool);
                col2.DefaultValue = false;
                col2.ColumnName = "Imported";
                Dv.Columns.Add(col2);
            }

             
            var values = new List<string>();
            // The Tasks collection yields null for blank rows in the plan, so those are skipped.
            foreach (Microsoft.Office.Interop.MSProject.Task t in EpmApplication.Application.ActiveProject.Tasks)

            {
                if(t==null)
                    continue;
                var s = t.GetField(CustomFields.ScObjectNumber);
                if (!string.IsNullOrEmpty(s))
                    values.Add(s);
            }
            foreach (var smObject in Dv)
            {
                // The comparison is exact and ordinal; for example, a task field "SC12" marks only
                // the row numbered "SC12", not "sc12".
                smObject["Imported"] =values.Where(o=>o.Equals(smObject.PeregrineObjectsNumber,StringComparison.Ordinal)).Any();
            }
        }

        /// <summary>
        /// Counts the same rows as RowCount.
        /// </summary>
        public int PeregrineObjectsInFilter
        {
            get
            {
                return Dv.Count;
            }
        }

        public int RowCount
        {
            get { return Dv.Count; }
        }
    }
}
