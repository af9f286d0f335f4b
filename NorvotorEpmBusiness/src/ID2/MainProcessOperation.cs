using Norvotor.Epm.Common.Configuration;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Common.Enumerables.Logging;
using Norvotor.Epm.Entities.ID2;
using Nirvana.Core.Common;
using Nirvana.Core.Transactions;
using Norvotor.Epm.Context;
using System.Transactions;
using Norvotor.Epm.Entities;

namespace Norvotor.Epm.Business.ID2 {
	internal class MainProcessOperation : Operation {

		private readonly Context.Context _context;

		public MainProcessOperation(Context.Context context) : base(context.InstanceUrl, context.EpmConfigPath) {
			_context = context;
		}

		/// <summary>
		/// The order of the steps matters. Role validation checks each role's user against the
		/// already validated users, and step 5 receives the roles only after validation.
		/// Application and pillar are handed to the role reader, which filters the role file on
		/// them.
		/// </summary>
		public void Execute(string userFileName, string roleFileName, string domainReorg, string application, string pillar) {
			//Stap 1: Haal de mapping van ID2 users naar EPM profiles op
			Entities.ID2.ID2DataSet epmprofiles = new CreateEPMProfilesOperation(_context.InstanceUrl, _context.EpmConfigPath).Execute();

			//Stap 2: Lees de inputbestanden (user en Role) in naar een Datatable
			UsersDataTable users = new ReadUsersFlatFileOperation(_context.InstanceUrl, _context.EpmConfigPath).Execute(_context, EID2FlatFile.USER, userFileName, domainReorg);
			RolesDataTable roles = new ReadRolesFlatFileOperation(_context, application, pillar).Execute(EID2FlatFile.ROLE, roleFileName);

			//Stap 3: Breng users in de juiste vorm
			users = new ValidateUserDataOperation(_context.InstanceUrl, _context.EpmConfigPath).Execute(_context, users);

			//Stap 4: Breng roles in juiste vorm
			roles = new ValidateRoleDataOperation(_context.InstanceUrl, _context.EpmConfigPath).Execute(_context, roles, users, epmprofiles.MAPID2ProfilesToEPMProfiles);

			//Stap 5 Remove users zonder roles
			users = new RemoveUnusedUserIdsOperation(_context).Execute(users, roles);

			//Stap 6: Sla gevalideerde data op
			new SaveOperation(InstanceUrl, EpmConfigPath).Execute(_context, users, roles);
		}
	}
}
