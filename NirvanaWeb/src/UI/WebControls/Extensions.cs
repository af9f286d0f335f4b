/*
 * Extension helpers for the web layer. One group fills list controls from a named code type, and
 * every overload ends in the seven-argument DataBind. That method reads code values from
 * CodeManager, adds them in Rank order, can put an empty item first and can select the default
 * entry. The RadioButtonList and DropDownList overloads enter the generic path with the System.Web
 * list types as type arguments. The rest build theme paths from the current request and the page
 * theme, or walk a page's control tree to call Unbind on two-way bindable controls.
 */
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Nirvana.Common;
using Nirvana.Core.Codes;
using Nirvana.Core.Common;
using Nirvana.Core.View;
using Nirvana.Web.Properties;

namespace Nirvana.Web.UI.WebControls
{
    public static class Extensions
    {
        /// <summary>
        /// Starts the recursive walk at the page's own Controls collection.
        /// </summary>
        public static void Unbind(this PageBase pageBase)
        {
            UnbindControls(pageBase.Controls);
        }

        private static void UnbindControls(ControlCollection controlCollection)
        {
            // Depth-first: a control's children are unbound before the control itself, so a
            // container's Unbind runs after its descendants are done.
            foreach (Control control in controlCollection)
            {
                UnbindControls(control.Controls);

                var twoWay = control as ITwoWayBindableControl;
                // Controls that do not implement ITwoWayBindableControl are only descended into.
                if (twoWay != null) twoWay.Unbind();
            }
        }

        /// <summary>按一个指定的代码类型数据绑定ListControl控件</summary>
        /// <param name="listControl">ListControl控件</param>
        /// <param name="codeTypeName">代码类型的名称</param>
        /// <typeparam name="TDataControl">代码列表进行操作的控件类型</typeparam>
        /// <typeparam name="TReadonlyControl">ReadOnly模式下的列表控件类型</typeparam>
        public static void DataBind<TDataControl, TReadonlyControl>
            (this SecurableListControlBase<TDataControl, TReadonlyControl> listControl,
             string codeTypeName)
            where TDataControl : ListControl, new()
            where TReadonlyControl : ListControl, new()
        {
            // Defaults: no empty item, active codes only and no default selection.
            DataBind(listControl, codeTypeName, false, true, false);
        }

        /// <summary>按一个指定的代码类型数据绑定ListControl控件，并且根据addEmptyItem决定是否添加一个空值选项</summary>
        /// <param name="listControl">ListControl控件</param>
        /// <param name="codeTypeName">代码类型的名称</param>
        /// <param name="addEmptyItem">是否添加一个空值选项</param>
        /// <typeparam name="TDataControl">代码列表进行操作的控件类型</typeparam>
        /// <typeparam name="TReadonlyControl">ReadOnly模式下的列表控件类型</typeparam>
        public static void DataBind<TDataControl, TReadonlyControl>
            (this SecurableListControlBase<TDataControl, TReadonlyControl> listControl,
             string codeTypeName, bool addEmptyItem)
            where TDataControl : ListControl, new()
            where TReadonlyControl : ListControl, new()
        {
            // Active codes only and no default selection.
            DataBind(listControl, codeTypeName, addEmptyItem, true, false);
        }

        /// <summary>按一个指定的代码类型数据绑定ListControl控件，并且根据addEmptyItem决定是否添加一个空值选项，
        /// 同时根据activeOnly的值决定绑定的是所有代码项还是只是处于激活状态的代码项</summary>
        /// <param name="listControl">ListControl控件</param>
        /// <param name="codeTypeName">代码类型的名称</param>
        /// <param name="addEmptyItem">是否添加一个空值选项</param>
        /// <param name="activeOnly">是否只绑定代码表中处于激活(Active)状态的代码项</param>
        /// <typeparam name="TDataControl">代码列表进行操作的控件类型</typeparam>
        /// <typeparam name="TReadonlyControl">ReadOnly模式下的列表控件类型</typeparam>
        public static void DataBind<TDataControl, TReadonlyControl>
            (this SecurableListControlBase<TDataControl, TReadonlyControl> listControl,
             string codeTypeName, bool addEmptyItem, bool activeOnly)
            where TDataControl : ListControl, new()
            where TReadonlyControl : ListControl, new()
        {
            // No default selection.
            DataBind(listControl, codeTypeName, addEmptyItem, activeOnly, false);
        }

        /// <summary>按一个指定的代码类型数据绑定ListControl控件，并且根据addEmptyItem决定是否添加一个空值选项，
        /// 同时根据activeOnly的值决定绑定的是所有代码项还是只是处于激活状态的代码项，
        /// 最后根据selectDefault的值决定是否选择缺省值代码项</summary>
        /// <param name="listControl">ListControl控件</param>
        /// <param name="codeTypeName">代码类型的名称</param>
        /// <param name="addEmptyItem">是否添加一个空值选项</param>
        /// <param name="activeOnly">是否只绑定代码表中处于激活(Active)状态的代码项</param>
        /// <param name="selectDefault">是否默认选择缺省值的代码项</param>
        /// <typeparam name="TDataControl">代码列表进行操作的控件类型</typeparam>
        /// <typeparam name="TReadonlyControl">ReadOnly模式下的列表控件类型</typeparam>
        public static void DataBind<TDataControl, TReadonlyControl>
            (this SecurableListControlBase<TDataControl, TReadonlyControl> listControl,
             string codeTypeName, bool addEmptyItem, bool activeOnly, bool selectDefault)
            where TDataControl : ListControl, new()
            where TReadonlyControl : ListControl, new()
        {
            // If the empty item is added, both its text and its value are empty strings.
            DataBind(listControl, codeTypeName, addEmptyItem, string.Empty, string.Empty, activeOnly, selectDefault);
        }

        /// <summary>按一个指定的代码类型数据绑定ListControl控件，并且根据addEmptyItem决定是否添加一个空值选项，
        /// 同时根据activeOnly的值决定绑定的是所有代码项还是只是处于激活状态的代码项，
        /// 并且根据empyItemText和empyItemValue的值设定默认项的Text属性和Value属性，
        /// 最后根据selectDefault的值决定是否选择缺省值代码项</summary>
        /// <param name="listControl">ListControl控件</param>
        /// <param name="codeTypeName">代码类型的名称</param>
        /// <param name="addEmptyItem">是否添加一个空值选项</param>
        /// <param name="emptyItemText">默认项的Text属性值</param>
        /// <param name="emptyItemValue">默认项的Value属性值</param>
        /// <param name="activeOnly">是否只绑定代码表中处于激活(Active)状态的代码项</param>
        /// <param name="selectDefault">是否默认选择缺省值的代码项</param>
        /// <typeparam name="TDataControl">代码列表进行操作的控件类型</typeparam>
        /// <typeparam name="TReadonlyControl">ReadOnly模式下的列表控件类型</typeparam>
        public static void DataBind<TDataControl, TReadonlyControl>
            (this SecurableListControlBase<TDataControl, TReadonlyControl> listControl,
             string codeTypeName, bool addEmptyItem, string emptyItemText, string emptyItemValue,
             bool activeOnly, bool selectDefault)
            where TDataControl : ListControl, new()
            where TReadonlyControl : ListControl, new()
        {
            // The tracing scope covers the whole bind. activeOnly and the empty-item text and
            // value are not passed to it.
            using (Tracing.NewTraceInputs(listControl, codeTypeName, addEmptyItem, selectDefault))
            {
                // activeOnly goes straight to CodeManager, which decides which code values come
                // back.
                var codeValues = CodeManager.GetCodeValues(codeTypeName, activeOnly);
                // This query is deferred: it sorts only when enumerated, and the default-selection
                // loop below enumerates it a second time.
                var codeValuesOrderByRank = from cv in codeValues orderby cv.Rank select cv;
                foreach (ICodeValue codeValue in codeValuesOrderByRank)
                {
                    // Items are appended to whatever the control already holds, and nothing is
                    // cleared first. Text comes from DisplayValue and value from Value; for
                    // example, codes ranked 3, 1, 2 are added in order 1, 2, 3.
                    listControl.Items.Add(new ListItem(codeValue.DisplayValue.ToString(), codeValue.Value));
                }

                if (addEmptyItem)
                {
                    // Inserted after the loop at index 0, so the empty item comes before every
                    // other item in the list.
                    listControl.Items.Insert(0, new ListItem(emptyItemText, emptyItemValue));
                }

                if (selectDefault)
                {
                    // Enumerating again sorts codeValues again. The first IsDefault item in rank
                    // order is selected, and if none is default the current selection is left as
                    // it is.
                    foreach (ICodeValue codeValue in codeValuesOrderByRank)
                    {
                        if (codeValue.IsDefault)
                        {
                            listControl.SelectedValue = codeValue.Value;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>获得当前控件的主题目录(绝对路径)</summary>
        /// <param name="control">控件</param>
        /// <returns>当前主题目录</returns>
        public static string GetThemeDirectory(this Control control)
        {
            // ApplicationPath is "/" for a root application and has no trailing slash otherwise,
            // so a slash is added only in the second case.
            var applicationPath = HttpContext.Current.Request.ApplicationPath;
            if (applicationPath != "/")
            {
                applicationPath += "/";
            }

            // Example: application "/shop" with page theme "Blue" gives "/shop/App_Themes/Blue",
            // and at the root it gives "/App_Themes/Blue". A current HTTP request and a Page on
            // the control are both required.
            return applicationPath + "App_Themes/" + control.Page.Theme;
        }

        /// <summary>获得主题的资源目录</summary>
        /// <param name="control">控件</param>
        /// <returns>主题的资源目录</returns>
        public static string GetThemeImageDirectory(this Control control)
        {
            // Appends the configured ThemeImageDirectory setting to the theme directory and always
            // ends the result with "/".
            return Utilities.PathCombine(GetThemeDirectory(control), Settings.Default.ThemeImageDirectory) + "/";
        }

        ///<summary>按一个指定的代码类型数据绑定RadioButtonList控件</summary>
        ///<param name="listControl">RadioButtonList控件</param>
        ///<param name="codeTypeName">代码类型的名称</param>
        public static void DataBind(this RadioButtonList listControl, string codeTypeName)
        {
            // For this call to compile, the parameter's RadioButtonList type must derive from
            // SecurableListControlBase over the System.Web RadioButtonList. The defaults match the
            // generic two-argument overload.
            DataBind<System.Web.UI.WebControls.RadioButtonList, System.Web.UI.WebControls.RadioButtonList>(listControl, codeTypeName, false, true, false);
        }

        ///<summary>按一个指定的代码类型数据绑定RadioButtonList控件，并且根据addEmptyItem决定是否添加一个空值选项</summary>
        ///<param name="listControl">RadioButtonList控件</param>
        ///<param name="codeTypeName">代码类型的名称</param>
        ///<param name="addEmptyItem">是否添加一个空值选项</param>
        public static void DataBind(this RadioButtonList listControl, string codeTypeName, bool addEmptyItem)
        {
            // Active codes only and no default selection.
            DataBind<System.Web.UI.WebControls.RadioButtonList, System.Web.UI.WebControls.RadioButtonList>(listControl, codeTypeName, addEmptyItem, true, false);
        }

        ///<summary>按一个指定的代码类型数据绑定RadioButtonList控件，并且根据addEmptyItem决定是否添加一个空值选项，
        /// 同时根据activeOnly的值决定绑定的是所有代码项还是只是处于激活状态的代码项</summary>
        ///<param name="listControl">RadioButtonList控件</param>
        ///<param name="codeTypeName">代码类型的名称</param>
        ///<param name="addEmptyItem">是否添加一个空值选项</param>
        ///<param name="activeOnly">是否只绑定代码表中处于激活(Active)状态的代码项</param>
        public static void DataBind(this RadioButtonList listControl, string codeTypeName, bool addEmptyItem,
                                    bool activeOnly)
        {
            // Never selects a default; the generic overload with selectDefault is needed for that.
            DataBind<System.Web.UI.WebControls.RadioButtonList, System.Web.UI.WebControls.RadioButtonList>(listControl, codeTypeName, addEmptyItem, activeOnly, false);
        }

        ///<summary>按一个指定的代码类型数据绑定DropDownList控件</summary>
        /// <param name="listControl">DropDownList控件</param>
        ///<param name="codeTypeName">代码类型的名称</param>
        public static void DataBind(this DropDownList listControl, string codeTypeName)
        {
            // Unlike the RadioButtonList overloads, each DropDownList overload also sets the
            // control's AddEmptyItem property to the flag it binds with.
            listControl.AddEmptyItem = false;
            DataBind<System.Web.UI.WebControls.DropDownList, System.Web.UI.WebControls.DropDownList>(listControl, codeTypeName, false, true, false);
        }

        ///<summary>按一个指定的代码类型数据绑定DropDownList控件，并且根据addEmptyItem决定是否添加一个空值选项</summary>
        /// <param name="listControl">DropDownList控件</param>
        ///<param name="codeTypeName">代码类型的名称</param>
        ///<param name="addEmptyItem">是否添加一个空值选项</param>
        public static void DataBind(this DropDownList listControl, string codeTypeName, bool addEmptyItem)
        {
            // The same flag goes to both the property and the bind call.
            listControl.AddEmptyItem = addEmptyItem;
            DataBind<System.Web.UI.WebControls.DropDownList, System.Web.UI.WebControls.DropDownList>(listControl, codeTypeName, addEmptyItem, true, false);
        }

        ///<summary>按一个指定的代码类型数据绑定DropDownList控件，并且根据addEmptyItem决定是否添加一个空值选项，
        /// 同时根据activeOnly的值决定绑定的是所有代码项还是只是处于激活状态的代码项</summary>
        /// <param name="listControl">DropDownList控件</param>
        ///<param name="codeTypeName">代码类型的名称</param>
        ///<param name="addEmptyItem">是否添加一个空值选项</param>
        ///<param name="activeOnly">是否只绑定代码表中处于激活(Active)状态的代码项</param>
        public static void DataBind(this DropDownList listControl, string codeTypeName, bool addEmptyItem,
                                    bool activeOnly)
        {
            // Default selection stays off, and activeOnly is forwarded unchanged.
            listControl.AddEmptyItem = addEmptyItem;
            DataBind<System.Web.UI.WebControls.DropDownList, System.Web.UI.WebControls.DropDownList>(listControl, codeTypeName, addEmptyItem, activeOnly, false);
        }
    }
}
