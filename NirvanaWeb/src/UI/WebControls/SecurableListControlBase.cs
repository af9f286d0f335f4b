/*
 * Generic base for securable list controls that holds an editable list and a read-only list,
 * routing Items, SelectedIndex, SelectedItem and SelectedValue to whichever one ReadOnly selects.
 * Data paths, empty-item options and invalid-value handling are kept in ViewState, with fields as
 * defaults. PerformDataBinding fills the items from the first data row only, by one of four
 * branches: an indexed DataList property, DataBind with CodeTypeName, a DataRowView table, or the
 * raw enumerable. It then selects the value found at the DataSelectedValue path, and
 * PerformDataUnbinding writes the selection back along that dotted path. UpdateReadOnlyControl
 * copies items and selection into the read-only list, and CreateChildControls forwards the
 * editable list's change events.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Nirvana.Web.Infrastructure;
using Nirvana.Web.Infrastructure.Extensions;
using Nirvana.Web.Resources;

namespace Nirvana.Web.UI.WebControls
{
    public abstract class SecurableListControlBase<TDataControl, TReadonlyControl> : SecurableControlBase<TDataControl, TReadonlyControl>
        where TDataControl : ListControl, new()
        where TReadonlyControl : ListControl, new()
    {
        /// <summary>
        /// Each of these fields is refreshed from ViewState by its getter when ViewState holds a
        /// value, so ViewState wins and the field only supplies the default.
        /// </summary>
        private string _dataSelectedValue = string.Empty;
        private string _dataList = string.Empty;
        private string _codeTypeName = string.Empty;

        #region New Events Added

        // [41939] DataItemWithNumberDropDown , Need to Handle OnSelectedIndexChanged Programmatically, So exposed as an event.
        public event EventHandler SelectedIndexChanged;
        public event EventHandler TextChanged;
        /// <summary>
        /// EnsureChildControls makes the child lists exist first, so this can be called early in
        /// the page cycle; only the editable list is cleared, whatever ReadOnly says.
        /// </summary>
        public virtual void ClearSelection()
        {
            EnsureChildControls();
            TDataControl dataControl = DataControl;
            dataControl.ClearSelection();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// When true, the SelectedValue setter removes the previously inserted invalid item and
        /// inserts the new value as an item if no item has it.
        /// </summary>
        [DefaultValue(false)]
        [Category("Behavior")]
        public bool AllowInvalidSelectedValue
        {
            get
            {
                if (ViewState["AllowInvalidSelectedValue"] != null)
                {
                    _allowInvalidSelectedValue = (bool)ViewState["AllowInvalidSelectedValue"];
                }
                return _allowInvalidSelectedValue;
            }
            set
            {
                _allowInvalidSelectedValue = value;
                ViewState["AllowInvalidSelectedValue"] = _allowInvalidSelectedValue;
            }
        }
        private bool _allowInvalidSelectedValue = false;

        /// <summary>
        /// When true, an inserted invalid value is shown in parentheses: value 42 is listed with
        /// the text (42).
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(false)]
        public bool MarkInvalidSelectedValue
        {
            get
            {
                if (ViewState["MarkInvalidSelectedValue"] != null)
                {
                    _markInvalidSelectedValue = (bool)ViewState["MarkInvalidSelectedValue"];
                }
                return _markInvalidSelectedValue;
            }
            set
            {
                _markInvalidSelectedValue = value;
                ViewState["MarkInvalidSelectedValue"] = _markInvalidSelectedValue;
            }
        }
        private bool _markInvalidSelectedValue = false;

        #endregion

        #region Protected Methods

        protected virtual void OnSelectedIndexChanged(EventArgs e)
        {
            // Raised with the editable list as sender, and not raised at all while ReadOnly is
            // true.
            if (SelectedIndexChanged != null && !ReadOnly)
                SelectedIndexChanged(DataControl, e);
        }

        // NB: Taking the web user control W0144 layout text box as the reference
        protected virtual void OnTextChanged(EventArgs e)
        {
            // Same rule as OnSelectedIndexChanged: suppressed in read-only mode, sender is the
            // editable list.
            if(TextChanged != null && !ReadOnly)
               TextChanged(DataControl, e);
        }
        #endregion

        #region Synchronized DataControl properties

        /// <summary>
        /// Properties in this region read and write only the editable list; the read-only list
        /// keeps its own settings.
        /// </summary>
        [Themeable(false)]
        [DefaultValue(false)]
        public virtual bool AppendDataBoundItems
        {
            get
            {
                TDataControl dataControl = DataControl;
                return dataControl.AppendDataBoundItems;
            }
            set
            {
                TDataControl dataControl = DataControl;
                dataControl.AppendDataBoundItems = value;
            }
        }

        [Themeable(false)]
        [DefaultValue(false)]
        [Category("Behavior")]
        public virtual bool AutoPostBack
        {
            get
            {
                TDataControl dataControl = DataControl;
                return dataControl.AutoPostBack;
            }
            set
            {
                TDataControl dataControl = DataControl;
                dataControl.AutoPostBack = value;
            }
        }

        [Themeable(false)]
        [DefaultValue(false)]
        [Category("Behavior")]
        public virtual bool CausesValidation
        {
            get
            {
                TDataControl dataControl = DataControl;
                return dataControl.CausesValidation;
            }
            set
            {
                TDataControl dataControl = DataControl;
                dataControl.CausesValidation = value;
            }
        }

        [Themeable(false)]
        [DefaultValue("")]
        [Category("Data")]
        public virtual string DataTextFormatString
        {
            get
            {
                TDataControl dataControl = DataControl;
                return dataControl.DataTextFormatString;
            }
            set
            {
                TDataControl dataControl = DataControl;
                dataControl.DataTextFormatString = value;
            }
        }

        [DefaultValue("")]
        [Category("Data")]
        [Themeable(false)]
        public virtual string DataValueField
        {
            get
            {
                TDataControl dataControl = DataControl;
                return dataControl.DataValueField;
            }
            set
            {
                TDataControl dataControl = DataControl;
                dataControl.DataValueField = value;
            }
        }
        #endregion
        #region Synchronized DataControl and ReadOnlyControl Properties
            /// <summary>
            /// Has no setter; callers change the returned collection, which belongs to the
            /// read-only list while ReadOnly is true, and UpdateReadOnlyControl clears and refills
            /// that list from the editable one.
            /// </summary>
            [Editor(
                "System.Web.UI.Design.WebControls.ListItemsCollectionEditor,System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a",
                typeof (System.Drawing.Design.UITypeEditor))]
            [DefaultValue(null)]
            [MergableProperty(false)]
            [Category("Default")]
            public virtual ListItemCollection Items
            {
                get
                {
                    if (ReadOnly)
                    {
                        TReadonlyControl readOnlyControl = ReadOnlyControl;
                        return readOnlyControl.Items;
                    }
                    TDataControl dataControl = DataControl;
                    return dataControl.Items;
                }
            }

            [Bindable(true)]
            [Themeable(false)]
            [Category("Behavior")]
            [DefaultValue(0)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            [Browsable(false)]
            public virtual int SelectedIndex
            {
                // Each accessor works on the list current for ReadOnly, so the two lists can hold
                // different indexes.
                get
                {
                    if (ReadOnly)
                    {
                        TReadonlyControl readOnlyControl = ReadOnlyControl;
                        return readOnlyControl.SelectedIndex;
                    }
                    TDataControl dataControl = DataControl;
                    return dataControl.SelectedIndex;
                }
                set
                {
                    if (ReadOnly)
                    {
                        TReadonlyControl readOnlyControl = ReadOnlyControl;
                        readOnlyControl.SelectedIndex = value;
                        return;
                    }
                    TDataControl dataControl = DataControl;
                    dataControl.SelectedIndex = value;
                }
            }

            [Category("Behavior")]
            [DefaultValue(null)]
            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public virtual ListItem SelectedItem
            {
                // While ReadOnly, the item comes from the read-only list, which reflects what
                // UpdateReadOnlyControl last copied.
                get
                {
                    if (ReadOnly)
                    {
                        TReadonlyControl readOnlyControl = ReadOnlyControl;
                        return readOnlyControl.SelectedItem;
                    }
                    TDataControl dataControl = DataControl;
                    return dataControl.SelectedItem;
                }
            }

            [Bindable(true, BindingDirection.TwoWay)]
            [Themeable(false)]
            [Category("Behavior")]
            [DefaultValue("")]
            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public virtual string SelectedValue
            {
                get
                {
                    if (ReadOnly)
                    {
                        TReadonlyControl readOnlyControl = ReadOnlyControl;
                        return readOnlyControl.SelectedValue;
                    }
                    TDataControl dataControl = DataControl;
                    return dataControl.SelectedValue;
                }
                set
                {
                    // The earlier invalid item is removed before the new value is checked, so at
                    // most one inserted invalid item exists at a time.
                    if (AllowInvalidSelectedValue)
                    {
                        ClearCurrentInvalidSelectedValue();
                        CheckForInvalidSelectedValue(value);
                    }
                    // Null, empty or unchanged values are not written, so an empty value never
                    // clears the selection here; the comparison uses the getter, i.e. the list
                    // current for ReadOnly.
                    if (!string.IsNullOrEmpty(value) && !value.Equals(this.SelectedValue))
                    {
                        if (ReadOnly)
                        {
                            TReadonlyControl readOnlyControl = ReadOnlyControl;
                            readOnlyControl.SelectedValue = value;
                            return;
                        }
                        TDataControl dataControl = DataControl;
                        dataControl.SelectedValue = value;
                    }
                }
            }

        /// <summary>
        /// Inserts an unknown non-empty value as its own item and records it in ViewState under
        /// CurrentInvalidSelectedValue so a later call can remove it.
        /// </summary>
        void CheckForInvalidSelectedValue(string value)
        {
            // [41627], [41939] - DataBInding should ignore invalid values and also the 
            // the fix is to add the invalid values only if the invalid selected value is not empty
            if (!string.IsNullOrEmpty(value) && (this.Items.FindByValue(value) == null))
            {
                string text = value;
                if (this.MarkInvalidSelectedValue)
                {
                    text = "(" + value + ")";
                }
                int index = 0;
                // A first item with an empty value is kept first as the placeholder: with items ""
                // and "A", value Z goes in at index 1, otherwise at index 0.
                if ((this.Items.Count > 0) && (this.Items[0].Value.Length == 0))
                {
                    index = 1;
                }
                Items.Insert(index, new ListItem(text, value));
                this.ViewState["CurrentInvalidSelectedValue"] = value;
            }
        }

        void ClearCurrentInvalidSelectedValue()
        {
            // Reading the value from ViewState lets an invalid item inserted on an earlier request
            // be removed after postback.
            string value = this.ViewState["CurrentInvalidSelectedValue"] as string;
            if (value != null)
            {
                ListItem item = this.Items.FindByValue(value);
                if (item != null)
                {
                    this.Items.Remove(item);
                }
                this.ViewState.Remove("CurrentInvalidSelectedValue");
            }
        }
        /// <summary>
        /// Plain auto-property; its value is not passed to either list.
        /// </summary>
        [DefaultValue("")]
        [Themeable(false)]
        [Category("Behavior")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string Text
        {
            get;
            set;
        }


        #endregion

        #region Protected Properties
            /// <summary>
            /// Empty means the editable list has no selected item, or, with AddEmptyItem set, that
            /// its first item is selected, matching the binding branches that insert the empty item
            /// at index 0.
            /// </summary>
            public override bool IsEmpty
            {
                get
                {
                    TDataControl dataControl = DataControl;
                    if (dataControl.SelectedItem != null)
                    {
                        if (AddEmptyItem)
                        {
                            TDataControl datacontrol = DataControl;
                            ListItem selectedItem = datacontrol.SelectedItem;
                            TDataControl dcontrol = DataControl;
                            return selectedItem == dcontrol.Items[0];
                        }
                        return false;
                    }
                    return true;
                }
            }

            /// <summary>
            /// Always the editable list's value, regardless of ReadOnly.
            /// </summary>
            protected override string ValueText
            {
                get
                {
                    TDataControl dataControl = DataControl;
                    return dataControl.SelectedValue;
                }
                set
                {
                    TDataControl dataControl = DataControl;
                    dataControl.SelectedValue = value;
                }
            }

            #endregion
        #region Protected Methods

            /// <summary>
            /// The text argument is not used; the read-only list is rebuilt from the same ListItem
            /// instances as the editable list, and the selection is copied only when the editable
            /// list has a non-empty value.
            /// </summary>
            protected override void UpdateReadOnlyControl(string text)
            {
                TReadonlyControl readOnlyControl = ReadOnlyControl;
                readOnlyControl.Items.Clear();
                TDataControl dataControl = DataControl;
                foreach (ListItem item in dataControl.Items)
                    readOnlyControl.Items.Add(item);

                TDataControl dropDownList = DataControl;
                if (!string.IsNullOrEmpty(dropDownList.SelectedValue))
                {
                    TReadonlyControl readOnlyControl1 = ReadOnlyControl;
                    TDataControl dropdownList = DataControl;
                    readOnlyControl1.SelectedValue = dropdownList.SelectedValue;
                }
            }
        #endregion

        /// <summary>
        /// Texts come from resources; the values are always Y and N.
        /// </summary>
        public void AddBooleanItems()
        {
            AddBooleanItems(Nirvana.Web.Resources.Resources.Yes, Nirvana.Web.Resources.Resources.No); // no globalization please..use resources
        }

        public void AddBooleanItems(string trueText, string falseText)
        {
            // Clears the list Items currently points at, so existing items are replaced rather
            // than extended.
            Items.Clear();
            Items.Add(new ListItem(trueText, "Y"));
            Items.Add(new ListItem(falseText, "N"));
        }


        /// <summary>
        /// Property path on the bound data row: PerformDataBinding reads the selection from it and
        /// PerformDataUnbinding writes the selected value back to it.
        /// </summary>
        [Category("Data")]
        [DefaultValue("")]
        [Themeable(false)]
        public virtual string DataSelectedValue
        {
            get
            {
                if (ViewState["DataSelectedValue"] != null)
                {
                    _dataSelectedValue = (string)ViewState["DataSelectedValue"];
                }
                return _dataSelectedValue;
            }
            set
            {
                _dataSelectedValue = value;
                ViewState["DataSelectedValue"] = _dataSelectedValue;
            }
        }

        /// <summary>
        /// Indexed property path on the first data row whose value is enumerated to build the
        /// items; when set, it takes precedence over CodeTypeName.
        /// </summary>
        [Themeable(false)]
        [DefaultValue("")]
        [Category("Data")]
        public virtual string DataList
        {
            get
            {
                if (ViewState["DataList"] != null)
                {
                    _dataList = (string)ViewState["DataList"];
                }
                return _dataList;
            }
            set
            {
                _dataList = value;
                ViewState["DataList"] = _dataList;
            }
        }

        /// <summary>
        /// Passed to DataBind when DataList is empty.
        /// </summary>
        [DefaultValue("")]
        [Themeable(false)]
        [Category("Data")]
        public virtual string CodeTypeName
        {
            get
            {
                if (ViewState["CodeTypeName"] != null)
                {
                    _codeTypeName = (string)ViewState["CodeTypeName"];
                }
                return _codeTypeName;
            }
            set
            {
                _codeTypeName = value;
                ViewState["CodeTypeName"] = _codeTypeName;
            }
        }

        /// <summary>
        /// Forwarded to DataBind in the CodeTypeName branch.
        /// </summary>
        [Category("Data")]
        [Themeable(false)]
        [DefaultValue(true)]
        public bool ActiveOnly
        {
            get
            {
                if (ViewState["ActiveOnly"] != null)
                {
                    _activeOnly = (bool)ViewState["ActiveOnly"];
                }
                return _activeOnly;
            }
            set
            {
                _activeOnly = value;
                ViewState["ActiveOnly"] = _activeOnly;
            }
        }
        /// <summary>
        /// Default true makes ActiveOnly true until a value is stored.
        /// </summary>
        bool _activeOnly = true;

        /// <summary>
        /// When true, each binding branch adds an EmptyItemText/EmptyItemValue item at index 0, and
        /// IsEmpty counts selecting the first item as empty.
        /// </summary>
        [Category("Data")]
        [Themeable(false)]
        [DefaultValue(false)]
        public bool AddEmptyItem
        {
            get
            {
                if (ViewState["AddEmptyItem"] != null)
                {
                    _addEmptyItem = (bool)ViewState["AddEmptyItem"];
                }
                return _addEmptyItem;
            }
            set
            {
                _addEmptyItem = value;
                ViewState["AddEmptyItem"] = _addEmptyItem;
            }
        }
        bool _addEmptyItem = false;

        [DefaultValue("")]
        [Themeable(false)]
        [Localizable(true)]
        [Category("Data")]
        public string EmptyItemText
        {
            get
            {
                if (ViewState["EmptyItemText"] != null)
                {
                    _emptyItemText = (string)ViewState["EmptyItemText"];
                }
                return _emptyItemText;
            }
            set
            {
                _emptyItemText = value;
                ViewState["EmptyItemText"] = _emptyItemText;
            }
        }
        string _emptyItemText = "";


        [DefaultValue("")]
        [Themeable(false)]
        [Localizable(false)]
        [Category("Data")]
        public string EmptyItemValue
        {
            get
            {
                if (ViewState["EmptyItemValue"] != null)
                {
                    _emptyItemValue = (string)ViewState["EmptyItemValue"];
                }
                return _emptyItemValue;
            }
            set
            {
                _emptyItemValue = value;
                ViewState["EmptyItemValue"] = _emptyItemValue;
            }
        }
        string _emptyItemValue = "";

        /// <summary>
        /// Only the first element of retrievedData is used, because the loop breaks after one pass;
        /// the first matching branch chooses how items are built, and every branch requires
        /// RequiresDataBinding.
        /// </summary>
        protected override void PerformDataBinding(IEnumerable retrievedData)
        {
            if (retrievedData != null)
            {
                foreach (object objDataRow in retrievedData)
                {
                    // Order of precedence: DataList, then CodeTypeName, then a DataRowView row
                    // with an empty list, then the raw enumerable.
                    if (!string.IsNullOrEmpty(DataList) && (RequiresDataBinding))
                    {
                        #region Generic DataBinding for all DropDownList's using an Indexed Property passed through DataList
                        this.Items.Clear();
                        // Items are cleared before the lookup, so a value that is not enumerable
                        // leaves only the empty item, if AddEmptyItem is set.
                        object dataListObject = Utilities.GetIndexedPropertyValue(objDataRow, DataList);
                        IEnumerable dataListObjectIE = dataListObject as IEnumerable;
                        if (dataListObjectIE != null)
                        {
                            foreach (object item in dataListObjectIE)
                            {
                                // Text and value are read by reflection from the DataTextField and
                                // DataValueField properties of each element.
                                this.Items.Add(new ListItem(
                                    item.GetType().GetProperty(DataTextField).GetGetMethod().Invoke(item, null).ToString(),
                                    item.GetType().GetProperty(DataValueField).GetGetMethod().Invoke(item, null).ToString()));
                            }
                        }
                        if (AddEmptyItem)
                        {
                            this.Items.Insert(0, new ListItem(EmptyItemText, EmptyItemValue));
                        }
                        #endregion
                    }
                    else if (!string.IsNullOrEmpty(CodeTypeName) && this.RequiresDataBinding)
                    {
                        #region Generic DataBinding for all DropDownList's using CodeTypeName passed
                        // The empty-item options are forwarded to DataBind instead of being
                        // inserted here.
                        this.DataBind(CodeTypeName, AddEmptyItem, EmptyItemText, EmptyItemValue, ActiveOnly, !AddEmptyItem);
                        #endregion
                    }
                    else if (objDataRow is DataRowView && this.RequiresDataBinding && this.Items.Count == 0)
                    {
                        #region OLD Dropdown Databinding for all DropDownList's
                        // This branch runs only while the list has no items, so declared or
                        // earlier bound items are kept.
                        this.Items.Clear();
                        DataRowView row = objDataRow as DataRowView;
                        // The whole view is copied to a table, so items come from every row of the
                        // view, not only the first row the loop visits.
                        DataTable dTable = row.DataView.ToTable();
                        foreach (DataRow dr in dTable.Rows)
                        {
                            // Text and value come from the columns named by DataTextField and
                            // DataValueField.
                            this.Items.Add(new ListItem(dr[DataTextField].ToString(), dr[DataValueField].ToString()));
                        }
                        if (AddEmptyItem)
                        {
                            this.Items.Insert(0, new ListItem(EmptyItemText, EmptyItemValue));
                        }
                        #endregion
                    }
                    else if (RequiresDataBinding)
                    {
                        #region New Dropdown Databinding
                        Items.Clear();
                        // Here retrievedData itself is the item source: ListItem elements are
                        // added as they are, and others by ToString, which becomes both text and
                        // value.
                        foreach (object item in retrievedData)
                        {
                            if (item is ListItem)
                            {
                                Items.Add(item as ListItem);
                            }
                            else
                            {
                                Items.Add(item.ToString());
                            }
                        }
                        if (AddEmptyItem)
                        {
                            Items.Insert(0, new ListItem(EmptyItemText,EmptyItemValue));
                        }
                        #endregion
                    }

                    // Data-bind selected value
                    if (string.IsNullOrEmpty(DataSelectedValue) == false)
                    {
                        // Runs even when no branch rebound items; going through SelectedValue lets
                        // AllowInvalidSelectedValue add a value missing from the list, and a null
                        // result leaves the selection unchanged.
                        object DataSelectedValue_object = Utilities.GetIndexedPropertyValue(objDataRow, DataSelectedValue);
                        if (DataSelectedValue_object != null)
                        {
                            this.SelectedValue = DataSelectedValue_object.ToString();
                        }
                    }

                    break;
                }
            }
        }
        #region IDataUnbinder Members

        /// <summary>
        /// Writes the selected item's value back to the first data row by walking the dotted
        /// DataSelectedValue path: with Order.Status, Order is read and Status is set, but only if
        /// it is writable. Nothing is written without a selected item.
        /// </summary>
        public override void PerformDataUnbinding(IEnumerable retrievedData)
        {
            if (retrievedData != null)
            {
                if (this.SelectedItem != null)
                {
                    foreach (object objDataRow in retrievedData)
                    {
                        if (this.DataSelectedValue.Length > 0)
                        {
                            string[] properties = this.DataSelectedValue.Split('.');
                            object data = objDataRow;
                            for (int index = 0; index < properties.Length; index++)
                            {
                                PropertyInfo property = data.GetType().GetProperty(properties[index]);
                                if (index < properties.Length - 1)
                                    data = property.GetGetMethod().Invoke(data, null);
                                else if (property.CanWrite)
                                    property.GetSetMethod().Invoke(data, new object[] { this.SelectedItem.Value });
                            }
                        }
                        break;
                    }
                }
            }
        }
        #endregion

        protected override TReadonlyControl OnCreateReadOnlyControl()
        {
            TReadonlyControl readOnlyControl = base.OnCreateReadOnlyControl();
            // Disabled, so the read-only list shows the selection without taking input.
            readOnlyControl.Enabled = false;
            return readOnlyControl;
        }

        protected override void CreateChildControls()
        {
            // Handlers are attached after the base has created the child lists; subscribers are
            // reached through OnSelectedIndexChanged and OnTextChanged.
            base.CreateChildControls();
            ((ListControl)DataControl).SelectedIndexChanged += new EventHandler(DataControl_SelectedIndexChanged);            

            // Attaching the event handler for the TextChanged Events
            ((ListControl)DataControl).TextChanged += new EventHandler(DataControl_TextChanged);

            // Left aligned the Drop Down Lists and their name input fields.
            foreach (WebControl item in this.Controls)
            {
                // Each direct child gets an inline float:left style, so the lists and their
                // companion controls line up from the left.
                item.Style["float"] = "left";
            }
        }

        private void DataControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnSelectedIndexChanged(e);
        }

        // NB: Taking the web user control W0144 layout text box as the reference
        private void DataControl_TextChanged(object sender, EventArgs e)
        {
            OnTextChanged(e);
        }
    }
}
