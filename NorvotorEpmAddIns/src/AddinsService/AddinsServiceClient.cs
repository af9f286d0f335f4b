namespace Norvotor.Epm.Addins.AddinsService {
    using System;
    using System.Threading.Tasks;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AddinsServiceClient : System.ServiceModel.ClientBase<IAddinsService>, IAddinsService {
        
        public AddinsServiceClient() {
        }

        public AddinsServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AddinsServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AddinsServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AddinsServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string BudgetSearch_GetSettings(string instanceUrl) {
            return base.Channel.BudgetSearch_GetSettings(instanceUrl);
        }
        
        public System.Threading.Tasks.Task<string> BudgetSearch_GetSettingsAsync(string instanceUrl) {
            return base.Channel.BudgetSearch_GetSettingsAsync(instanceUrl);
        }
        
        public string BudgetSearch_GetLabelsByLcId(string instanceUrl, decimal lcId) {
            return base.Channel.BudgetSearch_GetLabelsByLcId(instanceUrl, lcId);
        }
        
        public System.Threading.Tasks.Task<string> BudgetSearch_GetLabelsByLcIdAsync(string instanceUrl, decimal lcId) {
            return base.Channel.BudgetSearch_GetLabelsByLcIdAsync(instanceUrl, lcId);
        }
        
        public string BudgetSearch_GetGridLayoutByLcId(string instanceUrl, decimal lcId) {
            return base.Channel.BudgetSearch_GetGridLayoutByLcId(instanceUrl, lcId);
        }
        
        public System.Threading.Tasks.Task<string> BudgetSearch_GetGridLayoutByLcIdAsync(string instanceUrl, decimal lcId) {
            return base.Channel.BudgetSearch_GetGridLayoutByLcIdAsync(instanceUrl, lcId);
        }
        
        public string BudgetSearch_SearchBudgetCodes(string instanceUrl, int maxResults, bool onlyOpen, string staCombination, string strategic, string tactical, string activity, string tacticalDescription, string strategicDescription, string responsiblePlanner, string responsiblePerson) {
            return base.Channel.BudgetSearch_SearchBudgetCodes(instanceUrl, maxResults, onlyOpen, staCombination, strategic, tactical, activity, tacticalDescription, strategicDescription, responsiblePlanner, responsiblePerson);
        }
        
        public System.Threading.Tasks.Task<string> BudgetSearch_SearchBudgetCodesAsync(string instanceUrl, int maxResults, bool onlyOpen, string staCombination, string strategic, string tactical, string activity, string tacticalDescription, string strategicDescription, string responsiblePlanner, string responsiblePerson) {
            return base.Channel.BudgetSearch_SearchBudgetCodesAsync(instanceUrl, maxResults, onlyOpen, staCombination, strategic, tactical, activity, tacticalDescription, strategicDescription, responsiblePlanner, responsiblePerson);
        }
        
        public string MSPro_GetAllRibbonTabsByLcId(string instanceUrl, decimal lcId) {
            return base.Channel.MSPro_GetAllRibbonTabsByLcId(instanceUrl, lcId);
        }
        
        public System.Threading.Tasks.Task<string> MSPro_GetAllRibbonTabsByLcIdAsync(string instanceUrl, decimal lcId) {
            return base.Channel.MSPro_GetAllRibbonTabsByLcIdAsync(instanceUrl, lcId);
        }
        
        public string MSPro_GetGroupsByRibbonIdAndLcId(string instanceUrl, string ribbonId, decimal lcId) {
            return base.Channel.MSPro_GetGroupsByRibbonIdAndLcId(instanceUrl, ribbonId, lcId);
        }
        
        public System.Threading.Tasks.Task<string> MSPro_GetGroupsByRibbonIdAndLcIdAsync(string instanceUrl, string ribbonId, decimal lcId) {
            return base.Channel.MSPro_GetGroupsByRibbonIdAndLcIdAsync(instanceUrl, ribbonId, lcId);
        }
        
        public string MSPro_GetButtonsByRibbonIdGroupIdAndLcId(string instanceUrl, string ribbonId, string groupId, decimal lcId) {
            return base.Channel.MSPro_GetButtonsByRibbonIdGroupIdAndLcId(instanceUrl, ribbonId, groupId, lcId);
        }
        
        public System.Threading.Tasks.Task<string> MSPro_GetButtonsByRibbonIdGroupIdAndLcIdAsync(string instanceUrl, string ribbonId, string groupId, decimal lcId) {
            return base.Channel.MSPro_GetButtonsByRibbonIdGroupIdAndLcIdAsync(instanceUrl, ribbonId, groupId, lcId);
        }

        public string MSPro_GetAdminMessagesByLcId(string instanceUrl, decimal lcId)
        {
            return base.Channel.MSPro_GetAdminMessagesByLcId(instanceUrl, lcId);
        }

        public System.Threading.Tasks.Task<string> MSPro_GetAdminMessagesByLcIdAsync(string instanceUrl, decimal lcId)
        {
            return base.Channel.MSPro_GetAdminMessagesByLcIdAsync(instanceUrl, lcId);
        }

        public string General_GetConfigurationByModule(string instanceUrl, string moduleName) {
            return base.Channel.General_GetConfigurationByModule(instanceUrl, moduleName);
        }
        
        public System.Threading.Tasks.Task<string> General_GetConfigurationByModuleAsync(string instanceUrl, string moduleName) {
            return base.Channel.General_GetConfigurationByModuleAsync(instanceUrl, moduleName);
        }
        
        public string Peregrine_GetFiltersByProject(string instanceUrl, System.Guid projId) {
            return base.Channel.Peregrine_GetFiltersByProject(instanceUrl, projId);
        }
        
        public System.Threading.Tasks.Task<string> Peregrine_GetFiltersByProjectAsync(string instanceUrl, System.Guid projId) {
            return base.Channel.Peregrine_GetFiltersByProjectAsync(instanceUrl, projId);
        }
        
        public string Peregrine_GetFilterFieldsByLcid(string instanceUrl, System.Nullable<int> lcid) {
            return base.Channel.Peregrine_GetFilterFieldsByLcid(instanceUrl, lcid);
        }
        
        public System.Threading.Tasks.Task<string> Peregrine_GetFilterFieldsByLcidAsync(string instanceUrl, System.Nullable<int> lcid) {
            return base.Channel.Peregrine_GetFilterFieldsByLcidAsync(instanceUrl, lcid);
        }
        
        public string Peregrine_GetFilterOperatorBySet(string instanceUrl, int lcid, string set) {
            return base.Channel.Peregrine_GetFilterOperatorBySet(instanceUrl, lcid, set);
        }
        
        public System.Threading.Tasks.Task<string> Peregrine_GetFilterOperatorBySetAsync(string instanceUrl, int lcid, string set) {
            return base.Channel.Peregrine_GetFilterOperatorBySetAsync(instanceUrl, lcid, set);
        }
        
        public void Peregrine_UpdateFilter(string instanceUrl, int filterId, string sqlString, string gridString, string userId, System.DateTime lastUsage) {
            base.Channel.Peregrine_UpdateFilter(instanceUrl, filterId, sqlString, gridString, userId, lastUsage);
        }
        
        public System.Threading.Tasks.Task Peregrine_UpdateFilterAsync(string instanceUrl, int filterId, string sqlString, string gridString, string userId, System.DateTime lastUsage) {
            return base.Channel.Peregrine_UpdateFilterAsync(instanceUrl, filterId, sqlString, gridString, userId, lastUsage);
        }
        
        public int Peregrine_InsertFilter(string instanceUrl, System.Guid projId, Norvotor.Epm.Common.Enumerables.Peregrine.FilterType filterType, string filterName, string sqlString, string gridString, string userId, System.DateTime lastUsage) {
            return base.Channel.Peregrine_InsertFilter(instanceUrl, projId, filterType, filterName, sqlString, gridString, userId, lastUsage);
        }
        
        public System.Threading.Tasks.Task<int> Peregrine_InsertFilterAsync(string instanceUrl, System.Guid projId, Norvotor.Epm.Common.Enumerables.Peregrine.FilterType filterType, string filterName, string sqlString, string gridString, string userId, System.DateTime lastUsage) {
            return base.Channel.Peregrine_InsertFilterAsync(instanceUrl, projId, filterType, filterName, sqlString, gridString, userId, lastUsage);
        }
        
        public void Peregrine_DeleteFilter(string instanceUrl, System.Guid projectId, int filterId) {
            base.Channel.Peregrine_DeleteFilter(instanceUrl, projectId, filterId);
        }
        
        public System.Threading.Tasks.Task Peregrine_DeleteFilterAsync(string instanceUrl, System.Guid projectId, int filterId) {
            return base.Channel.Peregrine_DeleteFilterAsync(instanceUrl, projectId, filterId);
        }
        
        public string Peregrine_GetGridLayouts(string instanceUrl, System.Nullable<int> lcid, string gridName) {
            return base.Channel.Peregrine_GetGridLayouts(instanceUrl, lcid, gridName);
        }
        
        public System.Threading.Tasks.Task<string> Peregrine_GetGridLayoutsAsync(string instanceUrl, System.Nullable<int> lcid, string gridName) {
            return base.Channel.Peregrine_GetGridLayoutsAsync(instanceUrl, lcid, gridName);
        }
        
        public string Peregrine_GetPersonnalGridLayout(string instanceUrl, System.Guid projId, int lcid, string gridName) {
            return base.Channel.Peregrine_GetPersonnalGridLayout(instanceUrl, projId, lcid, gridName);
        }
        
        public System.Threading.Tasks.Task<string> Peregrine_GetPersonnalGridLayoutAsync(string instanceUrl, System.Guid projId, int lcid, string gridName) {
            return base.Channel.Peregrine_GetPersonnalGridLayoutAsync(instanceUrl, projId, lcid, gridName);
        }
        
        public void Peregrine_InsertPersonnalGridLayout(string instanceUrl, System.Guid projectId, string columnName, System.Nullable<int> width, System.Nullable<int> order) {
            base.Channel.Peregrine_InsertPersonnalGridLayout(instanceUrl, projectId, columnName, width, order);
        }
        
        public System.Threading.Tasks.Task Peregrine_InsertPersonnalGridLayoutAsync(string instanceUrl, System.Guid projectId, string columnName, System.Nullable<int> width, System.Nullable<int> order) {
            return base.Channel.Peregrine_InsertPersonnalGridLayoutAsync(instanceUrl, projectId, columnName, width, order);
        }
        
        public int Peregrine_InsertObjectInProject(string instanceUrl, System.Guid projectid, string peregrineid, string peregrinetype, int projecttaskuniqueid, bool imported, bool hidden, string user) {
            return base.Channel.Peregrine_InsertObjectInProject(instanceUrl, projectid, peregrineid, peregrinetype, projecttaskuniqueid, imported, hidden, user);
        }
        
        public System.Threading.Tasks.Task<int> Peregrine_InsertObjectInProjectAsync(string instanceUrl, System.Guid projectid, string peregrineid, string peregrinetype, int projecttaskuniqueid, bool imported, bool hidden, string user) {
            return base.Channel.Peregrine_InsertObjectInProjectAsync(instanceUrl, projectid, peregrineid, peregrinetype, projecttaskuniqueid, imported, hidden, user);
        }
        
        public void Peregrine_DeleteObjectInProject(string instanceUrl, System.Guid projUid, string peregrineId, string objectType, decimal taskId) {
            base.Channel.Peregrine_DeleteObjectInProject(instanceUrl, projUid, peregrineId, objectType, taskId);
        }
        
        public System.Threading.Tasks.Task Peregrine_DeleteObjectInProjectAsync(string instanceUrl, System.Guid projUid, string peregrineId, string objectType, decimal taskId) {
            return base.Channel.Peregrine_DeleteObjectInProjectAsync(instanceUrl, projUid, peregrineId, objectType, taskId);
        }
        
        public string Peregrine_GetObjectsOnProjectByProjectId(string instanceUrl, System.Guid projectId) {
            return base.Channel.Peregrine_GetObjectsOnProjectByProjectId(instanceUrl, projectId);
        }
        
        public System.Threading.Tasks.Task<string> Peregrine_GetObjectsOnProjectByProjectIdAsync(string instanceUrl, System.Guid projectId) {
            return base.Channel.Peregrine_GetObjectsOnProjectByProjectIdAsync(instanceUrl, projectId);
        }
        
        public string Peregrine_LoadServiceCenterObjects(string instanceUrl, string filterExpression, System.Guid projectId) {
            return base.Channel.Peregrine_LoadServiceCenterObjects(instanceUrl, filterExpression, projectId);
        }
        
        public System.Threading.Tasks.Task<string> Peregrine_LoadServiceCenterObjectsAsync(string instanceUrl, string filterExpression, System.Guid projectId) {
            return base.Channel.Peregrine_LoadServiceCenterObjectsAsync(instanceUrl, filterExpression, projectId);
        }
        
        public string Peregrine_SelectAllGeneralParameters(string instanceUrl) {
            return base.Channel.Peregrine_SelectAllGeneralParameters(instanceUrl);
        }
        
        public System.Threading.Tasks.Task<string> Peregrine_SelectAllGeneralParametersAsync(string instanceUrl) {
            return base.Channel.Peregrine_SelectAllGeneralParametersAsync(instanceUrl);
        }
        
        public System.DateTime Peregrine_InsertProjectTimestampLastUpdate(string instanceUrl, System.Guid projectId) {
            return base.Channel.Peregrine_InsertProjectTimestampLastUpdate(instanceUrl, projectId);
        }
        
        public System.Threading.Tasks.Task<System.DateTime> Peregrine_InsertProjectTimestampLastUpdateAsync(string instanceUrl, System.Guid projectId) {
            return base.Channel.Peregrine_InsertProjectTimestampLastUpdateAsync(instanceUrl, projectId);
        }
        
        public string Peregrine_GetSettingsByProjectId(string instanceUrl, System.Guid projectId) {
            return base.Channel.Peregrine_GetSettingsByProjectId(instanceUrl, projectId);
        }
        
        public System.Threading.Tasks.Task<string> Peregrine_GetSettingsByProjectIdAsync(string instanceUrl, System.Guid projectId) {
            return base.Channel.Peregrine_GetSettingsByProjectIdAsync(instanceUrl, projectId);
        }
        
        public void Peregrine_UpdateProjectSettings(string instanceUrl, System.Guid projectId, string projectName, decimal defFilterId, bool milestonesOnly, int insertPosition, int importUsers, bool createDependencies, int updateUsers, bool missing) {
            base.Channel.Peregrine_UpdateProjectSettings(instanceUrl, projectId, projectName, defFilterId, milestonesOnly, insertPosition, importUsers, createDependencies, updateUsers, missing);
        }
        
        public System.Threading.Tasks.Task Peregrine_UpdateProjectSettingsAsync(string instanceUrl, System.Guid projectId, string projectName, decimal defFilterId, bool milestonesOnly, int insertPosition, int importUsers, bool createDependencies, int updateUsers, bool missing) {
            return base.Channel.Peregrine_UpdateProjectSettingsAsync(instanceUrl, projectId, projectName, defFilterId, milestonesOnly, insertPosition, importUsers, createDependencies, updateUsers, missing);
        }
        
        public string Peregrine_GetTranslationSet(string instanceUrl, int lcid) {
            return base.Channel.Peregrine_GetTranslationSet(instanceUrl, lcid);
        }
        
        public System.Threading.Tasks.Task<string> Peregrine_GetTranslationSetAsync(string instanceUrl, int lcid) {
            return base.Channel.Peregrine_GetTranslationSetAsync(instanceUrl, lcid);
        }
        
        public string Btaw_DoObsBudgetCodeChecks(string instanceUrl, string strBcChecks, string strObsChecks, string oldBc, string oldObs, string newBc, string newObs, string strProjectId, string strTaskUid) {
            return base.Channel.Btaw_DoObsBudgetCodeChecks(instanceUrl, strBcChecks, strObsChecks, oldBc, oldObs, newBc, newObs, strProjectId, strTaskUid);
        }
        
        public System.Threading.Tasks.Task<string> Btaw_DoObsBudgetCodeChecksAsync(string instanceUrl, string strBcChecks, string strObsChecks, string oldBc, string oldObs, string newBc, string newObs, string strProjectId, string strTaskUid) {
            return base.Channel.Btaw_DoObsBudgetCodeChecksAsync(instanceUrl, strBcChecks, strObsChecks, oldBc, oldObs, newBc, newObs, strProjectId, strTaskUid);
        }
        
        public string Btaw_GetObsReorg(string instanceUrl, string existingObs, string newObs) {
            return base.Channel.Btaw_GetObsReorg(instanceUrl, existingObs, newObs);
        }
        
        public System.Threading.Tasks.Task<string> Btaw_GetObsReorgAsync(string instanceUrl, string existingObs, string newObs) {
            return base.Channel.Btaw_GetObsReorgAsync(instanceUrl, existingObs, newObs);
        }
        
        public string Btaw_GetTsActualWorkOnTask(string instanceUrl, string strProjectUid, string strTaskUid) {
            return base.Channel.Btaw_GetTsActualWorkOnTask(instanceUrl, strProjectUid, strTaskUid);
        }
        
        public System.Threading.Tasks.Task<string> Btaw_GetTsActualWorkOnTaskAsync(string instanceUrl, string strProjectUid, string strTaskUid) {
            return base.Channel.Btaw_GetTsActualWorkOnTaskAsync(instanceUrl, strProjectUid, strTaskUid);
        }
        
        public System.Nullable<System.DateTime> Btaw_GetFristRegistrationDateOnTask(string instanceUrl, string strProjUid, string strTaskUid) {
            return base.Channel.Btaw_GetFristRegistrationDateOnTask(instanceUrl, strProjUid, strTaskUid);
        }
        
        public System.Threading.Tasks.Task<System.Nullable<System.DateTime>> Btaw_GetFristRegistrationDateOnTaskAsync(string instanceUrl, string strProjUid, string strTaskUid) {
            return base.Channel.Btaw_GetFristRegistrationDateOnTaskAsync(instanceUrl, strProjUid, strTaskUid);
        }
        
        public string Btaw_GetBudgetCodeMessages(string instanceUrl, string localDirectory, int lcId, string strResult, string strTask, bool deleteAction, bool hasEnterpriseResources, System.DateTime startDate, System.DateTime endDate, System.DateTime cutOffDate, System.DateTime managedPeriodsLimitDate, decimal actualWork, string newBudgetCode, string oldBudgetCode, string newObs, string oldObs) {
            return base.Channel.Btaw_GetBudgetCodeMessages(instanceUrl, localDirectory, lcId, strResult, strTask, deleteAction, hasEnterpriseResources, startDate, endDate, cutOffDate, managedPeriodsLimitDate, actualWork, newBudgetCode, oldBudgetCode, newObs, oldObs);
        }
        
        public System.Threading.Tasks.Task<string> Btaw_GetBudgetCodeMessagesAsync(string instanceUrl, string localDirectory, int lcId, string strResult, string strTask, bool deleteAction, bool hasEnterpriseResources, System.DateTime startDate, System.DateTime endDate, System.DateTime cutOffDate, System.DateTime managedPeriodsLimitDate, decimal actualWork, string newBudgetCode, string oldBudgetCode, string newObs, string oldObs) {
            return base.Channel.Btaw_GetBudgetCodeMessagesAsync(instanceUrl, localDirectory, lcId, strResult, strTask, deleteAction, hasEnterpriseResources, startDate, endDate, cutOffDate, managedPeriodsLimitDate, actualWork, newBudgetCode, oldBudgetCode, newObs, oldObs);
        }
        
        public string Btaw_GetObsMessages(string instanceUrl, string localDirectory, int lcId, string strResult, string strTask, bool deleteAction, bool hasEnterpriseResources, System.DateTime startDate, System.DateTime endDate, System.DateTime cutOffDate, System.DateTime managedPeriodsLimitDate, decimal actualWork, string newBudgetCode, string oldBudgetCode, string newObs, string oldObs) {
            return base.Channel.Btaw_GetObsMessages(instanceUrl, localDirectory, lcId, strResult, strTask, deleteAction, hasEnterpriseResources, startDate, endDate, cutOffDate, managedPeriodsLimitDate, actualWork, newBudgetCode, oldBudgetCode, newObs, oldObs);
        }
        
        public System.Threading.Tasks.Task<string> Btaw_GetObsMessagesAsync(string instanceUrl, string localDirectory, int lcId, string strResult, string strTask, bool deleteAction, bool hasEnterpriseResources, System.DateTime startDate, System.DateTime endDate, System.DateTime cutOffDate, System.DateTime managedPeriodsLimitDate, decimal actualWork, string newBudgetCode, string oldBudgetCode, string newObs, string oldObs) {
            return base.Channel.Btaw_GetObsMessagesAsync(instanceUrl, localDirectory, lcId, strResult, strTask, deleteAction, hasEnterpriseResources, startDate, endDate, cutOffDate, managedPeriodsLimitDate, actualWork, newBudgetCode, oldBudgetCode, newObs, oldObs);
        }
        
        public string Btaw_GetMessageTaskContainsActualWorkBc(string instanceUrl, string localDirectory, int lcId, string strTask) {
            return base.Channel.Btaw_GetMessageTaskContainsActualWorkBc(instanceUrl, localDirectory, lcId, strTask);
        }
        
        public System.Threading.Tasks.Task<string> Btaw_GetMessageTaskContainsActualWorkBcAsync(string instanceUrl, string localDirectory, int lcId, string strTask) {
            return base.Channel.Btaw_GetMessageTaskContainsActualWorkBcAsync(instanceUrl, localDirectory, lcId, strTask);
        }
        
        public string Btaw_GetMessageNotAllowedToChangeTheField(string instanceUrl, string localDirectory, int lcId) {
            return base.Channel.Btaw_GetMessageNotAllowedToChangeTheField(instanceUrl, localDirectory, lcId);
        }
        
        public System.Threading.Tasks.Task<string> Btaw_GetMessageNotAllowedToChangeTheFieldAsync(string instanceUrl, string localDirectory, int lcId) {
            return base.Channel.Btaw_GetMessageNotAllowedToChangeTheFieldAsync(instanceUrl, localDirectory, lcId);
        }
        
        public string Btaw_GetMessageNotConnectedToProjectServer(string instanceUrl, string localDirectory, int lcId) {
            return base.Channel.Btaw_GetMessageNotConnectedToProjectServer(instanceUrl, localDirectory, lcId);
        }
        
        public System.Threading.Tasks.Task<string> Btaw_GetMessageNotConnectedToProjectServerAsync(string instanceUrl, string localDirectory, int lcId) {
            return base.Channel.Btaw_GetMessageNotConnectedToProjectServerAsync(instanceUrl, localDirectory, lcId);
        }
        
        public decimal Btaw_GetActualWorkOnAssignmentByAssignmentUid(string instanceUrl, string strAssnUid) {
            return base.Channel.Btaw_GetActualWorkOnAssignmentByAssignmentUid(instanceUrl, strAssnUid);
        }
        
        public System.Threading.Tasks.Task<decimal> Btaw_GetActualWorkOnAssignmentByAssignmentUidAsync(string instanceUrl, string strAssnUid) {
            return base.Channel.Btaw_GetActualWorkOnAssignmentByAssignmentUidAsync(instanceUrl, strAssnUid);
        }
        
        public string Project_GetProjectOwnershipList(string instanceUrl) {
            return base.Channel.Project_GetProjectOwnershipList(instanceUrl);
        }
        
        public System.Threading.Tasks.Task<string> Project_GetProjectOwnershipListAsync(string instanceUrl) {
            return base.Channel.Project_GetProjectOwnershipListAsync(instanceUrl);
        }
        
        public string Posum_GetOwnerAndMemberShip(string instanceUrl, string strProjectUid) {
            return base.Channel.Posum_GetOwnerAndMemberShip(instanceUrl, strProjectUid);
        }
        
        public System.Threading.Tasks.Task<string> Posum_GetOwnerAndMemberShipAsync(string instanceUrl, string strProjectUid) {
            return base.Channel.Posum_GetOwnerAndMemberShipAsync(instanceUrl, strProjectUid);
        }
    }
}
