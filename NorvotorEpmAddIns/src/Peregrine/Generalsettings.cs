/*
 * Builds a fixed in-memory table of name/value parameters and exposes three of them as typed,
 * read-only properties. Load must run first: it fills _dv from SelectAllGeneralParameters, then
 * looks up each key through AssignSettings and converts the result. Until Load runs, the
 * properties keep their defaults of 0 and null.
 */
using System;
using System.Data;
using System.Linq;
using Norvotor.Epm.Entities.Peregrine;


namespace Norvotor.Epm.AddIns.Peregrine
{
    internal class Generalsettings
    {
        private double _top;
        private double _scworkrecalcfactor;
        private string _showontimesheet;

        /// <summary>
        /// Filled by Load and read by AssignSettings, so AssignSettings must not run before Load.
        /// </summary>
        private GeneralParametersDataTable _dv;


        public double Top
        {
            get { return _top; }
        }


        public string ShowOnTimeSheet
        {
            get { return _showontimesheet; }
        }


        public double Scworkrecalcfactor
        {
            get { return _scworkrecalcfactor; }
        }


        public void Load()
        {
            _dv = this.SelectAllGeneralParameters();

            _top = Convert.ToDouble(AssignSettings("TOP"));
            _scworkrecalcfactor = Convert.ToDouble(AssignSettings("SCWORKRECALCFACTOR"));
            // The key is upper case but still matches the row named "ShowOnTimeSheet", because
            // AssignSettings compares names ignoring case.
            _showontimesheet = (string)AssignSettings("SHOWONTIMESHEET");
        }

        /// <summary> 获取key、value </summary>
        /// <returns> </returns>
        private GeneralParametersDataTable SelectAllGeneralParameters()
        {
            var addResult = new GeneralParametersDataTable();
            addResult.AddGeneralParametersRow("EXPORTGRACEPERIOD", "30");
            addResult.AddGeneralParametersRow("PEREGRINEEXPORTNULL", "1");
            addResult.AddGeneralParametersRow("SCWORKRECALCFACTOR", "444");
            addResult.AddGeneralParametersRow("ShowOnTimeSheet", "Yes");
            addResult.AddGeneralParametersRow("TOP", "2000");
            return addResult;
        }

        ///<summary> 分配设置 </summary>
        ///<param name="param"></param>
        ///<returns></returns>
        private object AssignSettings(string param)
        {
            // The query is deferred, so Count and First below each walk the table again.
            EnumerableRowCollection<string> query = _dv.Where(p => p.ParameterName.Equals(param, StringComparison.OrdinalIgnoreCase)).Select(p => p.Value);
            var value2 = query.Count();
            // With duplicate names the first matching row wins; with no match, Missing.Value from
            // PeregrineController.Mv is returned instead of a value.
            return value2 > 0 ? query.First() : PeregrineController.Mv;
        }
    }
}
