/*
 * A panel that takes part in validation and in read-only and required propagation. IsValid hands
 * validation to its child controls through Utils. Setting ReadOnly or Required tells the children
 * through Utils and then raises the matching event, and a parent's change does the same without
 * changing this panel's own flags.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Nirvana.Core.Common;
using Nirvana.Core.Events;
using Nirvana.Core.View;

namespace Nirvana.Windows.Forms.Controls
{
    public class Panel : System.Windows.Forms.Panel, ISmartControl, ISecurableControl
    {
        #region ISmartControl Members

        private bool _readOnly;
        private bool _required;

        public bool IsValid(MessageContext messageContext, bool setFocusOnError)
        {
            // The panel adds no check of its own; its result is whatever the children report.
            return Utils.PropagateIsValidToChildren(this, messageContext, setFocusOnError);
        }

        #endregion

        #region ISecurabilityMaster Members

        [DefaultValue(false)]
        [Category("Behavior")]
        public bool ReadOnly
        {
            get { return _readOnly; }
            set
            {
                _readOnly = value;
                // Raised on every assignment, even when the value doesn't change, so children are
                // told again each time.
                OnReadOnlyChanged(this, EventArgs.Empty);
            }
        }

        [DefaultValue(false)]
        [Category("Validation")]
        public bool Required
        {
            get { return _required; }
            set
            {
                _required = value;
                OnRequiredChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler ReadOnlyChanged;

        protected virtual void OnReadOnlyChanged(object sender, EventArgs e)
        {
            Utils.ReportReadOnlyChangeToChildren(this);

            // The sender is passed through unchanged; both the property setter and the parent
            // callback pass this panel.
            ReadOnlyChanged?.Invoke(sender, e);
        }

        public event EventHandler RequiredChanged;

        protected virtual void OnRequiredChanged(object sender, EventArgs e)
        {
            Utils.ReportRequiredChangeToChildren(this);

            RequiredChanged?.Invoke(sender, e);
        }

        #endregion

        #region ISecurableControl Members

        /// <summary>
        /// Leaves _readOnly as it is; it only passes the parent's change on to this panel's
        /// children and listeners.
        /// </summary>
        public void OnParentReadOnlyChanged(object sender, EventArgs e)
        {
            OnReadOnlyChanged(this, EventArgs.Empty);
        }

        public void OnParentRequiredChanged(object sender, EventArgs e)
        {
            // Likewise leaves _required unchanged and only passes the notification on.
            OnRequiredChanged(this, EventArgs.Empty);
        }

        #endregion
    }
}
