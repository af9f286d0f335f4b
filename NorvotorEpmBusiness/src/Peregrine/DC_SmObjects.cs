// Data contract of the Service Center (SM) objects export file, in the style of xsd.exe-generated classes:
// <root><peregrineobject>...</peregrineobject>...</root>, one element per object, its execution users nested.
namespace DC_SmObjects
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.1")]
    [XmlType(AnonymousType = true)]
    public partial class rootPeregrineobject
    {
        public string exportnumber;
        public string peregrineobjecttype;
        public string peregrineobjectnumber;
        public string description;
        public string status;
        public string requestdate;
        public string coordinationteam;
        public string coordinationworkentity;
        public string coordinationworkentitydescription;
        public string coordinatorname;
        public string relationtype;
        public string priority;
        public string strategicfileid;
        public string tacticalfileid;
        public string activitycode;
        public string domain;
        public string system;
        public string subsystem;
        public decimal estimatedworkload;
        public decimal approvedworkload;
        public decimal actualworkload;
        public string steeringcommitteedescription;
        public string decidedon;
        public string executionteam;
        public string executionworkentity;
        public string executionworkentitydescription;
        [XmlArrayItem("executionuser", IsNullable = false)]
        public ArrayOfExecutionuserExecutionuser[] executionusers;
        public string implementationdate;
        public string parentnumber;
        public string timestamplastupdate;
        public string timestampclose;
        public string releaseidsubscription;
        public string uoc;
        public string requiredbydate;
        public int? completioncode;
    }

    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.1")]
    [XmlType(AnonymousType = true)]
    public partial class ArrayOfExecutionuserExecutionuser
    {
        public string executionusername;
        public string executionuserid;
        public string executionpersonnelnumber;
    }
}
