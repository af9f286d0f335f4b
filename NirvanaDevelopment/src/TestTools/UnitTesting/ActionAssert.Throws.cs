using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Nirvana.Development.TestTools.UnitTesting
{
    public static partial class ActionAssert
    {
        /// <summary>
        /// Tests whether the action throws an exception of exactly the type T whose message (or inner exception's message)
        /// is the expected message; an empty expected message accepts any message.
        /// </summary>
        /// <typeparam name="T">The expected exception type.</typeparam>
        /// <param name="action">The action.</param>
        /// <param name="expectedMessage">The expected message, or empty.</param>
        /// <param name="message">The message to include in the assertion failure.</param>
        /// <returns>Returns the exception if it was thrown.</returns>
        /// <exception cref="AssertFailedException">Thrown if the action does not throw the expected exception or message.</exception>
        public static T ThrowsException<T>(Action action, string expectedMessage, string message) where T : Exception
        {
            if (action == null) throw new ArgumentNullException("action");
            try
            {
                action();
            }
            catch (Exception ex)
            {
                // The match is on the exact type: a subclass of T fails the assertion.
                if (ex.GetType() != typeof(T))
                {
                    throw new AssertFailedException(string.Format("ActionAssert.ThrowsException failed. Expected exception type {0} but {1} was thrown: {2}. {3}", typeof(T), ex.GetType(), ex.Message, message));
                }
                // Either the exception's own message or its inner exception's message may equal
                // the expected one. An empty expected message skips this check.
                if (!string.IsNullOrEmpty(expectedMessage) && ex.Message != expectedMessage && (ex.InnerException == null || ex.InnerException.Message != expectedMessage))
                {
                    throw new AssertFailedException(string.Format("ActionAssert.ThrowsException failed. Expected message <{0}> but was <{1}>. {2}", expectedMessage, ex.Message, message));
                }
                return (T)ex;
            }
            // This is reached only when the action returned without throwing.
            throw new AssertFailedException(string.Format("ActionAssert.ThrowsException failed. No exception thrown; {0} was expected. {1}", typeof(T), message));
        }
    }
}
