/*
 * Logs a Windows account on with the given credentials, duplicates the logon token at
 * impersonation level and starts impersonating it. The impersonation context is handed to the
 * caller. The native token handles are closed before returning, whether the steps succeed or
 * throw.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Principal;
using Nirvana.Core.Common;
using Nirvana.Core.Security.Principal;

namespace Nirvana.Common.Security.Principal
{
    /// <summary>
    /// Impersonates a Windows user account (LogonUser); always impersonates, whatever the Impersonate setting.
    /// </summary>
    public class Impersonator : IImpersonator
    {
        public string UserId { get; set; }

        public string Password { get; set; }

        public string Domain { get; set; }

        /// <summary>
        /// Impersonates the user given by UserId, Domain and Password.
        /// </summary>
        public WindowsImpersonationContext Impersonate()
        {
            return Impersonate(UserId, Domain, Password);
        }

        public WindowsImpersonationContext Impersonate(string userId, string domain, string password)
        {
            using (Tracing.NewTraceInputs(userId, domain))
            {
                // Starting at zero lets the finally block tell whether a duplicate token was ever
                // created.
                IntPtr accountToken = IntPtr.Zero;
                IntPtr duplicateToken = IntPtr.Zero;

                // LOGON32_LOGON_INTERACTIVE, LOGON32_PROVIDER_DEFAULT
                if (!NativeMethods.LogonUser(userId, domain, password, 2, 0, ref accountToken))
                {
                    // The Win32 error code is read right after the failed call, before any other
                    // native call can overwrite it.
                    throw new System.Security.SecurityException(string.Format("LogonUser failed with error code : {0}", Marshal.GetLastWin32Error()));
                }

                try
                {
                    // SecurityImpersonation
                    if (!NativeMethods.DuplicateToken(accountToken, 2, ref duplicateToken))
                    {
                        throw new System.Security.SecurityException("Failed to duplicate token");
                    }

                    using (WindowsIdentity identity = new WindowsIdentity(duplicateToken))
                    {
                        // The caller must Undo or dispose the returned context to go back to the
                        // previous identity.
                        return identity.Impersonate();
                    }
                }
                finally
                {
                    // This point is reached only after a successful logon, so the account token is
                    // valid here.
                    NativeMethods.CloseHandle(accountToken);
                    if (duplicateToken != IntPtr.Zero) NativeMethods.CloseHandle(duplicateToken);
                }
            }
        }
    }
}
