namespace Norvotor.Epm.AddIns.Peregrine
{
    /// <summary>
    /// How the tasks of a line block (a summary task and the tasks under it) are updated from their Service Center object.
    /// </summary>
    public enum LineBlockUpdateScenario
    {
        /// <summary>
        /// Member names are parsed from stored text, so renaming one breaks that parse.
        /// </summary>
        NoSummaryTasks,
        OnlySummaryTasks,
        SummaryAndLowestLevel
    }
}
