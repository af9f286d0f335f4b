/*
 * Builds the Labels object a validation screen needs. Four integer display settings come from the
 * module's configuration rows, and every caption comes from the validation label table for the
 * requested locale, backed by the default locale. Execute loads the configuration and label rows
 * into fields that GetLabel and GetConfiguration then read, so it must run before either helper
 * and the instance holds state for one call. The module name picks between the timesheet (Ts) and
 * approval (Ac) caption keys, while the shared captions are read the same way for both modules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norvotor.Epm.BusinessEntities.TsValidationChecks;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Data.TsValidation.TsValidationChecksTableAdapters;
using Norvotor.Epm.Entities.General;
using Norvotor.Epm.Entities.TsValidationChecks;

namespace Norvotor.Epm.Business.TsValidationChecks
{
    internal class GetLabelsOperation : Operation
    {
        /// <summary>
        /// Locale used as the fallback for captions missing in the requested locale.
        /// </summary>
        private const int DefaultLcId = 1033;

        /// <summary>
        /// Requested locale of the current Execute call; GetLabel filters rows on it.
        /// </summary>
        private int _lcid;
        private IEnumerable<ValidationLabelRow> _labelsTable;
        private IEnumerable<ConfigurationRow> _configuration;

        public GetLabelsOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath)
        {
        }

        /// <summary>
        /// Only the exact, case-sensitive module name "TsValidationChecks" selects the Ts keys
        /// below; every other value takes the Ac branch.
        /// </summary>
        public Labels Execute(int lcId, string module)
        {
            _configuration = General.GeneralFacade.GetConfigurationByModule(InstanceUrl, EpmConfigPath, module);

            using (var tableAdapter = new ValidationLabelTableAdapter(InstanceUrl, EpmConfigPath))
            {
                _lcid = lcId;
                _labelsTable = tableAdapter.GetByLcId(lcId);
                // For another locale the default-locale rows are appended, so GetLabel can fall
                // back to them. When lcId already equals the default, one query suffices and no
                // rows are duplicated.
                if (lcId != DefaultLcId)
                    _labelsTable = _labelsTable.Concat(tableAdapter.GetByLcId(DefaultLcId));
            }

            var bo = new Labels();

            // Each of these parameters must exist in the module's configuration, or
            // GetConfiguration throws.
            bo.Width = GetConfiguration(PwaValidationLabels.TsValidationCheckWidth);
            bo.Height = GetConfiguration(PwaValidationLabels.TsValidationCheckHeight);
            bo.AutomaticScreenClosureTime = GetConfiguration(PwaValidationLabels.TsValidationCheckAutomaticScreenClosureTime);
            bo.MinimumWaitingTime = GetConfiguration(PwaValidationLabels.TsValidationCheckMinimumWaitingTime);


            bo.ScreenCreated = GetLabel(PwaValidationLabels.TsScreenCreated);
            bo.ValidationCheckboxText = GetLabel(PwaValidationLabels.TsValidationCheckboxText);
            bo.ValidationTimeSince = GetLabel(PwaValidationLabels.TsValidationTimeSince);
            bo.Cancel = GetLabel(PwaValidationLabels.TsCancel);
            bo.AutomaticScreenClosure = GetLabel(PwaValidationLabels.TsAutomaticScreenClosure);
            bo.ResultOkColor = GetLabel(PwaValidationLabels.TsResultOkColor);
            bo.ResultErrorColor = GetLabel(PwaValidationLabels.TsResultErrorColor);
            bo.ResultWarningColor = GetLabel(PwaValidationLabels.TsResultWarningColor);

            bo.ConfirmationCheckboxText = GetLabel(PwaValidationLabels.TsConfirmationCheckboxText);
            bo.Close = GetLabel(PwaValidationLabels.TsClose);
            bo.Error = GetLabel(PwaValidationLabels.TsError);
            bo.TimeSinceSend = GetLabel(PwaValidationLabels.TsTimeSinceSend);

            // Both branches assign the same set of properties; only the key prefix differs.
            if (module == "TsValidationChecks")
            {
                bo.Title = GetLabel(PwaValidationLabels.TsTitle);
                bo.ValidationSucceeded = GetLabel(PwaValidationLabels.TsValidationSucceeded);
                bo.ResultTitleNoMessages = GetLabel(PwaValidationLabels.TsResultTitleNoMessages);
                bo.ResultTitleWarning = GetLabel(PwaValidationLabels.TsResultTitleWarning);
                bo.ResultTitleError = GetLabel(PwaValidationLabels.TsResultTitleError);
                bo.ResultInformationValidationNoMessages = GetLabel(PwaValidationLabels.TsResultInformationValidationNoMessages);
                bo.ResultInformationValidationInformationMessages = GetLabel(PwaValidationLabels.TsResultInformationValidationInformationMessages);
                bo.ResultInformationValidationErrorMessages = GetLabel(PwaValidationLabels.TsResultInformationValidationErrorMessages);

                bo.Submit = GetLabel(PwaValidationLabels.TsSubmit);
                bo.ConfirmationTitleOk = GetLabel(PwaValidationLabels.TsConfirmationTitleOk);
                bo.ConfirmationTitleNok = GetLabel(PwaValidationLabels.TsConfirmationTitleNok);
                bo.ConfirmationInformationOk = GetLabel(PwaValidationLabels.TsConfirmationInformationOk);
                bo.ConfirmationInformationNok = GetLabel(PwaValidationLabels.TsConfirmationInformationNok);

                bo.ProgressTitle = GetLabel(PwaValidationLabels.TsValidationInformationTitle);
                bo.ProgressInformation = GetLabel(PwaValidationLabels.TsValidationInformationDescription);

                // ValidationTitle reads the same key as ValidationSucceeded above.
                bo.ValidationTitle = GetLabel(PwaValidationLabels.TsValidationSucceeded);
                bo.ValidationInformation = GetLabel(PwaValidationLabels.TsValidationSucceededInformation);
            }
            else
            {
                bo.Title = GetLabel(PwaValidationLabels.AcTitle);
                bo.ValidationSucceeded = GetLabel(PwaValidationLabels.AcValidationSucceeded);
                bo.ResultTitleNoMessages = GetLabel(PwaValidationLabels.AcResultTitleNoMessages);
                bo.ResultTitleWarning = GetLabel(PwaValidationLabels.AcResultTitleWarning);
                bo.ResultTitleError = GetLabel(PwaValidationLabels.AcResultTitleError);
                bo.ResultInformationValidationNoMessages = GetLabel(PwaValidationLabels.AcResultInformationValidationNoMessages);
                bo.ResultInformationValidationInformationMessages = GetLabel(PwaValidationLabels.AcResultInformationValidationInformationMessages);
                bo.ResultInformationValidationErrorMessages = GetLabel(PwaValidationLabels.AcResultInformationValidationErrorMessages);

                bo.Submit = GetLabel(PwaValidationLabels.AcSubmit);
                bo.ConfirmationTitleOk = GetLabel(PwaValidationLabels.AcConfirmationTitleOk);
                bo.ConfirmationTitleNok = GetLabel(PwaValidationLabels.AcConfirmationTitleNok);
                bo.ConfirmationInformationOk = GetLabel(PwaValidationLabels.AcConfirmationInformationOk);
                bo.ConfirmationInformationNok = GetLabel(PwaValidationLabels.AcConfirmationInformationNok);

                bo.ProgressTitle = GetLabel(PwaValidationLabels.AcValidationInformationTitle);
                bo.ProgressInformation = GetLabel(PwaValidationLabels.AcValidationInformationDescription);

                bo.ValidationTitle = GetLabel(PwaValidationLabels.AcValidationSucceeded);
                bo.ValidationInformation = GetLabel(PwaValidationLabels.AcValidationSucceededInformation);
            }
            return bo;
        }

        /// <summary>
        /// Matches rows by the enum name (ordinal) and the requested locale. If none match, it uses
        /// the default-locale caption; if that is missing too, it returns an empty string. Example:
        /// for lcId 1031, where TsCancel has only a default-locale row, the default caption is
        /// returned. Two rows with the same name and locale make SingleOrDefault throw. The
        /// fallback value is computed on every call, even when the first lookup finds a row.
        /// </summary>
        private string GetLabel(PwaValidationLabels label)
        {
            return _labelsTable
                       .Where(l => l.Name.Equals(label.ToString(), StringComparison.Ordinal) && l.LcId == _lcid)
                       .Select(l => l.Caption)
                       .DefaultIfEmpty(
                           _labelsTable.Where(
                               l => l.Name.Equals(label.ToString(), StringComparison.Ordinal) && l.LcId == DefaultLcId)
                               .Select(l => l.Caption)
                               .DefaultIfEmpty(string.Empty)
                               .SingleOrDefault())
                       .SingleOrDefault();
        }

        /// <summary>
        /// Matches the parameter by enum name, takes the first match and truncates its decimal
        /// toward zero, so 450.9 becomes 450. A missing parameter makes First throw
        /// InvalidOperationException.
        /// </summary>
        private int GetConfiguration(PwaValidationLabels label)
        {
            return _configuration.Where(c => c.ParameterName.Equals(label.ToString(), StringComparison.Ordinal))
                                 .Select(c => (int) c.ValueDecimal)
                                 .First();
        }
    }
}
