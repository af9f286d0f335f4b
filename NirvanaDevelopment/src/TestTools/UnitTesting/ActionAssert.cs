using System;

namespace Nirvana.Development.TestTools.UnitTesting
{
    /// <summary>
    /// Assert methods for delegates.
    /// </summary>
    public static partial class ActionAssert
    {
        /// <summary>
        /// Tests whether the action throws an exception of the type specified by Type T with the inner message.
        /// </summary>
        /// <typeparam name="T">The expected exception type.</typeparam>
        /// <param name="action">The action.</param>
        /// <param name="expectedMessage">The expected message.</param>
        /// <returns>Returns the exception if it was thrown.</returns>
        /// <exception cref="AssertFailedException">Thrown if the action does not throw the expected message.</exception>
        public static T ThrowsException<T>(Action action, string expectedMessage) where T : Exception
        {
            // Forwards with string.Empty as the third argument.
            return ThrowsException<T>(action, expectedMessage, string.Empty);
        }

        /// <summary>
        /// Tests whether the action throws an exception of the type specified by Type T.
        /// </summary>
        /// <typeparam name="T">The expected exception type.</typeparam>
        /// <param name="action">The action.</param>
        /// <returns>Returns the exception if it was thrown.</returns>
        /// <exception cref="AssertFailedException">Thrown if the action does not throw the expected exception.</exception>
        public static T ThrowsException<T>(Action action) where T : Exception
        {
            // Forwards with string.Empty for both the message and the third argument.
            return ThrowsException<T>(action, string.Empty, string.Empty);
        }
    }
}
