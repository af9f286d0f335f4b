/*
 * Contract for a view: keyed callback lookup, a settable controller, validity state, and whether
 * validation applies.
 */
using Nirvana.Core.Common;
using Nirvana.Core.Process;

namespace Nirvana.Core.View
{
	public interface IView
	{
		#region Methods

		ICallback GetCallback(string key);

		#endregion

		#region Properties

		bool IsValid { get; }
		ControllerBase Controller { get; set; }

		#endregion

		bool RequiresValidation();
	}
}
