/*
 * Gives code providers shared handling of the activeOnly flag: the public lookup overloads fetch
 * all values through protected abstract overloads that a subclass implements against its store,
 * then pass the result through FilterCodeValues. Everything else is left abstract.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nirvana.Core.Codes;
using Nirvana.Core.Transactions;

namespace Nirvana.Common.Codes
{
    /// <summary>
    /// A base implementation for getting and setting codes from and to a simple data repository,
    /// mostly so that common parameter and filtering validation does not need to be implemented for
    /// every new data repository.
    /// </summary>
    public abstract class CodeProviderBase : ICodeProvider
    {
        #region GetCodes Methods

        public abstract ICollection<ICode> GetCodes(ISession session);

        public abstract void SaveCode(ICode code, ISession session);

        public ICollection<ICodeValue> GetCodeValues(string typeName, bool activeOnly, ISession session)
        {
            return FilterCodeValues(GetCodeValues(typeName, session), activeOnly);
        }

        protected abstract ICollection<ICodeValue> GetCodeValues(string typeName, ISession session);

        public ICollection<ICodeValue> GetCodeValues(int codeId, bool activeOnly, ISession session)
        {
            return FilterCodeValues(GetCodeValues(codeId, session), activeOnly);
        }

        protected abstract ICollection<ICodeValue> GetCodeValues(int codeId, ISession session);

        /// <summary>
        /// Keeps values whose StartDate is on or before today and whose EndDate is on or after
        /// today, both ends inclusive, compared against local midnight; a StartDate of today 09:00
        /// is later than midnight and is left out until tomorrow. Filtering returns a new list, but
        /// with activeOnly false the caller gets the very collection passed in.
        /// </summary>
        protected virtual ICollection<ICodeValue> FilterCodeValues(ICollection<ICodeValue> codeValues, bool activeOnly)
        {
            if (activeOnly)
            {
                return new List<ICodeValue>(codeValues.Where(c => c.StartDate <= DateTime.Now.Date &&
                                                                 c.EndDate >= DateTime.Now.Date));
            }

            return codeValues;
        }
        #endregion

        public abstract void SaveCodeValues(ICollection<ICodeValue> codeValues, ISession session);

        public abstract ICode CreateCode();

        public abstract ICodeValue CreateCodeValue(int codeId);

        public abstract void DeleteCode(ICode code, ISession session);

        public abstract void DeleteCodeValue(ICodeValue codeValue, ISession session);
    }
}
