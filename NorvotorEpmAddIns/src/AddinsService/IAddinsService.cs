using System.ServiceModel;

namespace Norvotor.Epm.Addins.AddinsService
{
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName = "AddinsService.IAddinsService")]
    public interface IAddinsService
    {
        [OperationContract(Action = "http://tempuri.org/IAddinsService/BudgetSearch_GetSettings", ReplyAction = "http://tempuri.org/IAddinsService/BudgetSearch_GetSettingsResponse")]
        string BudgetSearch_GetSettings(string instanceUrl);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/BudgetSearch_GetSettings", ReplyAction = "http://tempuri.org/IAddinsService/BudgetSearch_GetSettingsResponse")]
        System.Threading.Tasks.Task<string> BudgetSearch_GetSettingsAsync(string instanceUrl);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/BudgetSearch_GetLabelsByLcId", ReplyAction = "http://tempuri.org/IAddinsService/BudgetSearch_GetLabelsByLcIdResponse")]
        string BudgetSearch_GetLabelsByLcId(string instanceUrl, decimal lcId);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/BudgetSearch_GetLabelsByLcId", ReplyAction = "http://tempuri.org/IAddinsService/BudgetSearch_GetLabelsByLcIdResponse")]
        System.Threading.Tasks.Task<string> BudgetSearch_GetLabelsByLcIdAsync(string instanceUrl, decimal lcId);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/BudgetSearch_GetGridLayoutByLcId", ReplyAction = "http://tempuri.org/IAddinsService/BudgetSearch_GetGridLayoutByLcIdResponse")]
        string BudgetSearch_GetGridLayoutByLcId(string instanceUrl, decimal lcId);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/BudgetSearch_GetGridLayoutByLcId", ReplyAction = "http://tempuri.org/IAddinsService/BudgetSearch_GetGridLayoutByLcIdResponse")]
        System.Threading.Tasks.Task<string> BudgetSearch_GetGridLayoutByLcIdAsync(string instanceUrl, decimal lcId);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/BudgetSearch_SearchBudgetCodes", ReplyAction = "http://tempuri.org/IAddinsService/BudgetSearch_SearchBudgetCodesResponse")]
        string BudgetSearch_SearchBudgetCodes(string instanceUrl, int maxResults, bool onlyOpen,
                                string staCombination, string strategic, string tactical,
                                string activity, string tacticalDescription, string strategicDescription,
                                string responsiblePlanner, string responsiblePerson);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/BudgetSearch_SearchBudgetCodes", ReplyAction = "http://tempuri.org/IAddinsService/BudgetSearch_SearchBudgetCodesResponse")]
        System.Threading.Tasks.Task<string> BudgetSearch_SearchBudgetCodesAsync(string instanceUrl, int maxResults, bool onlyOpen,
                                string staCombination, string strategic, string tactical,
                                string activity, string tacticalDescription, string strategicDescription,
                                string responsiblePlanner, string responsiblePerson);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/MSPro_GetAllRibbonTabsByLcId", ReplyAction = "http://tempuri.org/IAddinsService/MSPro_GetAllRibbonTabsByLcIdResponse")]
        string MSPro_GetAllRibbonTabsByLcId(string instanceUrl, decimal lcId);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/MSPro_GetAllRibbonTabsByLcId", ReplyAction = "http://tempuri.org/IAddinsService/MSPro_GetAllRibbonTabsByLcIdResponse")]
        System.Threading.Tasks.Task<string> MSPro_GetAllRibbonTabsByLcIdAsync(string instanceUrl, decimal lcId);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/MSPro_GetGroupsByRibbonIdAndLcId", ReplyAction = "http://tempuri.org/IAddinsService/MSPro_GetGroupsByRibbonIdAndLcIdResponse")]
        string MSPro_GetGroupsByRibbonIdAndLcId(string instanceUrl, string ribbonId, decimal lcId);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/MSPro_GetGroupsByRibbonIdAndLcId", ReplyAction = "http://tempuri.org/IAddinsService/MSPro_GetGroupsByRibbonIdAndLcIdResponse")]
        System.Threading.Tasks.Task<string> MSPro_GetGroupsByRibbonIdAndLcIdAsync(string instanceUrl, string ribbonId, decimal lcId);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/MSPro_GetButtonsByRibbonIdGroupIdAndLcId", ReplyAction = "http://tempuri.org/IAddinsService/MSPro_GetButtonsByRibbonIdGroupIdAndLcIdResponse")]
        string MSPro_GetButtonsByRibbonIdGroupIdAndLcId(string instanceUrl, string ribbonId, string groupId, decimal lcId);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/MSPro_GetButtonsByRibbonIdGroupIdAndLcId", ReplyAction = "http://tempuri.org/IAddinsService/MSPro_GetButtonsByRibbonIdGroupIdAndLcIdResponse")]
        System.Threading.Tasks.Task<string> MSPro_GetButtonsByRibbonIdGroupIdAndLcIdAsync(string instanceUrl, string ribbonId, string groupId, decimal lcId);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/MSPro_GetAdminMessagesByLcId", ReplyAction = "http://tempuri.org/IAddinsService/MSPro_GetAdminMessagesByLcIdResponse")]
        string MSPro_GetAdminMessagesByLcId(string instanceUrl, decimal lcId);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/MSPro_GetAdminMessagesByLcId", ReplyAction = "http://tempuri.org/IAddinsService/MSPro_GetAdminMessagesByLcIdResponse")]
        System.Threading.Tasks.Task<string> MSPro_GetAdminMessagesByLcIdAsync(string instanceUrl, decimal lcId);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/General_GetConfigurationByModule", ReplyAction = "http://tempuri.org/IAddinsService/General_GetConfigurationByModuleResponse")]
        string General_GetConfigurationByModule(string instanceUrl, string moduleName);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/General_GetConfigurationByModule", ReplyAction = "http://tempuri.org/IAddinsService/General_GetConfigurationByModuleResponse")]
        System.Threading.Tasks.Task<string> General_GetConfigurationByModuleAsync(string instanceUrl, string moduleName);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_GetFiltersByProject", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_GetFiltersByProjectResponse")]
        string Peregrine_GetFiltersByProject(string instanceUrl, System.Guid projId);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_GetFiltersByProject", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_GetFiltersByProjectResponse")]
        System.Threading.Tasks.Task<string> Peregrine_GetFiltersByProjectAsync(string instanceUrl, System.Guid projId);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_GetFilterFieldsByLcid", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_GetFilterFieldsByLcidResponse")]
        string Peregrine_GetFilterFieldsByLcid(string instanceUrl, int? lcid);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_GetFilterFieldsByLcid", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_GetFilterFieldsByLcidResponse")]
        System.Threading.Tasks.Task<string> Peregrine_GetFilterFieldsByLcidAsync(string instanceUrl, int? lcid);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_GetFilterOperatorBySet", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_GetFilterOperatorBySetResponse")]
        string Peregrine_GetFilterOperatorBySet(string instanceUrl, int lcid, string set);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_GetFilterOperatorBySet", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_GetFilterOperatorBySetResponse")]
        System.Threading.Tasks.Task<string> Peregrine_GetFilterOperatorBySetAsync(string instanceUrl, int lcid, string set);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_UpdateFilter", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_UpdateFilterResponse")]
        void Peregrine_UpdateFilter(string instanceUrl, int filterId, string sqlString, string gridString, string userId,
                                        System.DateTime lastUsage);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_UpdateFilter", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_UpdateFilterResponse")]
        System.Threading.Tasks.Task Peregrine_UpdateFilterAsync(string instanceUrl, int filterId, string sqlString, string gridString, string userId,
                                        System.DateTime lastUsage);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_InsertFilter", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_InsertFilterResponse")]
        int Peregrine_InsertFilter(string instanceUrl, System.Guid projId, global::Norvotor.Epm.Common.Enumerables.Peregrine.FilterType filterType, string filterName,
                                    string sqlString, string gridString, string userId, System.DateTime lastUsage);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_InsertFilter", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_InsertFilterResponse")]
        System.Threading.Tasks.Task<int> Peregrine_InsertFilterAsync(string instanceUrl, System.Guid projId, global::Norvotor.Epm.Common.Enumerables.Peregrine.FilterType filterType, string filterName,
                                    string sqlString, string gridString, string userId, System.DateTime lastUsage);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_DeleteFilter", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_DeleteFilterResponse")]
        void Peregrine_DeleteFilter(string instanceUrl, System.Guid projectId, int filterId);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_DeleteFilter", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_DeleteFilterResponse")]
        System.Threading.Tasks.Task Peregrine_DeleteFilterAsync(string instanceUrl, System.Guid projectId, int filterId);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_GetGridLayouts", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_GetGridLayoutsResponse")]
        string Peregrine_GetGridLayouts(string instanceUrl, int? lcid, string gridName);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_GetGridLayouts", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_GetGridLayoutsResponse")]
        System.Threading.Tasks.Task<string> Peregrine_GetGridLayoutsAsync(string instanceUrl, int? lcid, string gridName);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_GetPersonnalGridLayout", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_GetPersonnalGridLayoutResponse")]
        string Peregrine_GetPersonnalGridLayout(string instanceUrl, System.Guid projId, int lcid, string gridName);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_GetPersonnalGridLayout", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_GetPersonnalGridLayoutResponse")]
        System.Threading.Tasks.Task<string> Peregrine_GetPersonnalGridLayoutAsync(string instanceUrl, System.Guid projId, int lcid, string gridName);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_InsertPersonnalGridLayout", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_InsertPersonnalGridLayoutResponse")]
        void Peregrine_InsertPersonnalGridLayout(string instanceUrl, System.Guid projectId, string columnName, int? width, int? order);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_InsertPersonnalGridLayout", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_InsertPersonnalGridLayoutResponse")]
        System.Threading.Tasks.Task Peregrine_InsertPersonnalGridLayoutAsync(string instanceUrl, System.Guid projectId, string columnName, int? width, int? order);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_InsertObjectInProject", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_InsertObjectInProjectResponse")]
        int Peregrine_InsertObjectInProject(string instanceUrl, System.Guid projectid, string peregrineid, string peregrinetype, int projecttaskuniqueid,
                                    bool imported, bool hidden, string user);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_InsertObjectInProject", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_InsertObjectInProjectResponse")]
        System.Threading.Tasks.Task<int> Peregrine_InsertObjectInProjectAsync(string instanceUrl, System.Guid projectid, string peregrineid, string peregrinetype, int projecttaskuniqueid,
                                    bool imported, bool hidden, string user);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_DeleteObjectInProject", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_DeleteObjectInProjectResponse")]
        void Peregrine_DeleteObjectInProject(string instanceUrl, System.Guid projUid, string peregrineId, string objectType, decimal taskId);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_DeleteObjectInProject", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_DeleteObjectInProjectResponse")]
        System.Threading.Tasks.Task Peregrine_DeleteObjectInProjectAsync(string instanceUrl, System.Guid projUid, string peregrineId, string objectType, decimal taskId);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_GetObjectsOnProjectByProjectId", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_GetObjectsOnProjectByProjectIdResponse")]
        string Peregrine_GetObjectsOnProjectByProjectId(string instanceUrl, System.Guid projectId);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_GetObjectsOnProjectByProjectId", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_GetObjectsOnProjectByProjectIdResponse")]
        System.Threading.Tasks.Task<string> Peregrine_GetObjectsOnProjectByProjectIdAsync(string instanceUrl, System.Guid projectId);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_LoadServiceCenterObjects", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_LoadServiceCenterObjectsResponse")]
        string Peregrine_LoadServiceCenterObjects(string instanceUrl, string filterExpression, System.Guid projectId);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_LoadServiceCenterObjects", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_LoadServiceCenterObjectsResponse")]
        System.Threading.Tasks.Task<string> Peregrine_LoadServiceCenterObjectsAsync(string instanceUrl, string filterExpression, System.Guid projectId);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_SelectAllGeneralParameters", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_SelectAllGeneralParametersResponse")]
        string Peregrine_SelectAllGeneralParameters(string instanceUrl);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_SelectAllGeneralParameters", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_SelectAllGeneralParametersResponse")]
        System.Threading.Tasks.Task<string> Peregrine_SelectAllGeneralParametersAsync(string instanceUrl);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_InsertProjectTimestampLastUpdate", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_InsertProjectTimestampLastUpdateResponse")]
        System.DateTime Peregrine_InsertProjectTimestampLastUpdate(string instanceUrl, System.Guid projectId);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_InsertProjectTimestampLastUpdate", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_InsertProjectTimestampLastUpdateResponse")]
        System.Threading.Tasks.Task<System.DateTime> Peregrine_InsertProjectTimestampLastUpdateAsync(string instanceUrl, System.Guid projectId);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_GetSettingsByProjectId", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_GetSettingsByProjectIdResponse")]
        string Peregrine_GetSettingsByProjectId(string instanceUrl, System.Guid projectId);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_GetSettingsByProjectId", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_GetSettingsByProjectIdResponse")]
        System.Threading.Tasks.Task<string> Peregrine_GetSettingsByProjectIdAsync(string instanceUrl, System.Guid projectId);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_UpdateProjectSettings", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_UpdateProjectSettingsResponse")]
        void Peregrine_UpdateProjectSettings(string instanceUrl, System.Guid projectId, string projectName, decimal defFilterId, bool milestonesOnly,
                                                 int insertPosition, int importUsers, bool createDependencies, int updateUsers, bool missing);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_UpdateProjectSettings", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_UpdateProjectSettingsResponse")]
        System.Threading.Tasks.Task Peregrine_UpdateProjectSettingsAsync(string instanceUrl, System.Guid projectId, string projectName, decimal defFilterId, bool milestonesOnly,
                                                 int insertPosition, int importUsers, bool createDependencies, int updateUsers, bool missing);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_GetTranslationSet", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_GetTranslationSetResponse")]
        string Peregrine_GetTranslationSet(string instanceUrl, int lcid);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Peregrine_GetTranslationSet", ReplyAction = "http://tempuri.org/IAddinsService/Peregrine_GetTranslationSetResponse")]
        System.Threading.Tasks.Task<string> Peregrine_GetTranslationSetAsync(string instanceUrl, int lcid);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Btaw_DoObsBudgetCodeChecks", ReplyAction = "http://tempuri.org/IAddinsService/Btaw_DoObsBudgetCodeChecksResponse")]
        string Btaw_DoObsBudgetCodeChecks(string instanceUrl, string strBcChecks, string strObsChecks, string oldBc, string oldObs,
                                          string newBc, string newObs, string strProjectId, string strTaskUid);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Btaw_DoObsBudgetCodeChecks", ReplyAction = "http://tempuri.org/IAddinsService/Btaw_DoObsBudgetCodeChecksResponse")]
        System.Threading.Tasks.Task<string> Btaw_DoObsBudgetCodeChecksAsync(string instanceUrl, string strBcChecks, string strObsChecks, string oldBc, string oldObs,
                                          string newBc, string newObs, string strProjectId, string strTaskUid);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Btaw_GetObsReorg", ReplyAction = "http://tempuri.org/IAddinsService/Btaw_GetObsReorgResponse")]
        string Btaw_GetObsReorg(string instanceUrl, string existingObs, string newObs);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Btaw_GetObsReorg", ReplyAction = "http://tempuri.org/IAddinsService/Btaw_GetObsReorgResponse")]
        System.Threading.Tasks.Task<string> Btaw_GetObsReorgAsync(string instanceUrl, string existingObs, string newObs);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Btaw_GetTsActualWorkOnTask", ReplyAction = "http://tempuri.org/IAddinsService/Btaw_GetTsActualWorkOnTaskResponse")]
        string Btaw_GetTsActualWorkOnTask(string instanceUrl, string strProjectUid, string strTaskUid);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Btaw_GetTsActualWorkOnTask", ReplyAction = "http://tempuri.org/IAddinsService/Btaw_GetTsActualWorkOnTaskResponse")]
        System.Threading.Tasks.Task<string> Btaw_GetTsActualWorkOnTaskAsync(string instanceUrl, string strProjectUid, string strTaskUid);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Btaw_GetFristRegistrationDateOnTask", ReplyAction = "http://tempuri.org/IAddinsService/Btaw_GetFristRegistrationDateOnTaskResponse")]
        System.Nullable<System.DateTime> Btaw_GetFristRegistrationDateOnTask(string instanceUrl, string strProjUid, string strTaskUid);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Btaw_GetFristRegistrationDateOnTask", ReplyAction = "http://tempuri.org/IAddinsService/Btaw_GetFristRegistrationDateOnTaskResponse")]
        System.Threading.Tasks.Task<System.Nullable<System.DateTime>> Btaw_GetFristRegistrationDateOnTaskAsync(string instanceUrl, string strProjUid, string strTaskUid);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Btaw_GetBudgetCodeMessages", ReplyAction = "http://tempuri.org/IAddinsService/Btaw_GetBudgetCodeMessagesResponse")]
        string Btaw_GetBudgetCodeMessages(string instanceUrl, string localDirectory, int lcId, string strResult, string strTask, bool deleteAction,
                                            bool hasEnterpriseResources, System.DateTime startDate, System.DateTime endDate, System.DateTime cutOffDate,
                                            System.DateTime managedPeriodsLimitDate, decimal actualWork, string newBudgetCode, string oldBudgetCode,
                                            string newObs, string oldObs);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Btaw_GetBudgetCodeMessages", ReplyAction = "http://tempuri.org/IAddinsService/Btaw_GetBudgetCodeMessagesResponse")]
        System.Threading.Tasks.Task<string> Btaw_GetBudgetCodeMessagesAsync(string instanceUrl, string localDirectory, int lcId, string strResult, string strTask, bool deleteAction,
                                            bool hasEnterpriseResources, System.DateTime startDate, System.DateTime endDate, System.DateTime cutOffDate,
                                            System.DateTime managedPeriodsLimitDate, decimal actualWork, string newBudgetCode, string oldBudgetCode,
                                            string newObs, string oldObs);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Btaw_GetObsMessages", ReplyAction = "http://tempuri.org/IAddinsService/Btaw_GetObsMessagesResponse")]
        string Btaw_GetObsMessages(string instanceUrl, string localDirectory, int lcId, string strResult, string strTask, bool deleteAction, bool hasEnterpriseResources,
                                    System.DateTime startDate, System.DateTime endDate, System.DateTime cutOffDate, System.DateTime managedPeriodsLimitDate,
                                    decimal actualWork, string newBudgetCode, string oldBudgetCode, string newObs, string oldObs);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Btaw_GetObsMessages", ReplyAction = "http://tempuri.org/IAddinsService/Btaw_GetObsMessagesResponse")]
        System.Threading.Tasks.Task<string> Btaw_GetObsMessagesAsync(string instanceUrl, string localDirectory, int lcId, string strResult, string strTask, bool deleteAction, bool hasEnterpriseResources,
                                    System.DateTime startDate, System.DateTime endDate, System.DateTime cutOffDate, System.DateTime managedPeriodsLimitDate,
                                    decimal actualWork, string newBudgetCode, string oldBudgetCode, string newObs, string oldObs);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Btaw_GetMessageTaskContainsActualWorkBc", ReplyAction = "http://tempuri.org/IAddinsService/Btaw_GetMessageTaskContainsActualWorkBcResponse")]
        string Btaw_GetMessageTaskContainsActualWorkBc(string instanceUrl, string localDirectory, int lcId, string strTask);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Btaw_GetMessageTaskContainsActualWorkBc", ReplyAction = "http://tempuri.org/IAddinsService/Btaw_GetMessageTaskContainsActualWorkBcResponse")]
        System.Threading.Tasks.Task<string> Btaw_GetMessageTaskContainsActualWorkBcAsync(string instanceUrl, string localDirectory, int lcId, string strTask);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Btaw_GetMessageNotAllowedToChangeTheField", ReplyAction = "http://tempuri.org/IAddinsService/Btaw_GetMessageNotAllowedToChangeTheFieldResponse")]
        string Btaw_GetMessageNotAllowedToChangeTheField(string instanceUrl, string localDirectory, int lcId);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Btaw_GetMessageNotAllowedToChangeTheField", ReplyAction = "http://tempuri.org/IAddinsService/Btaw_GetMessageNotAllowedToChangeTheFieldResponse")]
        System.Threading.Tasks.Task<string> Btaw_GetMessageNotAllowedToChangeTheFieldAsync(string instanceUrl, string localDirectory, int lcId);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Btaw_GetMessageNotConnectedToProjectServer", ReplyAction = "http://tempuri.org/IAddinsService/Btaw_GetMessageNotConnectedToProjectServerResponse")]
        string Btaw_GetMessageNotConnectedToProjectServer(string instanceUrl, string localDirectory, int lcId);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Btaw_GetMessageNotConnectedToProjectServer", ReplyAction = "http://tempuri.org/IAddinsService/Btaw_GetMessageNotConnectedToProjectServerResponse")]
        System.Threading.Tasks.Task<string> Btaw_GetMessageNotConnectedToProjectServerAsync(string instanceUrl, string localDirectory, int lcId);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Btaw_GetActualWorkOnAssignmentByAssignmentUid", ReplyAction = "http://tempuri.org/IAddinsService/Btaw_GetActualWorkOnAssignmentByAssignmentUidResponse")]
        decimal Btaw_GetActualWorkOnAssignmentByAssignmentUid(string instanceUrl, string strAssnUid);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Btaw_GetActualWorkOnAssignmentByAssignmentUid", ReplyAction = "http://tempuri.org/IAddinsService/Btaw_GetActualWorkOnAssignmentByAssignmentUidResponse")]
        System.Threading.Tasks.Task<decimal> Btaw_GetActualWorkOnAssignmentByAssignmentUidAsync(string instanceUrl, string strAssnUid);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Project_GetProjectOwnershipList", ReplyAction = "http://tempuri.org/IAddinsService/Project_GetProjectOwnershipListResponse")]
        string Project_GetProjectOwnershipList(string instanceUrl);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Project_GetProjectOwnershipList", ReplyAction = "http://tempuri.org/IAddinsService/Project_GetProjectOwnershipListResponse")]
        System.Threading.Tasks.Task<string> Project_GetProjectOwnershipListAsync(string instanceUrl);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Posum_GetOwnerAndMemberShip", ReplyAction = "http://tempuri.org/IAddinsService/Posum_GetOwnerAndMemberShipResponse")]
        string Posum_GetOwnerAndMemberShip(string instanceUrl, string strProjectUid);

        [OperationContract(Action = "http://tempuri.org/IAddinsService/Posum_GetOwnerAndMemberShip", ReplyAction = "http://tempuri.org/IAddinsService/Posum_GetOwnerAndMemberShipResponse")]
        System.Threading.Tasks.Task<string> Posum_GetOwnerAndMemberShipAsync(string instanceUrl, string strProjectUid);
    }
}
