namespace Nirvana.Core.Security.Map {
	using System.Xml.Serialization;

	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace=@"http://nirvana/3.0/security/FeatureRoleMap")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace=@"http://nirvana/3.0/security/FeatureRoleMap", IsNullable=false)]
	public class Feature {
		
		private Role[] roleField;
		
		private string nameField;
		
		private bool defaultVisibleField;
		private bool defaultVisibleFieldSpecified;
		
		private string defaultActionField;
		
		private bool defaultMandatoryField;
		private bool defaultMandatoryFieldSpecified;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("Role")]
		public Role[] Role {
			get {
				return this.roleField;
			}
			set {
				this.roleField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string name {
			get {
				return this.nameField;
			}
			set {
				this.nameField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool defaultVisible {
			get {
				return this.defaultVisibleField;
			}
			set {
				this.defaultVisibleField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool defaultVisibleSpecified {
			get {
				return this.defaultVisibleFieldSpecified;
			}
			set {
				this.defaultVisibleFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string defaultAction {
			get {
				return this.defaultActionField;
			}
			set {
				this.defaultActionField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool defaultMandatory {
			get {
				return this.defaultMandatoryField;
			}
			set {
				this.defaultMandatoryField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool defaultMandatorySpecified {
			get {
				return this.defaultMandatoryFieldSpecified;
			}
			set {
				this.defaultMandatoryFieldSpecified = value;
			}
		}
		
		public Feature() {
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace=@"http://nirvana/3.0/security/FeatureRoleMap")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace=@"http://nirvana/3.0/security/FeatureRoleMap", IsNullable=false)]
	public class Role {
		
		private string nameField;
		
		private int rankField;
		private bool rankFieldSpecified;
		
		private bool visibleField;
		private bool visibleFieldSpecified;
		
		private string actionField;
		
		private bool mandatoryField;
		private bool mandatoryFieldSpecified;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string name {
			get {
				return this.nameField;
			}
			set {
				this.nameField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int rank {
			get {
				return this.rankField;
			}
			set {
				this.rankField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool rankSpecified {
			get {
				return this.rankFieldSpecified;
			}
			set {
				this.rankFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool visible {
			get {
				return this.visibleField;
			}
			set {
				this.visibleField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool visibleSpecified {
			get {
				return this.visibleFieldSpecified;
			}
			set {
				this.visibleFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string action {
			get {
				return this.actionField;
			}
			set {
				this.actionField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool mandatory {
			get {
				return this.mandatoryField;
			}
			set {
				this.mandatoryField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool mandatorySpecified {
			get {
				return this.mandatoryFieldSpecified;
			}
			set {
				this.mandatoryFieldSpecified = value;
			}
		}
		
		public Role() {
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace=@"http://nirvana/3.0/security/FeatureRoleMap")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace=@"http://nirvana/3.0/security/FeatureRoleMap", IsNullable=false)]
	public class Map {
		
		private Feature[] featureField;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("Feature")]
		public Feature[] Feature {
			get {
				return this.featureField;
			}
			set {
				this.featureField = value;
			}
		}
		
		public Map() {
		}
	}
}
