/*
 * Shows and edits the Peregrine settings of the active EPM project. The constructor translates the
 * captions, disables saving for read-only projects, loads the settings for the project's server
 * GUID and maps each stored value onto a check box, a radio group or the filter combo box. OK maps
 * the controls back into the same settings object, saves it, publishes it as
 * PeregrineController.PeregrineSettings and raises OnCustomFormClosing. Cancel raises the same
 * event with OperationWasCanceled set and writes nothing.
 */
using System;
using System.Windows.Forms;
using Norvotor.Epm.Addins.Common;

namespace Norvotor.Epm.AddIns.Peregrine
{
    public partial class FormAdvanced : Form
    {
        /// <summary>
        /// Loaded once in the constructor; the Set methods read it, and BTN_ok_Click writes back
        /// into this same instance before saving.
        /// </summary>
        private PeregrineProjectSettings _perSettings;

        /// <summary>
        /// InitializeComponent must run first because TranslateForm and SetReadWritePolicy write to
        /// the controls it creates, and the settings must be loaded before SetControls reads them.
        /// </summary>
        public FormAdvanced()
        {
            InitializeComponent();
            TranslateForm();
            SetReadWritePolicy();

            _perSettings = new PeregrineProjectSettings();
            _perSettings.LoadByProjectID(new Guid(EpmApplication.ActiveProject.GetServerProjectGuid()));
            SetControls();
        }

        #region Other

        /// <summary>
        /// Overwrites every designer caption, including placeholders such as label1 and button1,
        /// with text looked up by the control's name; OK uses the BTN_save key and the form title
        /// uses TextFormAdvanced.
        /// </summary>
        private void TranslateForm()
        {
            BTN_adcancel.Text = PeregrineController.GetTranslation("BTN_adcancel");
            BTN_ok.Text = PeregrineController.GetTranslation("BTN_save");
            BTN_updatenow.Text = PeregrineController.GetTranslation("BTN_updatenow");
            BTN_SaveGridLayout.Text = PeregrineController.GetTranslation("BTN_SaveGridLayout");
            CHK_milestonesonly.Text = PeregrineController.GetTranslation("CHK_milestonesonly");
            LBL_assignmissing.Text = PeregrineController.GetTranslation("LBL_assignmissing");
            LBL_assignresources.Text = PeregrineController.GetTranslation("LBL_assignresources");
            LBL_autoupdate.Text = PeregrineController.GetTranslation("LBL_autoupdate");
            LBL_beforeafter.Text = PeregrineController.GetTranslation("LBL_beforeafter");
            LBL_defaultfilter.Text = PeregrineController.GetTranslation("LBL_defaultfilter");
            LBL_dependencies.Text = PeregrineController.GetTranslation("LBL_dependencies");
            LBL_explenation.Text = PeregrineController.GetTranslation("LBL_explenation");
            LBL_InsertPosition.Text = PeregrineController.GetTranslation("LBL_InsertPosition");
            LBL_import.Text = PeregrineController.GetTranslation("LBL_import");
            LBL_update.Text = PeregrineController.GetTranslation("LBL_update");
            RBTU_assnoworkload.Text = PeregrineController.GetTranslation("RBTU_assnoworkload");
            RBUT_assalways.Text = PeregrineController.GetTranslation("RBUT_assalways");
            RBUT_assnever.Text = PeregrineController.GetTranslation("RBUT_assnever");
            RBUT_donotcreate.Text = PeregrineController.GetTranslation("RBUT_donotcreate");
            RBUT_insafter.Text = PeregrineController.GetTranslation("RBUT_insafter");
            RBUT_insbefore.Text = PeregrineController.GetTranslation("RBUT_insbefore");
            RBUT_linkobjects.Text = PeregrineController.GetTranslation("RBUT_linkobjects");
            RBUT_missnever.Text = PeregrineController.GetTranslation("RBUT_missnever");
            RBUT_missonly.Text = PeregrineController.GetTranslation("RBUT_missonly");
            RBUT_upalways.Text = PeregrineController.GetTranslation("RBUT_upalways");
            RBUT_upconfirmation.Text = PeregrineController.GetTranslation("RBUT_upconfirmation");
            RBUT_upnever.Text = PeregrineController.GetTranslation("RBUT_upnever");
            Text = PeregrineController.GetTranslation("TextFormAdvanced");
        }

        private void SetControls()
        {
            SetMileStoneOnly();
            SetDefaultFilter();
            SetInsertPostition();
            SetDependencies();
            SetAssignResources();
            SetAutoUpdate();
            SetAssignMissing();
        }

        /// <summary>
        /// Only the three action buttons are disabled, so on a read-only project the options can
        /// still be changed but not saved; Cancel stays enabled.
        /// </summary>
        private void SetReadWritePolicy()
        {
            if (EpmApplication.ActiveProject.ReadOnly)
            {
                BTN_ok.Enabled = false;
                BTN_SaveGridLayout.Enabled = false;
                BTN_updatenow.Enabled = false;
            }
        }

        /// <summary>
        /// Binds the combo box to the project's filter list, showing TBSTRING and keyed by
        /// FilterListID; if DefFilterID is not among the loaded IDs, setting SelectedValue selects
        /// nothing matching it.
        /// </summary>
        private void SetDefaultFilter()
        {
            Norvotor.Epm.Addins.Peregrine.Filter filter = new Norvotor.Epm.Addins.Peregrine.Filter();
            filter.LoadFiltersByProjId(_perSettings.ProjectID);

            CB_filter.DataSource = filter.GetSourceForCBBox(70);
            CB_filter.DisplayMember = "TBSTRING";
            CB_filter.ValueMember = "FilterListID";
            CB_filter.SelectedValue = _perSettings.DefFilterID;
        }

        private void SetMileStoneOnly()
        {
            CHK_milestonesonly.Checked = _perSettings.MileStonesOnly;
        }

        /// <summary>
        /// InsertPosition 0 selects Before; any other value, such as 1 or 5, selects After.
        /// </summary>
        private void SetInsertPostition()
        {
            if (_perSettings.InsertPosition == 0)
            {
                RBUT_insbefore.Checked = true;
            }
            else
            {
                RBUT_insafter.Checked = true;
            }
        }

        private void SetDependencies()
        {
            if (_perSettings.CreateDependencies)
            {
                RBUT_linkobjects.Checked = true;
            }
            else
            {
                RBUT_donotcreate.Checked = true;
            }
        }

        /// <summary>
        /// Values outside 0 to 2 match no case and leave the designer default Always checked;
        /// saving then stores 0, so an ImportUsers of 3 is rewritten as 0.
        /// </summary>
        private void SetAssignResources()
        {
            switch (_perSettings.ImportUsers)
            {
                case 0:
                    RBUT_assalways.Checked = true;
                    break;
                case 1:
                    RBTU_assnoworkload.Checked = true;
                    break;
                case 2:
                    RBUT_assnever.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Same mapping as SetAssignResources; an unknown UpdateUsers value keeps the designer
        /// default Always.
        /// </summary>
        private void SetAutoUpdate()
        {
            switch (_perSettings.UpdateUsers)
            {
                case 0:
                    RBUT_upalways.Checked = true;
                    break;
                case 1:
                    RBUT_upconfirmation.Checked = true;
                    break;
                case 2:
                    RBUT_upnever.Checked = true;
                    break;
            }
        }

        private void SetAssignMissing()
        {
            if (_perSettings.Missing)
            {
                RBUT_missonly.Checked = true;
            }
            else
            {
                RBUT_missnever.Checked = true;
            }
        }

        /// <summary>
        /// Tells listeners the form was cancelled before closing; no settings are written.
        /// </summary>
        private void BTN_cancel_Click(object sender, EventArgs e)
        {
            CustomFormClosedEventArgs closingArgs = new CustomFormClosedEventArgs();
            closingArgs.OperationWasCanceled = true;
            OnCustomFormClosing(this, closingArgs);
            this.Close();
            base.Dispose();
        }

        public event CustomFormClosedEventHandler OnCustomFormClosing;

        /// <summary>
        /// Raises OnCustomFormClosing with this form as sender; the OK path goes through here,
        /// while Cancel raises the event directly.
        /// </summary>
        public virtual void CustomFormClosing(CustomFormClosedEventArgs e)
        {
            OnCustomFormClosing(this, e);
        }

        private void BTN_ok_Click(object sender, EventArgs e)
        {
            // The project ID and name are refreshed from the active project, not taken from the
            // loaded settings.
            _perSettings.ProjectID = new Guid(EpmApplication.ActiveProject.GetServerProjectGuid());
            _perSettings.ProjectName = EpmApplication.ActiveProject.Name;
            _perSettings.MileStonesOnly = CHK_milestonesonly.Checked;
            _perSettings.CreateDependencies = RBUT_linkobjects.Checked;
            // SelectedValue holds the FilterListID of the chosen row and is unboxed as decimal, so
            // it must be a boxed decimal.
            _perSettings.DefFilterID = (decimal)CB_filter.SelectedValue;
            _perSettings.ImportUsers = GetAssignResourceValue();
            _perSettings.InsertPosition = GetInsertPositionValue();
            _perSettings.Missing = RBUT_missonly.Checked;
            _perSettings.UpdateUsers = GetUpdateUserValues();
            // Saving comes before the settings are published to PeregrineController and before
            // listeners hear that the form closed with OperationWasCanceled false.
            _perSettings.SaveProjectSettings();
            
            PeregrineController.PeregrineSettings = _perSettings;

            CustomFormClosedEventArgs closingArgs = new CustomFormClosedEventArgs();
            closingArgs.OperationWasCanceled = false;
            CustomFormClosing(closingArgs);
            this.Close();
            base.Dispose();
        }

        /// <summary>
        /// Inverse of SetAssignResources: Always gives 0, without workload gives 1, and Never gives
        /// 2; 2 is also returned when no button is checked.
        /// </summary>
        private int GetAssignResourceValue()
        {
            if (RBUT_assalways.Checked) return 0;
            if (RBTU_assnoworkload.Checked) return 1;
            if (RBUT_assnever.Checked) return 2;
            return 2;
        }

        /// <summary>
        /// Before gives 0 and anything else gives 1, matching the test in SetInsertPostition.
        /// </summary>
        private int GetInsertPositionValue()
        {
            if (RBUT_insbefore.Checked) return 0;

            return 1;
        }

        private int GetUpdateUserValues()
        {
            if (RBUT_upalways.Checked) return 0;
            if (RBUT_upconfirmation.Checked) return 1;
            if (RBUT_upnever.Checked) return 2;
            return 2;
        }

        /// <summary>
        /// Runs an update immediately; the second argument reflects the current, possibly unsaved,
        /// state of RBUT_missonly, while the first is always true here.
        /// </summary>
        private void BTN_updatenow_Click(object sender, EventArgs e)
        {
            UpDate upDate = new UpDate();
            if (RBUT_missonly.Checked)
            {
                upDate.StartProcess(true, true);
            }
            else
            {
                upDate.StartProcess(true, false);
            }
        }

        /// <summary>
        /// Appends EPMhelp.chm directly to LocalDirectory and then waits for the started process to
        /// exit, which blocks this form's thread until the help window closes.
        /// </summary>
        private void GetHelp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string fileName = EpmApplication.LocalDirectory + "EPMhelp.chm";
            this.process1.StartInfo.FileName = fileName;
            this.process1.Start();
            this.process1.WaitForExit();
        }

        #endregion Other
    }
}
