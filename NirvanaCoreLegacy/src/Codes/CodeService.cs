/*
 * Exposes code lists and their values through the ICodeService interface by passing every call,
 * unchanged, to CodeManager. Reads, saves and deletes take the caller's ISession, so they run in
 * whatever unit of work the caller opened. The two create methods take no session.
 */
using Nirvana.Core.Codes;
using Nirvana.Core.Transactions;
using Nirvana.Core.Services;
using CommonServiceLocator;
using System.Collections.Generic;

namespace Nirvana.Core.Legacy.Codes
{
    public class CodeService : ICodeService
    {
        #region ICodeProvider Members

        public ICollection<ICode> GetCodes(ISession session)
        {
            return CodeManager.GetCodes(session);
        }

        public void SaveCode(ICode code, ISession session)
        {
            CodeManager.SaveCode(code, session);
        }

        public ICollection<ICodeValue> GetCodeValues(string typeName, bool activeOnly, ISession session)
        {
            return CodeManager.GetCodeValues(typeName, activeOnly, session);
        }

        public ICollection<ICodeValue> GetCodeValues(int codeId, bool activeOnly, ISession session)
        {
            return CodeManager.GetCodeValues(codeId, activeOnly, session);
        }

        public void SaveCodeValues(ICollection<ICodeValue> codeValues, ISession session)
        {
            CodeManager.SaveCodeValues(codeValues, session);
        }

        /// <summary>
        /// Creation and deletion go through the CodeManager.Current instance, while reads and saves
        /// use static CodeManager members.
        /// </summary>
        public ICode CreateCode()
        {
            return CodeManager.Current.CreateCode();
        }

        /// <summary>
        /// The new value is created for the code identified by codeId, and nothing here checks that
        /// such a code exists.
        /// </summary>
        public ICodeValue CreateCodeValue(int codeId)
        {
            return CodeManager.Current.CreateCodeValue(codeId);
        }

        public void DeleteCode(ICode code, ISession session)
        {
            CodeManager.Current.DeleteCode(code, session);
        }

        public void DeleteCodeValue(ICodeValue codeValue, ISession session)
        {
            CodeManager.Current.DeleteCodeValue(codeValue, session);
        }

        #endregion

        public IServiceLocator ServiceLocator { get; set; }
    }
}
