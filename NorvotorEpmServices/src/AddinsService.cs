/*
 * A WCF service that lets an add-in run budget-search, ribbon, configuration, Peregrine, Btaw,
 * project and Posum operations against the EPM instance it names. Each operation first passes the
 * caller's instanceUrl through Url, which matches it against the instances in the config file. It
 * then calls one business facade with that url and EpmConfigPath and returns the result as text.
 * DataTable results go through Xml (XmlSerializer), and Btaw entities go through Contract
 * (DataContractSerializer, UTF-8). Btaw inputs arrive as serialized strings and are read back with
 * FromContract, and string ids are parsed with ToGuid or new Guid. One object serves all calls
 * concurrently, and the only state is EpmConfigPath, which is fixed after construction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;
using Norvotor.Epm.Business.Btaw;
using Norvotor.Epm.Business.BudgetSearch;
using Norvotor.Epm.Business.General;
using Norvotor.Epm.Business.MSPro;
using Norvotor.Epm.Business.Peregrine;
using Norvotor.Epm.Business.Posum;
using Norvotor.Epm.Business.Project;
using Norvotor.Epm.BusinessEntities.Btaw;
using Norvotor.Epm.BusinessEntities.BtawFlags;
using Norvotor.Epm.Common.Enumerables.Peregrine;
using Instance = Norvotor.Epm.Common.Configuration.Instance;

namespace Norvotor.Epm.Services.Addins
{
    /// <summary>
    /// IAddinsService over the NorvotorEpmBusiness facades, with the server's own EPM config file. The add-in names its instance by the
    /// host and path of its project's ServerURL; the service hands the facades the configured instance of that host and path.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class AddinsService : IAddinsService
    {
        /// <summary>
        /// There is no parameterless constructor and InstanceContextMode is Single, so the host has
        /// to be given an already constructed instance carrying the config path.
        /// </summary>
        public AddinsService(string epmConfigPath)
        {
            EpmConfigPath = epmConfigPath;
        }

        /// <summary>
        /// Only the constructor sets this, so the concurrent calls allowed by
        /// ConcurrencyMode.Multiple can all read it without locking.
        /// </summary>
        public string EpmConfigPath { get; private set; }

        /// <summary>The configured instance url with the host and path of instanceUrl (scheme and port aside); else instanceUrl itself. Traces the call.</summary>
        public string Url(string instanceUrl)
        {
            // OperationContext.Current is null when the method runs outside a WCF call, for
            // example when invoked in process, so the trace line is skipped then rather than
            // throwing.
            if (OperationContext.Current != null)
                Trace.WriteLine(OperationContext.Current.IncomingMessageHeaders.Action + " " + instanceUrl, "AddinsService");
            // The file is loaded again on every call, with no caching, so edits to it apply to the
            // next request. An instance element without a url attribute yields a null entry, and
            // HostAndPath hands that null back unchanged.
            var urls = XDocument.Load(Instance.GetConfigFile(EpmConfigPath)).Root.Elements("instance").Select(i => (string)i.Attribute("url"));
            // The first matching entry wins when several share a host and path. Example: a
            // configured https url with path /pwa/ and a caller's http url on port 8080 with the
            // same host and path /pwa both reduce to host plus /pwa, so the configured url is
            // returned. With no match, the caller's own string goes to the facade unchanged.
            return urls.FirstOrDefault(u => string.Equals(HostAndPath(u), HostAndPath(instanceUrl), StringComparison.OrdinalIgnoreCase)) ?? instanceUrl;
        }

        private static string HostAndPath(string url)
        {
            Uri uri;
            if (string.IsNullOrEmpty(url) || !Uri.TryCreate(url.Contains("://") ? url : "https://" + url, UriKind.Absolute, out uri)) return url;
            // Trimming the trailing slash makes a root path "/" empty, so a host with and without
            // a final slash compare equal.
            return uri.Host + uri.AbsolutePath.TrimEnd('/');
        }

        /// <summary>
        /// The serializer uses the table's IXmlSerializable implementation, so the text carries the
        /// table's schema along with its rows. Writing to a StringWriter makes the declaration say
        /// utf-16. A null table throws at GetType.
        /// </summary>
        private static string Xml(DataTable table)
        {
            var writer = new StringWriter();
            new XmlSerializer(table.GetType()).Serialize(writer, table);
            return writer.ToString();
        }

        /// <summary>
        /// The serializer is built from the static type T, not the runtime type of data, so
        /// FromContract on the other side must use the same type to read the text back. WriteObject
        /// writes UTF-8 by default, which is why the bytes are decoded as UTF-8.
        /// </summary>
        private static string Contract<T>(T data)
        {
            using (var s = new MemoryStream())
            {
                new DataContractSerializer(typeof(T)).WriteObject(s, data);
                return Encoding.UTF8.GetString(s.ToArray());
            }
        }

        /// <summary>
        /// Reverses Contract: the string is encoded back to UTF-8 bytes and read as T. A null
        /// string throws in GetBytes, and text whose root element does not match T's contract fails
        /// in ReadObject.
        /// </summary>
        private static T FromContract<T>(string data)
        {
            using (var s = new MemoryStream(Encoding.UTF8.GetBytes(data)))
                return (T)new DataContractSerializer(typeof(T)).ReadObject(s);
        }

        /// <summary>
        /// ToList runs the facade's sequence once, here, before serialization; a null sequence
        /// throws in ToList.
        /// </summary>
        private static string Messages(IEnumerable<BtawMessage> messages)
        {
            return Contract<IEnumerable<BtawMessage>>(messages.ToList());
        }

        /// <summary>
        /// A null or empty id becomes null, which the Btaw facades receive as no id. Any other text
        /// must parse as a Guid, or the constructor throws FormatException.
        /// </summary>
        private static Guid? ToGuid(string id)
        {
            return string.IsNullOrEmpty(id) ? (Guid?)null : new Guid(id);
        }

        public string BudgetSearch_GetSettings(string instanceUrl)
        {
            // Because Url runs before every facade call, each operation writes its trace line and
            // re-reads the config file.
            return Xml(BudgetSearchFacade.GetSettings(Url(instanceUrl), EpmConfigPath));
        }

        public string BudgetSearch_GetLabelsByLcId(string instanceUrl, decimal lcId)
        {
            return Xml(BudgetSearchFacade.GetLabelsByLcId(Url(instanceUrl), EpmConfigPath, lcId));
        }

        public string BudgetSearch_GetGridLayoutByLcId(string instanceUrl, decimal lcId)
        {
            return Xml(BudgetSearchFacade.GetGridLayoutByLcId(Url(instanceUrl), EpmConfigPath, lcId));
        }

        public string BudgetSearch_SearchBudgetCodes(string instanceUrl, int maxResults, bool onlyOpen, string staCombination, string strategic, string tactical,
            string activity, string tacticalDescription, string strategicDescription, string responsiblePlanner, string responsiblePerson)
        {
            // The search arguments are forwarded to the facade in the same order they arrive, with
            // no checks here.
            return Xml(BudgetSearchFacade.SearchBudgetCodes(Url(instanceUrl), EpmConfigPath, maxResults, onlyOpen, staCombination, strategic, tactical,
                activity, tacticalDescription, strategicDescription, responsiblePlanner, responsiblePerson));
        }

        public string MSPro_GetAllRibbonTabsByLcId(string instanceUrl, decimal lcId)
        {
            // The decimal lcId is forwarded as received; no conversion or range check happens
            // here.
            return Xml(MSProFacade.GetAllRibbonTabsByLcId(Url(instanceUrl), EpmConfigPath, lcId));
        }

        public string MSPro_GetGroupsByRibbonIdAndLcId(string instanceUrl, string ribbonId, decimal lcId)
        {
            return Xml(MSProFacade.GetGroupsByRibbonIdAndLcId(Url(instanceUrl), EpmConfigPath, ribbonId, lcId));
        }

        public string MSPro_GetButtonsByRibbonIdGroupIdAndLcId(string instanceUrl, string ribbonId, string groupId, decimal lcId)
        {
            return Xml(MSProFacade.GetButtonsByRibbonIdGroupIdAndLcId(Url(instanceUrl), EpmConfigPath, ribbonId, groupId, lcId));
        }

        public string MSPro_GetAdminMessagesByLcId(string instanceUrl, decimal lcId)
        {
            return Xml(MSProFacade.GetAdminMessagesByLcId(Url(instanceUrl), EpmConfigPath, lcId));
        }

        public string General_GetConfigurationByModule(string instanceUrl, string moduleName)
        {
            return Xml(GeneralFacade.GetConfigurationByModule(Url(instanceUrl), EpmConfigPath, moduleName));
        }

        public string Peregrine_GetFiltersByProject(string instanceUrl, Guid projId)
        {
            return Xml(PeregrineFacade.GetFiltersByProject(Url(instanceUrl), EpmConfigPath, projId));
        }

        /// <summary>
        /// A null lcid is forwarded as null; the facade decides what it means.
        /// </summary>
        public string Peregrine_GetFilterFieldsByLcid(string instanceUrl, int? lcid)
        {
            return Xml(PeregrineFacade.GetFilterFieldsByLcid(Url(instanceUrl), EpmConfigPath, lcid));
        }

        public string Peregrine_GetFilterOperatorBySet(string instanceUrl, int lcid, string set)
        {
            return Xml(PeregrineFacade.GetFilterOperatorBySet(Url(instanceUrl), EpmConfigPath, lcid, set));
        }

        public void Peregrine_UpdateFilter(string instanceUrl, int filterId, string sqlString, string gridString, string userId, DateTime lastUsage)
        {
            // Void operations return nothing; any exception from the facade propagates out through
            // WCF to the caller.
            PeregrineFacade.UpdateFilter(Url(instanceUrl), EpmConfigPath, filterId, sqlString, gridString, userId, lastUsage);
        }

        public int Peregrine_InsertFilter(string instanceUrl, Guid projId, FilterType filterType, string filterName, string sqlString, string gridString, string userId, DateTime lastUsage)
        {
            // The facade's int result is returned as is, with no serialization step.
            return PeregrineFacade.InsertFilter(Url(instanceUrl), EpmConfigPath, projId, filterType, filterName, sqlString, gridString, userId, lastUsage);
        }

        public void Peregrine_DeleteFilter(string instanceUrl, Guid projectId, int filterId)
        {
            PeregrineFacade.DeleteFilter(Url(instanceUrl), EpmConfigPath, projectId, filterId);
        }

        public string Peregrine_GetGridLayouts(string instanceUrl, int? lcid, string gridName)
        {
            return Xml(PeregrineFacade.GetGridLayouts(Url(instanceUrl), EpmConfigPath, lcid, gridName));
        }

        public string Peregrine_GetPersonnalGridLayout(string instanceUrl, Guid projId, int lcid, string gridName)
        {
            return Xml(PeregrineFacade.GetPersonnalGridLayout(Url(instanceUrl), EpmConfigPath, projId, lcid, gridName));
        }

        public void Peregrine_InsertPersonnalGridLayout(string instanceUrl, Guid projectId, string columnName, int? width, int? order)
        {
            PeregrineFacade.InsertPersonnalGridLayout(Url(instanceUrl), EpmConfigPath, projectId, columnName, width, order);
        }

        public int Peregrine_InsertObjectInProject(string instanceUrl, Guid projectid, string peregrineid, string peregrinetype, int projecttaskuniqueid, bool imported, bool hidden, string user)
        {
            return PeregrineFacade.InsertObjectInProject(Url(instanceUrl), EpmConfigPath, projectid, peregrineid, peregrinetype, projecttaskuniqueid, imported, hidden, user);
        }

        public void Peregrine_DeleteObjectInProject(string instanceUrl, Guid projUid, string peregrineId, string objectType, decimal taskId)
        {
            PeregrineFacade.DeleteObjectInProject(Url(instanceUrl), EpmConfigPath, projUid, peregrineId, objectType, taskId);
        }

        public string Peregrine_GetObjectsOnProjectByProjectId(string instanceUrl, Guid projectId)
        {
            return Xml(PeregrineFacade.GetObjectsOnProjectByProjectId(Url(instanceUrl), EpmConfigPath, projectId));
        }

        public string Peregrine_LoadServiceCenterObjects(string instanceUrl, string filterExpression, Guid projectId)
        {
            return Xml(PeregrineFacade.LoadServiceCenterObjects(Url(instanceUrl), EpmConfigPath, filterExpression, projectId));
        }

        public string Peregrine_SelectAllGeneralParameters(string instanceUrl)
        {
            return Xml(PeregrineFacade.SelectAllGeneralParameters(Url(instanceUrl), EpmConfigPath));
        }

        public DateTime Peregrine_InsertProjectTimestampLastUpdate(string instanceUrl, Guid projectId)
        {
            // The DateTime result is typed in the contract, so it is returned directly rather than
            // turned into text.
            return PeregrineFacade.InsertProjectTimestampLastUpdate(Url(instanceUrl), EpmConfigPath, projectId);
        }

        public string Peregrine_GetSettingsByProjectId(string instanceUrl, Guid projectId)
        {
            return Xml(PeregrineFacade.GetSettingsByProjectId(Url(instanceUrl), EpmConfigPath, projectId));
        }

        public void Peregrine_UpdateProjectSettings(string instanceUrl, Guid projectId, string projectName, decimal defFilterId, bool milestonesOnly,
            int insertPosition, int importUsers, bool createDependencies, int updateUsers, bool missing)
        {
            // The ten settings arguments pass straight through to the facade in their received
            // order.
            PeregrineFacade.UpdateProjectSettings(Url(instanceUrl), EpmConfigPath, projectId, projectName, defFilterId, milestonesOnly,
                insertPosition, importUsers, createDependencies, updateUsers, missing);
        }

        public string Peregrine_GetTranslationSet(string instanceUrl, int lcid)
        {
            return Xml(PeregrineFacade.GetTranslationSet(Url(instanceUrl), EpmConfigPath, lcid));
        }

        public string Btaw_DoObsBudgetCodeChecks(string instanceUrl, string strBcChecks, string strObsChecks, string oldBc, string oldObs, string newBc, string newObs,
            string strProjectId, string strTaskUid)
        {
            // Both check objects must be sent as DataContract text of BudgetCodeChecks and
            // ObsChecks. Empty id strings become null through ToGuid, and the facade's result is
            // serialized back using its own static return type.
            return Contract(BtawFacade.DoObsBudgetCodeChecks(Url(instanceUrl), EpmConfigPath, FromContract<BudgetCodeChecks>(strBcChecks),
                FromContract<ObsChecks>(strObsChecks), oldBc, oldObs, newBc, newObs, ToGuid(strProjectId), ToGuid(strTaskUid)));
        }

        public string Btaw_GetObsReorg(string instanceUrl, string existingObs, string newObs)
        {
            // The facade already returns a string, so it is passed through without Xml or
            // Contract.
            return BtawFacade.GetObsReorg(Url(instanceUrl), EpmConfigPath, existingObs, newObs);
        }

        public string Btaw_GetTsActualWorkOnTask(string instanceUrl, string strProjectUid, string strTaskUid)
        {
            return Contract(BtawFacade.GetTsActualWorkOnTaskOperation(Url(instanceUrl), EpmConfigPath, ToGuid(strProjectUid), ToGuid(strTaskUid)));
        }

        public DateTime? Btaw_GetFristRegistrationDateOnTask(string instanceUrl, string strProjUid, string strTaskUid)
        {
            // Unlike the ToGuid paths, both ids are parsed with new Guid, so a null, empty or
            // malformed id throws before the facade is reached.
            return BtawFacade.GetFristRegistrationDateOnTask(Url(instanceUrl), EpmConfigPath, new Guid(strProjUid), new Guid(strTaskUid));
        }

        public string Btaw_GetBudgetCodeMessages(string instanceUrl, string localDirectory, int lcId, string strResult, string strTask, bool deleteAction,
            bool hasEnterpriseResources, DateTime startDate, DateTime endDate, DateTime cutOffDate, DateTime managedPeriodsLimitDate, decimal actualWork,
            string newBudgetCode, string oldBudgetCode, string newObs, string oldObs)
        {
            // strResult and strTask must be DataContract text of Results and Task; the facade's
            // messages come back as a serialized list.
            return Messages(BtawFacade.GetBudgetCodeMessages(Url(instanceUrl), EpmConfigPath, localDirectory, lcId, FromContract<Results>(strResult),
                FromContract<Task>(strTask), deleteAction, hasEnterpriseResources, startDate, endDate, cutOffDate, managedPeriodsLimitDate, actualWork,
                newBudgetCode, oldBudgetCode, newObs, oldObs));
        }

        public string Btaw_GetObsMessages(string instanceUrl, string localDirectory, int lcId, string strResult, string strTask, bool deleteAction,
            bool hasEnterpriseResources, DateTime startDate, DateTime endDate, DateTime cutOffDate, DateTime managedPeriodsLimitDate, decimal actualWork,
            string newBudgetCode, string oldBudgetCode, string newObs, string oldObs)
        {
            // Takes the same arguments as Btaw_GetBudgetCodeMessages but asks the facade for the
            // OBS messages instead.
            return Messages(BtawFacade.GetObsMessages(Url(instanceUrl), EpmConfigPath, localDirectory, lcId, FromContract<Results>(strResult),
                FromContract<Task>(strTask), deleteAction, hasEnterpriseResources, startDate, endDate, cutOffDate, managedPeriodsLimitDate, actualWork,
                newBudgetCode, oldBudgetCode, newObs, oldObs));
        }

        public string Btaw_GetMessageTaskContainsActualWorkBc(string instanceUrl, string localDirectory, int lcId, string strTask)
        {
            // strTask is read back as a Task before the facade sees it.
            return Messages(BtawFacade.GetMessageTaskContainsActualWorkBc(Url(instanceUrl), EpmConfigPath, localDirectory, lcId, FromContract<Task>(strTask)));
        }

        public string Btaw_GetMessageNotAllowedToChangeTheField(string instanceUrl, string localDirectory, int lcId)
        {
            return Messages(BtawFacade.GetMessageNotAllowedToChangeTheField(Url(instanceUrl), EpmConfigPath, localDirectory, lcId));
        }

        public string Btaw_GetMessageNotConnectedToProjectServer(string instanceUrl, string localDirectory, int lcId)
        {
            return Messages(BtawFacade.GetMessageNotConnectedToProjectServer(Url(instanceUrl), EpmConfigPath, localDirectory, lcId));
        }

        public decimal Btaw_GetActualWorkOnAssignmentByAssignmentUid(string instanceUrl, string strAssnUid)
        {
            // The assignment id is parsed with new Guid, so a null or malformed string throws
            // here; the facade's decimal is returned unchanged.
            return BtawFacade.GetActualWorkOnAssignmentByAssignmentUid(Url(instanceUrl), EpmConfigPath, new Guid(strAssnUid));
        }

        public string Project_GetProjectOwnershipList(string instanceUrl)
        {
            // No parameters beyond the instance, so only the url lookup shapes the result.
            return Xml(ProjectFacade.GetProjectOwnershipList(Url(instanceUrl), EpmConfigPath));
        }

        public string Posum_GetOwnerAndMemberShip(string instanceUrl, string strProjectUid)
        {
            // Like the Btaw methods that take project ids, this parses the id with new Guid and
            // throws on a null or malformed value.
            return Xml(PosumFacade.GetOwnerAndMemberShip(Url(instanceUrl), EpmConfigPath, new Guid(strProjectUid)));
        }
    }
}
