using System;
using System.Linq;
using System.Security.Principal;
using System.Runtime.InteropServices;
using Nirvana.Core;
using Nirvana.Common.Properties;
using Nirvana.Core.Globalization;
using Nirvana.Core.Security.Principal;
using Nirvana.Core.Common;

namespace Nirvana.Common.Content.FileSystem
{
    /// <summary>
    /// Implements the Impersonation of a user.
    /// </summary>
    [Obsolete("Please use Nirvana.Common.Security.Impersonator instead, be aware that the Impersonator does not interpret the Impersonate flag in the config file (Impersonates always).", true)]
    public static class ImpersonateUtility
    {
        /// <summary>
        /// Impersonate the User, LoginName, Domain and Password are get from the application settings.
        /// </summary>
        /// <returns>Returns a impersonation context which must be used to Undo the impersonation</returns>
        public static WindowsImpersonationContext ImpersonateUser()
        {
            using (Tracing.NewTraceInputs())
            {
                WindowsImpersonationContext wic;

                // When the Impersonate setting is off, the current Windows identity is
                // impersonated instead, so callers always get a context to pass to
                // UndoImpersonateUser.
                if (Nirvana.Common.Properties.Settings.Default.Impersonate)
                {
                    //Get the UserName, domain and password from the configuration file
                    string loginName = Nirvana.Common.Properties.Settings.Default.ImpersonatedUserId;
                    string domain = Nirvana.Common.Properties.Settings.Default.ImpersonatedDomain;
                    string password = Nirvana.Common.Properties.Settings.Default.ImpersonatedPassword;


                    //Call the Overloaded Version with the retrieved values
                    wic = ImpersonateUser(loginName, domain, password);

                }
                else
                {
                    WindowsIdentity wid = WindowsIdentity.GetCurrent();
                    wic = wid.Impersonate();
                }

                return wic;

            }
        }

        /// <summary>
        /// impersonates the given User with loginName in domain with the given password.
        /// </summary>
        /// <param name="loginName">User to impersonate</param>
        /// <param name="domain">User domain</param>
        /// <param name="password">User password</param>
        /// <returns>Returns a impersonation context which must be used to Undo the impersonation</returns>
        private static WindowsImpersonationContext ImpersonateUser(string loginName, string domain, string password)
        {
            // Only the login name and domain go to the trace inputs; the password is kept out of
            // them.
            using (Tracing.NewTraceInputs(loginName, domain))
            {
                IntPtr accountTokenPtr = new IntPtr(0);
                IntPtr primaryTokenPtr = new IntPtr(0);

                accountTokenPtr = IntPtr.Zero;
                primaryTokenPtr = IntPtr.Zero;

                bool validUserCredentials = false;

                //LOGON32_LOGON_INTERACTIVE, LOGON32_PROVIDER_DEFAULT

                validUserCredentials = NativeMethods.LogonUser(loginName,
                                                               domain,
                                                               password,
                                                               2,
                                                               0,
                                                               ref accountTokenPtr);





                if (!validUserCredentials)
                {
                    // The error code is read straight after the failed logon, before any other
                    // native call can overwrite it.
                    int errorCode = Marshal.GetLastWin32Error();

                    throw new UnauthorizedAccessException(GlobalizationManager.Format("LogonUser failed with error code : {0}", errorCode));
                }


                // The new identity is built from this duplicated token, not from the logon token
                // itself.
                validUserCredentials = NativeMethods.DuplicateToken(accountTokenPtr,
                                                  2,
                                                  ref primaryTokenPtr);


                if (!validUserCredentials)
                {
                    // Only the logon token exists at this point, so only it is closed before
                    // throwing.
                    NativeMethods.CloseHandle(accountTokenPtr);

                    throw new UnauthorizedAccessException("Failed to duplicate token");
                }

                // The thread is impersonated by the Impersonate call; disposing the identity
                // afterwards does not revert that, only the returned context can.
                WindowsIdentity newId = new WindowsIdentity(primaryTokenPtr);
                WindowsImpersonationContext impersonatedUser = newId.Impersonate();

                newId.Dispose();

                return impersonatedUser;
            }
        }

        /// <summary>
        /// Undo a Impersonation
        /// </summary>
        /// <param name="impersonatedUser">Impersonation context returned by the ImpersonateUser method.</param>
        public static void UndoImpersonateUser(WindowsImpersonationContext impersonatedUser)
        {
            using (Tracing.NewTraceInputs(impersonatedUser))
            {
                if (impersonatedUser != null)
                {
                    // A null context is ignored; Undo restores the identity that was active before
                    // ImpersonateUser was called.
                    impersonatedUser.Undo();
                }
            }
        }
    }
}
