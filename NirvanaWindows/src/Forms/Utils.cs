/*
 * Walks a control tree in both directions. Validation goes down through the children in tab order,
 * asking each visible ISmartControl to validate itself and recursing into ordinary containers. The
 * read-only and required checks climb to the nearest smart ancestor. The report methods tell the
 * nearest smart descendants that a parent's read-only or required flag changed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Nirvana.Core.Common;
using System.Collections.Generic;
using Nirvana.Core.View;

namespace Nirvana.Windows.Forms
{
    public static class Utils
    {
        public static bool PropagateIsValidToChildren(Control control, MessageContext messageContext, bool setFocusOnError)
        {
            // Validation starts from valid, so a control with no children reports true.
            return InternalPropagateIsValidToChildren(control, messageContext, true, setFocusOnError);
        }

        private static bool InternalPropagateIsValidToChildren(Control control, MessageContext messageContext, bool isValid, bool setFocusOnError)
        {
            List<Control> controls = new List<Control>();
            foreach (Control c in control.Controls)
            {
                controls.Add(c);
            }
            // Sorting by tab index makes the first invalid control in tab order the one that
            // receives focus.
            controls.Sort((c1, c2) => c1.TabIndex.CompareTo(c2.TabIndex));

            foreach (Control c in controls)
            {
                // RecursiveIsValid runs before the && test, so every child is validated even after
                // a failure. Once a failure is found, later children are told not to take focus.
                // For example, with children at tab stops 0, 1 and 2 where only 1 fails: 0 and 1
                // may take focus, 2 may not, and the result is false.
                isValid = (RecursiveIsValid(c, messageContext, isValid && setFocusOnError) && isValid);
            }

            return isValid;
        }

        private static bool RecursiveIsValid(Control control, MessageContext messageContext, bool setFocusOnError)
        {
            bool isValid = true;
            // Hidden controls count as valid, and nothing below them is checked.
            if (control.Visible)
            {
                ISmartControl isc = control as ISmartControl;
                if (null != isc)
                {
                    // Read-only controls, including those under a read-only smart parent, pass
                    // without validation and never take focus.
                    isValid = IsControlReadOnly(isc) ||
                        isc.IsValid(messageContext, setFocusOnError);
                }
                else
                {
                    // Containers that are not smart controls are searched through, so smart
                    // controls nested in plain panels are still validated.
                    isValid = InternalPropagateIsValidToChildren(control, messageContext, isValid, setFocusOnError);
                }
            }

            return isValid;
        }

        /// <summary>
        /// Test to see if this control or any of its parent containers are readonly
        /// </summary>
        public static bool IsControlReadOnly(ISmartControl smartControl)
        {
            if (smartControl.ReadOnly)
            {
                return true;
            }
            else
            {
                // The cast throws if the smart control is not a Control. The search stops at the
                // first smart ancestor, whose own check covers the levels above it.
                Control parent = ((Control)smartControl).Parent;
                while (parent != null)
                {
                    ISmartControl psc = parent as ISmartControl;
                    if (psc != null)
                    {
                        return IsControlReadOnly(psc);
                    }
                    parent = parent.Parent;
                }
            }
            return false;
        }

        /// <summary>
        /// Test to see if this control or any of its parent containers are required
        /// </summary>
        public static bool IsControlRequired(ISmartControl smartControl)
        {
            if (smartControl.Required)
            {
                return true;
            }
            else
            {
                // This climbs the same way as the read-only check: plain containers are skipped
                // and the first smart ancestor decides.
                Control parent = ((Control)smartControl).Parent;
                while (parent != null)
                {
                    ISmartControl psc = parent as ISmartControl;
                    if (psc != null)
                    {
                        return IsControlRequired(psc);
                    }
                    parent = parent.Parent;
                }
            }
            return false;
        }

        public static void ReportReadOnlyChangeToChildren(Control control)
        {
            foreach (Control c in control.Controls)
            {
                // The top control is passed as the sender, so every notified descendant sees the
                // container whose flag changed.
                RecursiveReportReadOnlyChange(control, c);
            }
        }

        private static void RecursiveReportReadOnlyChange(object sender, Control control)
        {
            // Descent stops at a smart control, so passing the change further down is left to that
            // control.
            ISmartControl smartControl = control as ISmartControl;
            if (smartControl != null)
            {
                ((ISmartControl)smartControl).OnParentReadOnlyChanged(sender, EventArgs.Empty);
            }
            else
            {
                foreach (Control c in control.Controls)
                {
                    RecursiveReportReadOnlyChange(sender, c);
                }
            }
        }

        public static void ReportRequiredChangeToChildren(Control control)
        {
            foreach (Control c in control.Controls)
            {
                RecursiveReportRequiredChange(control, c);
            }
        }

        private static void RecursiveReportRequiredChange(object sender, Control control)
        {
            // As with read-only, only the nearest smart controls below each plain-container path
            // are notified.
            ISmartControl smartControl = control as ISmartControl;
            if (smartControl != null)
            {
                ((ISmartControl)smartControl).OnParentRequiredChanged(sender, EventArgs.Empty);
            }
            else
            {
                foreach (Control c in control.Controls)
                {
                    RecursiveReportRequiredChange(sender, c);
                }
            }
        }
    }
}
