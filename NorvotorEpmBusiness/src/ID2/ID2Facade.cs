/*
 * Exposes the ID2 business operations as static calls: each builds one operation from the
 * context's instance URL and EPM config path, runs it inside a tracing scope and returns its
 * result. MainProcess also opens a session around the whole MainProcessOperation run, and Save
 * wraps the combined user and role write in a transaction. SaveRoles and SaveUsers open no
 * transaction of their own, so they take part only in an ambient transaction the caller may
 * already hold.
 */
using System.Transactions;
using Norvotor.Epm.Common.Configuration;
using Norvotor.Epm.Entities.ID2;
using Nirvana.Core.Common;
using Nirvana.Core.Transactions;
using Norvotor.Epm.Entities;

namespace Norvotor.Epm.Business.ID2 {
    /// <summary>
    /// facade om de bussiness opearations te kunnen uitvoeren van ID2
    /// </summary>
    public static class ID2Facade {
        public static void MainProcess(Context.Context _context, string userFileName, string roleFileName, string domainReorg, string application, string pillar) {
            using (Tracing.NewTraceInputs(_context, userFileName, roleFileName, domainReorg, application, pillar))
                using (SessionManager.CreateSession()) {

                    new MainProcessOperation(_context).Execute(userFileName, roleFileName, domainReorg, application, pillar);
                }
        }
        public static void Save(Context.Context context, UsersDataTable userData, RolesDataTable roleData) {
            using (Tracing.NewTraceInputs(context, userData, roleData)) {

                // Required joins an ambient transaction if the caller already has one, otherwise
                // starts a new one; its timeout is read from the Instance settings for this URL
                // and config path.
                using (var transaction = new TransactionScope(TransactionScopeOption.Required, new Instance(context.InstanceUrl, context.EpmConfigPath).InstanceTransactionTimeout)) {

                    new SaveOperation(context.InstanceUrl, context.EpmConfigPath).Execute(context, userData, roleData);

                    // Reached only if SaveOperation returns normally; if it throws, the scope is
                    // disposed without Complete and the transaction rolls back.
                    transaction.Complete();
                }
            }
        }
        public static void SaveRoles(Context.Context context, RolesDataTable roleDataTable) {
            using (Tracing.NewTraceInputs(context, roleDataTable)) {
                new SaveRolesOperation(context.InstanceUrl, context.EpmConfigPath).Execute(context, roleDataTable);
            }
        }
        public static void SaveUsers(Context.Context context, UsersDataTable userDataTable) {
            using (Tracing.NewTraceInputs(context, userDataTable)) {

                new SaveUsersOperation(context.InstanceUrl, context.EpmConfigPath).Execute(context, userDataTable);
            }
        }
        public static RolesDataTable GetRoles(Context.Context context) {
            // The read-only calls pass no inputs to the trace scope.
            using (Tracing.NewTraceInputs()) {
                RolesDataTable result = new GetRolesOperation(context.InstanceUrl, context.EpmConfigPath).Execute();
                return result;
            }
        }
        public static UsersDataTable GetUsers(Context.Context context) {
            using (Tracing.NewTraceInputs()) {
                UsersDataTable result = new GetUsersOperation(context.InstanceUrl, context.EpmConfigPath).Execute();
                return result;
            }
        }
        public static UsersDataTable ValidateUserData(Context.Context context, UsersDataTable userInputData) {
            using (Tracing.NewTraceInputs()) {
                UsersDataTable result = new ValidateUserDataOperation(context.InstanceUrl, context.EpmConfigPath).Execute(context, userInputData);
                return result;
            }
        }
    }
}
