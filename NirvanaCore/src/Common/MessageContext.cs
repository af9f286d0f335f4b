using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Resources;
using Nirvana.Core.Globalization;

namespace Nirvana.Core.Common
{
    /// <summary>
    ///     Class which holds the translated messages that are transported to the 
    ///     user interface in the case of an error or warning. Contains a number of convenience
    ///     methods for adding error and warning messages, clearing these etc.
    /// </summary>
    [Serializable]
    public class MessageContext : IDisposable
    {
        #region Constants

        /// <summary>
        /// These names must match the table and relation names in MessageSet, since every lookup
        /// below goes by string.
        /// </summary>
        private const string _messageParameterRelationName = "FK_Message_Parameter";
        private const string _messageTableName = "Message";
        private const string _parameterTableName = "Parameter";

        #endregion

        #region Instance members

        private bool _disposed;

        private MessageSet _messages;

        #endregion

        #region Class members

        /// <summary>
        ///     Root constructor for the message context. Creates an empty set of messages.
        /// </summary>
        public MessageContext()
        {
            // Starts with an empty set, so MessageCount is 0 and no lookup meets a null set.
            _messages = new MessageSet();
        }

        /// <summary>
        ///     Constructor which takes a message set representing an initial set of messages
        ///     to be added to this context
        /// </summary>
        /// <param name="messages">Instance containing the transient messages</param>
        public MessageContext(MessageSet messages)
        {
            // The given set is used directly, not copied: added messages go into the caller's set,
            // and Dispose disposes it. A null set makes MessageCount and every add throw.
            _messages = messages;
        }

        /// <summary>
        ///     Destructor.
        /// </summary>
        ~MessageContext()
        {
            // Dispose(false) releases nothing, so the finalizer only passes through the check.
            Dispose(false);
        }

        /// <summary>
        ///     Returns the number of messages
        /// </summary>
        public int MessageCount
        {
            get { return _messages.Tables[_messageTableName].Rows.Count; }
        }

        /// <summary>
        ///     Gets the message set associated with the context
        /// </summary>
        public MessageSet Messages
        {
            get { return _messages; }
            set { _messages = value; }
        }

        /// <summary>
        ///     Clears all messages
        /// </summary>
        public void ClearMessages()
        {
            // The set is replaced, not emptied, so a set read earlier through Messages or passed
            // to the constructor keeps its rows.
            _messages = new MessageSet();
        }

        /// <summary>
        ///     Adds an error message to the message context
        /// </summary>
        /// <param name="code">The code of the message</param>
        /// <param name="parameters">An array of parameters to format the message with</param>
        /// <seealso cref="ClearErrorMessages" />
        public void AddErrorMessage(string code, params object[] parameters)
        {
            AddMessage(TraceEventType.Error, code, parameters);
        }

        public void AddErrorMessage(string code)
        {
            // The null binds as a null parameter array, so the message is stored with no parameter
            // rows.
            AddErrorMessage(code, null);
        }

        /// <summary>
        ///     Short handing method that adds a warning message to the message context
        /// </summary>
        /// <param name="code">The code of the message</param>
        /// <param name="parameters">An array of parameters to format the message with</param>
        /// <seealso cref="ClearWarningMessages" />
        public void AddWarningMessage(string code, params object[] parameters)
        {
            AddMessage(TraceEventType.Warning, code, parameters);
        }

        public void AddWarningMessage(string code)
        {
            AddWarningMessage(code, null);
        }

        /// <summary>
        ///     Short handing method that adds an informational message to the message context
        /// </summary>
        /// <param name="code">The code of the message</param>
        /// <param name="parameters">An array of parameters to format the message with</param>
        /// <seealso cref="ClearInformationMessages" />
        public void AddInformationMessage(string code, params object[] parameters)
        {
            AddMessage(TraceEventType.Information, code, parameters);
        }

        public void AddInformationMessage(string code)
        {
            AddInformationMessage(code, null);
        }

        /// <summary>
        ///     Tests if the message context has any warning messages
        /// </summary>
        /// <returns>true if there are any warning messages, false otherwise</returns>
        public bool HasWarningMessages()
        {
            return HasMessages(TraceEventType.Warning);
        }

        /// <summary>
        ///     Tests if the message context has any error messages
        /// </summary>
        /// <returns>true if there are any error messages, false otherwise</returns>
        public bool HasErrorMessages()
        {
            return HasMessages(TraceEventType.Error);
        }

        /// <summary>
        ///     Tests if the message context has any informational messages
        /// </summary>
        /// <returns>true if there are any information messages, false otherwise</returns>
        public bool HasInformationMessages()
        {
            return HasMessages(TraceEventType.Information);
        }

        /// <summary>
        ///     Gets all error messages in an array
        /// </summary>
        public DataRow[] GetErrorMessages()
        {
            return GetMessages(TraceEventType.Error);
        }

        /// <summary>
        ///     Gets all warning messages in an array
        /// </summary>
        public DataRow[] GetWarningMessages()
        {
            return GetMessages(TraceEventType.Warning);
        }

        /// <summary>
        ///     Gets all informational messages in an array
        /// </summary>
        public DataRow[] GetInformationMessages()
        {
            return GetMessages(TraceEventType.Information);
        }

        /// <summary>
        ///     Gets all message parameters for a message row
        /// </summary>
        public object[] GetMessageParameters(DataRow message)
        {
            using (Tracing.NewTraceInputs(message))
            {
                // Index is not sorted on here, so the order of the result follows the order in
                // which the parameter rows were added.
                DataRow[] tmpParameters = message.GetChildRows(_messageParameterRelationName);
                object[] parameters = new object[tmpParameters.Length];
                int index = 0;
                foreach (DataRow row in tmpParameters)
                {
                    parameters[index++] = row["Value"];
                }

                return (parameters);
            }
        }

        /// <summary>
        ///     Merges all messages in the specified message set into the message context
        /// </summary>
        /// <param name="messageSet">Message set to copy messages from</param>
        public void MergeMessage(MessageSet messageSet)
        {
            using (Tracing.NewTraceInputs(messageSet))
            {
                foreach (MessageSet.MessageRow row in messageSet.Message)
                {
                    // Each source row is added as a new message in this set, with its parameters
                    // carried over as strings.
                    AddMessage((TraceEventType) row.TraceEventType, row.Code, GetMessageParameters(row));
                }
            }
        }

        /// <summary>
        ///     Adds a list of messages to this message context
        /// </summary>
        /// <param name="type">Type of the message to add</param>
        /// <param name="code">The code of the message to add</param>
        /// <param name="parameters">Parameters associated with the message</param>
        private void AddMessage(TraceEventType type, string code, params object[] parameters)
        {
            using (Tracing.NewTraceInputs(type, code, parameters))
            {
                // The message row is added before its parameters so that each parameter's
                // MessageId points at a row already in the table.
                DataRow messageRow = _messages.Tables[_messageTableName].NewRow();
                messageRow["Code"] = code;
                messageRow["TraceEventType"] = (int) type;
                _messages.Tables[_messageTableName].Rows.Add(messageRow);

                if (parameters != null && parameters.Length > 0)
                {
                    int index = 0;
                    foreach (object value in parameters)
                    {
                        DataRow paramRow = _messages.Tables[_parameterTableName].NewRow();
                        paramRow["MessageId"] = messageRow["Id"];
                        // Index is the 0-based position in the parameters array: for
                        // AddErrorMessage("E1", 5, "x"), 5 gets Index 0 and "x" gets Index 1.
                        paramRow["Index"] = index++;
                        // Values are kept as strings through StringOf, so later formatting sees
                        // text, not the original types.
                        paramRow["Value"] = GlobalizationManager.StringOf(value);

                        _messages.Tables[_parameterTableName].Rows.Add(paramRow);
                    }
                }
            }
        }

        private bool HasMessages(TraceEventType type)
        {
            using (Tracing.NewTraceInputs(type))
            {
                foreach (DataRow row in _messages.Tables[_messageTableName].Rows)
                {
                    // The column holds the int written by AddMessage; unboxing it to the enum
                    // works because int is the enum's underlying type.
                    if ((TraceEventType) row["TraceEventType"] == type)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        ///     Gets all messages in the MC in a DataRow array
        /// </summary>
        /// <returns>DataRow array containing all messages</returns>
        public DataRow[] GetAllMessages()
        {
            using (Tracing.NewTraceInputs())
            {
                // A new array is built on each call, but it holds the same row objects, so editing
                // a row still changes the context.
                var messages = new DataRow[_messages.Tables[_messageTableName].Rows.Count];
                _messages.Tables[_messageTableName].Rows.CopyTo(messages, 0);
                return messages;
            }
        }

        /// <summary>
        ///     Gets all messages in the MC by reference
        /// </summary>
        /// <param name="messages">String array receiving messages.</param>
        /// <param name="parameters">
        ///     String parameters array receiving message message parameters in the form
        ///     "param1=value1:param2=value2:param3"
        /// </param>
        public void GetAllMessagesAndParameters(ref string[] messages, ref string[][] parameters)
        {
            var messageOut = new List<string>();
            var parametersOut = new List<string[]>();

            DataView messageView = _messages.Tables[_messageTableName].DefaultView;
            DataView paramView = _messages.Tables[_parameterTableName].DefaultView;

            // Messages come out in Id order and each parameter list in Index order, so messages[i]
            // and parameters[i] belong together.
            messageView.Sort = "Id";

            foreach (DataRowView view in messageView)
            {
                messageOut.Add(view["Code"] as string);

                // The filter and sort are set on the tables' shared DefaultView and remain set
                // after this method returns.
                paramView.RowFilter = GlobalizationManager.Format("{0}={1}", MessageContext.ParameterColumnName.MessageId,
                    view["Id"]);
                paramView.Sort = MessageContext.ParameterColumnName.Index;

                if (paramView.Count == 0)
                {
                    // A message without parameters gets a null entry, not an empty array, which
                    // keeps both arrays the same length.
                    parametersOut.Add(null);
                }
                else
                {
                    var paramStrings = new List<string>();
                    foreach (DataRowView paramView2 in paramView)
                    {
                        paramStrings.Add(paramView2["Value"] as string);
                    }

                    parametersOut.Add(paramStrings.ToArray());
                }
            }

            messages = messageOut.ToArray();
            parameters = parametersOut.ToArray();
        }

        /// <summary>
        ///     Gets all messages in the MC of a particular type in a DataRow array
        /// </summary>
        /// <param name="type">The type of messages to get</param>
        /// <returns>DataRow array containing all messages of the specified type</returns>
        private DataRow[] GetMessages(TraceEventType type)
        {
            using (Tracing.NewTraceInputs(type))
            {
                var messages = new List<DataRow>();
                foreach (DataRow row in _messages.Tables[_messageTableName].Rows)
                {
                    if ((TraceEventType) row["TraceEventType"] == type)
                    {
                        messages.Add(row);
                    }
                }

                return messages.ToArray();
            }
        }

        /// <summary>
        ///     Removes all error messages that are currently stored in the MC
        /// </summary>
        /// <seealso cref="AddErrorMessage(string,object[])" />
        public void ClearErrorMessages()
        {
            ClearMessages(TraceEventType.Error);
        }

        /// <summary>
        ///     Removes all warning message that are currently stored in the MC
        /// </summary>
        /// <seealso cref="AddWarningMessage(string,object[])" />
        public void ClearWarningMessages()
        {
            ClearMessages(TraceEventType.Warning);
        }

        /// <summary>
        ///     Removes all informational message that are currently stored in the MC
        /// </summary>
        /// <seealso cref="AddInformationMessage(string,object[])" />
        public void ClearInformationMessages()
        {
            ClearMessages(TraceEventType.Information);
        }

        /// <summary>
        ///     Removes all messages of the specified type from the context
        /// </summary>
        public void ClearMessages(TraceEventType type)
        {
            using (Tracing.NewTraceInputs(type))
            {
                // Walks backwards because deleting a row added since the last AcceptChanges
                // removes it from Rows, which shifts the rows after it.
                for (int index = _messages.Message.Rows.Count - 1; index >= 0; index--)
                {
                    DataRow row = _messages.Message.Rows[index];
                    if ((TraceEventType) row["TraceEventType"] == type)
                    {
                        row.Delete();
                    }
                }
            }
        }

        /// <summary>
        ///     Translates a code using the specified resource manager.
        ///     If no translation is returned, a constructed translation
        ///     is returned.
        /// </summary>
        public static string TranslateCode(string code, ResourceManager resourceManager, int parameterCount)
        {
            string message = null;
            if (resourceManager != null)
            {
                message = resourceManager.GetString(code);
            }

            // An empty translation counts as missing.
            if (message == null || message.Length == 0)
            {
                message = "Untranslated code [" + code + "]";

                if (parameterCount > 0)
                {
                    message += ", with parameters ";
                    for (int i = 0; i < parameterCount; i++)
                    {
                        // For code "E1" with 2 parameters, this yields "Untranslated code [E1],
                        // with parameters [{0}][{1}]".
                        message += "[{" + i + "}]";
                    }
                }
            }

            return message;
        }

        #endregion

        #region Class members

        internal static class MessageColumnName
        {
            public const string Code = "Code";
            public const string Id = "Id";
            public const string TraceEventType = "TraceEventType";
        }

        /// <summary>
        /// Used for the filter and sort in GetAllMessagesAndParameters; the values must equal the
        /// column names used literally elsewhere in this class.
        /// </summary>
        private static class ParameterColumnName
        {
            public const string Index = "Index";
            public const string MessageId = "MessageId";
            public const string Value = "Value";
        }

        #endregion

        #region IDisposable Members

        #region Implemented Interfaces

        #region IDisposable

        /// <summary>
        ///     Dispose, calls base method in inherited classes to release resources
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #endregion

        /// <summary>
        ///     Dispose, calls base method in inherited classes to release resources.
        ///     Inheriting classes should implement this method to handle
        ///     resources resources because they are different.
        /// </summary>
        /// <param name="disposing">True</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // The flag is set before the set is disposed, so later calls skip it; only the
                    // disposing path ever sets it.
                    _disposed = true;
                    _messages.Dispose();
                }
            }
        }

        #endregion
    }
}
