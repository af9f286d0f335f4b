#pragma warning disable 1591

namespace Norvotor.Epm.ServiceAgents.ID2
{
    using System.CodeDom.Compiler;
    
    
    /// <summary>
    /// ID2ServiceAgent.
    /// </summary>
    [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
    [System.Diagnostics.DebuggerNonUserCode()]
    public class ID2ServiceAgent : IID2ServiceAgent
    {
        [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        public static void MainProcess(Norvotor.Epm.Context.Context _context, string userFileName, string roleFileName, string domainReorg, string application, string pillar)
        {

            using (Nirvana.Core.Common.Tracing.NewTraceInputs(new object[0]))
            {
                try
                {
                    Norvotor.Epm.Business.ID2.ID2Facade.MainProcess(_context, userFileName, roleFileName, domainReorg, application, pillar);
                }
                catch (System.Security.SecurityException ex)
                {
                    throw new Nirvana.Core.Security.AuthorizationException(ex.Message);
                }
                catch (Nirvana.Core.Business.BusinessException ex)
                {
                    throw ex;
                }
                catch (System.Exception ex)
                {
                    Nirvana.Core.Common.MessageContext messageContext = Nirvana.Core.Common.ExceptionHandler.ExceptionToMessageContext(ex);
                    throw new Nirvana.Core.Business.BusinessException(messageContext);
                }
            }
        }


        /// <summary>
        /// MainProcess
        /// </summary>
        /// <param name="_context">Context</param>
        /// <param name="userFileName">UserFileName</param>
        /// <param name="roleFileName">RoleFileName</param>
        /// <param name="domainReorg">DomainReorg</param>
        /// <param name="application">Application</param>
        /// <param name="pillar">Pillar</param>
        [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        void
            IID2ServiceAgent.MainProcess(Norvotor.Epm.Context.Context _context, string userFileName, string roleFileName, string domainReorg, string application, string pillar)
        {
            MainProcess(_context, userFileName, roleFileName, domainReorg, application, pillar);
        }

        [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        public static void Save(Norvotor.Epm.Context.Context context, Norvotor.Epm.Entities.ID2.UsersDataTable userData, Norvotor.Epm.Entities.ID2.RolesDataTable roleData)
        {

            using (Nirvana.Core.Common.Tracing.NewTraceInputs(new object[0]))
            {
                try
                {
                    Norvotor.Epm.Business.ID2.ID2Facade.Save(context, userData.Copy() as Norvotor.Epm.Entities.ID2.UsersDataTable, roleData.Copy() as Norvotor.Epm.Entities.ID2.RolesDataTable);
                }
                catch (System.Security.SecurityException ex)
                {
                    throw new Nirvana.Core.Security.AuthorizationException(ex.Message);
                }
                catch (Nirvana.Core.Business.BusinessException ex)
                {
                    throw ex;
                }
                catch (System.Exception ex)
                {
                    Nirvana.Core.Common.MessageContext messageContext = Nirvana.Core.Common.ExceptionHandler.ExceptionToMessageContext(ex);
                    throw new Nirvana.Core.Business.BusinessException(messageContext);
                }
            }
        }


        /// <summary>
        /// Save
        /// </summary>
        /// <param name="context">Context</param>
        /// <param name="userData">UserData</param>
        /// <param name="roleData">RoleData</param>
        [GeneratedCode("Nirvana.Guidance", "3.2.0.0")]
        void
            IID2ServiceAgent.Save(Norvotor.Epm.Context.Context context, Norvotor.Epm.Entities.ID2.UsersDataTable userData, Norvotor.Epm.Entities.ID2.RolesDataTable roleData)
        {
            Save(context, userData, roleData);
        }
    }
}

#pragma warning restore 1591
