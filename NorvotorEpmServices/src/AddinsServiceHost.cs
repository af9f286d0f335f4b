using System;
using System.IO;
using System.ServiceModel;

namespace Norvotor.Epm.Services.Addins
{
    /// <summary>
    /// Self-host of AddinsService where SharePoint would serve it: https://&lt;host:port/path of the PWA url&gt;/_vti_bin/addins/addins.svc,
    /// BasicHttpBinding with transport security and no client credential. Mono's HttpListener takes the https certificate of a port
    /// from ~/.config/.mono/httplistener/&lt;port&gt;.cer/.pvk: the host copies there the local certificate localhost.cer/.pvk made by .ci/cert.
    /// </summary>
    public static class AddinsServiceHost
    {
        public const string ServicePath = "/_vti_bin/addins/addins.svc";
        public const string CertificateName = "localhost";

        public static string CertificateDirectory
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "httplistener"); }
        }

        public static BasicHttpBinding CreateBinding()
        {
            return new BasicHttpBinding(BasicHttpSecurityMode.Transport)
            {
                Security = { Transport = { ClientCredentialType = HttpClientCredentialType.None } },
                MaxReceivedMessageSize = 6553600
            };
        }

        /// <summary>Opens the service for the PWA at pwaUrl (e.g. https://localhost/pwa), answering from the EPM config file at epmConfigPath.</summary>
        public static ServiceHost Open(string pwaUrl, string epmConfigPath)
        {
            var address = new Uri(pwaUrl.TrimEnd('/') + ServicePath);
            if (address.Scheme != Uri.UriSchemeHttps)
                throw new ArgumentException("AddinsService is served over https: " + pwaUrl, "pwaUrl");
            InstallCertificate(address.Port);

            var host = new ServiceHost(new AddinsService(epmConfigPath), address);
            host.AddServiceEndpoint(typeof(IAddinsService), CreateBinding(), "");
            host.Open();
            return host;
        }

        private static void InstallCertificate(int port)
        {
            foreach (var ext in new[] { ".cer", ".pvk" })
            {
                var source = Path.Combine(CertificateDirectory, CertificateName + ext);
                if (!File.Exists(source))
                    throw new InvalidOperationException("No https certificate " + source + ": run .ci/cert first.");
                File.Copy(source, Path.Combine(CertificateDirectory, port + ext), true);
            }
        }
    }
}
