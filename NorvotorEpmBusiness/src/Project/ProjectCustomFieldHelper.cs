/*
 * Loads the custom-field and lookup-table data once, when the helper is built, and answers every
 * lookup from those in-memory tables without going back to the data source.
 */
using System;
using System.Linq;
using Norvotor.Epm.Data.Project.ProjectDataTableAdapters;
using Norvotor.Epm.Entities.ProjectData;
using Microsoft.Office.Project.Server.Library;

namespace Norvotor.Epm.Business.Project
{
	public class ProjectCustomFieldHelper
	{
		private CustomFieldDataDataTable _customFieldTable;
		private LookupTableDataDataTable _lookupTable;

		/// <summary>
		/// Both tables are filled only here and never reloaded, so a helper keeps whatever data
		/// existed when it was created.
		/// </summary>
		public ProjectCustomFieldHelper(string instanceUrl, string epmConfigPath)
		{
			using (var ta = new CustomFieldDataTableAdapter(instanceUrl,epmConfigPath))
				_customFieldTable = ta.GetCustomFieldData();

			using (var ta = new LookupTableDataTableAdapter(instanceUrl,epmConfigPath))
				_lookupTable = ta.GetLookupTableData();
		}

		public CustomFieldDataRow GetCustomField(string md_prop_name)
		{
			// Single quotes are doubled so that a name like O'Neil stays inside the DataTable
			// filter literal, and a null name filters on the empty string.
			var rows = (CustomFieldDataRow[])_customFieldTable.Select("MD_PROP_NAME='" + (md_prop_name ?? String.Empty).Replace("'", "''") + "'");
			if (rows.Length > 0) return rows[0];
			return null;
		}
        public void GetMdPropUidAndMdPropIdByPropName(string md_prop_name, out Guid? md_prop_uid, out int? md_prop_id)
        {
            // Names are compared without regard to case, unlike the lookup method below, and the
            // first matching row wins.
            var cust = _customFieldTable.Where(x => x.md_prop_name.ToLower() == md_prop_name.ToLower()).FirstOrDefault();
            if (cust != null)
            {
                md_prop_uid = cust.md_prop_uid;
                md_prop_id = cust.md_prop_id;
            }
            else
            {
                md_prop_uid = null;
                md_prop_id = null;
            }
        }
		public Guid? GetLookupTableValueUidBy(string md_prop_name, CustomField.Type type, string value)
		{
			LookupTableDataRow lut = null;
			// Only TEXT and NUMBER types are searched, so any other type leaves lut null and
			// returns null. A second matching row makes SingleOrDefault throw.
			if (type == CustomField.Type.TEXT)
				lut = _lookupTable.Where(x => x.md_prop_name == md_prop_name && x.lt_value_text == value).SingleOrDefault();
			else if(type == CustomField.Type.NUMBER)
				lut = _lookupTable.Where(x => x.md_prop_name == md_prop_name && x.lt_value_num == decimal.Parse(value)).SingleOrDefault();

			if (lut != null)
				return lut.lt_struct_uid;

			return null;
		}
	}
}
