/*
 * Read-only lookups for budget search: settings, labels and grid layout by a decimal lcId, and a
 * filtered budget code search. Unlike the budget code facade, these methods open no trace scope or
 * session and call their operation directly. A search passes through two operations:
 * SearchBudgetCodesOperation turns every text filter into a LIKE-style pattern, then
 * ComplexBudgetCodeSearchOperation hands the patterns and limits to the adapter's
 * ComplexBudgetCodeSearch2. Every other operation disposes its adapter through a using block once
 * the query returns.
 */
using System;
using System.Linq;

using Nirvana.Core.Common;
using Nirvana.Logging;



using Norvotor.Epm.Data.BudgetSearch;
using Norvotor.Epm.Entities.BudgetSearch;

using Norvotor.Epm.Data.BudgetSearch.BudgetSearchTableAdapters;

namespace Norvotor.Epm.Business.BudgetSearch
{
	public class BudgetSearchFacade
	{
		public static SettingsDataTable GetSettings(string instanceUrl, string empConfigPath)
		{
			SettingsDataTable settingsDataTable = new GetSettingsOperation(instanceUrl, empConfigPath)
				.Execute();
			return settingsDataTable;
		}
		public static LabelsDataTable GetLabelsByLcId(string instanceUrl, string empConfigPath, decimal lcId)
		{
			LabelsDataTable labelsDataTable = new GetLabelsByLcIdOperation(instanceUrl, empConfigPath)
				.Execute(lcId);
			return labelsDataTable;
		}
		public static GridLayoutDataTable GetGridLayoutByLcId(string instanceUrl, string empConfigPath, decimal lcId)
		{
			GridLayoutDataTable gridLayoutDataTable = new GetGridLayoutByLcIdOperation(instanceUrl, empConfigPath)
				.Execute(lcId);
			return gridLayoutDataTable;
		}
		/// <summary>
		/// maxResults becomes the adapter's top argument; all ten string filters must be non-null
		/// because each is passed through PrepareSearchArgument.
		/// </summary>
		public static BudgetCodeDataTable SearchBudgetCodes(string instanceUrl, string empConfigPath, int maxResults,
			bool onlyOpen, string staCombination, string strategic, string tactical, string activity,
			string tacticalDescription, string strategicDescription, string responsiblePlanner, string responsiblePerson)
		{
			BudgetCodeDataTable budgetCodeDataTable = new SearchBudgetCodesOperation(instanceUrl, empConfigPath)
				.Execute(maxResults, onlyOpen, staCombination, strategic, tactical, activity, tacticalDescription, strategicDescription, responsiblePlanner, responsiblePerson);
			return budgetCodeDataTable;
		}
	}

	class ComplexBudgetCodeSearchOperation : Operation
	{
		public ComplexBudgetCodeSearchOperation(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath)
		{
		}

		/// <summary>
		/// The parameter order here differs from SearchBudgetCodesOperation.Execute (planner, user,
		/// then strategic and tactical descriptions), so arguments must be matched by name when
		/// either signature changes.
		/// </summary>
		public BudgetCodeDataTable Execute(int top, bool openOnly, string staLike, string strategicLike, string tacticalLike, string activityLike, string responsiblePlanner, string responsibleUser, string strategicDescription, string tacticalDescription)
		{
			using (BudgetCodeTableAdapter adapter = new BudgetCodeTableAdapter(InstanceUrl, EpmConfigPath))
			{
				return adapter.ComplexBudgetCodeSearch2(top, openOnly, staLike, strategicLike, tacticalLike, activityLike, responsiblePlanner, responsibleUser, strategicDescription, tacticalDescription);
			}
		}
	}

	class GetGridLayoutByLcIdOperation : Operation
	{
		public GetGridLayoutByLcIdOperation(string instanceUrl, string epmConfigPath): base(instanceUrl, epmConfigPath)
		{}

		public GridLayoutDataTable Execute(decimal lcId)
		{
			using (GridLayoutTableAdapter adapter = new GridLayoutTableAdapter(InstanceUrl, EpmConfigPath))
			{
				return adapter.GetGridLayoutByLcId(lcId);
			}
		}
	}

	class GetLabelsByLcIdOperation : Operation
	{
		public GetLabelsByLcIdOperation(string instanceUrl, string epmConfigPath): base(instanceUrl, epmConfigPath)
		{}

		public LabelsDataTable Execute(decimal lcId)
		{
			using (LabelsTableAdapter adapter = new LabelsTableAdapter(InstanceUrl, EpmConfigPath))
			{
				return adapter.GetLabelsByLcId(lcId);
			}
		}
	}

	class GetSettingsOperation : Operation
	{
		public GetSettingsOperation(string instanceUrl, string epmConfigPath): base(instanceUrl, epmConfigPath){}

		public SettingsDataTable Execute()
		{
			using (SettingsTableAdapter adapter = new SettingsTableAdapter(InstanceUrl, EpmConfigPath))
			{
				return adapter.GetSettings();
			}
		}
	}

	class SearchBudgetCodesOperation : Operation
	{
		public SearchBudgetCodesOperation(string instanceUrl, string epmConfigPath): base(instanceUrl, epmConfigPath)
		{}

		/// <summary>
		/// The four trailing filters arrive as tactical description, strategic description,
		/// planner, person, and are reordered in the call below to planner, person, strategic
		/// description, tactical description to fit the inner signature.
		/// </summary>
		public BudgetCodeDataTable Execute(int maxResults, bool onlyOpen, string staCombination, string strategic, string tactical, string activity, string tacticalDescription, string strategicDescription, string responsiblePlanner, string responsiblePerson)
		{
			BudgetCodeDataTable budgetCodeDataTable = new ComplexBudgetCodeSearchOperation(InstanceUrl, EpmConfigPath)
				.Execute(maxResults, onlyOpen, PrepareSearchArgument(staCombination), PrepareSearchArgument(strategic), 
					PrepareSearchArgument(tactical), PrepareSearchArgument(activity), 
					PrepareSearchArgument(responsiblePlanner), PrepareSearchArgument(responsiblePerson),
					PrepareSearchArgument(strategicDescription), PrepareSearchArgument(tacticalDescription));
			return budgetCodeDataTable;
		}

		/// <summary>
		/// Turns user input into a pattern: if the text has an asterisk, every asterisk becomes %
		/// and nothing else is added, so "AB*" gives "AB%" (prefix match). Otherwise the text is
		/// wrapped in % and doubled % collapsed, so "AB" gives "%AB%", "%AB" gives "%AB%", and an
		/// empty string gives "%", matching all. Contains is called directly, so s must not be
		/// null.
		/// </summary>
		private string PrepareSearchArgument(string s)
		{
			if (s.Contains('*'))
			{
				return s.Replace('*', '%');
			}
			return string.Format("%{0}%",s).Replace("%%", "%");
		}
	}
}
