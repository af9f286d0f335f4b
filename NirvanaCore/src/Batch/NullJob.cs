/*
 * A job that only traces its parameters and returns 0, skipping every base pipeline stage.
 */
using System.Collections;
using Nirvana.Core.Common;

namespace Nirvana.Core.Batch
{
	public sealed class NullJob : MasterJobBase
	{
		public override int Run(Hashtable parameters)
		{
			using (Tracing.NewTraceInputs(parameters))
			{
				Utils.TraceParameters(parameters);
				return 0;
			}
		}
	}
}
