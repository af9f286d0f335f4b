/*
 * Collects SOAP fault replies from client calls into a rolling in-memory log. Once WSFaultLogger
 * is added to an endpoint's behaviors, it registers itself as a message inspector and passes the
 * text of each fault reply to WSFaultLog.AddToLog, which timestamps, numbers and stores it.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Norvotor.Epm.Addins.WSFacade
{
    public static class WSFaultLog
    {
        private static readonly List<string> _log = new List<string>();
        private static int _counter;

        public const int MaxLogRecords = 100;

        public static void AddToLog(string message)
        {
            // The counter keeps rising after old entries are dropped, so numbers still show the
            // order of all faults; 0000 pads to four digits, so 7 becomes 0007.
            ++_counter;
            var m = string.Format(@"[{0}] - [{1:0000}]{2}{3}", System.DateTime.Now.ToString(@"HH:mm:ss"), _counter, System.Environment.NewLine, message);
            _log.Add(m);
            // Keeps only the newest MaxLogRecords entries by removing from the front.
            while (_log.Count > MaxLogRecords)
            {
                _log.RemoveAt(0);
            }
            Debug.WriteLine(m);
        }

        /// <summary>
        /// Returns the live list, not a copy, so callers see later entries and any change they make
        /// alters the log.
        /// </summary>
        public static List<string> Log { get { return _log; } }
    }


    public class WSFaultLogger : IEndpointBehavior, IClientMessageInspector
    {
        #region IEndpointBehavior Members

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }
        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime) { clientRuntime.ClientMessageInspectors.Add(this); }
        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher) { }
        public void Validate(ServiceEndpoint endpoint) { }

        #endregion IEndpointBehavior Members

        #region IClientMessageInspector Members

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            if (reply.IsFault)
            {
                var txt = reply.ToString();
                WSFaultLog.AddToLog(txt);
            }
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel) { return null; }

        #endregion IClientMessageInspector Members
    }
}
