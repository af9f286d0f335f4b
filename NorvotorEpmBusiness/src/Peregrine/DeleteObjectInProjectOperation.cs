/*
 * Deletes the object-in-project rows that match one project, Peregrine id, object type and task id
 * by passing all four keys to a table adapter.
 */
using System;
using Norvotor.Epm.Data.Peregrine.PeregrineTableAdapters;

namespace Norvotor.Epm.Business.Peregrine
{
	class DeleteObjectInProjectOperation : Operation
	{
		public DeleteObjectInProjectOperation(string instanceUrl, string epmConfigPath) 
			: base(instanceUrl, epmConfigPath)
		{
		}
		public void Execute(Guid projUid, string peregrineId, string objectType, decimal taskId)
		{
			using (var ta = new ObjectsInProjectTableAdapter(InstanceUrl, EpmConfigPath))
				ta.DeleteObjectsInProject(projUid, peregrineId, objectType, taskId);
		}
	}
}
