/*
 * Loads object rows through ObjectsTableAdapter, using the instance URL and config path held by
 * the Operation base class; a null objectType returns every object, and any other value returns
 * only the rows of that type.
 */
using Norvotor.Epm.Data.Peregrine.PeregrineTableAdapters;
using Norvotor.Epm.Entities.Peregrine;

namespace Norvotor.Epm.Business.Peregrine
{
    internal class GetAllObjectsOperation : Operation
    {
        public GetAllObjectsOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {

        }

        public ObjectsDataTable Execute(string objectType)
        {
            using (var ta = new ObjectsTableAdapter(InstanceUrl, EpmConfigPath))
            {
                return objectType == null ? ta.GetAllObjects() : ta.GetAllObjectsByObjectType(objectType);
            }
        }
    }
}
