using System;
using System.IO;

namespace AddinsServiceHost
{
    /// <summary>
    /// AddinsServiceHost.exe [pwaUrl] [epmConfigPath]: serves AddinsService at &lt;pwaUrl&gt;/_vti_bin/addins/addins.svc
    /// (default https://localhost/pwa, port 443) from the EPM config file next to the program, until Enter (or, with stdin redirected, until stopped).
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string pwaUrl = args.Length > 0 ? args[0] : "https://localhost/pwa";
            string epmConfigPath = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EPM2010_Config.xml");
            try
            {
                var host = Norvotor.Epm.Services.Addins.AddinsServiceHost.Open(pwaUrl, epmConfigPath);
                System.Diagnostics.Trace.Listeners.Add(new System.Diagnostics.ConsoleTraceListener()); // one line per call
                Console.WriteLine("AddinsService listening at " + host.BaseAddresses[0] + " (EPM config " + epmConfigPath + ")");
                if (Console.IsInputRedirected) System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite); else Console.ReadLine();
                host.Close();
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                return 1;
            }
        }
    }
}
