/*
 * Creates one resource through the resource web service agent. Execute fills a new ResourcesRow
 * with the inherited FillResourceRow for the given resourceUid and adds it to a fresh
 * ResourceDataSet. It then adds custom field rows for the same uid and sends everything in one
 * CreateResources call with the flags false and true.
 */
using System;
// using Norvotor.Epm.Business.BusinessEntities; (namespace not in this build; nothing of it used here)
using Norvotor.Epm.Business.Project;
using Norvotor.Epm.Business.Project.Logging;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Context;
using Norvotor.Epm.Entities.ID2;
using Norvotor.Epm.Entities.MisNORVOTOR;
using Norvotor.Epm.Services.WebServiceResource;
using Nirvana.Core.Business;
using ResourceDataSet = Norvotor.Epm.Services.WebServiceResource.ResourceDataSet;

namespace Norvotor.Epm.Business.Resources2
{
    public class CreateResourceInProjectOperation : ProjectResourceOperationBase
    {
        public CreateResourceInProjectOperation(Context.Context context, ProjectCustomFieldHelper projectCustomFieldHelper)
            : base(context, projectCustomFieldHelper) { }

        public void Execute(DbIndividualResourceData resourceData, ImportResourcesSupportData resourcesSupportData, Guid resourceUid)
        {
            ResourceDataSet resourceDataSet = new ResourceDataSet();
            ResourceDataSet.ResourcesRow resourcesRow = resourceDataSet.Resources.NewResourcesRow();

            FillResourceRow(resourcesRow, resourceData, resourcesSupportData, resourceDataSet, resourceUid);

            resourceDataSet.Resources.AddResourcesRow(resourcesRow);

            // The custom field rows use the same resourceUid as the row just added, so both reach
            // the service in the one dataset.
            CreateResourceCustomFieldRows(resourceData, resourceDataSet, resourceUid);
            _webServiceResourceServiceAgent.CreateResources(resourceDataSet, false, true);
        }
    }
}
