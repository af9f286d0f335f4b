/*
 * Exposes the provider's per-request state table by key and clears it through the provider, with
 * the clear call traced.
 */
using SCom = Nirvana.Core.Common;

namespace Nirvana.Core.State
{
	public class Request
	{
		private readonly IStateProvider _provider;

		internal Request(IStateProvider provider)
		{
			_provider = provider;
		}

		public object this[string key]
		{
			get
			{
				return _provider.RequestState[key];
			}
			set
			{
				_provider.RequestState[key] = value;
			}
		}

		public void Clear()
		{
			using (SCom.Tracing.NewTraceInputs())
			{
				_provider.ClearRequestState();
			}
		}
	}
}
