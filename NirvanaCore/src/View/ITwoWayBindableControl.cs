using System.Collections;

namespace Nirvana.Core.View
{
    /// <summary>
    /// Implement this interface if object can handle necessary two way data from the
    /// business layer to the UI
    /// </summary>
    public interface ITwoWayBindableControl
    {
        bool DataTwoWayBinding { 
			get;
			set;
		}
        
        void Unbind();
        
        /// <summary>
        /// Receives retrieved data as a non-generic IEnumerable, so items arrive untyped and need
        /// casting.
        /// </summary>
        void PerformDataUnbinding(IEnumerable retrievedData);
    }
}
