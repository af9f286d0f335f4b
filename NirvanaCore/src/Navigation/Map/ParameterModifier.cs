using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Nirvana.Core.Navigation.Map
{
	/// <remarks/>
	[GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[SerializableAttribute()]
	[XmlTypeAttribute(Namespace="http://nirvana/3.0/navigation/ScenarioMap")]
	public enum ParameterModifier
	{
		
		/// <remarks/>
		@in,
		
		/// <remarks/>
		@ref,
		
		/// <remarks/>
		@out,

    }
}
