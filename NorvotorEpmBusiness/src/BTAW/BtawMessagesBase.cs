/*
 * Builds localized validation messages for time registration on tasks, each tagged with an action
 * level read from the "BTAW" configuration module. Constructing any subclass loads these levels
 * into static fields shared by all instances. Once one read has succeeded, later constructions
 * skip the configuration fetch. Subclasses implement GenerateMessages to decide which checks apply
 * and call the protected Add methods. Each Add method reads a message template by key for the
 * instance's LcId, fills it with the task ID, name and codes or dates, and appends the result to
 * that instance's list, which callers read through Messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norvotor.Epm.BusinessEntities.Btaw;
using Norvotor.Epm.Business.General;
using Norvotor.Epm.Common;
using Norvotor.Epm.Common.Configuration;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Common.Enumerables.Btaw;
using Norvotor.Epm.Entities.General;


namespace Norvotor.Epm.Business.Btaw
{
    /// <summary>
    /// Each instance collects messages in its own list, while the action levels are static and
    /// shared across every subclass.
    /// </summary>
    internal abstract class BtawMessagesBase
    {
        /// <summary>
        /// Kept so that subclasses can build further deciders with the same settings, as
        /// BudgetCodeDecider does for its nested decider.
        /// </summary>
        protected readonly string InstanceUrl;
        protected readonly string EpmConfigPath;
        protected readonly string LocalDirectory;
        /// <summary>
        /// Locale identifier passed with every template lookup.
        /// </summary>
        protected readonly int LcId;

        /// <summary>
        /// Per-instance accumulator; the Add methods and AppendMessages only append, so messages
        /// keep the order in which the checks ran.
        /// </summary>
        private readonly List<BtawMessage> _messages;

        /// <summary>
        /// Action level per message kind, assigned by GetConfiguration; being static, the most
        /// recent load applies to every instance of every subclass.
        /// </summary>
        private static BtawActionLevel _bce1DoesNotExist;
        private static BtawActionLevel _bce2Archived ;
        private static BtawActionLevel _bce3ActualsBeforeStartDate ;
        private static BtawActionLevel _bce4ActualsAfterEndDate ;
        private static BtawActionLevel _bce5Closed ;
        private static BtawActionLevel _bce6NotAllowed ;
        private static BtawActionLevel _bce7NotAllowedToDelete ;
        private static BtawActionLevel _bce8ActualsBeforeManagedPeriodLimitDate ;
        private static BtawActionLevel _obse2Archived ;
        private static BtawActionLevel _obse3ActualsBeforeStartDate ;
        private static BtawActionLevel _obse4ActualsAfterEndDate ;
        private static BtawActionLevel _obse6NotAllowed ;
        private static BtawActionLevel _obse7NotAllowedToDelete ;
        private static BtawActionLevel _bce2ArchivedObsContext ;
        private static BtawActionLevel _bci1ActualsWillBeTransferred ;
        private static BtawActionLevel _obsi1ActualsWillBeTransferred ;
        private static BtawActionLevel _info1ActualsBeforeCutOffDate ;
        private static BtawActionLevel _pube1NotAllowedToChangeField;

        /// <summary>
        /// Set only after the configuration module is read without an exception; while it is false,
        /// each new instance reloads and reassigns all the levels above.
        /// </summary>
        private static bool _actionLevelsInitialized = false;

        internal IEnumerable<BtawMessage> Messages
        {
            // Returns the live list rather than a snapshot, so messages added later are visible
            // through an enumerable already obtained.
            get { return _messages; }
        }

        /// <summary>
        /// Each subclass implements this to pick the messages that apply to one task change; the
        /// parameters carry the check results, the dates, the actual work and the old and new
        /// budget code and OBS values.
        /// </summary>
        public abstract void GenerateMessages(Norvotor.Epm.BusinessEntities.BtawFlags.Results result, Task task, 
            bool deleteAction, bool hasEnterpriseResources, DateTime startDate, DateTime endDate, 
            DateTime cutOffDate, DateTime managedPeriodsLimitDate, decimal actualWork, string newBudgetCode, 
            string oldBudgetCode, string newObs, string oldObs);

        internal BtawMessagesBase(string instanceUrl, string epmConfigPath, string localDirectory, int lcId)
        {
            LcId = lcId;
            _messages = new List<BtawMessage>();
            InstanceUrl = instanceUrl;
            EpmConfigPath = epmConfigPath;
            LocalDirectory = localDirectory;

            // Runs after InstanceUrl, EpmConfigPath and LocalDirectory are assigned, because the
            // configuration read and the event log use them; calling it earlier would pass nulls.
            GetConfiguration();
        }

        private void GetConfiguration()
        {
            // Skips the fetch once a read has succeeded, so instances after that reuse the static
            // levels.
            if (_actionLevelsInitialized) return;

            Entities.General.ConfigurationDataTable configuration;
            try
            {
                configuration = GeneralFacade.GetConfigurationByModule(InstanceUrl, EpmConfigPath, "BTAW");
                // The flag is set before the levels below are assigned, but these assignments
                // happen in the same call and still use this configuration.
                _actionLevelsInitialized = true;
            }
            catch (Exception ex)
            {
                // On failure the error is logged and an empty table is used, so every level below
                // falls back to Warning and the flag stays false; the next construction then
                // retries the read.
                Miscellaneous.WriteToEventLog(LocalDirectory, ex);
                configuration = new Entities.General.ConfigurationDataTable();
            }

            // Each lookup matches the parameter name exactly and case-sensitively, and a missing
            // name yields Warning.
            _bce1DoesNotExist = GetParamterValue(configuration, "BCe_1 Does not exist", BtawActionLevel.Warning);
            _bce2Archived = GetParamterValue(configuration, "BCe_2 Archived", BtawActionLevel.Warning);
            _bce3ActualsBeforeStartDate = GetParamterValue(configuration, "BCe_3 Actuals before start date", BtawActionLevel.Warning);
            _bce4ActualsAfterEndDate = GetParamterValue(configuration, "BCe_4 Actuals after end date", BtawActionLevel.Warning);
            _bce5Closed = GetParamterValue(configuration, "BCe_5 Closed", BtawActionLevel.Warning);
            _bce6NotAllowed = GetParamterValue(configuration, "BCe_6 Not allowed", BtawActionLevel.Warning);
            _bce7NotAllowedToDelete = GetParamterValue(configuration, "BCe_7 Not allowed to delete", BtawActionLevel.Warning);
            _bce8ActualsBeforeManagedPeriodLimitDate = GetParamterValue(configuration, "BCe_8 Actuals before managed period limit date", BtawActionLevel.Warning);
            _obse2Archived = GetParamterValue(configuration, "OBSe_2 Archived", BtawActionLevel.Warning);
            _obse3ActualsBeforeStartDate = GetParamterValue(configuration, "OBSe_3 Actuals before start date", BtawActionLevel.Warning);
            _obse4ActualsAfterEndDate = GetParamterValue(configuration, "OBSe_4 Actuals after end date", BtawActionLevel.Warning);
            _obse6NotAllowed = GetParamterValue(configuration, "OBSe_6 Not allowed", BtawActionLevel.Warning);
            _obse7NotAllowedToDelete = GetParamterValue(configuration, "OBSe_7 Not allowed to delete", BtawActionLevel.Warning);
            _bce2ArchivedObsContext = GetParamterValue(configuration, "BCe_2_OBS Not allowed to delete", BtawActionLevel.Warning);
            _bci1ActualsWillBeTransferred = GetParamterValue(configuration, "BCi_1 Actuals will be transferred", BtawActionLevel.Warning);
            _obsi1ActualsWillBeTransferred = GetParamterValue(configuration, "OBSi_1 Actuals will be transferred", BtawActionLevel.Warning);
            _info1ActualsBeforeCutOffDate = GetParamterValue(configuration, "Info_1 Actuals Before Cut Off Date", BtawActionLevel.Warning);
            _pube1NotAllowedToChangeField = GetParamterValue(configuration, "Pube_1 Not allowed to change field", BtawActionLevel.Warning);
        }

        /// <summary>
        /// Merges messages produced by another decider after the existing ones, keeping their
        /// order.
        /// </summary>
        protected void AppendMessages(IEnumerable<BtawMessage> messages)
        {
            _messages.AddRange(messages);
        }

        protected void AddMessageBcDoesNotExist(Task task, string bc)
        {
            // Placeholders: {0} is the budget code, {1} the task ID and {2} the task name; the
            // archived, closed and not-allowed messages follow the same order, while the date
            // messages put the task in {0} and {1} and the date in {2}.
            string message = MessageReaders.OfflineMessageReader(LocalDirectory, OfflineMessages.R_TimeSheetLineBudgetCodeIsNonExisting, LcId);
            _messages.Add(new BtawMessage { Message = string.Format(message, bc, task.ID, task.Name), Level = _bce1DoesNotExist });
        }

        protected void AddMessageBcIsArchived(Task task, string bc)
        {
            string message = MessageReaders.OfflineMessageReader(LocalDirectory, OfflineMessages.R_TimeSheetLineBudgetCodeIsArchived, LcId);
            _messages.Add(new BtawMessage { Message = string.Format(message, bc, task.ID, task.Name), Level = _bce2Archived });
        }

        protected void AddMessageActualWorkBeforeBudgetStartDate(Task task, DateTime startDate)
        {
            string message = MessageReaders.OfflineMessageReader(LocalDirectory, OfflineMessages.R_TimeSheetLineActualBeforeStartDateBudgetCode, LcId);
            // The date is formatted with the fixed pattern yyyy-MM-dd before it is inserted, so
            // the template receives a string rather than a DateTime.
            _messages.Add(new BtawMessage { Message = string.Format(message, task.ID, task.Name, startDate.ToString("yyyy-MM-dd")), Level = _bce3ActualsBeforeStartDate });
        }

        protected void AddMessageActualWorkAfterBudgetEndDate(Task task, DateTime endDate)
        {
            string message = MessageReaders.OfflineMessageReader(LocalDirectory, OfflineMessages.R_TimeSheetLineActualAfterEndDateBudgetCode, LcId);
            _messages.Add(new BtawMessage { Message = string.Format(message, task.ID, task.Name, endDate.ToString("yyyy-MM-dd")), Level = _bce4ActualsAfterEndDate });
        }

        protected void AddMessageBcClosedForTimeRegistration(Task task, string budgetCode)
        {
            string message = MessageReaders.OfflineMessageReader(LocalDirectory, OfflineMessages.R_TimeSheetLineBudgetCodeIsClosed, LcId);
            _messages.Add(new BtawMessage { Message = string.Format(message, budgetCode, task.ID, task.Name), Level = _bce5Closed });
        }

        protected void AddMessageBudgetCodeIsNotAllowedToRegisterOnObs(Task task, string obs, string budgetCode)
        {
            string message = MessageReaders.OfflineMessageReader(LocalDirectory, OfflineMessages.R_TimeSheetLineBudgetRelatedToOtherOBS, LcId);
            // The OBS goes in {3} after the budget code and the task;
            // AddMessageObsCodeIsNotAllowedToRegisterOnBudgetCode swaps the two codes, with the
            // OBS in {0} and the budget code in {3}.
            _messages.Add(new BtawMessage { Message = string.Format(message, budgetCode, task.ID, task.Name, obs), Level = _bce6NotAllowed });
        }

        /// <summary>
        /// Internal rather than protected, so code elsewhere in this assembly can add this message
        /// to any instance.
        /// </summary>
        internal void AddMessageTaskContainsActualWorkBc(Task task)
        {
            string message = MessageReaders.OfflineMessageReader(LocalDirectory, OfflineMessages.R_TimeSheetLineDelPlanTaskBCisNotAllowed, LcId);
            _messages.Add(new BtawMessage { Message = string.Format(message, task.ID, task.Name), Level = _bce7NotAllowedToDelete });
        }

        protected void AddMessageObsIsArchived(Task task, string obs)
        {
            string message = MessageReaders.OfflineMessageReader(LocalDirectory, OfflineMessages.R_TimeSheetLineOBSIsArchived, LcId);
            _messages.Add(new BtawMessage { Message = string.Format(message, obs, task.ID, task.Name), Level = _obse2Archived });
        }

        protected void AddMessageActualWorkBeforeObsStartDate(Task task, DateTime startDate)
        {
            string message = MessageReaders.OfflineMessageReader(LocalDirectory, OfflineMessages.R_TimeSheetLineActualBeforeStartDateOBS, LcId);
            _messages.Add(new BtawMessage { Message = string.Format(message, task.ID, task.Name, startDate.ToString("yyyy-MM-dd")), Level = _obse3ActualsBeforeStartDate });
        }

        protected void AddMessageActualWorkAfterObsEndDate(Task task, DateTime endDate)
        {
            string message = MessageReaders.OfflineMessageReader(LocalDirectory, OfflineMessages.R_TimeSheetLineActualActualAfterEndDateOBS, LcId);
            _messages.Add(new BtawMessage { Message = string.Format(message, task.ID, task.Name, endDate.ToString("yyyy-MM-dd")), Level = _obse4ActualsAfterEndDate });
        }

        protected void AddMessageObsCodeIsNotAllowedToRegisterOnBudgetCode(Task task, string obs, string budgetCode)
        {
            string message = MessageReaders.OfflineMessageReader(LocalDirectory, OfflineMessages.R_TimeSheetLineOBSRelatedToOtherBudgetCode, LcId);
            _messages.Add(new BtawMessage { Message = string.Format(message, obs, task.ID, task.Name, budgetCode), Level = _obse6NotAllowed });
        }

        protected void AddMessageTaskContainsActualWorkObs(Task task)
        {
            string message = MessageReaders.OfflineMessageReader(LocalDirectory, OfflineMessages.R_TimeSheetLineDelPlanTaskBCisNotAllowed, LcId);
            _messages.Add(new BtawMessage { Message = string.Format(message, task.ID, task.Name), Level = _obse7NotAllowedToDelete });
        }


        protected void AddMessageBcIsArchivedObs(Task task, string bc)
        {
            string message = MessageReaders.OfflineMessageReader(LocalDirectory, OfflineMessages.R_TimeSheetLineBudgetCodeIsArchived, LcId);
            _messages.Add(new BtawMessage { Message = string.Format(message, bc, task.ID, task.Name), Level = _bce2ArchivedObsContext });
        }

        protected void AddMessageActualWorkWillBeTransferedBc(Task task, string oldBc,string newBc)
        {
            string message = MessageReaders.OfflineMessageReader(LocalDirectory, OfflineMessages.R_TimeSheetLineActualsWillBeTransferred, LcId);
            // Old value in {2}, new value in {3}; the OBS variant below uses the same template and
            // argument order but has its own configured level.
            _messages.Add(new BtawMessage { Message = string.Format(message, task.ID, task.Name, oldBc, newBc), Level = _bci1ActualsWillBeTransferred });
        }

        protected void AddMessageActualWorkWillBeTransferedObs(Task task, string oldObs, string newObs)
        {
            string message = MessageReaders.OfflineMessageReader(LocalDirectory, OfflineMessages.R_TimeSheetLineActualsWillBeTransferred, LcId);
            _messages.Add(new BtawMessage { Message = string.Format(message, task.ID, task.Name, oldObs, newObs), Level = _obsi1ActualsWillBeTransferred });
        }

        protected void AddMessageAcutalWorkBeforeCutOffDate(Task task, DateTime cutOffDate)
        {
            string message = MessageReaders.OfflineMessageReader(LocalDirectory, OfflineMessages.R_TimeSheetLineActualsBeforeCutOffDate, LcId);
            _messages.Add(new BtawMessage { Message = string.Format(message, task.ID, task.Name, cutOffDate.ToString("yyyy-MM-dd")), Level = _info1ActualsBeforeCutOffDate });
        }

        public void AddMessageNotAllowedToChangeTheField()
        {
            // The template is stored as it is, without string.Format, so no task details are
            // inserted.
            var message = MessageReaders.OfflineMessageReader(LocalDirectory, OfflineMessages.R_TimeSheetLine1Over3Day, LcId);
            _messages.Add(new BtawMessage { Message = message, Level = _pube1NotAllowedToChangeField});
        }

        protected void AddMessageActualWorkOutsideOfManagedPeriod(Task task, DateTime managedPeriodLimitDate)
        {
            var message = MessageReaders.OfflineMessageReader(LocalDirectory, OfflineMessages.R_TimeSheetLineActualDateOutsideManagedPeriod, LcId);
            _messages.Add(new BtawMessage { Message = string.Format(message, task.ID, task.Name, managedPeriodLimitDate.ToString("yyyy-MM-dd")), Level = _bce8ActualsBeforeManagedPeriodLimitDate });
        }


        public void AddMessageNotConnectedToProjectServer()
        {
            var message = MessageReaders.OfflineMessageReader(LocalDirectory, OfflineMessages.R_TimeSheetLineCannotConnectToProjectServer, LcId);
            // The level is fixed to Blocking rather than configured, so it does not depend on
            // whether configuration loaded.
            _messages.Add(new BtawMessage { Message = message, Level = BtawActionLevel.Blocking });
        }

        /// <summary>
        /// Collects ValueDecimal from rows whose ParameterName matches, uses the default when none
        /// match, and allows at most one match: two rows with the same name make SingleOrDefault
        /// throw, and the exception leaves the constructor. The int cast truncates before the enum
        /// cast, so for example 2.9 becomes level 2, and a number with no defined member is still
        /// cast.
        /// </summary>
        private static BtawActionLevel GetParamterValue(IEnumerable<ConfigurationRow> configuration, string parameter, BtawActionLevel defaultValue)
        {
            return (BtawActionLevel)
                   (int)
                   configuration.Where(c => c.ParameterName.Equals(parameter, StringComparison.Ordinal))
                                .Select(c => c.ValueDecimal)
                                .DefaultIfEmpty((decimal)defaultValue)
                                .SingleOrDefault();
        }

        
    }
}
