// Stand-in for a Project Server PSI web-reference DataSet (Norvotor.Epm.Services.WebServiceResource, the Resource service
// proxy): the add-in's form designers place an empty UserDelegationDataSet on their surface and use nothing else of it.
namespace Norvotor.Epm.Services.WebServiceResource
{
    public class UserDelegationDataSet : System.Data.DataSet
    {
        public UserDelegationDataSet() { DataSetName = "UserDelegationDataSet"; }
    }
}
