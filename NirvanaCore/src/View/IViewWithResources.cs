/*
 * Extends IView with keyed lookup of local and global resources, both returned untyped as object.
 */
namespace Nirvana.Core.View
{
	public interface IViewWithResources : IView
	{
		#region Methods

		object GetLocalResource( string key );
		object GetGlobalResource( string key );

		#endregion
	}
}
