/*
 * Holds process-wide add-in state: the Project application, the Btaw instance and the owner
 * window, each assignable once. It also derives values such as the server instance key, connection
 * status and the local working folder. Web service facades are kept per server instance in a
 * hashtable, so returning to a server reuses its facade. Most properties read Application
 * directly, so it must be set first.
 */
using System;
using System.IO;
using Norvotor.Epm.Addins.Btaw;
using Norvotor.Epm.Addins.WSFacade;
using Norvotor.Epm.Common.Utility;

using MSProject = Microsoft.Office.Interop.MSProject;

namespace Norvotor.Epm.Addins.Common
{
   public static class EpmApplication
   {

      private static Btaw.Btaw _btaw = null;
      private static MSProject.Application _application = null;
      private static EpmWindow _empWindow = null;
      private static WSFacadeBase _facadeBase = null;
      private static string _facadeURL = null;
      private static System.Collections.Hashtable _hshFacades = new System.Collections.Hashtable();


      #region Properties

      public static Btaw.Btaw Btaw
      {
         get { return _btaw; }
         // Write-once: the first assignment made while the field is null is kept, and later
         // assignments are silently ignored.
         set
         {
            if (_btaw == null)
               _btaw = value;
         }
      }

      public static MSProject.Application Application
      {
         get { return _application; }
         set
         {
            if (_application == null)
               _application = value;
         }
      }

      public static EpmWindow EpmWindow
      {
         get { return _empWindow; }
         set
         {
            if (_empWindow == null)
               _empWindow = value;
         }
      }

      public static bool IsInitialized { get { return _application != null && _application.ActiveProject != null; } }

      public static WSFacadeBase FacadeBase
      {
         // Keyed by InstanceUrl, so each server instance gets one facade for the life of the
         // process. The facade returned last is also kept in _facadeBase and _facadeURL.
         get
         {
            //If there is a connection to this URL, then take this connection from a hashtable, otherwise create a new connection
            if (_hshFacades.ContainsKey(InstanceUrl))
            {
               _facadeURL = InstanceUrl;
               _facadeBase = (WSFacadeBase)_hshFacades[InstanceUrl];
               return _facadeBase;
            }
            else
            {
               _facadeBase = WSFacadeBase.CreateFacade(InstanceUrl);
               _facadeURL = InstanceUrl;
               _hshFacades.Add(InstanceUrl, _facadeBase);
               return _facadeBase;

            }


         }
      }

      public static bool DbConnected
      {
         get
         {
            try
            {
               WSFacadeBase fb = FacadeBase;
               return WSFacadeBase.IsConnected(fb, EpmApplication.InstanceUrl);
            }
            catch (Exception)
            {
               // Any failure, including one while creating the facade, is reported as not
               // connected instead of being thrown.
               return false;
            }
         }
      }

      public static bool Connected
      {
         get
         {
            // The checks short-circuit from left to right, so the web service is contacted only
            // when the active profile is a server profile and Project is online.
            return
                Application.Profiles.ActiveProfile.Type == MSProject.PjProfileType.pjServerProfile &&
                !Application.IsOffline() && DbConnected;
         }
      }

      public static int LcId
      {
         get
         {
            return Application.LocaleID();
         }
      }

      public static bool IsInitializedServerURL
      {
         get
         {
            // verification of the ServerUrl
            return (IsInitialized) && (!(String.IsNullOrEmpty(Application.ActiveProject.ServerURL)));
         }
      }

      public static string InstanceUrl
      {
         get
         {
            // Scheme and port are dropped. For a server URL with host H and path /pwa, the key is
            // "H/pwa".
            if (String.IsNullOrEmpty(Application.ActiveProject.ServerURL))
               return string.Empty;

            var uri = new Uri(Application.ActiveProject.ServerURL);
            return uri.Host + uri.PathAndQuery;
         }
      }

      public static string EpmConfigPath
      {
         get
         {
            return LocalDirectory + "EPM2010_Config.xml";
         }
      }

      public static string LocalDirectory
      {
         get
         {
            // The folder is created if it is missing, so reading LocalDirectory or EpmConfigPath
            // can touch the file system.
            string path = Environment.GetEnvironmentVariable("AllUsersProfile") + @"\MsProject2010\";
            if (!Directory.Exists(path))
            {
               Norvotor.Epm.Common.Utility.File.CreateFolderWithFullAccess(path);
            }
            return path;
         }
      }

      public static MSProject.Project ActiveProject
      {
         get { return Application.ActiveProject; }
      }

      public static Guid ActiveProjectGuid
      {
         // Parses the server GUID string; new Guid throws if that string is not in a parsable
         // format.
         get { return new Guid(ActiveProject.GetServerProjectGuid()); }
      }

      public static bool DisplayAlerts
      {
         // Falls back to true while Application is still unset.
         get { return Application != null ? Application.DisplayAlerts : true; }
      }

      #endregion
   }
}
