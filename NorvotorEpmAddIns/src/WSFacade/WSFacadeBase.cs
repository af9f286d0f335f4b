/*
 * Builds and owns the WCF client for the add-ins service and checks whether a server answers.
 * CreateFacade first tries Windows transport credentials and checks them with a test call. If that
 * call fails, it closes the client and builds a new one on NTLM without testing again. IsConnected
 * uses the same test call, fetching ribbon tabs for language ID 0, and turns any exception into
 * false.
 */
using System;
using System.Diagnostics;
using System.ServiceModel;
using System.Windows.Forms;

namespace Norvotor.Epm.Addins.WSFacade
{
    public class WSFacadeBase : IDisposable
    {
        public AddinsService.AddinsServiceClient Client { get; protected set; }

        protected WSFacadeBase()
        {
        }

        /// <summary>
        /// Uses the shared facade; a null facade also ends in false, because the dereference sits
        /// inside the try.
        /// </summary>
        public static bool IsConnected(string instanceUrl)
        {
            var facadeBase = Common.EpmApplication.FacadeBase;
            try
            {
                var data = facadeBase.Client.MSPro_GetAllRibbonTabsByLcId(instanceUrl, 0);
                return true;
            }
            catch (Exception ex)
            {
                var txt = ex.ToString();
                Debug.WriteLine(txt);
            }
            return false;
        }

        public static bool IsConnected(WSFacadeBase fac, string instanceUrl)
        {
            if (fac == null) return false;
            try
            {
                var data = fac.Client.MSPro_GetAllRibbonTabsByLcId(instanceUrl, 0);
                return true;
            }
            catch (Exception ex)
            {
                var txt = ex.ToString();
                Debug.WriteLine(txt);
            }
            return false;
        }

        public static WSFacadeBase CreateFacade(string instanceUrl)
        {
            var fb = new WSFacadeBase();
            // The endpoint is always HTTPS, built by WSHelper from the instance URL.
            var endpoint = new EndpointAddress(WSHelper.GetWebServiceReferenceUrl(instanceUrl));

            // Replies are limited to 6553600 bytes, and receives wait up to one minute.
            var binding = new BasicHttpBinding(BasicHttpSecurityMode.Transport)
            {
                Security = { Transport = { ClientCredentialType = HttpClientCredentialType.Windows } },
                AllowCookies = true,
                MaxReceivedMessageSize = 6553600,
                ReceiveTimeout = new TimeSpan(0, 1, 0)
            };
            fb.Client = new AddinsService.AddinsServiceClient(binding, endpoint);
            fb.Client.ClientCredentials.UserName.UserName = Environment.UserName; // Mono's WCF client sends Windows/NTLM credentials only with a user name

            try
            {
                var data = fb.Client.MSPro_GetAllRibbonTabsByLcId(instanceUrl, 0);
                return fb;
            }
            catch
            {
            }

            // A faulted client is aborted because Close on a faulted channel throws.
            if (fb.Client.State == CommunicationState.Faulted) fb.Client.Abort(); else fb.Client.Close();

            // The same binding object is reused; only the credential type differs from the first
            // attempt.
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Ntlm;
            binding.AllowCookies = true;
            binding.MaxReceivedMessageSize = 6553600;
            binding.ReceiveTimeout = new TimeSpan(0, 1, 0);

            fb.Client = new AddinsService.AddinsServiceClient(binding, endpoint);
            fb.Client.ClientCredentials.UserName.UserName = Environment.UserName; // Mono's WCF client sends Windows/NTLM credentials only with a user name

            // Returned even if NTLM fails too; IsConnected(fac, url) can test it.
            return fb;
        }

        /// <summary>
        /// Clears Client after aborting or closing, so a second Dispose does nothing.
        /// </summary>
        public void Dispose()
        {
            if (Client != null)
            {
                if (Client.State == CommunicationState.Faulted) Client.Abort(); else Client.Close();
                Client = null;
            }
        }
    }
}
