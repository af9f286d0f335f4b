using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Norvotor.Epm.Common.Utility
{
    public static class File
    {
        /// <summary>
        /// Creates the folder and gives every user full control of it and of what is put in it.
        /// </summary>
        public static void CreateFolderWithFullAccess(string path)
        {
            // CreateDirectory also returns an existing folder without error, so the rule is added
            // to that folder too.
            DirectoryInfo directory = Directory.CreateDirectory(path);
            try
            {
                DirectorySecurity security = directory.GetAccessControl();
                // WorldSid is Everyone. The inherit flags with PropagationFlags.None carry the
                // rule to every subfolder and file created below.
                security.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), FileSystemRights.FullControl,
                    InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None, AccessControlType.Allow));
                directory.SetAccessControl(security);
            }
            catch (PlatformNotSupportedException)
            {
                // no access control lists on this platform: the folder keeps the access it was created with
            }
            catch (NotImplementedException)
            {
            }
        }
    }
}
