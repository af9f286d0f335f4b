// Stand-in for Mvp.Xml.XInclude.XIncludingReader: an XmlReader that replaces <xi:include href="..." parse="xml|text"/>
// elements (namespace http://www.w3.org/2001/XInclude, also the 2003 one) by the documents they name, resolved
// through the XmlResolver, with <xi:fallback> when a document cannot be loaded. XPointer is not supported.
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Mvp.Xml.XInclude
{
    /// <summary>
    /// Resolves and loads the whole document, with all its includes, into one in-memory tree the
    /// first time any member is read. Every XmlReader call after that goes to a reader over that
    /// merged tree.
    /// </summary>
    public class XIncludingReader : XmlReader
    {
        private static readonly XNamespace[] XIncludeNamespaces = { "http://www.w3.org/2001/XInclude", "http://www.w3.org/2003/XInclude" };
        private readonly string _url;
        private XmlReader _inner;

        public XIncludingReader(string url, XmlResolver resolver)
        {
            _url = url;
            XmlResolver = resolver;
        }

        public XIncludingReader(string url) : this(url, new XmlUrlResolver()) { }

        /// <summary>The resolver used for the document and every included one.</summary>
        public XmlResolver XmlResolver { get; set; }

        private XmlReader Inner
        {
            get
            {
                if (_inner == null)
                {
                    var uri = XmlResolver.ResolveUri(null, _url);
                    _inner = Load(uri, 0).CreateReader();
                }
                return _inner;
            }
        }

        private XDocument Load(Uri uri, int depth)
        {
            // Loops are caught only when nesting goes deeper than 32 documents, whereas Mvp.Xml
            // reports a circular inclusion as soon as a document includes one that is still being
            // processed.
            if (depth > 32) throw new InvalidOperationException("Circular xi:include of " + uri);
            XDocument document;
            using (var stream = (Stream)XmlResolver.GetEntity(uri, null, typeof(Stream)))
            {
                if (stream == null) throw new FileNotFoundException("Document not found", uri.ToString());
                document = XDocument.Load(stream);
            }
            Expand(document.Root, uri, depth);
            return document;
        }

        private void Expand(XElement element, Uri baseUri, int depth)
        {
            foreach (var include in element.Descendants().Where(e => XIncludeNamespaces.Contains(e.Name.Namespace) && e.Name.LocalName == "include").ToList())
            {
                var href = (string)include.Attribute("href");
                try
                {
                    var uri = XmlResolver.ResolveUri(baseUri, href);
                    if ((string)include.Attribute("parse") == "text")
                    {
                        using (var stream = (Stream)XmlResolver.GetEntity(uri, null, typeof(Stream)))
                        using (var text = new StreamReader(stream))
                        {
                            include.ReplaceWith(new XText(text.ReadToEnd()));
                        }
                    }
                    else
                    {
                        include.ReplaceWith(Load(uri, depth + 1).Root);
                    }
                }
                catch (Exception)
                {
                    var fallback = include.Elements().FirstOrDefault(e => e.Name.LocalName == "fallback");
                    if (fallback == null) throw;
                    Expand(fallback, baseUri, depth);
                    include.ReplaceWith(fallback.Nodes());
                }
            }
        }

        public override int AttributeCount { get { return Inner.AttributeCount; } }
        /// <summary>
        /// Every node reports the top document's URL here, including nodes that came from included
        /// documents.
        /// </summary>
        public override string BaseURI { get { return _url; } }
        public override int Depth { get { return Inner.Depth; } }
        public override bool EOF { get { return Inner.EOF; } }
        public override bool IsEmptyElement { get { return Inner.IsEmptyElement; } }
        public override string LocalName { get { return Inner.LocalName; } }
        public override string NamespaceURI { get { return Inner.NamespaceURI; } }
        public override XmlNameTable NameTable { get { return Inner.NameTable; } }
        public override XmlNodeType NodeType { get { return Inner.NodeType; } }
        public override string Prefix { get { return Inner.Prefix; } }
        public override ReadState ReadState { get { return Inner.ReadState; } }
        public override string Value { get { return Inner.Value; } }
        public override string GetAttribute(int i) { return Inner.GetAttribute(i); }
        public override string GetAttribute(string name) { return Inner.GetAttribute(name); }
        public override string GetAttribute(string name, string namespaceURI) { return Inner.GetAttribute(name, namespaceURI); }
        public override string LookupNamespace(string prefix) { return Inner.LookupNamespace(prefix); }
        public override bool MoveToAttribute(string name) { return Inner.MoveToAttribute(name); }
        public override bool MoveToAttribute(string name, string ns) { return Inner.MoveToAttribute(name, ns); }
        public override void MoveToAttribute(int i) { Inner.MoveToAttribute(i); }
        public override bool MoveToElement() { return Inner.MoveToElement(); }
        public override bool MoveToFirstAttribute() { return Inner.MoveToFirstAttribute(); }
        public override bool MoveToNextAttribute() { return Inner.MoveToNextAttribute(); }
        public override bool Read() { return Inner.Read(); }
        public override bool ReadAttributeValue() { return Inner.ReadAttributeValue(); }
        public override void ResolveEntity() { Inner.ResolveEntity(); }
        public override void Close() { if (_inner != null) _inner.Close(); }
    }
}
