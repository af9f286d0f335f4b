/*
 * ObjectDataSource whose select call runs GetModel with the hosting Page as the instance.
 * ObjectCreating hands the page over, and ObjectDisposing is cancelled so the page is not disposed
 * after each data operation.
 */
using System.ComponentModel.Design;
using System.Web.UI;
using System.Web.UI.Design.WebControls;
using System.Web.UI.WebControls;

namespace Nirvana.Web.UI.WebControls
{
    ///<summary>Nirvana模型数据源控件</summary>
    [ToolboxData("<{0}:ModelDataSource runat=server></{0}:ModelDataSource>")]
    public class ModelDataSource : ObjectDataSource
    {
        public ModelDataSource()
        {
            ObjectCreating += ModelDataSource_ObjectCreating;
            ObjectDisposing += ModelDataSource_ObjectDisposing;

            SelectMethod = "GetModel";
            // Points TypeName at this class by its full name.
            TypeName = "Nirvana.Web.UI.WebControls.ModelDataSource, Nirvana.Web";
        }

        private void ModelDataSource_ObjectDisposing(object sender, ObjectDataSourceDisposingEventArgs e)
        {
            e.Cancel = true;
        }

        private void ModelDataSource_ObjectCreating(object sender, ObjectDataSourceEventArgs e)
        {
            e.ObjectInstance = Page;
        }
    }
}
