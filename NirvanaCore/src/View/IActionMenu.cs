using System;


namespace Nirvana.Core.View
{
    /// <summary>
    /// Implement this interface if object should supply some way of holding IActionControls.
    /// </summary>
    public interface IActionMenu
    {
        bool Visible
        {
            get;
            set;
        }

        bool Enabled
        {
            get;
            set;
        }

        event EventHandler<ActionClickEventArgs> ActionClick;

        void AddItem(String name, string action, String text, String tooltip, bool isAvailable, bool causesValidation);
        void Clear();
        /// <summary>
        /// Call BeginUpdate before a run of AddItem or Clear calls and EndUpdate after, keeping the
        /// pair balanced.
        /// </summary>
        void BeginUpdate();
        void EndUpdate();
    }
}
