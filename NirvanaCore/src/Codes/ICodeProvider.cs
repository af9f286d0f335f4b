using System.Collections.Generic;
using Nirvana.Core.Transactions;

namespace Nirvana.Core.Codes
{
    /// <summary>
    /// Used to retrieve/update codes and values.
    /// </summary>
    public interface ICodeProvider
    {
        /// <summary>
        /// Returns code instances independent of language
        /// </summary>
        /// <param name="session">current session</param>
        ICollection<ICode> GetCodes(ISession session);
        /// <summary>
        /// Stores a code instance as is not taking language into account
        /// </summary>
        void SaveCode(ICode code, ISession session);
        /// <summary>
        /// Returns language specific code values
        /// </summary>
        ICollection<ICodeValue> GetCodeValues(string typeName, bool activeOnly, ISession session);
        /// <summary>
        /// Returns language specific code values
        /// </summary>
        ICollection<ICodeValue> GetCodeValues(int codeId, bool activeOnly, ISession session);
        /// <summary>
        /// Stores a CodeValue instances as is not taking language into account
        /// </summary>
        void SaveCodeValues(ICollection<ICodeValue> codeValues, ISession session);
        /// <summary>
        /// Create a new empty code instance
        /// </summary>
        ICode CreateCode();
        /// <summary>
        /// Create a new empty code value instance
        /// </summary>
        ICodeValue CreateCodeValue(int codeId);
        /// <summary>
        /// Mark code as deleted in data store, by setting Display value Id to null.
        /// </summary>
        void DeleteCode(ICode code, ISession session);
        /// <summary>
        /// Delete code value from data store
        /// </summary>
        void DeleteCodeValue(ICodeValue codeValue, ISession session);
    }
}
