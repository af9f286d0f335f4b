using System;
using System.ServiceModel;
using Norvotor.Epm.Common.Enumerables.Peregrine;

namespace Norvotor.Epm.Services.Addins
{
    /// <summary>
    /// The add-in's back end (served at &lt;pwa&gt;/_vti_bin/addins/addins.svc): DataTables travel as their XmlSerializer XML,
    /// BTAW objects as DataContract XML, scalars as they are. Actions are http://tempuri.org/IAddinsService/&lt;operation&gt;.
    /// </summary>
    [ServiceContract]
    public interface IAddinsService
    {
        /// <summary>
        /// WCF builds each action from the operation name, so renaming an operation breaks clients
        /// built against the old name, and two methods cannot share one name in this contract.
        /// </summary>
        [OperationContract]
        string BudgetSearch_GetSettings(string instanceUrl);

        [OperationContract]
        string BudgetSearch_GetLabelsByLcId(string instanceUrl, decimal lcId);

        [OperationContract]
        string BudgetSearch_GetGridLayoutByLcId(string instanceUrl, decimal lcId);

        /// <summary>
        /// Parameters travel as XML elements named after them, so renaming one, or adding one that
        /// a client does not send, makes the service read its default (0, false or null).
        /// </summary>
        [OperationContract]
        string BudgetSearch_SearchBudgetCodes(string instanceUrl, int maxResults, bool onlyOpen, string staCombination, string strategic, string tactical, string activity, string tacticalDescription, string strategicDescription, string responsiblePlanner, string responsiblePerson);

        [OperationContract]
        string MSPro_GetAllRibbonTabsByLcId(string instanceUrl, decimal lcId);

        [OperationContract]
        string MSPro_GetGroupsByRibbonIdAndLcId(string instanceUrl, string ribbonId, decimal lcId);

        [OperationContract]
        string MSPro_GetButtonsByRibbonIdGroupIdAndLcId(string instanceUrl, string ribbonId, string groupId, decimal lcId);

        [OperationContract]
        string MSPro_GetAdminMessagesByLcId(string instanceUrl, decimal lcId);

        [OperationContract]
        string General_GetConfigurationByModule(string instanceUrl, string moduleName);

        [OperationContract]
        string Peregrine_GetFiltersByProject(string instanceUrl, Guid projId);

        /// <summary>
        /// Language ids are typed per operation (decimal, int or int?), so a caller converts to
        /// each one's type; only here and in Peregrine_GetGridLayouts may the id be null.
        /// </summary>
        [OperationContract]
        string Peregrine_GetFilterFieldsByLcid(string instanceUrl, int? lcid);

        [OperationContract]
        string Peregrine_GetFilterOperatorBySet(string instanceUrl, int lcid, string set);

        /// <summary>
        /// A void operation is still request-reply, not one-way: the caller waits until the service
        /// finishes and sees a fault if it fails.
        /// </summary>
        [OperationContract]
        void Peregrine_UpdateFilter(string instanceUrl, int filterId, string sqlString, string gridString, string userId, DateTime lastUsage);

        /// <summary>
        /// FilterType travels by its member name, so a value that is not a named member of the enum
        /// cannot be serialized.
        /// </summary>
        [OperationContract]
        int Peregrine_InsertFilter(string instanceUrl, Guid projId, FilterType filterType, string filterName, string sqlString, string gridString, string userId, DateTime lastUsage);

        [OperationContract]
        void Peregrine_DeleteFilter(string instanceUrl, Guid projectId, int filterId);

        [OperationContract]
        string Peregrine_GetGridLayouts(string instanceUrl, int? lcid, string gridName);

        [OperationContract]
        string Peregrine_GetPersonnalGridLayout(string instanceUrl, Guid projId, int lcid, string gridName);

        [OperationContract]
        void Peregrine_InsertPersonnalGridLayout(string instanceUrl, Guid projectId, string columnName, int? width, int? order);

        [OperationContract]
        int Peregrine_InsertObjectInProject(string instanceUrl, Guid projectid, string peregrineid, string peregrinetype, int projecttaskuniqueid, bool imported, bool hidden, string user);

        /// <summary>
        /// Task ids are typed differently across these calls: an int projecttaskuniqueid on insert
        /// and a decimal taskId on delete.
        /// </summary>
        [OperationContract]
        void Peregrine_DeleteObjectInProject(string instanceUrl, Guid projUid, string peregrineId, string objectType, decimal taskId);

        [OperationContract]
        string Peregrine_GetObjectsOnProjectByProjectId(string instanceUrl, Guid projectId);

        [OperationContract]
        string Peregrine_LoadServiceCenterObjects(string instanceUrl, string filterExpression, Guid projectId);

        [OperationContract]
        string Peregrine_SelectAllGeneralParameters(string instanceUrl);

        [OperationContract]
        DateTime Peregrine_InsertProjectTimestampLastUpdate(string instanceUrl, Guid projectId);

        [OperationContract]
        string Peregrine_GetSettingsByProjectId(string instanceUrl, Guid projectId);

        [OperationContract]
        void Peregrine_UpdateProjectSettings(string instanceUrl, Guid projectId, string projectName, decimal defFilterId, bool milestonesOnly, int insertPosition, int importUsers, bool createDependencies, int updateUsers, bool missing);

        [OperationContract]
        string Peregrine_GetTranslationSet(string instanceUrl, int lcid);

        [OperationContract]
        string Btaw_DoObsBudgetCodeChecks(string instanceUrl, string strBcChecks, string strObsChecks, string oldBc, string oldObs, string newBc, string newObs, string strProjectId, string strTaskUid);

        [OperationContract]
        string Btaw_GetObsReorg(string instanceUrl, string existingObs, string newObs);

        [OperationContract]
        string Btaw_GetTsActualWorkOnTask(string instanceUrl, string strProjectUid, string strTaskUid);

        /// <summary>
        /// The nullable return lets the service answer with no date at all, and the caller has to
        /// handle that as null.
        /// </summary>
        [OperationContract]
        DateTime? Btaw_GetFristRegistrationDateOnTask(string instanceUrl, string strProjUid, string strTaskUid);

        /// <summary>
        /// Btaw_GetBudgetCodeMessages and Btaw_GetObsMessages take the same sixteen parameters in
        /// the same order, so one argument list serves both.
        /// </summary>
        [OperationContract]
        string Btaw_GetBudgetCodeMessages(string instanceUrl, string localDirectory, int lcId, string strResult, string strTask, bool deleteAction, bool hasEnterpriseResources, DateTime startDate, DateTime endDate, DateTime cutOffDate, DateTime managedPeriodsLimitDate, decimal actualWork, string newBudgetCode, string oldBudgetCode, string newObs, string oldObs);

        [OperationContract]
        string Btaw_GetObsMessages(string instanceUrl, string localDirectory, int lcId, string strResult, string strTask, bool deleteAction, bool hasEnterpriseResources, DateTime startDate, DateTime endDate, DateTime cutOffDate, DateTime managedPeriodsLimitDate, decimal actualWork, string newBudgetCode, string oldBudgetCode, string newObs, string oldObs);

        [OperationContract]
        string Btaw_GetMessageTaskContainsActualWorkBc(string instanceUrl, string localDirectory, int lcId, string strTask);

        [OperationContract]
        string Btaw_GetMessageNotAllowedToChangeTheField(string instanceUrl, string localDirectory, int lcId);

        [OperationContract]
        string Btaw_GetMessageNotConnectedToProjectServer(string instanceUrl, string localDirectory, int lcId);

        [OperationContract]
        decimal Btaw_GetActualWorkOnAssignmentByAssignmentUid(string instanceUrl, string strAssnUid);

        /// <summary>
        /// The host reads this reply with WSHelper.DataDeserialize as a
        /// ProjectOwnershipListDataTable and lists each row's PROJ_NAME with its PROJ_UID.
        /// </summary>
        [OperationContract]
        string Project_GetProjectOwnershipList(string instanceUrl);

        [OperationContract]
        string Posum_GetOwnerAndMemberShip(string instanceUrl, string strProjectUid);
    }
}
