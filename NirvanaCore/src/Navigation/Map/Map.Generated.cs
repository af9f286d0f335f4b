using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

// The scenario map (XML of namespace http://nirvana/3.0/navigation/ScenarioMap), in the form xsd.exe generates.
namespace Nirvana.Core.Navigation.Map
{
	/// <remarks/>
	[GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[SerializableAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://nirvana/3.0/navigation/ScenarioMap")]
	[XmlRootAttribute(Namespace="http://nirvana/3.0/navigation/ScenarioMap", IsNullable=false)]
	public partial class Map
	{
		[XmlAttributeAttribute("name")]
		public string name { get; set; }

		[XmlElementAttribute("Scenario")]
		public Scenario[] Scenario { get; set; }

		[XmlArrayItemAttribute("ActionGroup", IsNullable=false)]
		public ActionGroup[] ActionGroups { get; set; }

		[XmlArrayItemAttribute("ControlGroup", IsNullable=false)]
		public ControlGroup[] ControlGroups { get; set; }
	}

	/// <remarks/>
	[GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[SerializableAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://nirvana/3.0/navigation/ScenarioMap")]
	public partial class Scenario
	{
		[XmlAttributeAttribute("name")]
		public string name { get; set; }

		[XmlAttributeAttribute("controller")]
		public string controller { get; set; }

		[XmlAttributeAttribute("entry")]
		public string entry { get; set; }

		[XmlAttributeAttribute("base")]
		public string @base { get; set; }

		[XmlAttributeAttribute(), DefaultValueAttribute(false)]
		public bool generate { get; set; }

		[XmlElementAttribute("Actions")]
		public Actions Actions { get; set; }

		[XmlElementAttribute("Step")]
		public Step[] Step { get; set; }
	}

	/// <remarks/>
	[GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[SerializableAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://nirvana/3.0/navigation/ScenarioMap")]
	public partial class Step
	{
		[XmlAttributeAttribute("name")]
		public string name { get; set; }

		[XmlAttributeAttribute("target")]
		public string target { get; set; }

		[XmlElementAttribute("Actions")]
		public Actions Actions { get; set; }

		[XmlElementAttribute("Controls")]
		public Controls Controls { get; set; }
	}

	/// <remarks/>
	[GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[SerializableAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://nirvana/3.0/navigation/ScenarioMap")]
	public partial class Actions
	{
		[XmlElementAttribute("Action")]
		public Action[] Action { get; set; }

		[XmlElementAttribute("ActionGroup")]
		public ActionGroup[] ActionGroup { get; set; }
	}

	/// <remarks/>
	[GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[SerializableAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://nirvana/3.0/navigation/ScenarioMap")]
	public partial class Action
	{
		[XmlAttributeAttribute("name")]
		public string name { get; set; }

		[XmlAttributeAttribute("step")]
		public string step { get; set; }

		[XmlAttributeAttribute("feature")]
		public string feature { get; set; }

		[XmlAttributeAttribute()]
		public verb verb { get; set; }

		[XmlIgnoreAttribute()]
		public bool verbSpecified { get; set; }
	}

	/// <remarks/>
	[GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[SerializableAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://nirvana/3.0/navigation/ScenarioMap")]
	public partial class ActionGroup
	{
		[XmlAttributeAttribute("name")]
		public string name { get; set; }

		[XmlElementAttribute("Action")]
		public Action[] Action { get; set; }
	}

	/// <remarks/>
	[GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[SerializableAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://nirvana/3.0/navigation/ScenarioMap")]
	public partial class Controls
	{
		[XmlElementAttribute("Control")]
		public Control[] Control { get; set; }

		[XmlElementAttribute("ControlGroup")]
		public ControlGroup[] ControlGroup { get; set; }
	}

	/// <remarks/>
	[GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[SerializableAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://nirvana/3.0/navigation/ScenarioMap")]
	public partial class Control
	{
		[XmlAttributeAttribute("name")]
		public string name { get; set; }

		[XmlAttributeAttribute("action")]
		public string action { get; set; }

		[XmlAttributeAttribute("resourceKey")]
		public string resourceKey { get; set; }
	}

	/// <remarks/>
	[GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[SerializableAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://nirvana/3.0/navigation/ScenarioMap")]
	public partial class ControlGroup
	{
		[XmlAttributeAttribute("name")]
		public string name { get; set; }

		[XmlElementAttribute("Control")]
		public Control[] Control { get; set; }
	}
}
