/*
 * Inserts one object link into a project through
 * ObjectsInProjectTableAdapter.StoredProcedureInsert and returns the adapter's integer result.
 */
using System;
using Norvotor.Epm.Data.Peregrine.PeregrineTableAdapters;

namespace Norvotor.Epm.Business.Peregrine
{
    internal class InsertObjectInProjectOperation : Operation
    {
        public InsertObjectInProjectOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath) { }

        public int Execute(Guid projectid, string peregrineid, string peregrinetype,
            int projecttaskuniqueid,
            bool imported, bool hidden, string user)
        {
            using (var objInProjAdpt =
                new ObjectsInProjectTableAdapter(InstanceUrl, EpmConfigPath))
            {
                // Any exception thrown by the insert is caught and turned into a return value of
                // 2; the adapter is still disposed because the return happens inside the using
                // block.
                try
                {
                    return objInProjAdpt.StoredProcedureInsert(projectid, peregrineid, peregrinetype,
                        projecttaskuniqueid, imported, hidden, user);
                }

                catch
                {
                    return 2;
                }
            }
        }

    }
}
