/*
 * Base class for the business operations, holding the instance URL and configuration path that
 * subclasses pass to their table adapters.
 */
using Norvotor.Epm.Common.Configuration;
using Norvotor.Epm.Common.Utility;

namespace Norvotor.Epm.Business
{
    public class Operation
    {
        protected string InstanceUrl { get; private set; }
        protected string EpmConfigPath { get; private set; }

        /// <summary>
        /// Traces the concrete subclass name with both settings when tracing is on; the two values
        /// can only be set here.
        /// </summary>
        public Operation(string instanceUrl, string epmConfigPath)
        {
            if (EpmTracing.DoTrace) EpmTracing.TraceMessage("{0}:instanceUrl:'{1}', epmConfigPath:'{2}'", GetType().UnderlyingSystemType.FullName, instanceUrl, epmConfigPath);

            this.InstanceUrl = instanceUrl;
            this.EpmConfigPath = epmConfigPath;
        }
    }
}
