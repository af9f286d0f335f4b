using System;
using System.Drawing;

namespace Nirvana.Core.View
{
    /// <summary>
    /// Implement this interface if object should supply some way of invoking events in a view.
    /// </summary>
    public interface IActionControl
    {
        /// <summary>
        /// The declated title of the control
        /// </summary>
        string Text
        {
            get;
            set;
        }

        /// <summary>
        /// The declared tooltip for the control
        /// </summary>
        string ToolTipText
        {
            get;
            set;
        }

        /// <summary>
        /// Setting visibility to false will remove and disable the action from the associated IActionPanel. See IActionPanel.
        /// </summary>
        bool Visible
        {
            // Hiding goes further than disabling. Visible false removes and disables the action in
            // the IActionPanel, while Enabled false only disables it.
            get;
            set;
        }

        /// <summary>
        /// Setting Enabled to false will disable the action from the associated IActionPanel. See IActionPanel.
        /// </summary>
        bool Enabled
        {
            get;
            set;
        }

        /// <summary>
        /// The declared action name of the control
        /// </summary>
        string ActionName 
        {
            // Handlers of ActionClick receive an ActionClickEventArgs whose ActionName identifies
            // which action fired.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        /// <value>The image.</value>
        Image Image { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether on hit ActionClick event a validation should occur.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if causes validation; otherwise, <c>false</c>.
        /// </value>
        bool CausesValidation { get; set; }

        /// <summary>
        /// Occurs when action click.
        /// </summary>
        event EventHandler<ActionClickEventArgs> ActionClick;
    }
}
