/*
 * Produces one export XML dataset for each object type. It first reads the list of types. For each
 * type it runs the export query filtered by that type and converts each row the same way as the
 * all-data export, dividing hours by the configured hours per day. The result dictionary is keyed
 * by the type value that was used for the filter.
 */
using System.Collections.Generic;
using Norvotor.Epm.Entities.MisNORVOTOR;
using Norvotor.Epm.Common.Configuration;
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.ServiceCenter;
using Norvotor.Epm.Data.ServiceCenter.ServiceCenterDataTableAdapters;
using ServiceCenterData = Norvotor.Epm.Data.ServiceCenter.ServiceCenterData;

namespace Norvotor.Epm.Business.ServiceCenter
{
    public class CreateExportFileDataByTypesOperation : Operation
    {
        private ExportServiceCenterSupportData _supportData;
        private Norvotor.Epm.Context.Context _context;

        public CreateExportFileDataByTypesOperation(Norvotor.Epm.Context.Context context, ExportServiceCenterSupportData supportData)
            : base(context.InstanceUrl, context.EpmConfigPath)
        {
            _context = context;
            _supportData = supportData;
        }

        public Dictionary<string, Norvotor.Epm.Data.ServiceCenter.root> Execute()
        {
            Dictionary<string, Epm.Data.ServiceCenter.root> result = new Dictionary<string, Epm.Data.ServiceCenter.root>();

            // The type list uses the context's URL and path. The per-type export adapter uses the
            // base operation's settings, which the constructor takes from the same context.
            PeregrineObjectTypesTableAdapter ta2 = new PeregrineObjectTypesTableAdapter(_context.InstanceUrl, _context.EpmConfigPath);
            ServiceCenterData.PeregrineObjectTypesDataTable dt2 = ta2.GetPeregrineObjectTypes();

            foreach (ServiceCenterData.PeregrineObjectTypesRow typeName in dt2)
            {
                // A new export adapter is built and queried for each type, so N types make N+1
                // queries in all.
                ServiceCenterData.DataForExportFileDataTable result2 = new DataForExportFileTableAdapter(InstanceUrl, EpmConfigPath).GetDataByType(typeName.PeregrineObjectType);
                Norvotor.Epm.Data.ServiceCenter.root resultXML = new Epm.Data.ServiceCenter.root();

                foreach (ServiceCenterData.DataForExportFileRow newRow in result2)
                {
                    var xmlRow = resultXML.actualwork.NewactualworkRow();
                    xmlRow.objectnumber = newRow.PeregrineObjectNumber;
                    xmlRow.objecttype = newRow.PeregrineObjectType;
                    // The conversion is the same as in the all-data export: 16 hours at 8 per day
                    // gives 2, and a zero HoursInDay throws on the first row.
                    xmlRow.actualwork = newRow.Hours / _supportData.HoursInDay;
                    resultXML.actualwork.AddactualworkRow(xmlRow);
                }
                // Dictionary.Add throws ArgumentException if the type list holds the same type
                // twice. A type with no export rows still gets an entry, with an empty dataset.
                result.Add(typeName.PeregrineObjectType, resultXML);
            }
            return result;
        }

    }
}
