using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Norvotor.Epm.Common;

namespace Norvotor.Epm.Addins.Common
{
   public class EntrepriseGlobalTemplate
   {
      private string _egtDirectory;
      private SortedFileInfo[] _sfi;

      #region Public Methods

      /// <summary>
      /// Keeps the last two entries of the sorted list and deletes the rest, except Global.MPT.
      /// GetVersions must have run first, because it sets both the directory and the list.
      /// </summary>
      public void CleanOld()
      {
         if (!Directory.Exists(_egtDirectory))
            return;

         if (_sfi.Length == 2)
            return;

         // Stopping at Length - 2 leaves the final two sorted entries on disk.
         for (var i = 0; i < _sfi.Length - 2; i++)
         {
            try
            {
               // The comparison ignores case, so any casing of the file name on disk is kept.
               if (!string.Equals(_sfi[i].FileName, "Global.MPT", StringComparison.OrdinalIgnoreCase)) //don't delete the real Global.mpt! 
                  File.Delete(_egtDirectory + _sfi[i].FileName);
            }
            catch (Exception ex)
            {
               // Write to log the exception, file probaby removed before by another user 
               Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, ex);
            }
         }
      }

      #endregion

      #region Private methods

      public void GetVersions(string localId)
      {
         try
         {
            // local id is used to differentiate versions of the EGT
            // specific for profiles like EPM-EN
            _egtDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Microsoft\\MS Project\\14\\" + localId + "\\";

            if (Directory.Exists(_egtDirectory))
            {
               var di = new DirectoryInfo(_egtDirectory);
               var fi = di.GetFiles(); //get files
               _sfi = GetSortableFileInfoArray(fi);
            }
         }
         catch (Exception ex)
         {
            // Write to log the exception, file probaby removed before by another user 
            Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, ex);
         }
      }

      /// <summary>
      /// Copies each file's name and last write time, then sorts using SortedFileInfo's own
      /// comparison.
      /// </summary>
      private static SortedFileInfo[] GetSortableFileInfoArray(IEnumerable<FileInfo> unsortedFileInfoArray)
      {
         var arr = new SortedFileInfo[unsortedFileInfoArray.Count()];
         for (var i = 0; i < unsortedFileInfoArray.Count(); i++)
         {
            arr[i] = new SortedFileInfo();
            arr[i].FileName = unsortedFileInfoArray.ToArray()[i].Name;
            arr[i].CreateDate = unsortedFileInfoArray.ToArray()[i].LastWriteTime;
         }
         Array.Sort(arr);
         return arr;
      }



      #endregion
   }
}
