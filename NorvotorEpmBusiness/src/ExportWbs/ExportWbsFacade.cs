/*
 * Builds the hierarchical WBS upload dataset from flat rows. Rows are grouped by Budgetcode_L2
 * into tacticalFile rows, inside each by the Budgetcode_L3 and OBS_Full pair into wbslevel rows,
 * inside that by Period_year into baseline rows, and each source row becomes one hours row. Hours
 * are totalled upward: every hours row adds to its baseline total, and each finished baseline adds
 * to its wbslevel total. Rows come either from the WbsForUpload adapter or from the caller, and
 * only the adapter path runs inside a session. GroupBy keeps first-appearance order, so output
 * order follows input order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using Norvotor.Epm.Common.Factories;
using Norvotor.Epm.Common.Security;
using Norvotor.Epm.Common.Helpers;

using Nirvana.Core.Common;
using Nirvana.Core.Transactions;

using Norvotor.Epm.Common;
using Norvotor.Epm.Common.Configuration;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Context;
using Norvotor.Epm.Entities;

using Microsoft.Office.Project.Server.Library;

using EpmDataSet=Norvotor.Epm.Data.MisNORVOTOR;
using Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters;
using Norvotor.Epm.Data.MisNORVOTOR;
using Norvotor.Epm.Entities.MisNORVOTOR;

namespace Norvotor.Epm.Business.ExportWbs
{
	public static class ExportWbsFacade
	{
		public static EpmDataSet.root CreateWbsFileForUpload(string instanceUrl, string empConfigPath)
		{
			using (Tracing.NewTraceInputs())
			using (SessionManager.CreateSession())
			{
				EpmDataSet.root exportFile=new CreateWbsFileForUploadOperation(instanceUrl, empConfigPath)
					.Execute();
				return exportFile;
			}
		}

		public static EpmDataSet.root CreateWbsFileForUpload(string instanceUrl, string empConfigPath, 
			IEnumerable<WbsForUploadRow> wbsRows)
		{
			using (Tracing.NewTraceInputs(wbsRows))
			{
				EpmDataSet.root exportFile = new CreateWbsFileForUploadOperation(instanceUrl, empConfigPath)
					.Execute(wbsRows);
				return exportFile;
			}
		}
	}

	class CreateWbsFileForUploadOperation : Operation
	{
		public CreateWbsFileForUploadOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath)
		{
		}

		public EpmDataSet.root Execute()
		{
			using (WbsForUploadTableAdapter adapter = new WbsForUploadTableAdapter(InstanceUrl, EpmConfigPath))
			{
				// Mapping finishes inside the using block, so the deferred GroupBy queries are
				// enumerated before the adapter is disposed.
				return Execute(adapter.GetData());
			}
		}

		public EpmDataSet.root Execute(IEnumerable<WbsForUploadRow> wbsRows)
		{
			return MapDataToFileFormat(wbsRows);
		}

		private EpmDataSet.root MapDataToFileFormat(IEnumerable<WbsForUploadRow> wbsRows)
		{
			EpmDataSet.root exportFile=new EpmDataSet.root();

			var tacticalFiles = wbsRows.GroupBy(r => r.Budgetcode_L2);
			
			foreach (var tacticalFile in tacticalFiles)
			{
				AddTacticalFileRow(tacticalFile, exportFile);
			}
			
			return exportFile;
		}

		private void AddTacticalFileRow(IGrouping<string, WbsForUploadRow> tacticalFile, EpmDataSet.root exportFile)
		{
			EpmDataSet.root.tacticalFileRow tacticalFileRow = exportFile.tacticalFile.NewtacticalFileRow();
			tacticalFileRow.name = tacticalFile.Key;
			exportFile.tacticalFile.AddtacticalFileRow(tacticalFileRow);

			var wbsLevels = tacticalFile.GroupBy(
				r => new WbsLevelGrouping { Budgetcode_L3 = r.Budgetcode_L3, OBS_Full = r.OBS_Full },
				new WbsLevelGroupingComparer());
			foreach (var wbsLevel in wbsLevels)
			{
				AddWbsLevelRow(exportFile, tacticalFileRow, wbsLevel);
			}
		}

		private class WbsLevelGrouping
		{
			public string Budgetcode_L3 { get; set; }
			public string OBS_Full { get; set; }
		}

		/// <summary>
		/// Lets wbs levels group by value rather than by object reference, since each row creates a
		/// new WbsLevelGrouping key.
		/// </summary>
		private class WbsLevelGroupingComparer : IEqualityComparer<WbsLevelGrouping>
		{
			public bool Equals(WbsLevelGrouping x, WbsLevelGrouping y)
			{
				return (x.Budgetcode_L3 == y.Budgetcode_L3) && (x.OBS_Full == y.OBS_Full);
			}

			public int GetHashCode(WbsLevelGrouping obj)
			{
				// Both fields must be non-null because GetHashCode is called on each. XOR gives
				// ("A","B") and ("B","A") the same hash, but Equals still keeps them in separate
				// groups.
				return obj.Budgetcode_L3.GetHashCode() ^ obj.OBS_Full.GetHashCode();
			}
		}

		private void AddWbsLevelRow(EpmDataSet.root exportFile, EpmDataSet.root.tacticalFileRow tacticalFileRow, 
			IGrouping<WbsLevelGrouping, WbsForUploadRow> wbsLevel)
		{
			EpmDataSet.root.wbslevelRow wbsLevelRow = exportFile.wbslevel.NewwbslevelRow();
			wbsLevelRow.SetParentRow(tacticalFileRow);
			wbsLevelRow.timeregistrationcode = wbsLevel.Key.Budgetcode_L3;
			wbsLevelRow.organizationunit = wbsLevel.Key.OBS_Full;
			// The total starts at zero so that AddYear can add each year's baseline total to it.
			wbsLevelRow.totalBaseline=0;
			exportFile.wbslevel.AddwbslevelRow(wbsLevelRow);
			
			var years = wbsLevel.GroupBy(r => r.Period_year);
			foreach (var year in years)
			{
				AddYear(exportFile, year, wbsLevelRow);
			}
		}

		private void AddYear(EpmDataSet.root exportFile, IGrouping<int, WbsForUploadRow> year, 
			EpmDataSet.root.wbslevelRow wbsLevelRow)
		{
			EpmDataSet.root.baselineRow baselineRow = exportFile.baseline.NewbaselineRow();
			baselineRow.SetParentRow(wbsLevelRow);
			baselineRow.year = year.Key;
			// Starts at zero; AddHours raises it month by month, and only after all months is it
			// added to the wbs level.
			baselineRow.totalBaseline=0;
			exportFile.baseline.AddbaselineRow(baselineRow);

			foreach (WbsForUploadRow month in year)
			{
				AddHours(exportFile, month, baselineRow);
			}
			// Example: months of 10 and 20 hours give this baseline 30; a second year totalling 40
			// then brings the wbs level to 70.
			wbsLevelRow.totalBaseline += baselineRow.totalBaseline;
		}

		private static void AddHours(EpmDataSet.root exportFile, WbsForUploadRow month, EpmDataSet.root.baselineRow baseLineRow)
		{
			EpmDataSet.root.hoursRow hoursRow = exportFile.hours.NewhoursRow();
			hoursRow.SetParentRow(baseLineRow);
			hoursRow.month = month.Period_month;
			hoursRow.hours_text = month.Monthly_Work_in_Hours;
			baseLineRow.totalBaseline += month.Monthly_Work_in_Hours;
			exportFile.hours.AddhoursRow(hoursRow);
		}
	}
}
