namespace Nirvana.Core.Navigation
{
    using System;
    using System.Runtime.Serialization;
    using System.Security.Permissions;

    /// <summary>
    /// Carries the name of the scenario to transfer to. Target is written and read under its own
    /// serialization key, so it survives a round trip.
    /// </summary>
    [Serializable]
    public class NavigationTransferException : Exception
    {
        #region Private fields
        /// <summary>
        /// GetObjectData and the serialization constructor must use the same key. Otherwise the
        /// target is lost, or the read fails.
        /// </summary>
        private const string _targetKey = "Target";
        private string _target = null;
        #endregion Private fields

        /// <summary>
        /// Initializes a new instance of the TransferNavigationException class
        /// </summary>
        public NavigationTransferException() : base() { }

        /// <summary>
        /// Initializes a new instance of the TransferNavigationException class with
        /// the specified target scenario.
        /// </summary>
        /// <param name="target">The target scenario to redirect to.</param>
        public NavigationTransferException(string target)
            : base()
        {
            Target = target;
        }

        #region Public properties
        /// <summary>
        /// Gets or set the Target scenario for the transfer.
        /// </summary>
        /// <value>The target scenario.</value>
        public string Target
        {
            get { return _target; }
            set { _target = value; }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the TransferNavigationException class with
        /// serialized data.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
        protected NavigationTransferException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // GetString throws when the key is absent, so data written without a Target entry
            // cannot be restored through this constructor.
            this._target = info.GetString(_targetKey);
        }

        /// <summary>
        /// When overridden in a derived class, sets the <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with information about the exception.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination.</param>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter),
        SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info != null)
            {
                // A null Target is written as it is and reads back as null.
                info.AddValue(_targetKey, this._target);
            }
            base.GetObjectData(info, context);
        }
    }
}
