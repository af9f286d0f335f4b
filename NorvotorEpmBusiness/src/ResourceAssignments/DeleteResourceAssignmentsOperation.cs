/*
 * Empties the resource assignments table in one adapter call. Any failure's message is logged at
 * error level through the context's logger before the exception is rethrown to the caller.
 */
using System;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Common.Utility;
using Norvotor.Epm.Data.MisNORVOTOR.MisNORVOTORTableAdapters;
using Norvotor.Epm.Context;

namespace Norvotor.Epm.Business.ResourceAssignments
{
    internal class DeleteResourceAssignmentsOperation : Operation
    {
        private Context.Context _context;

        /// <summary>
        /// Keeps the context for its logger; the instance URL and configuration path are taken from
        /// the same context.
        /// </summary>
        public DeleteResourceAssignmentsOperation(Context.Context context)
            : base(context.InstanceUrl, context.EpmConfigPath)
        {
            _context = context;
        }

        public void Execute()
        {
            try
            {
                using (ResourceAssignmentsTableAdapter resourceAssignmentTableAdapter = new ResourceAssignmentsTableAdapter(InstanceUrl, EpmConfigPath))
                    resourceAssignmentTableAdapter.ResourceAssignmentsDeleteAll();
            }
            catch(Exception excHandler)
            {
                _context.Logger.Write(ELoggingLevel.Error, excHandler.Message);
                throw excHandler;
            }
        }
    }


}
