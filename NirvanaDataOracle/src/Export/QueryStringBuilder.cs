/*
 * Builds SQL text piece by piece. The identifier quote, parameter prefix and current-date token
 * are supplied at construction. Append, AppendColumn, AppendParameter and AppendCurrentDateToken
 * first call AppendSpaceIfNeeded so a token is never glued to the previous one, while
 * AppendLiteral writes raw text with no separator. The column, alias and table-alias overloads all
 * end in the four-argument AppendColumn, which wraps names in the quote string. Each method
 * returns the builder for chaining, and ToString yields the accumulated text.
 */
using System;
using System.Data;
using System.Text;

namespace Nirvana.Data.Oracle.Export
{
    internal class QueryStringBuilder
    {
        private readonly StringBuilder _stringBuilder;
        /// <summary>
        /// Written verbatim on each side of table aliases and column names, so with a quote of "
        /// the name NAME becomes "NAME".
        /// </summary>
        private readonly string _quote;
        private readonly string _parameterPrefix;
        private readonly string _currentDateToken;

        public QueryStringBuilder(string quote, string parameterPrefix,
            string currentDateToken)
        {
            _stringBuilder = new StringBuilder();
            _quote = quote;
            _parameterPrefix = parameterPrefix;
            _currentDateToken = currentDateToken;
        }

        public override string ToString()
        {
            return _stringBuilder.ToString();
        }

        public QueryStringBuilder Append(string text)
        {
            AppendSpaceIfNeeded();
            _stringBuilder.Append(text);
            return this;
        }

        /// <summary>
        /// Unlike Append, no separating space is inserted, so AppendLiteral("(") after COUNT yields
        /// COUNT( rather than COUNT (; a null argument throws instead of appending nothing.
        /// </summary>
        public QueryStringBuilder AppendLiteral(string text)
        {
            if (text == null)
            {
                throw new ArgumentNullException("text");
            }

            _stringBuilder.Append(text);
            return this;
        }

        public QueryStringBuilder AppendColumn(string columnName, bool addComma)
        {
            if (columnName == null)
            {
                throw new ArgumentNullException("columnName");
            }

            return AppendColumn(null, columnName, addComma);
        }

        public QueryStringBuilder AppendColumn(string columnName)
        {
            if (columnName == null)
            {
                throw new ArgumentNullException("columnName");
            }

            return AppendColumn(null, columnName, false);
        }

        public QueryStringBuilder AppendColumn(string tableAlias,
            string columnName)
        {
            if (columnName == null)
            {
                throw new ArgumentNullException("columnName");
            }

            return AppendColumn(tableAlias, columnName, false);
        }

        public QueryStringBuilder AppendColumn(string tableAlias,
            string columnName, bool addComma)
        {
            if (columnName == null)
            {
                throw new ArgumentNullException("columnName");
            }

            AppendSpaceIfNeeded();

            // A null or empty alias yields just the quoted column; otherwise, with quote " and
            // alias t, the output is "t"."NAME".
            if (!string.IsNullOrEmpty(tableAlias))
            {
                _stringBuilder.Append(_quote).Append(tableAlias).
                    Append(_quote).Append(".");
            }

            _stringBuilder.Append(_quote).Append(columnName).Append(_quote);

            // The comma gets no trailing space; the next token's AppendSpaceIfNeeded supplies it,
            // giving "A", "B".
            if (addComma)
            {
                _stringBuilder.Append(",");
            }

            return this;
        }

        public QueryStringBuilder AppendColumnAlias(DataColumn column,
            bool addComma)
        {
            if (column == null)
            {
                throw new ArgumentNullException("column");
            }

            return AppendColumnAlias(column.ColumnName, addComma);
        }

        public QueryStringBuilder AppendColumnAlias(DataColumn column)
        {
            if (column == null)
            {
                throw new ArgumentNullException("column");
            }

            return AppendColumnAlias(column.ColumnName);
        }

        public QueryStringBuilder AppendColumnAlias(string alias)
        {
            if (alias == null)
            {
                throw new ArgumentNullException("alias");
            }

            return AppendColumnAlias(alias, false);
        }

        public QueryStringBuilder AppendColumnAlias(string alias, bool addComma)
        {
            if (alias == null)
            {
                throw new ArgumentNullException("alias");
            }

            // Emits AS and then passes the alias through AppendColumn, so it is quoted like a
            // column: after "t"."NAME" this produces "t"."NAME" AS "N".
            Append("AS");
            return AppendColumn(alias, addComma);
        }

        /// <summary>
        /// Table aliases are quoted like column names, and a null alias throws
        /// ArgumentNullException from AppendColumn.
        /// </summary>
        public QueryStringBuilder AppendTableAlias(string alias)
        {
            return AppendColumn(alias);
        }

        public QueryStringBuilder AppendParameter(string paramName,
            bool addComma)
        {
            AppendSpaceIfNeeded();
            // The parameter name is only prefixed, never quoted, so with prefix : the name id
            // becomes :id.
            _stringBuilder.Append(_parameterPrefix).Append(paramName);

            if (addComma)
            {
                _stringBuilder.Append(",");
            }

            return this;
        }

        public QueryStringBuilder AppendParameter(string paramName)
        {
            return AppendParameter(paramName, false);
        }

        public QueryStringBuilder AppendCurrentDateToken()
        {
            AppendSpaceIfNeeded();
            _stringBuilder.Append(_currentDateToken);
            return this;
        }

        /// <summary>
        /// Adds one space unless the buffer is empty or already ends in a space, so the first token
        /// has no leading space and text ending in a space is not doubled.
        /// </summary>
        private void AppendSpaceIfNeeded()
        {
            if (_stringBuilder.Length > 0 && _stringBuilder[_stringBuilder.Length - 1] != ' ')
            {
                _stringBuilder.Append(" ");
            }
        }
    }
}
