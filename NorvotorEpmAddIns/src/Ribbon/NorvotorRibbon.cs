/*
 * Builds the Office ribbon XML for the add-in's tab and handles the callbacks that its buttons
 * fire. GetCustomUI creates a NorvotorRibbonTab, whose constructor fixes two groups of buttons,
 * then walks every group and every button, turning each into a button, built-in control or macro
 * XML fragment by its Type, and nests the fragments into the group, tab and ribbon templates held
 * in Resources. The action and image-getter names written into that XML refer to public methods of
 * NorvotorRibbon by name, because Office invokes ribbon callbacks by name. Macro buttons register
 * their id in _idMacroLookUp while the XML is built, so RunMacro can later tell which macro to
 * run. The button handlers log exceptions to the event log instead of letting them reach Office.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Norvotor.Epm.Addins.About;
using Norvotor.Epm.Addins.BudgetCodeSearch;
using Norvotor.Epm.Addins.Common;
using Norvotor.Epm.Addins.Properties;
using Norvotor.Epm.AddIns.Peregrine;
using Microsoft.Office.Core;
using Norvotor.Epm.Common;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Entities.MSPro;
using Configuration = Norvotor.Epm.Common.Configuration;

namespace Norvotor.Epm.Addins.Ribbon
{
    /// <summary>
    /// Represents a task on a ribbon tab.
    /// </summary>
    internal class NorvotorRibbonButton
    {
        public string ButtonId { get; set; }
        public string Label { get; set; }
        /// <summary>
        /// Type decides how GetCustomUI renders the button: "custom", "buildin" or "macro",
        /// compared ignoring case; a button with any other Type is left out of the XML.
        /// </summary>
        public string Type { get; set; }
        public string Image { get; set; }
        /// <summary>
        /// For custom buttons Action is both the callback name written into the XML and the key
        /// CreateButton uses to choose an image getter; for macro buttons it is the macro name that
        /// RunMacro passes to the host.
        /// </summary>
        public string Action { get; set; }
        public string ScreenTip { get; set; }
        public string ControlSize { get; set; }
        /// <summary>
        /// GetCustomUI emits buttons in the order they were added to the list; Position is not read
        /// there.
        /// </summary>
        public decimal Position { get; set; }

        /// <summary>
        /// Instances are built through Create, which sets every property.
        /// </summary>
        protected NorvotorRibbonButton()
        { }

        /// <summary>
        /// Build the button
        /// </summary>
        /// <param name="buttonId">Unique Id</param>
        public static NorvotorRibbonButton Create( string buttonId, string label,  string type, string image, string action,  string screenTip, string controlSize, decimal position) 
        {
            NorvotorRibbonButton button = new NorvotorRibbonButton();
            button.ButtonId = buttonId;
            button.Label = label;
            button.Type = type;
            button.Image = image;
            button.Action = action;
            button.ScreenTip = screenTip;
            button.ControlSize = controlSize;
            button.Position = position;

            return button;
        }
    }

    /// <summary>
    /// Represents a set of related tasks (a group) on a ribbon tab.
    /// </summary>
    internal class NorvotorRibbonGroup
    {
        public string GroupId { get; set; }
        public string Label { get; set; }
        public decimal Position { get; set; }
        /// <summary>
        /// Create always sets this to an empty list, so callers can add buttons straight away.
        /// </summary>
        public List<NorvotorRibbonButton> Buttons { get; set; } 

        protected NorvotorRibbonGroup()
        { }

        /// <summary>
        /// Build the group
        /// </summary>
        /// <param name="groupId">Unique Id</param>
        public static NorvotorRibbonGroup Create(string groupId, string label, decimal position)
        {
            NorvotorRibbonGroup group = new NorvotorRibbonGroup();
            group.GroupId = groupId;
            group.Label = label;
            group.Position = position;
            group.Buttons = new List<NorvotorRibbonButton>();

            return group;
        }
    }

    /// <summary>
    /// Represents a tab/section of a Ribbon  where you perform common tasks .
    /// </summary>
    internal class NorvotorRibbonTab
    {
        public string RibbonId { get; set; }
        public string Label { get; set; }
        /// <summary>
        /// A null or empty InsertBefore means CreateTab adds no InsertBefore text to the tab XML.
        /// </summary>
        public string InsertBefore { get; set; }
        public List<NorvotorRibbonGroup> Groups { get; set; } 
        
        /// <summary>
        /// Build the tab
        /// </summary>
        public NorvotorRibbonTab()
        {
            RibbonId = "NORVOTORTab";
            Label = "NORVOTOR";
            InsertBefore = null;
            Groups = new List<NorvotorRibbonGroup>();

            // Each Action in this group must be ServiceCenter, BudgetSearch or AboutEpm; any other
            // value makes CreateButton throw NotSupportedException, and GetCustomUI then returns
            // an empty string.
            NorvotorRibbonGroup group = NorvotorRibbonGroup.Create("NORVOTORAddins", "NORVOTOR Functionalities", 20);
            group.Buttons.Add(NorvotorRibbonButton.Create("ServiceCenter", "SM Object", "custom", null, "ServiceCenter", "Import SM Objects", "large", 10));
            group.Buttons.Add(NorvotorRibbonButton.Create("BudgetSearch", "Budget Search", "custom", null, "BudgetSearch", "Search Budget Codes", "large", 11));
            group.Buttons.Add(NorvotorRibbonButton.Create("AboutEpm", "About Epm", "custom", null, "AboutEpm", "About Epm", "large", 40));
            Groups.Add(group);

            group = NorvotorRibbonGroup.Create("NORVOTORHandy", "Useful Shortcuts", 30);
            // Built-in entries use the Office control id as ButtonId; with Label and Image null,
            // CreateControl adds neither a label nor an imageMso attribute.
            group.Buttons.Add(NorvotorRibbonButton.Create("BuildTeam", null, "buildin", null, null, null, "large", 10));
            group.Buttons.Add(NorvotorRibbonButton.Create("FilePublish", null, "buildin", null, null, null, "large", 20));
            group.Buttons.Add(NorvotorRibbonButton.Create("FileNew", "Open Templates", "buildin", null, null, null, "large", 30));
            Groups.Add(group);
        }
    }

    #region Nasted Classes

    /// <summary>
    /// Class representing the ribbon extensibility interface
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public partial class NorvotorRibbon : IRibbonExtensibility, IDisposable
    {
        /// <summary>
        /// Maps macro button ids to macro names; CreateMacro fills it while GetCustomUI runs and
        /// RunMacro reads it when a macro button is clicked.
        /// </summary>
        readonly Dictionary<string, string> _idMacroLookUp;
        /// <summary>
        /// Created on the first BudgetSearch click and reused for later clicks.
        /// </summary>
        SearchSTA SearchSta;
        /// <summary>
        /// Backing field for the Peregrine property, which creates the controller on first use.
        /// </summary>
        private PeregrineController _peregrine;

        #region Methods

        /// <summary>
        /// Return the ribbon definition in XML format
        /// </summary>
        public string GetCustomUI(string ribbonId)
        {

            try
            {
                string tabString = string.Empty;

                NorvotorRibbonTab tab = new NorvotorRibbonTab();

                string groups = "";
                foreach (NorvotorRibbonGroup row in tab.Groups)
                {
                    string buttons = "";

                    foreach (NorvotorRibbonButton button in row.Buttons)
                    {
                        // With the tab built here, the first group yields three CreateButton
                        // fragments and the second three CreateControl fragments, because no
                        // button has Type "macro".
                        if (button.Type.Equals("custom", StringComparison.OrdinalIgnoreCase))
                        {
                            buttons += CreateButton(button);
                        }
                        else if (button.Type.Equals("buildin", StringComparison.OrdinalIgnoreCase))
                        {
                            buttons += CreateControl(button);
                        }
                        else if (button.Type.Equals("macro", StringComparison.OrdinalIgnoreCase))
                        {
                            buttons += CreateMacro(button);
                        }
                    }

                    // The group XML wraps the concatenated fragments of that group's buttons, in
                    // list order.
                    groups += CreateGroup(row, buttons);
                }

                tabString += CreateTab(tab, groups);

                // CreateRibbon places the finished tab XML into the outer ribbonXml template.
                string result = CreateRibbon(tabString);

                return result;
            }
            catch (Exception ex)
            {
                // Any failure while building, such as an unsupported custom Action, is logged and
                // shown to the user, and Office receives an empty string.
                Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, ex);
                Miscellaneous.ShowError(string.Format("An exception occured while generating the ribbon: {0}", ex.Message));
                return string.Empty;
            }
        }

        PeregrineController Peregrine
        {
            // The controller is created on first access and the same instance is shown on every
            // later click.
            get { return _peregrine ?? (_peregrine = new PeregrineController()); }
        }

        /// <summary>
        /// Launches the service center
        /// </summary>
        public void ServiceCenter(IRibbonControl control)
        {
            try
            {
                // The Peregrine window only opens while EpmApplication reports a server
                // connection; otherwise an error dialog is shown.
                if (!EpmApplication.Connected)
                {
                    ShowCanNotStartDisconnectedDialog();
                    return;
                }

                Peregrine.Show();
            }
            catch (Exception ex)
            {
                Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, ex);
            }
        }

        /// <summary>
        /// Call BudgetCode Search
        /// </summary>
        public void BudgetSearch(IRibbonControl control)
        {
            try
            {
                if (!EpmApplication.Connected)
                {
                    ShowCanNotStartDisconnectedDialog();
                    return;
                }

                // Reusing one SearchSTA instance keeps the search window between clicks.
                if (SearchSta == null)
                    SearchSta = new SearchSTA();

                // Shown with the host window as owner.
                SearchSta.Show(EpmApplication.EpmWindow);
            }
            catch (Exception ex)
            {
                Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, ex);
            }
        }

        /// <summary>
        /// Run custom toolbar macro's
        /// </summary>
        public void RunMacro(IRibbonControl control)
        {
            try
            {
                // control.Id is the button id that CreateMacro registered; an id missing from the
                // lookup throws KeyNotFoundException, which the catch below logs.
                string macro = _idMacroLookUp[control.Id];
                object[] paramz = { macro };

                // Calls the host application's Run method by late binding, with the macro name as
                // its single argument.
                EpmApplication.Application.GetType().InvokeMember("Run",
                                   BindingFlags.Default | BindingFlags.InvokeMethod, 
                                   null,
                                   EpmApplication.Application,
                                   paramz);
            }
            catch (Exception ex)
            {
                Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, ex);
            }
        }

        /// <summary>
        /// About EPM
        /// </summary>
        public void AboutEpm(IRibbonControl control)
        {
            try
            {
                // A new About window is created on every click.
                AboutEpm epmInfo = new AboutEpm();
                epmInfo.Show(EpmApplication.EpmWindow);
            }
            catch (Exception ex)
            {
                Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, ex);
            }
        }

        /// <summary>
        /// Executed once the ribbon is loaded
        /// </summary>
        public void OnLoad(IRibbonUI ribbonUi)
        {
        }

        #endregion Methods

        #region GetImage
        /// <summary>
        /// Return the image for the service center 
        /// </summary>
        public stdole.IPictureDisp GetServiceCenterImage(IRibbonControl control)
        {
            // The Peregrine resource is turned into a Bitmap with ToBitmap before ImageConverter
            // makes an OLE picture of it.
            return ImageConverter.Convert(Resources.Peregrine.ToBitmap());
        }

        public stdole.IPictureDisp GetBudgetSearchImage(IRibbonControl control)
        {
            return ImageConverter.Convert(Resources.BudgetSearch);
        }

        public stdole.IPictureDisp GetAboutEpmImage(IRibbonControl control)
        {
            return ImageConverter.Convert(Resources.about);
        }

        #endregion

        #region CreateXMLParts

        /// <summary>
        /// Creates the complete XML string
        /// </summary>
        private static string CreateRibbon(string tabs)
        {
 
            // The ribbonXml resource is a format string whose {0} receives the tab XML.
            return string.Format(Resources.ribbonXml, tabs);
        }

        /// <summary>
        /// Create a tab definition
        /// </summary>
        private static string CreateTab(RibbonTabRow tab, string groups)
        {
            // Same output as the NorvotorRibbonTab overload, but reading a RibbonTabRow.
            string id = tab.RibbonId;
            string label =tab.Label;
            string insertBefore = string.Empty;

            if (!tab.IsInsertBeforeNull())
                insertBefore = string.Format("InsertBefore={0}", tab.IsInsertBeforeNull());

            return string.Format(Resources.tabXml, id, label, insertBefore, groups);
        }

        private static string CreateTab(NorvotorRibbonTab tab, string groups)
        {
            string insertBefore = string.Empty;

            // InsertBefore text is added only for a non-empty InsertBefore; the tab built in this
            // file leaves it empty.
            if (!string.IsNullOrEmpty(tab.InsertBefore))
                insertBefore = string.Format("InsertBefore={0}", false);

            // tabXml arguments in order: id, label, InsertBefore text, group XML.
            return string.Format(Resources.tabXml, tab.RibbonId, tab.Label, insertBefore, groups);
        }

        /// <summary>
        /// Create a group definition
        /// </summary>
        private static string CreateGroup(RibbonGroupRow group, string buttons)
        {
            string id = group.GroupId;
            string label = group.Label;

            // groupXml arguments in order: id, label, buttons XML.
            return string.Format(Resources.groupXml, id, label, buttons);
        }

        private static string CreateGroup(NorvotorRibbonGroup group, string buttons)
        {
            return string.Format(Resources.groupXml, group.GroupId, group.Label, buttons);
        }

        /// <summary>
        /// Creates a button on a tab
        /// </summary>
        private static string CreateButton(RibbonButtonRow button)
        {
            string buttonId = button.ButtonId;
            string label = button.Label;
            string screenTip = button.ScreenTip;
            string size = button.ControlSize;

            string action = button.Action;
            string image;
            // Maps the action to the public getter that returns its image; the three cases must
            // stay in step with the Get...Image methods below.
            switch (action)
            {
                case "ServiceCenter":
                    image = "GetServiceCenterImage";
                    break;
                case "BudgetSearch":
                    image = "GetBudgetSearchImage";
                    break;
                case "AboutEpm":
                    image = "GetAboutEpmImage";
                    break;
                default:
                    throw new NotSupportedException(action);
            }

            // buttonXml arguments in order: id, label, screen tip, action callback, size, image
            // getter name, and "true".
            return string.Format(Resources.buttonXml, buttonId, label, screenTip, action, size, image, "true");
        }

        private static string CreateButton(NorvotorRibbonButton button)
        {
            string image;
            string action = button.Action;
            switch (action)
            {
                case "ServiceCenter":
                    image = "GetServiceCenterImage";
                    break;
                case "BudgetSearch":
                    image = "GetBudgetSearchImage";
                    break;
                case "AboutEpm":
                    image = "GetAboutEpmImage";
                    break;
                default:
                    throw new NotSupportedException(action);
            }

            // Same template and argument order as the RibbonButtonRow overload.
            return string.Format(Resources.buttonXml, button.ButtonId, button.Label, button.ScreenTip, action, button.ControlSize, image, "true");
        }

        /// <summary>
        /// Creates a control (buildin) on a tab
        /// </summary>
        private static string CreateControl(RibbonButtonRow control)
        {
            string buttonId = control.ButtonId;
            string size = control.ControlSize;
            var additionalAttributes = new System.Text.StringBuilder();

            // imageMso is added only when the row has an image, so a built-in control without one
            // gets no image attribute.
            if (!control.IsImageNull())
                additionalAttributes.AppendFormat(" imageMso=\"{0}\"", control.Image);

            if (!control.IsLabelNull())
                additionalAttributes.AppendFormat(" label=\"{0}\"", control.Label);

            // controlXml arguments in order: id, "true", size, and the optional extra attributes.
            return string.Format(Resources.controlXml, buttonId, "true", size, additionalAttributes);
        }

        private static string CreateControl(NorvotorRibbonButton control)
        {
            var additionalAttributes = new System.Text.StringBuilder();

            // Null and empty values both leave out the attribute; for "FileNew" only label="Open
            // Templates" is added.
            if (!string.IsNullOrEmpty(control.Image))
                additionalAttributes.AppendFormat(" imageMso=\"{0}\"", control.Image);

            if (!string.IsNullOrEmpty(control.Label))
                additionalAttributes.AppendFormat(" label=\"{0}\"", control.Label);

            return string.Format(Resources.controlXml, control.ButtonId, "true", control.ControlSize, additionalAttributes);
        }

        /// <summary>
        /// Creates a button on a tab that execute a macro
        /// </summary>
        private string CreateMacro(RibbonButtonRow macro)
        {
            // Falls back to the ListMacros image when the row has none.
            string image = macro.IsImageNull() ? "ListMacros" : macro.Image; ;
            string buttonId = macro.ButtonId;
            string label = macro.Label;
            string screenTip = macro.ScreenTip;
            string size = macro.ControlSize;

            // Registers the macro for RunMacro; a repeated button id overwrites the earlier macro
            // name.
            _idMacroLookUp[buttonId] = macro.Action;


            // Every macro button shares the RunMacro callback, so the lookup above is the only
            // thing that tells them apart.
            return string.Format(Resources.macroXml, buttonId, label, screenTip, "RunMacro", size, image, "true");
        }

        private string CreateMacro(NorvotorRibbonButton macro)
        {
            string image = string.IsNullOrEmpty(macro.Image) ? "ListMacros" : macro.Image;
            string buttonId = macro.ButtonId;
            
            // Must run before the XML is returned, because RunMacro relies on this entry once the
            // button exists.
            _idMacroLookUp[buttonId] = macro.Action;

            return string.Format(Resources.macroXml, buttonId, macro.Label, macro.ScreenTip, "RunMacro", macro.ControlSize, image, "true");
        }

        #endregion

        #region Notification

        /// <summary>
        /// Shows the message that the user is not connected to the project server
        /// </summary>
        public static void ShowNotConnectedDialog()
        {
            
            // Reads the localized offline message for the current LcId from the local directory.
            string message = Configuration.MessageReaders.OfflineMessageReader(EpmApplication.LocalDirectory, OfflineMessages.OfflineNotLoggedInToPS, EpmApplication.LcId);

            // An empty or missing message shows no dialog at all.
            if (!string.IsNullOrEmpty(message))
                Miscellaneous.ShowInformational(message, "NORVOTOR Customizations");
        }

        /// <summary>
        /// Alerts the user that he should be connected before he can start a certain functionality
        /// </summary>
        private static void ShowCanNotStartDisconnectedDialog()
        {
            Miscellaneous.ShowError("You can only start this Add-in when you are connected to the Project server.");
        }


        #endregion

        public void OnConnectionStateChanged(bool connected)
        {
            // Only a change to disconnected notifies the user; reconnecting shows nothing.
            if (!connected)
                ShowNotConnectedDialog();
        }

        #region ImageConverter class

        /// <summary>
        /// Derives from AxHost so that its protected static GetIPictureDispFromPicture is
        /// reachable, which turns a System.Drawing.Image into the IPictureDisp the ribbon image
        /// getters return.
        /// </summary>
        internal class ImageConverter : System.Windows.Forms.AxHost
        {
            /// <summary>
            /// The private constructor keeps the class from being instantiated; only the static
            /// Convert is used.
            /// </summary>
            private ImageConverter() : base(null) { }
            public static stdole.IPictureDisp Convert(System.Drawing.Image image)
            {
                return (stdole.IPictureDisp)GetIPictureDispFromPicture(image);
            }
        }
        #endregion
    }
    #endregion
}
