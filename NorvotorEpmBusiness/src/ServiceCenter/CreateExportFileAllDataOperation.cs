/*
 * Builds the export XML dataset from every row the export query returns. Each source row becomes
 * one actualwork row that carries the object number, the object type, and the hours turned into
 * days with the configured hours-per-day figure. The support data usually comes from
 * ServiceCenterFacade.GetSupportData, which rejects a missing value or a null one.
 */
using Norvotor.Epm.Entities.MisNORVOTOR;
using Norvotor.Epm.Common.Configuration;
using Norvotor.Epm.Context;
using Norvotor.Epm.Data.ServiceCenter;
using Norvotor.Epm.Data.ServiceCenter.ServiceCenterDataTableAdapters;
using ServiceCenterData = Norvotor.Epm.Data.ServiceCenter.ServiceCenterData;


namespace Norvotor.Epm.Business.ServiceCenter
{
    public class CreateExportFileAllDataOperation : Operation
    {
        private ExportServiceCenterSupportData _supportData;
        private Norvotor.Epm.Context.Context _context;

        public CreateExportFileAllDataOperation(Norvotor.Epm.Context.Context context, ExportServiceCenterSupportData supportData)
            : base(context.InstanceUrl, context.EpmConfigPath)
        {
            _context = context;
            _supportData = supportData;
        }

        public Norvotor.Epm.Data.ServiceCenter.root Execute()
        {
            ServiceCenterData.DataForExportFileDataTable result = new DataForExportFileTableAdapter(InstanceUrl, EpmConfigPath).GetData();
            Norvotor.Epm.Data.ServiceCenter.root resultXML = new Epm.Data.ServiceCenter.root();

            foreach (ServiceCenterData.DataForExportFileRow newRow in result)
            {
                var xmlRow = resultXML.actualwork.NewactualworkRow();
                xmlRow.objectnumber = newRow.PeregrineObjectNumber;
                xmlRow.objecttype = newRow.PeregrineObjectType;
                // Hours are divided by HoursInDay. For example, 12 hours at 8 hours per day gives
                // 1.5. A HoursInDay of zero makes the decimal division throw DivideByZeroException
                // on the first row.
                xmlRow.actualwork = newRow.Hours / _supportData.HoursInDay; 
                resultXML.actualwork.AddactualworkRow(xmlRow);
            }
            // When the query returns no rows, an empty root is returned.
            return resultXML;
        }
    }
}
