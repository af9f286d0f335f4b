/*
 * Declares the Win32 logon, token duplication and handle closing entry points that the
 * impersonator calls.
 */
using System;
using System.Runtime.InteropServices;

namespace Nirvana.Common
{
    /// <summary>
    /// Windows API calls used for impersonation (advapi32/kernel32; Windows only).
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// SetLastError lets callers read Marshal.GetLastWin32Error after a false return; the
        /// Unicode char set selects the wide-character LogonUser.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        internal static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword, int dwLogonType, int dwLogonProvider, ref IntPtr phToken);

        [DllImport("advapi32.dll", SetLastError = true)]
        internal static extern bool DuplicateToken(IntPtr existingTokenHandle, int securityImpersonationLevel, ref IntPtr duplicateTokenHandle);

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool CloseHandle(IntPtr handle);
    }
}
