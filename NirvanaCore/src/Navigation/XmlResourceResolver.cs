namespace Nirvana.Core.Navigation
{
    using System;
    using System.Reflection;
    using System.Xml;
    using Nirvana.Core.Common;
    using Nirvana.Core.Globalization;
    using Nirvana.Core.Resources;

    /// <summary>
    /// forces resolves of system.xml.schemas to be from the domain assemblies.
    /// </summary>
    internal class XmlResourceResolver : XmlUrlResolver
    {
        #region Private Fields
        /// <summary>
        /// The assembly whose embedded resources supply every res entity. Its name is also the
        /// prefix of each resource name.
        /// </summary>
        private string _assemblyName;
        #endregion Private Fields

        #region Public Methods
        /// <summary>
        /// Initializes a new instance of XmlResourceResolver class.
        /// </summary>
        /// <param name="assemblyName">Name of the assembly.</param>
        public XmlResourceResolver(string assemblyName) : base()
        {
            _assemblyName = assemblyName;
        }

        /// <summary>
        /// Resolves the absolute URI.
        /// </summary>
        /// <param name="baseUri">The base URI used to resolve the relative URI.</param>
        /// <param name="relativeUri">The URI to resolve. The URI can be absolute or relative.
        /// If absolute, this value effectively replaces the value of the baseUri parameter.
        /// If relative, the combining of the relativeUri with the baseUri results in an
        /// absolute URI.</param>
        /// <returns>
        /// A System.Uri representing the absolute URI, or null if the
        /// relative URI cannot be resolved.
        /// </returns>
        /// <remarks>Ideally, the resource scheme could create URI's which would always be
        /// handled by the registered prefix/scheme. And thus it would never pass relative
        /// URI's to the base class for resolution.
        /// However, by design, we must respect the pathing (e.g. '..\..\foo.xsd').
        /// Neither the registration of the "scheme" or creation of a resource URI will
        /// fix the directory structure, and the baseUri may have a fully qualified path,
        /// which is not what the schema loader (or us) expect.</remarks>
        public override Uri ResolveUri(Uri baseUri, string relativeUri)
        {
            var uriString = "res://" + _assemblyName + "?" + relativeUri.Replace("\\", ".");
            // uriString is already absolute, so the base class returns it without combining it
            // with baseUri.
            return base.ResolveUri(baseUri, uriString);
        }

        /// <summary>
        /// Maps a URI to an object containing the actual resource.
        /// </summary>
        /// <param name="absoluteUri">The URI returned from <see cref="ResolveUri"/>.</param>
        /// <param name="role">The current version does not use this parameter when resolving URIs.
        /// This is provided for future extensibility purposes.
        /// For example, this can be mapped to the xlink:role and used as an implementation dependent argument.</param>
        /// <param name="ofObjectToReturn">The type of object to return. The current version only returns System.IO.Stream objects.</param>
        /// <returns>A stream object or null if a type other than stream is specified.</returns>
        /// <exception cref="UriFormatException">UnsupportedSchemeHandler</exception>
        public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn)
        {
            System.IO.Stream stream = null;

            // If this is one of our resource URIs
            switch (absoluteUri.Scheme)
            {
                // Only res URIs are served from the assembly. Any other scheme falls through to
                // the standard XmlUrlResolver.
                case "res":
                    Assembly scenarioMapAssembly = null;
                    // Declared before the try so the error message can show the name built so far.
                    // It stays empty if loading the assembly throws.
                    string resourceName = "";
                    try
                    {
                        // Get access to the XML document's Assembly object.
                        scenarioMapAssembly = AppDomain.CurrentDomain.Load(_assemblyName);

                        // The name of the resoure is the assembly name followed by a dot followed by
                        // the query string
                        // e.g: http://tempuri.org/PInfo.xsd becomes "Nirvana.Core.http://tempuri.org/PInfo.xsd"
                        resourceName = _assemblyName + "." + absoluteUri.Query.Substring(absoluteUri.Query.IndexOf('?') + 1);
                        // A name with no matching resource gives a null stream, which is returned
                        // as it is. Only thrown exceptions, such as a failed assembly load, become
                        // the FrameworkException below.
                        stream = scenarioMapAssembly.GetManifestResourceStream(resourceName);
                    }
                    catch (Exception e)
                    {
                        // If loading fails (file not found) throw a user friendly exception by passing the resource name
                        throw new FrameworkException(GlobalizationManager.Format(Properties.Settings.Default.ScenarioMapResourceNotFound, resourceName, _assemblyName), e);
                    }
                    // For res URIs ofObjectToReturn is not checked, so the result is a Stream or
                    // null whatever type was asked for.
                    return (object)stream;
            }

            // Otherwise, this isn't ours to process
            stream = (System.IO.Stream)base.GetEntity(absoluteUri, role, ofObjectToReturn);
            return (object)stream;
        }
        #endregion Public Methods
    }
}
