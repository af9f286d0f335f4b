/*
 * Pairs a file name with a timestamp and orders instances by that timestamp alone, so Array.Sort
 * puts the oldest first; EntrepriseGlobalTemplate fills CreateDate from LastWriteTime.
 */
using System;

namespace Norvotor.Epm.Addins.Common
{
   public class SortedFileInfo : IComparable<SortedFileInfo>
   {
      private string _fileName;
      private DateTime _createDate;

      public string FileName
      {
         get { return _fileName; }
         set { _fileName = value; }
      }

      public DateTime CreateDate
      {
         get
         {
            return _createDate;
         }
         set { _createDate = value; }
      }

      public int CompareTo(SortedFileInfo other)
      {
         return _createDate.CompareTo(other._createDate);
      }
   }
}
