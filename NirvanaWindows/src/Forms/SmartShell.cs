using System.Windows.Forms;
using Nirvana.Core.Common;
using Nirvana.Core.View;

namespace Nirvana.Windows.Forms
{
    /// <summary>
    /// Indicates the priority the priority the Glyph should be shown with.
    /// </summary>
    public enum GlyphType
    {
        None,
        RequiredIndicator,
        RequiredAndMissing,
        Invalid
    }

    /// <summary>
    /// Generic Handling of Control Validation, Required Flags
    /// </summary>
    public interface ISmartControl : ISecurableControl
    {
        bool IsValid(MessageContext messageContext, bool setFocusOnError);
        void OnParentReadOnlyChanged(object sender, System.EventArgs e);

        void OnParentRequiredChanged(object sender, System.EventArgs e);
    }

    /// <summary>
    /// Smart Shell entry point
    /// </summary>
    public interface ISmartShell
    {
        Cursor Cursor { get; set; }
        /// <summary>
        /// Shows the view in the shell's content zone.
        /// </summary>
        void Show(FormBase view);
        void Show(FormBase view, string zone);
        /// <summary>
        /// The restart flag is stored on the shell before it closes, so the close handling can pass
        /// it to NavigationManager.Stop.
        /// </summary>
        void Close(bool restart);
    }
}
