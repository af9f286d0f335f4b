// TableAdapter of the PWA validation messages (per message name, language and source of assignments: TS or AC).
namespace Norvotor.Epm.Data.ErrorMessage.ErrorMessageTableAdapters
{
    using Norvotor.Epm.Entities.ErrorMessage;

    public partial class PwaValidationMessageTableAdapter : TableAdapterBase
    {
        public PwaValidationMessageTableAdapter(string instanceUrl, string epmConfigPath) : base(instanceUrl, epmConfigPath) { }

        public virtual PwaValidationMessageDataTable GetMessageByLcIdAndMessageName(int lcId, string messageName, string assignment)
        {
            return Fill(new PwaValidationMessageDataTable(), "select messagename, lcid, assignment, message from pwa_validation_message where lcid = @p0 and messagename = @p1 and assignment = @p2",
                lcId, messageName, assignment);
        }
    }
}
