/*
 * Sets a new name and a new "Employee ID" custom field value on one enterprise resource through
 * the resource web service. It reads the resource, changes the name, deletes the existing custom
 * field row for that field and adds a new text row. It then checks the resource out, saves it, and
 * checks it in again even when saving fails.
 */
using System;
using Norvotor.Epm.Business.Project;
using Norvotor.Epm.Common.Configuration;
using Norvotor.Epm.Services.WebServiceResource;
using Norvotor.Epm.Services.WebServiceResource.ResourceTableAdapters;

namespace Norvotor.Epm.Business.UpdateMassHrIds
{
    internal class UpdateSingleResourceAccountInProjectOperation : Operation
    {
        private const string EMPLOYEEID = "Employee ID";

        protected WebServiceResourceServiceAgent _webServiceResourceServiceAgent;
        protected ProjectCustomFieldHelper _projectCustomFieldHelper;

        public UpdateSingleResourceAccountInProjectOperation(string instanceUrl, string epmConfigPath,
            ProjectCustomFieldHelper projectCustomFieldHelper)
            : base(instanceUrl, epmConfigPath)
        {
            // The PWA URL is read from the configuration path; the instanceUrl parameter is only
            // passed to the base class.
            var instance = new Instance(epmConfigPath);
            _webServiceResourceServiceAgent = 
                new WebServiceResourceServiceAgent(instance.InstancePwaUrl, epmConfigPath);
            _projectCustomFieldHelper = projectCustomFieldHelper;
        }

        public void Execute(Guid resourceUid, string newPersonnelNumber, string newResourceName)
        {
            ResourceDataSet resourceDataSet = _webServiceResourceServiceAgent.ReadResource(resourceUid);

            // Assumes the read returned at least one resource row; an empty table throws here
            // before anything is changed.
            ResourceDataSet.ResourcesRow resource = resourceDataSet.Resources[0];
            resource.RES_NAME = newResourceName;  // update resource name

            int? mdPropId;
            Guid? mdPropUid;
            _projectCustomFieldHelper.GetMdPropUidAndMdPropIdByPropName(EMPLOYEEID, out mdPropUid, out mdPropId);

            // try to find the old personnel number
            var resourceCustomFieldRow = resourceDataSet.ResourceCustomFields.Select(
                string.Format("{0} = '{1}'", resourceDataSet.ResourceCustomFields.MD_PROP_UIDColumn, mdPropUid));

            // if found delete the row
            if (resourceCustomFieldRow.Length > 0)
            {
                resourceCustomFieldRow[0].Delete();
            }

            ResourceDataSet.ResourceCustomFieldsRow resourceCustomFields = resourceDataSet.ResourceCustomFields.NewResourceCustomFieldsRow();
            resourceCustomFields.CUSTOM_FIELD_UID = Guid.NewGuid();
            resourceCustomFields.RES_UID = resourceUid;
            // Value throws if the field lookup found nothing, which stops the update before the
            // resource is checked out.
            resourceCustomFields.MD_PROP_UID = mdPropUid.Value;
            resourceCustomFields.MD_PROP_ID = mdPropId.Value;
            resourceCustomFields.FIELD_TYPE_ENUM = (byte)Microsoft.Office.Project.Server.Library.CustomField.Type.TEXT;
            resourceCustomFields.TEXT_VALUE = newPersonnelNumber;
            resourceDataSet.ResourceCustomFields.AddResourceCustomFieldsRow(resourceCustomFields);

            // check out the resource
            CheckOutResource(resourceUid);

            // update resource
            try
            {
                // The try/finally makes sure the check-in runs whether the update succeeds or
                // throws, so the resource is not left checked out.
                _webServiceResourceServiceAgent.UpdateResources(resourceDataSet, false, false);
            }
            finally
            {
                // check in the resource
                _webServiceResourceServiceAgent.CheckInResources(new[] { resourceUid }, true);
            }
        }

        /// <summary>
        /// If another user has the resource checked out, it is checked in with the true flag and
        /// checked out again. If it is already checked out to the caller, nothing more is done. Any
        /// other SOAP error is rethrown; other exception types are not caught.
        /// </summary>
        private void CheckOutResource(Guid resourceUid)
        {
            try
            {
                _webServiceResourceServiceAgent.CheckOutResources(new[] { resourceUid });
            }
            catch (System.Web.Services.Protocols.SoapException eX)
            {
                if (eX.Message.Contains("CICOCheckedOutToOtherUser"))
                {
                    _webServiceResourceServiceAgent.CheckInResources(new[] { resourceUid }, true);
                    _webServiceResourceServiceAgent.CheckOutResources(new[] { resourceUid });
                }
                else if (!eX.Message.Contains("CICOAlreadyCheckedOutToYou"))
                {
                    throw;
                }
            }
        }
    }
}
