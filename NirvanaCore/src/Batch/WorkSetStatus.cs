using System.CodeDom.Compiler;
using System.Xml.Serialization;


namespace Nirvana.Core.Batch
{
	/// <summary>
	/// Defined the possible outcomes in a worket set's lifecycle
	/// </summary>
	public enum WorkSetStatus
	{
		/// <summary>
		/// Values are set explicitly, so reordering the members does not change their numbers.
		/// </summary>
		New			= 0,
		Processed	= 1,
		Failed		= 2
	}
}
