using System;
using Nirvana.Core.Globalization;

namespace Nirvana.Core.Codes
{
    /// <summary>
    /// Represents one value from a specific code like; Performance, Budget etc.
    /// In normal cases values like Start/End Dates and Rank can not be changed.
    /// </summary>
    public interface ICodeValue
    {
        int Id { get; }
        /// <summary>
        /// Links this value to its ICode; ICodeProvider.CreateCodeValue takes this id as its only
        /// argument.
        /// </summary>
        int CodeId { get; set; }
        string Value { get; set; }
        int Rank { get; set; }
        bool IsDefault { get; set; }
        DateTime StartDate { get; set; }
        DateTime EndDate { get; set; }
        /// <summary>
        /// Name of the code to display to the client.
        /// </summary>
        ITranslatable DisplayValue { get; }
    }
}
