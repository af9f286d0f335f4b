/*
 * Loads the hours-per-day setting that the export conversions divide by. It asks the general
 * facade for configuration rows that match the context's module and a fixed parameter ID. It needs
 * exactly one row with a non-null decimal value; otherwise it logs an error and throws.
 */
using System;
using Norvotor.Epm.Entities.MisNORVOTOR;
using Norvotor.Epm.Common.Configuration;
using Norvotor.Epm.Context;

namespace Norvotor.Epm.Business.ServiceCenter
{
    internal class GetSupportDataOperation : Operation
    {
        private Norvotor.Epm.Context.Context _context;

        public GetSupportDataOperation(Norvotor.Epm.Context.Context context)
            : base(context.InstanceUrl, context.EpmConfigPath)
        {
            _context = context;
        }

        public ExportServiceCenterSupportData Execute()
        {
            var existingData = Epm.Business.General.GeneralFacade.GetConfigurationByModuleIDAndParameterID(_context.InstanceUrl, _context.EpmConfigPath, _context.ModuleID, (decimal)1535);
            // Zero rows and duplicate rows are both rejected. For example, two matching rows throw
            // rather than the first one being used.
            if (existingData.Count != 1)
            {
                _context.Logger.Write(Epm.Common.Enumerables.Logging.ELoggingLevel.Error, "The parameter HoursInDay was not found!");
                throw new Exception("The parameter HoursInDay was not found!");
            }
            else
            {
                // Only null is rejected here. A zero value passes and later makes the export
                // division throw.
                if (existingData[0].IsValueDecimalNull())
                {
                    _context.Logger.Write(Epm.Common.Enumerables.Logging.ELoggingLevel.Error, "The parameter HoursInDay has a null value!");
                    throw new Exception("The parameter HoursInDay has a null value!");
                }
                else
                return new ExportServiceCenterSupportData()
                {
                    HoursInDay = existingData[0].ValueDecimal
                };
            }
        }
    }
}
