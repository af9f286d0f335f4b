/*
 * Design-time global resource provider for ASP.NET pages that supplies no resources and accepts no
 * writes. Reads through IResourceProvider return null for any key and culture, and ResourceReader
 * is null. Every writer member, including CreateResourceKey, Close, Generate and Dispose, throws
 * NotSupportedException, so the instance can answer lookups but cannot record or generate
 * resources.
 */
#region References

using System;
using System.Globalization;
using System.Resources;
using System.Web;
using System.Web.Compilation;

#endregion References

namespace Nirvana.Web.Localization
{
    internal sealed class DesignTimeGlobalResourceProvider : IResourceProvider,
                                                             System.Web.UI.Design.
                                                                 IDesignTimeResourceWriter
    {
        /// <summary>
        /// The application key is accepted and ignored; the instance keeps no state.
        /// </summary>
        public DesignTimeGlobalResourceProvider(string applicationKey)
        {
        }

        #region IDesignTimeResourceWriter Members

        /// <summary>
        /// Returns null for any key and culture.
        /// </summary>
        object IResourceProvider.GetObject(string resourceKey, CultureInfo culture)
        {
            return null;
        }

        IResourceReader IResourceProvider.ResourceReader
        {
            get
            {
                return null;
            }
        }

        public string CreateResourceKey(string resourceName, object obj)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region IResourceWriter Members

        public void AddResource(string name, byte[] value)
        {
            throw new NotSupportedException();
        }

        public void AddResource(string name, object value)
        {
            throw new NotSupportedException();
        }

        public void AddResource(string name, string value)
        {
            throw new NotSupportedException();
        }

        public void Close()
        {
            throw new NotSupportedException();
        }

        public void Generate()
        {
            throw new NotSupportedException();
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Throws like the other writer members, so disposing an instance, for example at the end
        /// of a using block, raises NotSupportedException.
        /// </summary>
        public void Dispose()
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
