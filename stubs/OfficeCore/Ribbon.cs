// Stand-in for the ribbon interfaces of Microsoft Office's shared library (Office.dll, namespace Microsoft.Office.Core):
// only the members the NORVOTOR add-in and its host use.
namespace Microsoft.Office.Core
{
    /// <summary>What an add-in hands to the host to build its ribbon (GetCustomUI returns the ribbon XML).</summary>
    public interface IRibbonExtensibility
    {
        string GetCustomUI(string RibbonID);
    }

    /// <summary>The ribbon control that raised a callback.</summary>
    public interface IRibbonControl
    {
        string Id { get; }
        object Context { get; }
        string Tag { get; }
    }

    /// <summary>The loaded ribbon, handed to the onLoad callback.</summary>
    public interface IRibbonUI
    {
        void Invalidate();
        void InvalidateControl(string ControlID);
    }
}
