/*
 * Shows package details as label/value rows: the name and label set by the page, this assembly's
 * version, and two versions that DiagnosticsManager looks up from the label and the name. The
 * looked-up values are cached in a serializable state object, and SaveControlState and
 * LoadControlState hand over that object whole. In design mode only the name and label rows are
 * built, so no lookup runs.
 */
using System;
using Nirvana.Web.Resources;

using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Nirvana.Core.Diagnostics;

using System.Reflection;

namespace Nirvana.Web.UI.WebControls.Diagnostics
{
    /// <summary>
    /// 用于显示当前系统的Package信息
    /// </summary>    
    [ToolboxData("<{0}:PackageInformationControl runat=server></{0}:PackageInformationControl>")]
    public class PackageInformationControl : CompositeControl
    {
        #region 成员变量
        /// <summary>
        /// Holds both the values set by the page and the looked-up versions. SaveControlState
        /// returns the whole object, so its fields must stay serializable.
        /// </summary>
        [Serializable]
        private class PackageInformationControlState
        {
            internal string PackageName;
            internal string PackageLabel;
            internal string ClearcaseVersion;
            internal string MsiVersion;
        }

        private PackageInformationControlState _controlState = new PackageInformationControlState();
        #endregion

        #region 属性

        /// <summary>
        /// 获取或设置Package的名称
        /// </summary>
        public string PackageName
        {
            get
            {
                return _controlState.PackageName;
            }
            set
            {
                _controlState.PackageName = value;
            }
        }

        /// <summary>
        /// 获取或设置Package的Label
        /// </summary>
        public string PackageLabel
        {
            get
            {
                return _controlState.PackageLabel;
            }
            set
            {
                _controlState.PackageLabel = value;
            }
        }

        /// <summary>
        /// Looked up from PackageLabel on first read. A null or empty result is not cached, so each
        /// read repeats the lookup until a value comes back.
        /// </summary>
        internal string ClearcaseVersion
        {
            get
            {
                if (string.IsNullOrEmpty(_controlState.ClearcaseVersion))
                {
                    _controlState.ClearcaseVersion = DiagnosticsManager.GetClearCaseVersionNumber(this.PackageLabel);
                }

                return _controlState.ClearcaseVersion;
            }
        }

        /// <summary>
        /// Same caching rule as ClearcaseVersion, but looked up by PackageName.
        /// </summary>
        internal string MsiVersion
        {
            get
            {
                if (string.IsNullOrEmpty(_controlState.MsiVersion))
                {
                    _controlState.MsiVersion = DiagnosticsManager.GetMsiVersionInformation(PackageName);
                }

                return _controlState.MsiVersion;
            }
        }

        /// <summary>
        /// Version of the assembly that contains this control. It is read fresh each time and never
        /// cached.
        /// </summary>
        internal string AssemblyVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }
        #endregion

        #region 公共方法
        protected override void CreateChildControls()
        {
            HtmlTable packageInfoTable = DiagnosticControlUtil.CreateGroupViewTable("PackageInformationTable");
            this.Controls.Add(packageInfoTable);

            DiagnosticControlUtil.CreateGroupViewHeader(packageInfoTable, DiagnosticResource.Package);

            // The name and label rows are built in design mode too, since they need no lookup.
            this.CreateInformationRow(packageInfoTable, DiagnosticResource.PackageName, this.PackageName);
            this.CreateInformationRow(packageInfoTable, DiagnosticResource.PackageLabel, this.PackageLabel);

            if (!this.DesignMode)
            {
                // The version rows call Assembly and DiagnosticsManager, so they are built only
                // outside design mode.
                this.CreateInformationRow(packageInfoTable, DiagnosticResource.AssemblyVersion, this.AssemblyVersion);

                CreateInformationRow(packageInfoTable, DiagnosticResource.ClearcaseVersion, ClearcaseVersion);
                CreateInformationRow(packageInfoTable, DiagnosticResource.MsiVersion, MsiVersion);
            }            
        }

        /// <summary>
        /// Adds one two-cell row: a styled label cell and a value cell. The method is virtual, so
        /// subclasses can change the row layout.
        /// </summary>
        protected virtual void CreateInformationRow(HtmlTable table, string labelText, string value)
        {
            HtmlTableRow infoRow = new HtmlTableRow();
            table.Rows.Add(infoRow);

            HtmlTableCell labelCell = new HtmlTableCell();
            // Only the label cell gets the "norvotor-border" CSS class.
            labelCell.Attributes["class"] = "norvotor-border";
            infoRow.Cells.Add(labelCell);

            Label label = new Label();
            label.Text = labelText;
            labelCell.Controls.Add(label);

            HtmlTableCell valueCell = new HtmlTableCell();
            infoRow.Cells.Add(valueCell);

            Label valueLabel = new Label();
            valueLabel.Text = value;
            valueCell.Controls.Add(valueLabel);
        }
        #endregion

        #region 构造方法
        protected override void LoadControlState(object savedState)
        {
            // Replaces the whole state with the saved object, including PackageName and
            // PackageLabel and any cached versions.
            _controlState = (PackageInformationControlState)savedState;
        }

        protected override object SaveControlState()
        {
            return _controlState;
        }
        #endregion
    }
}
