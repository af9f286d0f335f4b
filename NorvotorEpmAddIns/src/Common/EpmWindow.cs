/*
 * Exposes the current process's main window handle so WinForms dialogs can take Project as their
 * owner.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Norvotor.Epm.Addins.Common
{
   public class EpmWindow : IWin32Window
   {

      public EpmWindow()
      {
         var currentProcess = Process.GetCurrentProcess();
         Handle = currentProcess.MainWindowHandle;
      }

      public IntPtr Handle { get; private set; }
   }
}
