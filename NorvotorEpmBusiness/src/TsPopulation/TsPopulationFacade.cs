/*
 * Public entry point for populating a timesheet: it registers the trace listener for the config
 * path, runs PopulateTimeSheetOperation, traces and rethrows any exception, and flushes tracing on
 * every path.
 */
namespace Norvotor.Epm.Business.TsPopulation
{
    using System;
    using System.Collections.Generic;
    using Norvotor.Epm.Common.Utility;

    public class TsPopulationFacade
    {
        public static bool PopulateTimeSheet(string instanceUrl, string epmConfigPath, Guid tsUid, Guid siteId, int lcId, out List<Guid> linesToDelete, out List<Guid> orphans)
        {
            StaticHelper.AddTraceListener(epmConfigPath);
            try
            {
                var operation = new PopulateTimeSheetOperation(instanceUrl, epmConfigPath);
                return operation.Execute(tsUid, siteId, lcId, out linesToDelete, out orphans);
            }
            catch (Exception e)
            {
                StaticHelper.TraceException(e, "TsPopulationFacade.PopulateTimeSheet Exception");
                // The bare throw keeps the original stack trace after the exception has been
                // traced.
                throw;
            }
            finally
            {
                // Runs on success and on failure, so buffered trace output is written either way.
                EpmTracing.FlushTracing();
            }
        }
    }

}
