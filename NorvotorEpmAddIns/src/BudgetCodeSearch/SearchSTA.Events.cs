/*
 * Wires the search window's buttons, grid and form events the first time it loads. It also
 * subscribes to the host's window activation, so a newly activated project reaches
 * OnProjectActivate while the window is visible. That host subscription is removed when the
 * window's handle is destroyed.
 */
using System;
using Norvotor.Epm.Addins.Common;
using Microsoft.Office.Interop.MSProject;

namespace Norvotor.Epm.Addins.BudgetCodeSearch
{
    /// <summary>
    /// Wires the budget-code search window's controls and MS Project's window activation to its handlers.
    /// </summary>
    public partial class SearchSTA
    {
        private bool _eventsWired;

        protected override void OnLoad(EventArgs e)
        {
            // The flag makes sure handlers are added at most once per instance, even if OnLoad
            // runs again. Adding them twice would make each click run its handler twice.
            if (!_eventsWired)
            {
                _eventsWired = true;
                btnSearch.Click += SearchButtonClicked;
                btnClear.Click += ClearButtonClicked;
                btnClose.Click += CloseButtonClicked;
                btnReload.Click += ReloadButtonClicked;
                btnCopyIntoSelected.Click += CopyButtonClicked;
                btnCopyToClipboard.Click += CopyToClipboardButtonClicked;
                dgResult.SelectionChanged += ResultGridSelectionChanged;
                dgResult.DataBindingComplete += DataBindComplete;
                Closing += ClosingEventHandler;
                VisibleChanged += BuildScreen;
                EpmApplication.Application.WindowActivate += OnWindowActivate;
                // Unsubscribing here stops the host from calling into this window after its handle
                // is gone.
                HandleDestroyed += (sender, args) => EpmApplication.Application.WindowActivate -= OnWindowActivate;
            }

            base.OnLoad(e);
        }

        private void OnWindowActivate(Window activatedWindow)
        {
            // Activations are ignored while the window is hidden or when no project is active.
            if (Visible && EpmApplication.ActiveProject != null)
                OnProjectActivate(EpmApplication.ActiveProject);
        }
    }
}
