/*
 * Static wrappers over the add-ins web service for filters, objects in projects, project settings,
 * grid layouts and translation sets, keyed by instance URL, project GUID and language ID. Every
 * method takes the shared facade from EpmApplication.FacadeBase and calls the matching Peregrine_
 * operation with its arguments unchanged. Reads receive a serialized table string and convert it
 * with WSHelper.DataDeserialize, which yields an empty table when the text cannot be read. Writes
 * return nothing or the scalar the service gives back. No method catches, so service and channel
 * faults reach the caller.
 */
using System;
using Norvotor.Epm.Common.Enumerables.Peregrine;
using Norvotor.Epm.Entities.Peregrine;

namespace Norvotor.Epm.Addins.WSFacade
{
    public class PeregrineFacade : WSFacadeBase
    {
        /// <summary>
        /// Filters are read per project GUID; the result is empty, never null, when the reply
        /// cannot be deserialized.
        /// </summary>
        public static FilterListDataTable GetFiltersByProject(string instanceUrl, Guid projId)
        {
            var facadeBase = Common.EpmApplication.FacadeBase;
            var data = facadeBase.Client.Peregrine_GetFiltersByProject(instanceUrl, projId);
            return WSHelper.DataDeserialize<FilterListDataTable>(data);
        }

        /// <summary>
        /// A null lcid is forwarded to the service as is.
        /// </summary>
        public static FilterFieldsDataTable GetFilterFieldsByLcid(string instanceUrl, int? lcid)
        {
            var facadeBase = Common.EpmApplication.FacadeBase;
            var data = facadeBase.Client.Peregrine_GetFilterFieldsByLcid(instanceUrl, lcid);
            return WSHelper.DataDeserialize<FilterFieldsDataTable>(data);
        }

        /// <summary>
        /// Operators are chosen by the set string together with a required language ID.
        /// </summary>
        public static FilterOperatorsDataTable GetFilterOperatorBySet(string instanceUrl, int lcid, string set)
        {
            var facadeBase = Common.EpmApplication.FacadeBase;
            var data = facadeBase.Client.Peregrine_GetFilterOperatorBySet(instanceUrl, lcid, set);
            return WSHelper.DataDeserialize<FilterOperatorsDataTable>(data);
        }

        /// <summary>
        /// Overwrites the stored SQL and grid strings of an existing filter ID, along with the user
        /// and last-usage time. Nothing is returned to confirm the change.
        /// </summary>
        public static void UpdateFilter(string instanceUrl, int filterId, string sqlString, string gridString, string userId, DateTime lastUsage)
        {
            var facadeBase = Common.EpmApplication.FacadeBase;
            facadeBase.Client.Peregrine_UpdateFilter(instanceUrl, filterId, sqlString, gridString, userId, lastUsage);
        }

        /// <summary>
        /// Returns the new filter's ID exactly as the service assigns it.
        /// </summary>
        public static int InsertFilter(string instanceUrl, Guid projId, FilterType filterType, string filterName, string sqlString, string gridString, string userId, DateTime lastUsage)
        {
            var facadeBase = Common.EpmApplication.FacadeBase;
            var filterId = facadeBase.Client.Peregrine_InsertFilter(instanceUrl, projId, filterType, filterName, sqlString, gridString, userId, lastUsage);
            return filterId;
        }

        /// <summary>
        /// Deletion needs both the project GUID and the filter ID.
        /// </summary>
        public static void DeleteFilter(string instanceUrl, Guid projectId, int filterId)
        {
            var facadeBase = Common.EpmApplication.FacadeBase;
            facadeBase.Client.Peregrine_DeleteFilter(instanceUrl, projectId, filterId);
        }

        /// <summary>
        /// Passes filterExpression through unchanged and reads the reply into the same table type
        /// that GetObjectsOnProjectByProjectId returns.
        /// </summary>
        public static ObjectsInProjectDataTable LoadServiceCenterObjects(string instanceUrl, string filterExpression, Guid projectId)
        {
            var facadeBase = Common.EpmApplication.FacadeBase;
            var data = facadeBase.Client.Peregrine_LoadServiceCenterObjects(instanceUrl, filterExpression, projectId);
            return WSHelper.DataDeserialize<ObjectsInProjectDataTable>(data);
        }

        /// <summary>
        /// Takes only the instance URL and reads all general parameters at once.
        /// </summary>
        public static GeneralParametersDataTable SelectAllGeneralParameters(string instanceUrl)
        {
            var facadeBase = Common.EpmApplication.FacadeBase;
            var data = facadeBase.Client.Peregrine_SelectAllGeneralParameters(instanceUrl);
            return WSHelper.DataDeserialize<GeneralParametersDataTable>(data);
        }

        /// <summary>
        /// Returns the service's DateTime directly, with no deserialization step.
        /// </summary>
        public static DateTime InsertProjectTimestampLastUpdate(string instanceUrl, Guid projectId)
        {
            var facadeBase = Common.EpmApplication.FacadeBase;
            return facadeBase.Client.Peregrine_InsertProjectTimestampLastUpdate(instanceUrl, projectId);
        }

        public static ProjectSettingsDataTable GetSettingsByProjectId(string instanceUrl, Guid projectId)
        {
            var facadeBase = Common.EpmApplication.FacadeBase;
            var data = facadeBase.Client.Peregrine_GetSettingsByProjectId(instanceUrl, projectId);
            return WSHelper.DataDeserialize<ProjectSettingsDataTable>(data);
        }

        /// <summary>
        /// Sends every project setting in one call, so callers must supply all values, including
        /// the ones they do not change.
        /// </summary>
        public static void UpdateProjectSettings(string instanceUrl, Guid projectId, string projectName, decimal defFilterId, bool milestonesOnly, int insertPosition,
            int importUsers, bool createDependencies, int updateUsers, bool missing)
        {
            var facadeBase = Common.EpmApplication.FacadeBase;
            facadeBase.Client.Peregrine_UpdateProjectSettings(instanceUrl, projectId, projectName, defFilterId, milestonesOnly, insertPosition, importUsers,
                createDependencies, updateUsers, missing);
        }

        /// <summary>
        /// Reads layouts by language and grid name; GetPersonnalGridLayout adds the project GUID
        /// and returns the same table type.
        /// </summary>
        public static GridLayoutsDataTable GetGridLayouts(string instanceUrl, int? lcid, string gridName)
        {
            var facadeBase = Common.EpmApplication.FacadeBase;
            var data = facadeBase.Client.Peregrine_GetGridLayouts(instanceUrl, lcid, gridName);
            return WSHelper.DataDeserialize<GridLayoutsDataTable>(data);
        }

        public static GridLayoutsDataTable GetPersonnalGridLayout(string instanceUrl, Guid projId, int lcid, string gridName)
        {
            var facadeBase = Common.EpmApplication.FacadeBase;
            var data = facadeBase.Client.Peregrine_GetPersonnalGridLayout(instanceUrl, projId, lcid, gridName);
            return WSHelper.DataDeserialize<GridLayoutsDataTable>(data);
        }

        /// <summary>
        /// Width and order are nullable and are forwarded as given.
        /// </summary>
        public static void InsertPersonnalGridLayout(string instanceUrl, Guid projectId, string columnName, int? width, int? order)
        {
            var facadeBase = Common.EpmApplication.FacadeBase;
            facadeBase.Client.Peregrine_InsertPersonnalGridLayout(instanceUrl, projectId, columnName, width, order);
        }

        public static MultiLanguageDataTable GetTranslationSet(string instanceUrl, int lcid)
        {
            var facadeBase = Common.EpmApplication.FacadeBase;
            var data = facadeBase.Client.Peregrine_GetTranslationSet(instanceUrl, lcid);
            return WSHelper.DataDeserialize<MultiLanguageDataTable>(data);
        }

        /// <summary>
        /// Returns the integer the service gives back for the inserted object and task unique ID.
        /// </summary>
        public static int InsertObjectInProject(string instanceUrl, Guid projectid, string peregrineid, string peregrinetype, int projecttaskuniqueid,
            bool imported, bool hidden, string user)
        {
            var facadeBase = Common.EpmApplication.FacadeBase;
            return facadeBase.Client.Peregrine_InsertObjectInProject(instanceUrl, projectid, peregrineid, peregrinetype, projecttaskuniqueid, imported, hidden,user);
        }

        public static ObjectsInProjectDataTable GetObjectsOnProjectByProjectId(string instanceUrl, Guid projectId)
        {
            var facadeBase = Common.EpmApplication.FacadeBase;
            var data = facadeBase.Client.Peregrine_GetObjectsOnProjectByProjectId(instanceUrl, projectId);
            return WSHelper.DataDeserialize<ObjectsInProjectDataTable>(data);
        }

        /// <summary>
        /// Identifies the entry to remove by project, object ID, object type and task ID.
        /// </summary>
        public static void DeleteObjectInProject(string instanceUrl, Guid projUid, string peregrineId, string objectType, decimal taskId)
        {
            var facadeBase = Common.EpmApplication.FacadeBase;
            facadeBase.Client.Peregrine_DeleteObjectInProject(instanceUrl, projUid, peregrineId, objectType, taskId);
        }
    }
}
