/*
 * Gives callers static entry points for the Peregrine data: project objects, project settings,
 * grid layouts, filters, filter fields and operators, translations and object imports. Each method
 * builds a new operation object, calls Execute once and returns the result, so no state is kept
 * between calls. Only ImportObjects and MapSnowFileToServiceCenterFile open a SessionManager
 * session, and those two build their operation from a Context instead of an instance URL and
 * config path. The other methods open no session and no trace scope.
 */
using System;
using System.Collections.Generic;
using DC_SmObjects;
using Norvotor.Epm.Business.Peregrine;
using Norvotor.Epm.Common.Enumerables.Peregrine;
using Norvotor.Epm.Context;
using Norvotor.Epm.Entities.Peregrine;
using Nirvana.Core.Transactions;

namespace Norvotor.Epm.Business.Peregrine
{
    public static class PeregrineFacade
    {
        #region Projects

        /// <summary>
        /// Passes filterExpression and projectId unchanged to LoadServiceCenterObjectsOperation,
        /// which hands them to ObjectsInProjectTableAdapter.LoadDynamic.
        /// </summary>
        public static ObjectsInProjectDataTable LoadServiceCenterObjects(string instanceUrl,
            string epmConfigPath, string filterExpression, Guid projectId)
        {
            return new LoadServiceCenterObjectsOperation(instanceUrl, epmConfigPath).
                Execute(filterExpression, projectId);
        }

        /// <summary>
        /// Returns the full general parameters table, read through
        /// GeneralParametersTableAdapter.SelectAll inside SelectAllGeneralParametersOperation.
        /// </summary>
        public static GeneralParametersDataTable SelectAllGeneralParameters(string instanceUrl,
            string epmConfigPath)
        {
            GeneralParametersDataTable result =
                new SelectAllGeneralParametersOperation(
                    instanceUrl, epmConfigPath).Execute();

            return result;
        }

        /// <summary>
        /// Returns the DateTime the operation reads back from the adapter's ref output, which
        /// starts as the local current time.
        /// </summary>
        public static DateTime InsertProjectTimestampLastUpdate(string instanceUrl, string epmConfigPath, Guid projectId)
        {
            DateTime result =
                new InsertProjectTimestampLastUpdateOperation(instanceUrl, epmConfigPath).Execute(projectId);
            return result;
        }

        #endregion Projects

        #region Project Settings

        /// <summary>
        /// The operation drops the user id the settings adapter hands back, so only the table
        /// reaches the caller.
        /// </summary>
        public static ProjectSettingsDataTable GetSettingsByProjectId(string instanceUrl, string epmConfigPath, Guid projectId)
        {
            ProjectSettingsDataTable result =
                new GetSettingsByProjectIdOperation(
                    instanceUrl, epmConfigPath).Execute(projectId);

            return result;
        }

        /// <summary>
        /// The update is carried out by the settings adapter's StoredProcedureInsert call, with
        /// every argument forwarded in the same order.
        /// </summary>
        public static void UpdateProjectSettings(string instanceUrl, string epmConfigPath, Guid projectId,
            string projectName, decimal defFilterId, bool milestonesOnly, int insertPosition, int importUsers,
            bool createDependencies, int updateUsers, bool missing)
        {
            new UpdateProjectSettingsOperation(instanceUrl, epmConfigPath).Execute(projectId, projectName, defFilterId,
            milestonesOnly, insertPosition, importUsers, createDependencies, updateUsers, missing);

        }

        #endregion Project Settings

        #region Grids

        /// <summary>
        /// A null lcid is forwarded unchanged to the adapter's SelectByGridName;
        /// GetPersonnalGridLayout below narrows the lookup to one project and requires an lcid.
        /// </summary>
        public static GridLayoutsDataTable GetGridLayouts(string instanceUrl, string epmConfigPath,
            int? lcid, string gridName)
        {
            GridLayoutsDataTable result =
                new GetGridLayoutsOperation(
                    instanceUrl, epmConfigPath).Execute(lcid, gridName);

            return result;
        }

        public static GridLayoutsDataTable GetPersonnalGridLayout(string instanceUrl, string epmConfigPath,
            Guid projId, int lcid, string gridName)
        {
            GridLayoutsDataTable result =
                new GetPersonnalGridLayoutOperation(
                    instanceUrl, epmConfigPath).Execute(projId, lcid, gridName);

            return result;
        }

        /// <summary>
        /// Each call stores one column; width and order may be null and reach the adapter as they
        /// are.
        /// </summary>
        public static void InsertPersonnalGridLayout(string instanceUrl, string epmConfigPath, Guid projectId,
            string columnName, int? width, int? order)
        {
            new InsertPersonnalGridLayoutOperation(instanceUrl, epmConfigPath).Execute(projectId, columnName, width, order);
        }

        #endregion Grids

        #region FilterList

        /// <summary>
        /// Returns the filters of one project through FilterListTableAdapter.SelectByProjects.
        /// </summary>
        public static FilterListDataTable GetFiltersByProject(string instanceUrl, string epmConfigPath, Guid projId)
        {
            FilterListDataTable result =
                new GetFiltersByProjectOperation(
                    instanceUrl, epmConfigPath).Execute(projId);

            return result;
        }


        #endregion FilterList

        #region FilterFields

        public static FilterFieldsDataTable GetFilterFieldsByLcid(string instanceUrl, string epmConfigPath, int? lcid)
        {
            FilterFieldsDataTable result =
                new GetFilterFieldsByLcidOperation(
                    instanceUrl, epmConfigPath).Execute(lcid);

            return result;
        }

        #endregion FilterFields

        #region FilterOperators

        public static FilterOperatorsDataTable GetFilterOperatorBySet(string instanceUrl,
            string epmConfigPath, int lcid, string set)
        {
            FilterOperatorsDataTable result =
                new GetFilterOperatorBySetOperation(
                    instanceUrl, epmConfigPath).Execute(lcid, set);

            return result;
        }

        #endregion FilterOperators

        #region FilterList

        /// <summary>
        /// Changes an existing filter by its id; unlike InsertFilter, it takes no project or name
        /// and returns nothing.
        /// </summary>
        public static void UpdateFilter(string instanceUrl, string epmConfigPath,
            int filterId, string sqlString, string gridString, string userId, DateTime lastUsage)
        {
            new UpdateFilterOperation(instanceUrl, epmConfigPath).Execute(filterId, sqlString, gridString, userId, lastUsage);
        }

        /// <summary>
        /// Returns the integer the insert procedure writes back, which is 4 when the adapter leaves
        /// the output unchanged; the decimal output is truncated to int.
        /// </summary>
        [CLSCompliant(false)]
        public static int InsertFilter(string instanceUrl, string epmConfigPath,
            Guid projId, FilterType filterType, string filterName, string sqlString, string gridString,
            string userId, DateTime lastUsage)
        {
            int result =
                new InsertFilterOperation(
                    instanceUrl, epmConfigPath).
                                        Execute(projId, filterType, filterName, sqlString, gridString,
                    userId, lastUsage);
            return result;
        }

        /// <summary>
        /// Deletes a filter.
        /// </summary>
        /// <param name="projectId">The project primary key.</param>
        /// <param name="filterId">The filter primary key.</param>
        public static void DeleteFilter(string instanceUrl, string epmConfigPath, Guid projectId, int filterId)
        {
            new DeleteFilterOperation(instanceUrl, epmConfigPath).Execute(projectId, filterId);
        }

        #endregion FilterList

        #region MultiLang

        /// <summary>
        /// Returns the translation rows for one lcid from MultiLanguageTableAdapter.SelectAll.
        /// </summary>
        public static MultiLanguageDataTable GetTranslationSet(string instanceUrl,
            string epmConfigPath, int lcid)
        {
            MultiLanguageDataTable result =
                new GetTranslationSetOperation(
                    instanceUrl, epmConfigPath).Execute(lcid);

            return result;
        }

        #endregion MultiLang

        #region ObjectsInProject

        /// <summary>
        /// Returns the adapter's integer result, or 2 when the insert throws, because the operation
        /// catches every exception.
        /// </summary>
        public static int InsertObjectInProject(string instanceUrl, string epmConfigPath,
            Guid projectid, string peregrineid, string peregrinetype,
            int projecttaskuniqueid, bool imported, bool hidden,
            string user)
        {
            int result =
                new InsertObjectInProjectOperation(
                    instanceUrl, epmConfigPath).Execute(projectid, peregrineid, peregrinetype,
                                        projecttaskuniqueid, imported, hidden, user);

            return result;
        }

        /// <summary>
        /// Hands the whole table to BulkInsertObjectsInProjectOperation in one call, whereas
        /// InsertObjectInProject takes the fields of one object per call.
        /// </summary>
        public static void BulkInsertObjectsInProject(string instanceUrl, string epmConfigPath, ObjectsInProjectDataTable objects)
        {
            new BulkInsertObjectsInProjectOperation(instanceUrl, epmConfigPath).Execute(objects);
        }

        /// <summary>
        /// Fetches rows by project id alone, whereas LoadServiceCenterObjects also applies a filter
        /// expression.
        /// </summary>
        public static ObjectsInProjectDataTable GetObjectsOnProjectByProjectId(string instanceUrl,
            string epmConfigPath, Guid projectId)
        {
            ObjectsInProjectDataTable result =
                new GetObjectsOnProjectByProjectIdOperation(
                    instanceUrl, epmConfigPath).Execute(projectId);

            return result;
        }

        #endregion ObjectsInProject

        #region Objects

        public static ObjectsDataTable GetAllObjects(string instanceUrl, string epmConfigPath, string objectType)
        {
            return new GetAllObjectsOperation(instanceUrl, epmConfigPath).Execute(objectType);
        }

        /// <summary>
        /// The session is opened here and disposed when ImportObjects returns, so the import runs
        /// inside it; the operation is built from context rather than from an instance URL.
        /// </summary>
        public static void ImportObjects(List<rootPeregrineobject> objects, Context.Context context)
        {
            using (SessionManager.CreateSession())
            {
                new ImportObjectsOperation(context).Execute(objects);
            }
        }

        /// <summary>
        /// taskId is a decimal here, while InsertObjectInProject takes the task id as an int.
        /// </summary>
        public static void DeleteObjectInProject(string instanceUrl, string epmConfigPath, Guid projUid, string peregrineId, string objectType, decimal taskId)
        {
            new DeleteObjectInProjectOperation(instanceUrl, epmConfigPath).Execute(projUid, peregrineId, objectType, taskId);
        }

        #endregion Objects

        #region SnowIntegration

        /// <summary>
        /// The session is disposed when this method returns, after Execute has produced the
        /// sequence of rootPeregrineobject items.
        /// </summary>
        public static IEnumerable<rootPeregrineobject> MapSnowFileToServiceCenterFile(Context.Context context, Microsoft.VisualBasic.FileIO.TextFieldParser unload)
        {
            using (SessionManager.CreateSession())
            {
                return new MapSnowFileToServiceCenterFileOperation(context).Execute(unload);
            }
        }

        #endregion SnowIntegration
    }
}
