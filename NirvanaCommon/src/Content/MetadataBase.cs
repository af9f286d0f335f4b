using System;
using Nirvana.Core.Content;
using Nirvana.Core.Security;
using Nirvana.Core;
using Nirvana.Core.Configuration;
using Nirvana.Core.Globalization;

namespace Nirvana.Common.Content
{
    /// <summary>
    /// Base Class of the IDataContainerMetaData
    /// </summary>
    public abstract class MetadataBase: IMetadata
    {
        #region IMetadata Member

        /// <summary>
        /// Number of the Folder  in which the DataContainer is stored
        /// </summary>
        public string FolderNumber { get; set; }

        /// <summary>
        /// Datetime for the last update
        /// </summary>
        public DateTime LastUpdated { get; set; }

        /// <summary>
        /// Last updates User
        /// </summary>
        public string LastUpdatedBy { get; set; }

        /// <summary>
        /// Short Description of the DataContainer
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Date of Creation
        /// </summary>
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Creatior of the DataContainer
        /// </summary>
        public string CreatedBy { get; set; }

        /// <summary>
        /// Unique Number of a DataContainer
        /// Indiepdent of Versions, DataContainers can have the same DocumentNumber
        /// </summary>
        public string DocumentNumber { get; set; }

        /// <summary>
        /// Documentversion
        /// </summary>
        public int Version { get; set; }

        /// <summary>
        /// Filename of the DataContainer
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Businesslogical unique Number of a Datacontainer which is asociated with a DocumentNumber
        /// if this Number is the same than it has the same DocumentNumber
        /// </summary>
        public string BusinessKey { get; set; }
        
        #endregion

    }

}
