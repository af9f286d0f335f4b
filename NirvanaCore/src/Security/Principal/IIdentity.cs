using System;
using System.Collections.ObjectModel;
using System.Security.Principal;

namespace Nirvana.Core.Security.Principal
{
    /// <summary>
    /// The identity object for passing on identity info on a user.
    /// </summary>
    public interface IIdentity: System.Security.Principal.IIdentity
    {
        /// <summary>
        /// The  user code of the user, all upper case
        /// </summary>
        string UserCode{ get; }

        /// <summary>
        /// Last name of user
        /// </summary>
        string LastName { get; }
        
        /// <summary>
        /// First name of user
        /// </summary>
		string FirstName { get; }

        /// <summary>
        /// The common name. Usually the user code
        /// </summary>
		string CommonName { get; }
		
        /// <summary>
        /// Full name of user
        /// </summary>
		string FullName { get; }

        /// <summary>
        /// Employer number
        /// </summary>
		string EmployerNumber { get; }

        /// <summary>
        /// Employee number
        /// </summary>
		string EmployeeNumber { get; }

        /// <summary>
        /// User status
        /// </summary>
		string Status { get; }

        /// <summary>
        /// User center nr
        /// </summary>
		string CenterNumber { get; }
        
        /// <summary>
        /// HRsys center nr
        /// </summary>
		string CenterNumberHR { get; }
        
        /// <summary>
        /// Secsys center nr
        /// </summary>
		string CenterNumberSec { get; }
        
        /// <summary>
        /// Users language code
        /// </summary>
		string LanguageCode { get; }
        
        /// <summary>
        /// User type code
        /// </summary>
		string TypeCode { get; }
        
        /// <summary>
        /// Users phone number
        /// </summary>
		string PhoneNumber { get; }
        
        /// <summary>
        /// Users email
        /// </summary>
		string Email { get; }
        
        /// <summary>
        /// Company code
        /// </summary>
		string CompanyCode { get; }
        
        /// <summary>
        /// Spare code
        /// </summary>
		string Spare { get; }
        
        /// <summary>
        /// The roles for the user
        /// </summary>
        ReadOnlyCollection<IRole> AvailableRoles { get; }

    }
}
