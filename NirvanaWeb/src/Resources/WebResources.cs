using System.Web.UI;

// Files embedded in Nirvana.Web and served through WebResource.axd.
[assembly: WebResource("Nirvana.Web.Resources.Validation.js", "text/javascript")]
[assembly: WebResource("Nirvana.Web.Resources.ok.gif", "image/gif")]
[assembly: WebResource("Nirvana.Web.Resources.cancel.gif", "image/gif")]
[assembly: WebResource("Nirvana.Web.Resources.information.gif", "image/gif")]
[assembly: WebResource("Nirvana.Web.Resources.warning.gif", "image/gif")]
[assembly: WebResource("Nirvana.Web.Resources.error.gif", "image/gif")]
