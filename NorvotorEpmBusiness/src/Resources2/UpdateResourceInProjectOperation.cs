/*
 * Pushes changed resource fields and custom fields of one resource to the project server. Execute
 * reads the current resource and lets the base helpers edit the read data set. Only if either
 * reports a change does it check the resource out, send the update and check it back in.
 */
using System;
using System.Linq;
using Norvotor.Epm.Business.Project;
using Norvotor.Epm.Services.WebServiceResource;
using System.Web.Services.Protocols;
using Norvotor.Epm.Common.Enumerables.Logging;

namespace Norvotor.Epm.Business.Resources2
{
    public class UpdateResourceInProjectOperation : ProjectResourceOperationBase
    {
        public UpdateResourceInProjectOperation(Context.Context context, ProjectCustomFieldHelper projectCustomFieldHelper)
            : base(context, projectCustomFieldHelper)
        {
        }


        public void Execute(DbIndividualResourceData resourceData, ImportResourcesSupportData resourcesSupportData, Guid resourceUid)
        {
            //Read resource to update
            ResourceDataSet resourceTable = _webServiceResourceServiceAgent.ReadResource(resourceUid);

            // A resource UID that the server does not return is skipped without any log entry.
            if (resourceTable.Resources.Count > 0)
            {
                ResourceDataSet.ResourcesRow resource = resourceTable.Resources[0];
                


                bool updated = false; 
                // Both helpers run because |= does not short-circuit, so custom fields are filled
                // even when the row itself already changed.
                updated |= FillResourceRow(resource, resourceData, resourcesSupportData, resourceTable, resourceUid);
                updated |= CreateResourceCustomFieldRows(resourceData, resourceTable, resourceUid);


                if (updated)
                {
                    CheckOutResource(resourceUid);
                    //Update resource
                    try
                    {
                        _webServiceResourceServiceAgent.UpdateResources(resourceTable, false, false);
                    }
                    finally
                    {
                        // The check-in is forced and sits in finally, so the resource is released
                        // even when the update throws; the exception still propagates.
                        _webServiceResourceServiceAgent.CheckInResources(new[] { resourceUid }, true);
                    }
                }
            }
        }


        /// <summary>
        /// A checkout held by another user is broken by a forced check-in and retried once, and one
        /// already held by this user is accepted. Other SOAP errors are rethrown.
        /// </summary>
        private void CheckOutResource(Guid resourceUid)
        {
            try
            {                
                _webServiceResourceServiceAgent.CheckOutResources(new [] { resourceUid });
            }
            catch (SoapException se)
            {
                if (se.Message.Contains("CICOCheckedOutToOtherUser"))
                {
                    _webServiceResourceServiceAgent.CheckInResources(new[] { resourceUid }, true);
                    _webServiceResourceServiceAgent.CheckOutResources(new[] { resourceUid });
                }
                else if (se.Message.Contains("CICOAlreadyCheckedOutToYou"))
                {
                    //dont care                    
                }
                else
                {
                    throw;
                }
            }            
        }
                
        
        private void DeleteCurrentCustomFieldRows(ResourceDataSet.ResourceCustomFieldsDataTable customFields)
        {
            // Counts down because deleting Added rows removes them from the table and would shift
            // the indices of a forward loop.
            for (System.Int32 i = customFields.Count - 1; i >= 0; i--)
            {
                customFields[i].Delete();
            }
        }
    }
}
