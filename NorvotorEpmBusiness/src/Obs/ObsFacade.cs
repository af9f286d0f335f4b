/*
 * Exposes the Obs operations to callers as static methods, and each call creates a fresh operation
 * object from the instance URL and config path it is given. Every method runs inside a
 * Tracing.NewTraceInputs scope that receives its inputs. The validation and the three readers also
 * open a SessionManager session inside that scope, while ProcessObs and UpdateObsReorganisations
 * do not. The trace scope sits outside the session, so on return or on an exception the session is
 * disposed before the trace.
 */
using Norvotor.Epm.Business.Obs;
using Norvotor.Epm.Context;
using Nirvana.Core.Common;
using Nirvana.Core.Transactions;

namespace Norvotor.Epm.Business.Obs
{
    public static class ObsFacade
    {
        public static Entities.MisNORVOTOR.ObsDataTable ValidateAndPrepareObs(string instaceUrl, string epmConfigUrl,
            Context.Context context, Entities.MisNORVOTOR.ObsDataTable inputDataTable)
        {
            using (Tracing.NewTraceInputs(context, inputDataTable))
            {
                // The result is returned from inside both using blocks, so C# disposes the session
                // and then the trace scope only after the return value is computed, and the
                // operation always runs with a live session.
                using (SessionManager.CreateSession())
                {
                    var result =
                        new ValidateAndPrepareObsOperation(instaceUrl, epmConfigUrl)
                            .Execute(
                                context, inputDataTable);

                    return result;
                }
            }
        }

        public static Entities.MisNORVOTOR.ObsDataTable GetObs(string instaceUrl, string epmConfigUrl)
        {
            using (Tracing.NewTraceInputs())
            {
                using (SessionManager.CreateSession())
                {
                    var result =
                        new GetObsOperation(instaceUrl, epmConfigUrl)
                            .Execute();

                    return result;
                }
            }
        }

        public static Entities.MisNORVOTOR.ProjectServerObsDataTable GetProjectServerObsInUse(string instaceUrl, string epmConfigUrl)
        {
            using (Tracing.NewTraceInputs())
            {
                using (SessionManager.CreateSession())
                {
                    var result =
                        new GetProjectServerObsInUseOperation(instaceUrl, epmConfigUrl)
                            .Execute();

                    return result;
                }
            }
        }

        public static void ProcessObs(string instaceUrl, string epmConfigUrl,
            Context.Context context, Entities.MisNORVOTOR.ObsDataTable existingDataTable,
            Entities.MisNORVOTOR.ObsDataTable inputDataTable)
        {
            using (Tracing.NewTraceInputs(context, existingDataTable, inputDataTable))
            {
                // existingDataTable and inputDataTable are passed in the same order the trace call
                // received them.
                new ProcessObsOperation(context)
                    .Execute(
                        existingDataTable, inputDataTable);
            }
        }


        public static Entities.MisNORVOTOR.OBSReorganisationsDataTable GetObsReorganisations(string instaceUrl, string epmConfigUrl)
        {
            using (Tracing.NewTraceInputs())
            {
                using (SessionManager.CreateSession())
                {
                    var result =
                        new GetObsReorganisationsOperation(instaceUrl, epmConfigUrl)
                            .Execute();

                    return result;
                }
            }
        }


        /// <summary>
        /// Pairs with GetObsReorganisations: both go through OBSReorganisationsAdapter, one reading
        /// the table and the other passing the caller's table to its Update.
        /// </summary>
        public static void UpdateObsReorganisations(string instaceUrl, string epmConfigUrl, Entities.MisNORVOTOR.OBSReorganisationsDataTable dataTable)
        {
            using (Tracing.NewTraceInputs(dataTable))
            {
                new UpdateObsReorganisationsOperation(instaceUrl, epmConfigUrl)
                    .Execute(dataTable);
            }
        }
    }
}
