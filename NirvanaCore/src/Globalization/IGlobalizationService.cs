using System;
using System.Collections.Generic;
using System.Globalization;
using Nirvana.Core.Transactions;

namespace Nirvana.Core.Globalization
{
    public interface IGlobalizationService : IGlobalizationProvider, INirvanaService
    {

        /// <summary>
        /// Retrieves the culture used on the current thread.
        /// </summary>
        /// <returns>the culture used on the current thread.</returns>
        ILanguage CurrentLanguage{get;}


        /// <summary>
        /// Get the culture that governs how to format and format data in current thread.
        /// </summary>
        CultureInfo CurrentCulture { get; }

        /// <summary>
        /// Retrieves default language.
        /// </summary>
        /// <returns>the default language.</returns>
        ILanguage DefaultLanguage { get; }

        /// <summary>
        /// Formats the value of the specified object using the current <see cref="CultureInfo"/> if a cutlture is request.
        /// </summary>
        /// <param name="formatSpec">An expression indicating the pattern used for formatting. If null then ToString() value will be used instead.</param>
        /// <param name="args">A collection of <see cref="System.String"/> objects to use for creating composite format string.</param>
        /// <returns>the formatted value.</returns>
        /// <exception cref="System.FormatException">Unable to perform format based on given format spec and arguments or if there are to few arguments defined.</exception>
        string Format(string formatSpec, params object[] args);

        /// <summary>
        /// Converts the specified <see cref="System.Object"/> to its equivalent string representation using the current <see cref="System.Globalization.CultureInfo"/> if specified.
        /// </summary>
        /// <param name="value">The <see cref="System.Object"/> to convert. </param>
        /// <returns>the string representation of the specified object. If value is <tt>null</tt>, <see cref="System.String.Empty"/> will be returned.</returns>
        string StringOf(object value);

        /// <summary>
        /// Converts the string or number representation of a value to its equivalent Boolean value using the current <see cref="CultureInfo"/> if specified.
        /// </summary>
        /// <param name="value">The text or number to convert.</param>
        /// <param name="defaultValue">The value to fall back on if the text or number cannot be converted to Boolean. </param>
        /// <returns>true if value is found to be true; otherwise, false if value cannot be written. If value cannot be found, the given default value is returned.</returns>
        /// <remarks>
        /// <para>If value is a valid string, then the string is compared to various representations of true. The following values ignore case when tested against a string value that represents true.
        /// <list type="bullet">
        ///     <item>The string "yes"</item>
        ///     <item>The string "on"</item>
        ///     <item>The string "y"</item>
        ///     <item>The string "true"</item>
        ///     <item>The string "1"</item>
        /// </list>
        /// </para>
        /// <para>If value is a valid double, then 1 is considered true. </para>
        /// <para>If value is a valid integer, then 1 is considered true. </para>
        /// <para>If value is null or empty, then defaultValue is returned. </para>
        /// <para>Note: In order to get the actual default (<tt>false</tt>), simply pass it along as argument.</para>
        /// <para>Note: The culture used when parsing is based on whether the option <tt>thread.culture</tt> or <tt>thread.culture.default</tt> is specified.</para>
        /// </remarks>
        /// <exception cref="System.FormatException"><paramref name="value"/> is not of the correct format.</exception>
        /// <exception cref="System.OverflowException"><paramref name="value"/> represents a number that is out of the range of <c>Boolean</c>.</exception>
        /// <seealso cref="System.Boolean.Parse(string)"></seealso>
        /// <seealso cref="System.Double.Parse(string)"></seealso>
        /// <seealso cref="System.Int32.Parse(string)"></seealso>
        bool ParseBool(string value, bool defaultValue);

        /// <summary>
        /// Converts the specified string representation of a date into an instance of <see cref="System.DateTime" /> using the current <see cref="System.Globalization.CultureInfo"/> if specified.
        /// </summary>
        /// <param name="date">The string to convert. </param>
        /// <returns>Returns the parsed <see cref="System.DateTime"/>.</returns>
        /// <exception cref="System.FormatException"><paramref name="date"/> is not of the correct format.</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">value is not between DateTime.MinValue and DateTime.MaxValue.</exception>
        /// <seealso cref="System.DateTime.Parse(string)"/>
        DateTime ParseDateTime(string date);

        /// <summary>
        /// Converts the string representation of a number to it's <see cref="decimal"/> equivalent using the current <see cref="CultureInfo"/> if specified.
        /// </summary>
        /// <param name="number">A string representation of the number. </param>
        /// <returns>The number equivalent to the specified string or <tt>0</tt> if string is empty or null.</returns>
        /// <exception cref="System.FormatException"><paramref name="number"/> is not in the correct format.</exception>
        /// <exception cref="System.OverflowException"><paramref name="number"/> is outside the range of a <c>decimal</c>.</exception>
        /// <seealso cref="System.Decimal.Parse(string)"></seealso>
        decimal ParseDecimal(string number);

        /// <summary>
        /// Converts the string representation of a number to it's <see cref="int"/> equivalent using the current <see cref="CultureInfo"/> if specified.
        /// </summary>
        /// <param name="number">A string representation of the number. </param>
        /// <returns>The number equivalent to the specified string or <tt>0</tt> if string is empty or null.</returns>
        /// <exception cref="System.FormatException"><paramref name="number"/> is not in the correct format.</exception>
        /// <exception cref="System.OverflowException"><paramref name="number"/> is outside the range of a <c>Int32</c>.</exception>
        /// <seealso cref="System.Int32.Parse(string)"></seealso>
        int ParseInt(string number);

        /// <summary>
        /// Compares two strings using the caseinsensitive comparison strategy if flag indicates it.
        /// </summary>
        /// <param name="valueA">left operand of the comparison.</param>
        /// <param name="valueB">right operand of the comparison.</param>
        /// <param name="ignoreCase">should the comparison ignore case.</param>
        /// <returns>a negative integer, zero, or a positive integer if <tt>valueA</tt> 
        /// is less than, equal to or greater than <tt>valueB</tt> according
        /// to the ordering.</returns>
        int Compare(String valueA, String valueB, bool ignoreCase);

        /// <summary>
        /// Sets the CultureInfo for the rest of the session, that is it will be chached in the session and will persitent ovr more requests in the current session, assuming a webbased applicaiton. 
        /// Define where in the Session state for example by defining userContext as Page
        /// </summary>
        void SetSessionCulture(CultureInfo culture, Object userContext);

        /// <summary>
        /// Sets the CultureInfo for the rest of the session.
        /// </summary>
        void SetSessionCulture(CultureInfo culture);

        /// <summary>
        /// Sets the Language for the rest of the session.
        /// </summary>
        void SetSessionLanguage(ILanguage language);


        /// <summary>
        /// Changes the culture info for the session and updates the translationpool
        /// a sample of region is EUROPE:DE => 0xEUROPE:lo:STANDARD and 
        /// EUROPE:US => 0xEUROPE:lo:STANDARD_US
        /// </summary>
        void SetSessionLanguage(ILanguage language, string region);

        
        /// <summary>
        /// Maps the culture names that has were once used in AMS to the naming standard 
        /// that .NET now is using, meaning ISO 639-1 and ISO 3166-1.
        /// </summary>
        string ConvertId2LanguageToIsoLanguage(string id2Language);

        /// <summary>
        /// Creates, updates or deletes translatables in bulk.
        /// </summary>
        /// <param name="translatables">Translatables to be updated</param>
        /// <param name="session">Current session</param>
        void SaveTranslatables(ICollection<ITranslatable> translatables, ISession session);

        /// <summary>
        /// Deletes a collection of translatables (bulk update)
        /// </summary>
        /// <param name="translatableIds">Collection of Ids to be deleted.</param>
        /// <param name="session">Current session</param>
        void DeleteTranslatables(decimal[] translatableIds, ISession session);
    }
}
