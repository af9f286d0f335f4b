using System.Drawing;

namespace Nirvana.Windows.Forms
{
    /// <summary>
    /// What a view decided about one control of the current step of the scenario map (a master tree or menu entry or a
    /// master button): its texts, image and state. Two equal lists mean the master's controls need not be redrawn.
    /// </summary>
    internal class ActionControlData
    {
        public ActionControlData(Nirvana.Core.Navigation.Map.Control mapControl)
        {
            MapControl = mapControl;
            Name = mapControl.name ?? string.Empty;
            ActionName = mapControl.action;
            // Visible and CausesValidation start true. Enabled starts false until the view sets
            // it.
            Visible = true;
            CausesValidation = true;
        }

        public Nirvana.Core.Navigation.Map.Control MapControl { get; private set; }
        public string Name { get; private set; }
        public string ActionName { get; private set; }
        public string Text { get; set; }
        public string ToolTipText { get; set; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; }
        public bool CausesValidation { get; set; }
        public Image Image { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as ActionControlData;
            // Image is compared by reference, so a new Image instance counts as a change even with
            // the same pixels.
            return other != null && other.Name == Name && other.ActionName == ActionName && other.Text == Text
                && other.ToolTipText == ToolTipText && other.Visible == Visible && other.Enabled == Enabled
                && other.CausesValidation == CausesValidation && ReferenceEquals(other.Image, Image);
        }

        public override int GetHashCode()
        {
            // Uses only fields that Equals also compares, so equal objects always hash equal.
            return (Name + "|" + ActionName + "|" + Text).GetHashCode();
        }
    }
}
