/*
 * Connects Project events and commands to the Peregrine features. When a project opens, p_Open
 * loads that project's settings from the server and runs UpDate, as long as the project is not
 * read-only. Show reloads the settings and opens FormPeregrine for the task in the active cell.
 * The static fields are shared by the whole add-in, and the last p_Open or Show call decides what
 * PeregrineSettings holds.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Norvotor.Epm.Addins;
using Norvotor.Epm.Addins.Common;
using Norvotor.Epm.Addins.WSFacade;
using Norvotor.Epm.Common;
using Norvotor.Epm.Common.Configuration;
using Norvotor.Epm.Common.Enumerables;
using Norvotor.Epm.Entities.Peregrine;
using MSProject = Microsoft.Office.Interop.MSProject;


namespace Norvotor.Epm.AddIns.Peregrine
{
    public partial class PeregrineController : IDisposable
    {
        /// <summary>
        ///     项目列表
        /// </summary>
        private readonly List<MSProject.Project> _bindedProjects = new List<MSProject.Project>();

        /// <summary>
        /// Static and overwritten by both p_Open and Show, so other classes read the settings of
        /// whichever project loaded most recently.
        /// </summary>
        internal static PeregrineProjectSettings PeregrineSettings;
        internal static Generalsettings GeneralSetting;

        private void p_Open(MSProject.Project pj)
        {
            // Only projects with a server project Guid are handled; local-only projects are
            // skipped.
            if (!pj.GetServerProjectGuid().Equals(string.Empty))
            {
                // Replaced even when disconnected, in which case the new instance keeps its
                // default values.
                PeregrineSettings = new PeregrineProjectSettings();
                if (EpmApplication.Connected)
                {
                    PeregrineSettings.LoadByProjectID(new Guid(pj.GetServerProjectGuid()));
                }

                // Check if file is readonly
                if (!EpmApplication.ActiveProject.ReadOnly)
                {
                    var u = new UpDate();
                    u.StartProcess(false);
                }
            }
        }

        public void Show()
        {
            // Shows a warning and does nothing else when the active project is unsaved and the
            // profile is not online.
            if (!EpmApplication.Application.ActiveProject.Saved &&
                !(EpmApplication.Application.Profiles.ActiveProfile.ConnectionState ==
                  MSProject.PjProfileConnectionState.pjProfileOnline))
            {
                Miscellaneous.ShowWarning(MessageReaders.OfflineMessageReader(EpmApplication.LocalDirectory,
                    OfflineMessages.PeregrineSaveLocalPlanOnline,
                    EpmApplication.LcId));
            }
            else
            {
                try
                {
                    // A missing task reaches the throw below, and the outer catch then shows the
                    // login-required warning; any exception from reading ActiveCell ends up there
                    // too.
                    if (EpmApplication.Application.ActiveCell.Task != null)
                    {
                        try
                        {
                            var ppSettings = new PeregrineProjectSettings();
                            ppSettings.LoadByProjectID(new Guid(EpmApplication.Application.ActiveProject.GetServerProjectGuid()));
                            // Assigned only after the load succeeds, so a failed load leaves the
                            // previous static settings in place.
                            PeregrineSettings = ppSettings;

                            var f = new FormPeregrine(EpmApplication.Application.ActiveCell.Task.UniqueID);
                            f.Show();
                        }
                        catch (Exception ex)
                        {
                            // Errors from loading settings or opening the form, including a server
                            // Guid in the wrong format, are logged instead of being shown to the
                            // user.
                            Miscellaneous.WriteToEventLog(EpmApplication.LocalDirectory, ex);
                        }
                    }
                    else
                    {
                        throw new Exception();
                    }
                }
                catch (Exception)
                {
                    Miscellaneous.ShowWarning(MessageReaders.OfflineMessageReader(EpmApplication.LocalDirectory,
                        OfflineMessages.LoginRequired,
                        EpmApplication.LcId));
                }
            }
        }

        public MultiLanguageDataTable GetTranslationSet() // 通过url获取翻译
        {
            return PeregrineFacade.GetTranslationSet(EpmApplication.InstanceUrl, EpmApplication.LcId);
        }


        /// <summary>
        /// Used as the not-found marker returned by Generalsettings.AssignSettings.
        /// </summary>
        internal static object Mv = Missing.Value;

        internal static string GetTranslation(string Code)
        {
            try
            {
                // ResourceManager.GetString returns null for a missing name; the catch text is
                // used only when the lookup throws.
                return Localization.ResourceManager.GetString(Code);
            }
            catch
            {
                return "No localization for code: '" + Code + "'";
            }
        }
    }
}
