/*
 * Returns the MultiLanguage translation rows for the given lcid by calling
 * MultiLanguageTableAdapter.SelectAll; the adapter lives only for this call and is disposed by the
 * using block.
 */
using Norvotor.Epm.Data.Peregrine.PeregrineTableAdapters;
using Norvotor.Epm.Entities.Peregrine;

namespace Norvotor.Epm.Business.Peregrine
{
    internal class GetTranslationSetOperation : Operation
    {
        public GetTranslationSetOperation(string instanceUrl, string epmConfigPath)
            : base(instanceUrl, epmConfigPath) { }

        public MultiLanguageDataTable Execute(int lcid)
        {

            using (var multiLangTableAdapter =
                new MultiLanguageTableAdapter(InstanceUrl, EpmConfigPath))
            {
                return multiLangTableAdapter.SelectAll(lcid);
            }
        }
    }
}
