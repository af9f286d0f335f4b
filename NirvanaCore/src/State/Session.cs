/*
 * Reads and writes session values through the provider's session table and treats a missing table
 * as empty: reads return null and writes are dropped. Id and Clear pass straight to the provider.
 */
using SCom = Nirvana.Core.Common;

namespace Nirvana.Core.State
{
	public class Session
	{
		private readonly IStateProvider _provider;

		internal Session(IStateProvider provider)
		{
			using (SCom.Tracing.NewTraceInputs(provider))
			{
				_provider = provider;
			}
		}

		public object this[string key]
		{
			get {
				var sessionState = _provider.SessionState;
				return (sessionState != null) ? sessionState[key] : null;
			}
			set {
				var sessionState = _provider.SessionState;
				if (sessionState != null)
				{
					sessionState[key] = value;
				}
			}
		}

		public string Id
		{
			get { return _provider.SessionId; }
			set { _provider.SessionId = value; }
		}

		public void Clear()
		{
			using (SCom.Tracing.NewTraceInputs())
			{
			    _provider.ClearSessionState();
			}
		}
	}
}
