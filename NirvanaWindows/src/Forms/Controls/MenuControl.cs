/*
 * Lays out a tree of MenuControlItem objects as a column of child controls: an item with children
 * becomes a bold header Label, an item without children becomes a LinkLabel, and each gets a
 * bullet PictureBox to its left. Collections raise ItemsChanged on Add, Insert, Remove, RemoveAt
 * and Clear, and the Text, TooltipText, Enabled and Visible setters raise it too, forwarded upward
 * through each item's Container until the top-level collection reaches MenuControl, which then
 * disposes and rebuilds every child control. AddItem builds the tree from slash-separated names,
 * BeginUpdate and EndUpdate batch rebuilds into one, and clicking a link raises ActionClick with
 * the item's action name.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Windows.Forms;

using Nirvana.Windows.Resources;
using Nirvana.Core.View;
using Nirvana.Core.Common;

namespace Nirvana.Windows.Forms.Controls
{
    [ToolboxItem(false)]
    public class MenuControl : ContainerControl, IActionMenu
    {
        /// <summary>
        /// The spacing and indent fields are read only while a rebuild runs, so changing them
        /// through their properties has no visible effect until the next rebuild.
        /// </summary>
        private int _horizontalSpacing = 5;
        private int _verticalSpacing = 7;
        private int _nodeIndent = 15;
        private int _leftIndent = 7;
        private Color _linkColor = Color.FromArgb(0, 51, 153);
        /// <summary>
        /// Color.Empty means no hover color: the mouse enter and leave handlers skip recoloring
        /// while this stays empty.
        /// </summary>
        private Color _linkHoverColor = Color.Empty;

        private MenuControlItemCollection _items = new MenuControlItemCollection();
        /// <summary>
        /// Set by BeginUpdate and cleared by EndUpdate; while set, UpdateMenuControlItems records
        /// the request in _dirty instead of rebuilding.
        /// </summary>
        private bool _updateSuspended;
        private bool _dirty;
        /// <summary>
        /// Maps each full slash-separated name passed to AddItem to its item, so later names can
        /// find their parent; only Clear empties it.
        /// </summary>
        private Dictionary<string, MenuControlItem> _menuItemsByName = new Dictionary<string, MenuControlItem>();
        
        private ToolTip _toolTip;

        public MenuControl()
        {
            // The style has to be on before the next line, because WinForms rejects a transparent
            // BackColor on a control that doesn't support it.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
        }

        [Category("Appearance")]
        [DefaultValue(5)]
        public int HorizontalSpacing
        {
            get { return _horizontalSpacing; }
            set { _horizontalSpacing = value; }
        }

        [Category("Appearance")]
        [DefaultValue(7)]
        public int VerticalSpacing
        {
            get { return _verticalSpacing; }
            set { _verticalSpacing = value; }
        }

        [Category("Appearance")]
        [DefaultValue(15)]
        public int NodeIndent
        {
            get { return _nodeIndent; }
            set { _nodeIndent = value; }
        }

        [Category("Appearance")]
        [DefaultValue(7)]
        public int LeftIndent
        {
            get { return _leftIndent; }
            set { _leftIndent = value; }
        }

        [Category("Appearance")]
        [DefaultValue(typeof(Color), "0xFF003399")]
        public Color LinkColor
        {
            get { return _linkColor; }
            set { _linkColor = value; }
        }

        [Category("Appearance")]
        [DefaultValue(null)]
        public Color LinkHoverColor
        {
            get { return _linkHoverColor; }
            set { _linkHoverColor = value; }
        }

        /// <summary>
        /// The default describes the transparent color the constructor assigns, so the designer
        /// treats that value as unchanged.
        /// </summary>
        [DefaultValue(typeof(Color), "0x00FFFFFF")]
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        [Browsable(false)]
        public MenuControlItemCollection Items
        {
            get { return _items; }
            // The ItemsChanged handler is attached in OnCreateControl to whichever collection this
            // field holds at that moment.
            set { _items = value; }
        }

        [DefaultValue(null)]
        public ToolTip ToolTip
        {
            get { return _toolTip; }
            set
            {
                _toolTip = value;
                // Rebuilding is what hands tooltip texts to the new ToolTip, because tooltips are
                // only assigned while link labels are created.
                UpdateMenuControlItems();
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Builds the controls once for any items added before the control existed, since no
            // change handler was attached to react to them.
            UpdateMenuControlItems();

            // From here on, every change anywhere in the item tree reaches _items_ItemsChanged and
            // triggers a full rebuild.
            _items.ItemsChanged += _items_ItemsChanged;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            // Only in the designer, with no items, are sample headers and entries added so the
            // control shows a preview; each Add raises ItemsChanged, rebuilding once the handler
            // is attached.
            if (DesignMode && _items.Count == 0)
            {
                MenuControlItem menu1 = new MenuControlItem("Header1");
                menu1.Items.Add(new MenuControlItem("Item1"));
                menu1.Items.Add(new MenuControlItem("Item2"));

                MenuControlItem menu2 = new MenuControlItem("Header2");
                menu2.Items.Add(new MenuControlItem("Item3"));
                
                _items.Add(menu1);
                _items.Add(menu2);                
            }

            base.OnLayout(e);
        }

        private void _items_ItemsChanged(object sender, MenuControlItemEventArgs e)
        {
            UpdateMenuControlItems();
        }

        private void UpdateMenuControlItems()
        {
            if (!_updateSuspended)
            {
                SuspendLayout();

                // Disposing a child also removes it from Controls, so the loop walks from the end
                // to keep the remaining indexes valid.
                for (int i = Controls.Count - 1; i >= 0; i--)
                {
                    Control old = Controls[i];
                    // Header labels get their own bold Font at creation, so that Font is taken
                    // before disposal and freed here; LinkLabels use this control's Font, which
                    // must stay alive.
                    Font oldFont = (old is Label && !(old is LinkLabel)) ? old.Font : null;
                    old.Dispose();
                    if (oldFont != null)
                        oldFont.Dispose();
                }

                Controls.Clear();

                // Each top-level item returns the height it used, so top moves down by that
                // amount: with an entry height of 13 and VerticalSpacing 7, a childless visible
                // item adds 20.
                int left = _leftIndent;
                int top = 0;

                foreach (MenuControlItem item in _items)
                {
                    top += CreateControlForItem(item, left, top);
                }

                ResumeLayout();
            }
            else
                _dirty = true;
        }


        /// <summary>
        /// Adds the controls for one item and its visible descendants at the given position and
        /// returns the vertical space they take; an invisible item, or a header whose children are
        /// all invisible, adds nothing and returns 0.
        /// </summary>
        private int CreateControlForItem(MenuControlItem item, int left, int top)
        {
            int height = 0;

            if (item.Visible)
            {
                Bitmap bullet = null;

                Control entry = null;

                if (item.Items.Count > 0)
                {
                    // A header is drawn only if at least one child would be drawn, so a group with
                    // nothing visible leaves no empty heading.
                    if (!AllChildrenInvisible(item))
                    {
                        entry = new Label()
                                    {
                                        AutoSize = true,
                                        ForeColor = Color.Black,
                                        Font = new Font(Font, FontStyle.Bold),
                                    };
                        bullet = Images.MenuHeaderBullet;
                    }
                }
                else
                {
                    LinkLabel label = new LinkLabel();
                    label.Font = Font;
                    label.LinkBehavior = LinkBehavior.HoverUnderline;
                    label.LinkColor = _linkColor;
                    label.AutoSize = true;
                    // The Tag links the label back to its item, which label_LinkClicked reads to
                    // find the action name.
                    label.Tag = item;
                    label.Enabled = item.Enabled;
                    label.LinkClicked += label_LinkClicked;
                    label.MouseEnter += label_MouseEnter;
                    label.MouseLeave += label_MouseLeave;

                    // No tooltip is set when it would just repeat the visible text.
                    if (_toolTip != null && item.Text != item.TooltipText)
                    {
                        _toolTip.SetToolTip(label, item.TooltipText);
                    }

                    entry = label;
                    bullet = Images.MenuEntryBullet;
                }


                // entry stays null only for a header with no visible children, and then bullet is
                // null too, so nothing below may run.
                if (entry != null)
                {
                    entry.Text = item.Text;
                    entry.CausesValidation = item.CausesValidation;
                    entry.BackColor = Color.Transparent;
                    // The text starts after the bullet and a horizontal gap: with left 7, a
                    // 10-pixel bullet and HorizontalSpacing 5, the text begins at x = 22.
                    entry.Left = left + bullet.Width + _horizontalSpacing;
                    entry.Top = top;

                    Controls.Add(entry);

                    // Each row's height includes the vertical gap after it, so children and the
                    // next sibling start below that gap.
                    height += entry.Height + _verticalSpacing;

                    PictureBox image = new PictureBox();

                    image.Left = left;
                    // Centers the bullet on the text row using integer division: an entry 15 high
                    // and a bullet 9 high give (15 - 9 + 1) / 2 = 3, so the bullet sits 3 pixels
                    // lower.
                    image.Top = top + ((entry.Height - bullet.Height + 1)/2);
                    image.Width = bullet.Width;
                    image.Height = bullet.Height;
                    image.BackColor = Color.Transparent;

                    // White pixels of the bullet become transparent so the background shows around
                    // it.
                    bullet.MakeTransparent(Color.White);

                    image.Image = bullet;
                    Controls.Add(image);

                    foreach (MenuControlItem child in item.Items)
                    {
                        // Children are indented by NodeIndent and placed below everything laid out
                        // for this item so far: under a header at top 0 with a 20-pixel row, the
                        // first child goes to top 20 at left + 15.
                        height += CreateControlForItem(child, left + _nodeIndent, top + height);
                    }
                }
            }

            return height;
        }

        /// <summary>
        /// Returns true when no child is visible, including when there are no children; it is only
        /// called for items that have at least one.
        /// </summary>
        private bool AllChildrenInvisible(MenuControlItem item)
        {
            foreach (MenuControlItem child in item.Items)
            {
                if (child.Visible)
                    return false;
            }

            return true;
        }

        private void label_MouseEnter(object sender, EventArgs e)
        {
            if (!_linkHoverColor.IsEmpty)
            {
                // Only link labels are subscribed to this handler, so the cast holds.
                LinkLabel label = (LinkLabel) sender;

                label.LinkColor = _linkHoverColor;
            }
        }

        private void label_MouseLeave(object sender, EventArgs e)
        {
            if (!_linkHoverColor.IsEmpty)
            {
                LinkLabel label = (LinkLabel) sender;

                // Restores the normal link color set at creation.
                label.LinkColor = _linkColor;
            }
        }

        private void label_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Nothing happens if no one listens to ActionClick.
            Control ctltemp = (Control)sender;
            if(ActionClick != null)
            {
                MenuControlItem item = (MenuControlItem)ctltemp.Tag;
                // ActionName is held as an object and must be a string or null here, or the cast
                // throws.
                ActionClick(this, new ActionClickEventArgs((string)item.ActionName));
            }
        }
        
        /// <summary>
        /// Carries the item whose change raised ItemsChanged; Clear passes null because no single
        /// item is involved.
        /// </summary>
        public class MenuControlItemEventArgs : EventArgs
        {
            private MenuControlItem _item;
            public MenuControlItemEventArgs(MenuControlItem item)
            {
                _item = item;
            }
            
            public MenuControlItem Item
            {
                get
                {
                    return _item;
                }
            }
        }
        
        /// <summary>
        /// Non-generic list of MenuControlItem objects that raises ItemsChanged on Add, Insert,
        /// Remove, RemoveAt and Clear; the indexer setter and Clone raise nothing.
        /// </summary>
        public class MenuControlItemCollection : IList, ICloneable
        {
            List<MenuControlItem> _list = new List<MenuControlItem>();
            /// <summary>
            /// Subscribed by MenuControl for the top-level collection and by each MenuControlItem
            /// for its own child collection, which is how changes climb the tree.
            /// </summary>
            internal event EventHandler<MenuControlItemEventArgs> ItemsChanged;

            /// <summary>
            /// Lets an item raise this collection's event for a change that happened inside it or
            /// below it.
            /// </summary>
            internal void TriggerChangedEvent(MenuControlItem item)
            {
                if (ItemsChanged != null)
                    ItemsChanged(this, new MenuControlItemEventArgs(item));
            }
            
            #region IList members
            
            public int Add(object value)
            {
                // Any value other than a MenuControlItem makes this cast throw.
                MenuControlItem item = (MenuControlItem) value;
                // Recording the owner lets the item forward its own changes and its children's
                // changes to this collection.
                item.Container = this;
                _list.Add(item);
                
                if (ItemsChanged != null)
                    ItemsChanged(this, new MenuControlItemEventArgs(item));
                
                // If the same item is already in the list, this returns the index of its first
                // occurrence rather than the new one.
                return _list.IndexOf(item);
            }
            
            public void Clear()
            {
                _list.Clear();
                
                if (ItemsChanged != null)
                    ItemsChanged(this, new MenuControlItemEventArgs(null));
            }

            public bool Contains(object value)
            {
                return _list.Contains((MenuControlItem) value);
            }

            public int IndexOf(object value)
            {
                return _list.IndexOf((MenuControlItem) value);
            }

            public void Insert(int index, object value)
            {
                MenuControlItem item = (MenuControlItem) value;
                // Unlike Add, this leaves the item's Container as it was.
                _list.Insert(index, item);
                
                if (ItemsChanged != null)
                    ItemsChanged(this, new MenuControlItemEventArgs(item));
            }

            public bool IsFixedSize
            {
                get { return false; }
            }

            public bool IsReadOnly
            {
                get { return false; }
            }

            public void Remove(object value)
            {
                MenuControlItem item = (MenuControlItem) value;
                // The event is raised and Container cleared whether or not the item was actually
                // in the list.
                _list.Remove(item);
                item.Container = null;
                if (ItemsChanged != null)
                    ItemsChanged(this, new MenuControlItemEventArgs(item));
            }

            public void RemoveAt(int index)
            {
                MenuControlItem item = _list[index];
                _list.Remove(item);
                item.Container = null;
                
                if (ItemsChanged != null)
                    ItemsChanged(this, new MenuControlItemEventArgs(item));
            }

            public object this[int index]
            {
                get
                {
                    return _list[index];
                }
                set
                {
                    // Replacing an element here raises no change event and leaves Container
                    // untouched.
                    _list[index] = (MenuControlItem) value;
                }
            }
            #endregion
            
            #region ICollection members
            
            public void CopyTo(Array array, int index)
            {
                // The array must be a MenuControlItem array, or the cast throws.
                _list.CopyTo((MenuControlItem[]) array, index);
            }

            public int Count
            {
                get { return _list.Count; }
            }

            public bool IsSynchronized
            {
                get { return false; }
            }

            public object SyncRoot
            {
                get { return _list; }
            }
            #endregion
            #region IEnumerable members

            public IEnumerator GetEnumerator()
            {
                return _list.GetEnumerator();
            }
            #endregion
            #region ICloneable members

            
            /// <summary>
            /// The copy holds the same item objects in a new list; the item Containers still point
            /// at this collection and no event handlers are copied.
            /// </summary>
            public object Clone()
            {
                MenuControlItemCollection retval = new MenuControlItemCollection();
                retval._list = new List<MenuControlItem>(_list);
                return retval;
            }
            #endregion
        }

        #region IActionMenu Members
        
        public event EventHandler<ActionClickEventArgs> ActionClick;

        /// <summary>
        /// name is a slash-separated path whose part before the last slash names the parent:
        /// "Tools/Export" is placed under the item added as "Tools", and a name with no slash or
        /// with an unknown prefix becomes top-level, so parents must be added first.
        /// </summary>
        public void AddItem(string name, string action, string text, string tooltip, bool isAvailable, bool causesValidation)
        {
            int lastSlash = name.LastIndexOf('/');

            string childOfName = lastSlash >= 0 ? name.Substring(0, lastSlash) : string.Empty;

            MenuControlItem item = new MenuControlItem(text);
            item.ActionName = action;
            // These setters run before the item joins a collection, so its Container is still null
            // and the changes they raise go nowhere.
            item.Visible = isAvailable;
            item.TooltipText = tooltip;
            item.CausesValidation = causesValidation;

            if (_menuItemsByName.ContainsKey(childOfName))
            {
                MenuControlItem parent = _menuItemsByName[childOfName];

                // Adding to a nested collection raises a change that climbs to the top-level
                // collection, causing a rebuild unless BeginUpdate is in effect.
                parent.Items.Add(item);
            }
            else
            {
                Items.Add(item);
            }

            // A repeated name replaces the dictionary entry; the earlier item stays in the tree
            // but can no longer be found as a parent.
            _menuItemsByName[name] = item;
        }

        /// <summary>
        /// A single flag, not a counter: with nested BeginUpdate calls, the first EndUpdate already
        /// resumes rebuilding.
        /// </summary>
        public void BeginUpdate()
        {
            _updateSuspended = true;
        }

        public void EndUpdate()
        {
            _updateSuspended = false;

            if (_dirty)
            {
                // One rebuild covers all changes made while suspended.
                UpdateMenuControlItems();
                _dirty = false;
            }
        }

        public void Clear()
        {
            // Clearing the top-level collection raises one change and rebuilds; the name map is
            // cleared too so old paths can't be used as parents.
            Items.Clear();
            _menuItemsByName.Clear();
        }


        /// <summary>
        /// Forwards the interface members to the control's own Visible and Enabled.
        /// </summary>
        bool IActionMenu.Visible
        {
            get { return Visible; }
            set { Visible = value; }
        }

        bool IActionMenu.Enabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        #endregion
    }

    /// <summary>
    /// Change notification runs through the child collection: a setter calls TriggerChanged, which
    /// raises this item's own Items event with the item itself, and the handler passes it to
    /// Container; for a leaf under a header, a Text change climbs leaf, header, top-level
    /// collection, then MenuControl rebuilds.
    /// </summary>
    [ToolboxItem(false)]
    public class MenuControlItem
    {
        /// <summary>
        /// The collection that holds this item, set by Add and cleared by Remove; while null,
        /// changes here go nowhere.
        /// </summary>
        private MenuControl.MenuControlItemCollection _container;
        /// <summary>
        /// Kept as an object, but it must be a string or null by the time its link is clicked.
        /// </summary>
        private object _actionName;
        private string _text;
        private string _tooltipText;
        /// <summary>
        /// CausesValidation and ActionName have no change notification, so a new value appears on
        /// the link only after some other change forces a rebuild.
        /// </summary>
        private bool _causesValidation;
        private bool _enabled = true;
        private bool _visible = true;
        private MenuControl.MenuControlItemCollection _items = new MenuControl.MenuControlItemCollection();

        public MenuControlItem(string text)
        {
            _text = text;
            // This subscription is the link that forwards changes in this item's subtree up to its
            // Container.
            _items.ItemsChanged += _items_ItemsChanged;
        }

        private void _items_ItemsChanged(object sender, MenuControl.MenuControlItemEventArgs e)
        {
            if (_container != null)
                _container.TriggerChangedEvent(e.Item);
        }

        private void TriggerChanged()
        {
            _items.TriggerChangedEvent(this);
        }

        internal MenuControl.MenuControlItemCollection Container
        {
            get { return _container; }
            set { _container = value; }
        }

        public object ActionName
        {
            get { return _actionName; }
            set { _actionName = value; }
        }

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;

                TriggerChanged();
            }
        }

        public string TooltipText
        {
            get { return _tooltipText; }
            set
            {
                _tooltipText = value;

                TriggerChanged();
            }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;

                TriggerChanged();
            }
        }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;

                TriggerChanged();
            }
        }

        public bool CausesValidation
        {
            get { return _causesValidation; }
            set { _causesValidation = value; }
        }

        public MenuControl.MenuControlItemCollection Items
        {
            get { return _items; }
            set { _items = value; }
        }
    }
}
