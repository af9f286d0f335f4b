using System;
using Nirvana.Core.Common;
using Common = Nirvana.Core.Common;

namespace Nirvana.Core.Process
{
	/// <summary>
	/// Holds session data.
	/// </summary>
	[Serializable]
	public abstract class ModelBase : IDisposable
	{
		#region IDisposable Members
		/// <summary>
		/// Cleans up managed and unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// This runs after Dispose(true), so derived cleanup finishes first and any finalizer a
			// derived class declares is skipped.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Cleans up managed and if <paramref name="local"/>, unmanaged resources.
		/// </summary>
		/// <param name="local">True when disposed explicitly in this class object.</param>
		protected virtual void Dispose(bool local)
		{
			// This class only traces here. Derived models override this method to release their
			// own resources when local is true.
			using (Tracing.NewTraceInputs(local))
			{
			}
		}
		#endregion
	}
}
