/*
 * Renders an editable or read-only set of text boxes, one per language known to
 * GlobalizationManager, so a single translatable value can be shown and edited in every language.
 * All settings and the translations themselves live in one serializable state object that is saved
 * as control state. Translations come in through the Value setter or data binding, and
 * CreateChildControls builds the table from them with the active language first. On the way back,
 * edited text is read from the child text boxes into that state and written onto an ITranslatable,
 * either directly through PropagateChanges or through Unbind.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.ComponentModel;
using System.Collections.Generic;
using CoreSR = Nirvana.Web.Resources.Resources;
using Nirvana.Core.View;
using Nirvana.Core.Globalization;
using Nirvana.Core;
using Nirvana.Web.Resources;

namespace Nirvana.Web.UI.WebControls
{
    /// <summary>
    /// A data-bound composite control with no per-item templates: it binds only the first record of
    /// its data source and always rebuilds its whole child tree from the translations held in
    /// control state.
    /// </summary>
    [
        // must implement ISecurableControl since roles can be applied to this control
        ToolboxData("<{0}:GlobalizationBox runat=server></{0}:GlobalizationBox>"),
        // must specify ValidationValue so that validation groups behave correctly
        ValidationProperty("ValidationValue")
    ]
    public class GlobalizationBox : CompositeDataBoundControl, ISecurableControl, ITwoWayBindableControl
    {
        #region "Control state declarations"
        /// <summary>
        /// Holds every setting and all data the control needs across postbacks, so the control
        /// works even when view state is disabled. Languages and Mandatories are null until
        /// GetLanguages first runs; Translations is null until a value has been bound.
        /// </summary>
        [Serializable]
        private class GlobalizationControlState
        {
            /// <summary>
            /// Maps language id to language name, sorted by id; after it is first filled it is
            /// reused on later postbacks rather than read again from GlobalizationManager.
            /// </summary>
            public SortedList<int, string> Languages;
            /// <summary>
            /// Maps language id to translated text; the rows, textbox values and validation all
            /// read from this list.
            /// </summary>
            public SortedList<int, string> Translations;
            /// <summary>
            /// Only the keys are used, as a set of the language ids whose text must be supplied
            /// when any other language is filled in.
            /// </summary>
            public SortedList<int, string> Mandatories;

            public bool Required;
            public bool ReadOnly;
            public int MaxLength;
            
            public string ExpandImageUrl = string.Empty;
            public string FillImageUrl = string.Empty;
            public string CollapseImageUrl = string.Empty;
            public int NumberOfLines = 1;
            public string LabelText = string.Empty;
            public bool Expandable = true;            
            /// <summary>
            /// A negative value means no explicit choice, and ActiveLanguageId then falls back to
            /// the request's current language.
            /// </summary>
            public int ActiveLanguageId = -1;
        }

        public GlobalizationBox()
        {
        }

        /// <summary>
        /// Replaced as a whole by LoadControlState on postback, so values assigned before that
        /// point (in OnInit, for example) are overwritten by the saved ones.
        /// </summary>
        private GlobalizationControlState _controlState = new GlobalizationControlState();
        /// <summary>
        /// Rebuilt on each call to CreateChildControls; it shows LabelText above the language
        /// boxes.
        /// </summary>
        private Label _headerLabel = null;
        /// <summary>
        /// Kept as a field so it can be reached outside CreateChildControls; it is hidden whenever
        /// LabelText is empty.
        /// </summary>
        private HtmlTableRow _labelTextRow;

        #endregion

        /// <summary>
        /// Sets the default theme images and registers for control state. The registration is what
        /// makes the runtime call SaveControlState and LoadControlState for this control.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            if (!this.DesignMode)
            {
                // Each image is looked up in the current theme's image folder; in the designer the
                // URLs stay empty strings.
                _controlState.FillImageUrl = Extensions.GetThemeImageDirectory(this) + "copy.gif";
                _controlState.ExpandImageUrl = Extensions.GetThemeImageDirectory(this) + "expand.gif";
                _controlState.CollapseImageUrl = Extensions.GetThemeImageDirectory(this) + "collapse.gif";
            }
            
            // Important!: register for control state restore
            this.Page.RegisterRequiresControlState(this);

            // moved call to base class to bottom of method since ie OverrideStyleSheet Control 
            // will blow an exception if it is called before base.OnInit()
            base.OnInit(e);
        }

        /// <summary>
        /// WebControl writes a tabindex attribute on the outer element only when TabIndex is
        /// non-zero. Zeroing it just while rendering keeps the wrapper out of the tab order,
        /// because the inner text boxes and anchors carry the real index.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            short originalTabIndex = base.TabIndex;
            try
            {
                // The finally block restores the value even if rendering throws, so the index
                // copied into children on the next rebuild is not lost.
                base.TabIndex = 0;
                base.Render(writer);
            }
            finally
            {
                base.TabIndex = originalTabIndex;
            }
        }

        /// <summary>
        /// The saved object is the same instance type SaveControlState returned, so the cast takes
        /// back the whole state in one step.
        /// </summary>
        protected override void LoadControlState(object savedState)
        {
            _controlState = (GlobalizationControlState)savedState;
        }

        protected override object SaveControlState()
        {
            return _controlState;
        }

        #region Properties specific to this control

        /// <summary>
        /// URL of the [ expand ] image
        /// </summary>
        [
            Category("Appearance"),
            DefaultValue("")
        ]
        public string ExpandImageUrl
        {
            get
            {
                return _controlState.ExpandImageUrl;
            }
            set
            {
                _controlState.ExpandImageUrl = value;
            }
        }

        /// <summary>
        /// URL of the [ press fill to copy ] image
        /// </summary>
        [
            Category("Appearance"),
            DefaultValue("")
        ]
        public string FillImageUrl
        {
            get
            {
                return _controlState.FillImageUrl;
            }
            set
            {
                _controlState.FillImageUrl = value;
            }
        }

        /// <summary>
        /// URL of the [ collapse ] image
        /// </summary>
        [
            Category("Appearance"),
            DefaultValue("")
        ]
        public string CollapseImageUrl
        {
            get
            {
                return _controlState.CollapseImageUrl;
            }
            set
            {
                _controlState.CollapseImageUrl = value;
            }
        }

        /// <summary>
        /// Determines number of lines for the control
        /// </summary>
        [
            Category("Behavior"),
            Bindable(true),
            DefaultValue(1),
            Description("Max number of lines for the control"),
        ]
        public int NumberOfLines
        {
            get
            {
                return _controlState.NumberOfLines;
            }
            set
            {
                _controlState.NumberOfLines = value;
            }
        }

        /// <summary>
        /// Header label for the entire control
        /// </summary>
        [
            Category("Appearance"),
            DefaultValue(""),
            Localizable(true),
            Description("Label text")
        ]
        public string LabelText
        {
            get
            {
                return _controlState.LabelText;
            }
            set
            {
                _controlState.LabelText = value;
            }
        }

        /// <summary>
        /// Flag to determine if the control can be expanded to display 
        /// multiple translations
        /// </summary>
        [
            Category("Behavior"),
            DefaultValue(true)
        ]
        public bool Expandable
        {
            get
            {
                return _controlState.Expandable;
            }
            set
            {
                _controlState.Expandable = value;
            }
        }

        /// <summary>
        /// Active Language Id in the GlobalizationBox
        /// </summary>
        [
            Browsable(false)
        ]
        public int ActiveLanguageId
        {
            // The designer has no globalization context, so a fixed id of 1 is returned there.
            get 
            {
                if (DesignMode) return 1;

                // Example: with the stored value -1 and a current language whose id is 3, the
                // getter returns 3, and language 3 is then placed first and given the toggle and
                // copy buttons.
                if (_controlState.ActiveLanguageId < 0)
                    return GlobalizationManager.CurrentLanguage.Id;
                else
                    return _controlState.ActiveLanguageId;
            }
            set { _controlState.ActiveLanguageId = value; }
        }

        /// <summary>
        /// Object implementing Nirvana.Core.Globalization.ITranslatable
        /// </summary>
        [
            Browsable(false)
        ]
        public ITranslatable Value
        {
            // Write-only: copies the translations out of the object so control state keeps only
            // plain id-to-text pairs, not the object. If two translations share a language id, the
            // later one wins.
            set
            {
                SortedList<int, string> translations = new SortedList<int, string>();
                
                foreach (ITranslation translation in value.Translations)
                {
                    string translationValue = translation.Value;
                    translations[translation.Language.Id] = translationValue;
                }
                _controlState.Translations = translations;

                // force child controls to recreate with the new translations to display
                if (ChildControlsCreated)
                {
                    // Without this, child controls already built this request would go on showing
                    // the previous text.
                    RecreateChildControls();
                }
            }
        }

        #region IEditableControl Members

        /// <summary>
        /// Passed unchanged to every language text box; the default of 0 is left to TypedTextBox to
        /// interpret.
        /// </summary>
        [
            Category("Behavior"),            
            DefaultValue((int)0)
        ]
        public int MaxLength
        {
            get
            {
                return _controlState.MaxLength;
            }
            set
            {
                _controlState.MaxLength = value;
            }
        }

        [
            Category("Behavior"),            
            DefaultValue(false)
        ]
        public bool ReadOnly
        {
            get
            {
                return _controlState.ReadOnly;
            }
            // Text typed into the current boxes is copied into Translations before the rebuild, so
            // switching between edit and read-only mode keeps the unsaved edits.
            set
            {
                _controlState.ReadOnly = value;
                InternalPropagateChanges();
                // force child controls to recreate with the new translations to display
                if (ChildControlsCreated)
                {
                    RecreateChildControls();
                }
            }
        }

        #endregion

        #region IValidatableControl Members

        /// <summary>
        /// Determines if a translation is required for every language.
        /// </summary>
        [
            Category("Validation"),
            DefaultValue(false)
        ]
        public bool Required
        {
            // When true, each language box is marked required on its own, and the toggle arrow is
            // shown only in read-only mode. The custom mandatory-language check is then not
            // attached.
            get
            {
                return _controlState.Required;
            }
            set
            {
                _controlState.Required = value;
            }
        }

        /// <summary>
        /// Must specify ValidationValue so that validation groups behave correctly.
        /// </summary>
        [
            Category("Data"),
            Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public object ValidationValue
        {
            // Returns a fixed non-empty string, so a validator that reads this control's
            // validation value always sees input; the real per-language checks run on the child
            // text boxes.
            get
            {
                return "ValidationValue";
            }
        }

        #endregion

        /// <summary>
        /// Stored in view state and not in control state, and copied into every child text box,
        /// toggle anchor and copy anchor each time the children are built.
        /// </summary>
        [
            Category("Accessibility"),            
            DefaultValue((short)0)
        ]
        public override short TabIndex
        {
            get
            {
                // The first read writes 0 into view state, so the cast below never meets a null
                // entry.
                if (ViewState["TabIndex"] == null)
                {
                    ViewState["TabIndex"] = (short)0;
                }

                return (short)ViewState["TabIndex"];
            }
            set
            {
                // Children carry their own copy of the index, so they are rebuilt to pick up the
                // new value.
                ViewState["TabIndex"] = value;
                // force child controls to recreate with the new translations to display
                if (ChildControlsCreated)
                {
                    RecreateChildControls();
                }
            }
        }

        #endregion

        #region Protected helper methods

        /// <summary>
        /// Requires that GetLanguages has already filled Mandatories; until then the list is null.
        /// </summary>
        private bool IsLanguageMandatory(int languageId)
        {
            return _controlState.Mandatories.ContainsKey(languageId);
        }

        private bool HasOneOrMoreMandatoryLanguages()
        {
            return (_controlState.Mandatories.Count > 0);
        }

        /// <summary>
        /// Builds an outer table with three rows: the header label, a cell that holds only an error
        /// message, and a cell holding the GlobTable with one row per language. Outside the
        /// designer it needs Translations to be set; otherwise it shows a fixed message and builds
        /// no text boxes. Each call starts from an empty Controls collection supplied by the
        /// caller.
        /// </summary>
        protected override void CreateChildControls()
        {
            HtmlTable labelTextTable = new HtmlTable();
            labelTextTable.CellPadding = 0;
            labelTextTable.CellSpacing = 0;
            labelTextTable.Border = 0;
            Controls.Add(labelTextTable);

            // initialize label to null
            _headerLabel = null;

            // create a table for the headerText if headerText has been specified
            _labelTextRow = new HtmlTableRow();
            labelTextTable.Controls.Add(_labelTextRow);
            
            HtmlTableCell labelTextCell = new HtmlTableCell();
            labelTextCell.NoWrap = true;
            _labelTextRow.Controls.Add(labelTextCell);

            _headerLabel = new Label();
            _headerLabel.Text = LabelText;
            // The row is always created so the label exists, but it is hidden when there is no
            // header text.
            _labelTextRow.Visible = !string.IsNullOrEmpty(LabelText);
            labelTextCell.Controls.Add(_headerLabel);
            

            // The designer gets a single sample text box below, because it has no language list or
            // translations.
            if (!DesignMode)
            {
							HtmlTableRow row = new HtmlTableRow();
							labelTextTable.Controls.Add(row);

							HtmlTableCell glob = new HtmlTableCell();
							row.Controls.Add(glob);

							int[] orderedLanguageIds;
							SortedList<int, string> languages = GetLanguages(out orderedLanguageIds);

							#region Need to render a message in case there are no translations
							
							// Returns early on purpose, leaving GlobTable uncreated; any later
							// lookup of a language text box by id then finds nothing.
							if (languages.Count == 0 || _controlState.Translations == null)
							{
								Label errorMessage = new Label();
								errorMessage.Text = "no language and/or translation data available to render control";
								glob.Controls.Add(errorMessage);
								return;
							}

							#endregion

							HtmlTableRow globRow = new HtmlTableRow();
							labelTextTable.Controls.Add(globRow);

							HtmlTableCell globRowCell = new HtmlTableCell();
							globRow.Controls.Add(globRowCell);

							// display control differently in edit mode vs readonly mode
							HtmlTable globBoxTable = new HtmlTable();
							globBoxTable.ID = "GlobTable";
							globBoxTable.Border = 0;
							globBoxTable.CellSpacing = 0;
							globBoxTable.CellPadding = 0;
							globRowCell.Controls.Add(globBoxTable);

							HtmlImage toggleImage = null;

							// Computed after GetLanguages has filled Mandatories, which
							// IsLanguageMandatory and this check depend on.
							bool doMandatoryValidation = HasOneOrMoreMandatoryLanguages();

							#region Rendering a table for each language

							// The active language always comes first, so its row, which also holds
							// the buttons, renders at the top.
							foreach (int languageId in orderedLanguageIds)
							{
								bool activeLanguage = (languageId == ActiveLanguageId);

								HtmlTableRow row2 = new HtmlTableRow();

                // Only rows that are neither active nor mandatory get an id, ending in _HIDE, for
                // example 4_HIDE. Active and mandatory rows have no id and keep the
                // runtime-generated one.
                if (!(activeLanguage || IsLanguageMandatory(languageId)))
                {
                    row2.ID  = languageId.ToString() + "_HIDE";
                }

								globBoxTable.Controls.Add(row2);

								HtmlTableCell cell2 = new HtmlTableCell();

								// Rows other than the active one have no button cell, so their
								// single cell spans both columns to line up with the active row's
								// two cells.
								if (!activeLanguage)
								{
									cell2.ColSpan = 2;
								}
								
								row2.Cells.Add(cell2);

								TypedTextBox textBox = new TypedTextBox();
								Control control = textBox;
								textBox.TabIndex = this.TabIndex;
								textBox.NumberOfLines = this.NumberOfLines;
								// The id is the control's ID joined to the language name, for
								// example NameBox_Deutsch. InternalPropagateChanges, IsValid and
								// AllTextBoxesEmpty find each box again by this id, so names must
								// yield distinct ids.
								textBox.ID = GetUniqueIdFor(languages[languageId]);
								textBox.Width = this.Width;
								textBox.MaxLength = this.MaxLength;
								textBox.DataType = ValidationDataType.String;
								textBox.ReadOnly = this.ReadOnly;
								// A missing or empty translation shows the configured default
								// translation text.
								textBox.Value = GetTranslation(languageId);

								if (!this.ReadOnly)
								{
									// only need to specify language for editing purposes
									if (languages.Count > 1)
									{
										// With a single language the box gets no language caption.
										textBox.LabelText = languages[languageId];
									}

									textBox.Required = this.Required;
									#region Build validation for textbox

									// The mandatory check is attached only when the box is not
									// required on its own and at least one mandatory language
									// exists.
									if (textBox.Required == false)
									{
										if (doMandatoryValidation)
										{
											if (IsLanguageMandatory(languageId))
											{
												textBox.CustomValidation = true;
												// ValidateEmptyText makes the server handler run
												// even when the box is left blank, which is the case
												// it needs to judge.
												textBox.ValidateEmptyText = true;
												textBox.ServerValidate += new ServerValidateEventHandler(textBox_ServerValidate);
											}
										}
									}

									#endregion
								}
								else
								{
									// don't show "English:" label when it should be empty in some cases
									if (!activeLanguage)
									{
										// render a table for readonly with label for language, print more prominent for readonly mode
										HtmlTable innerTable = new HtmlTable();
										// In read-only mode the active language is added as the
										// bare box, while the others are wrapped in a table with
										// an italic language-name caption.
										control = innerTable;
										innerTable.Border = 0;
										innerTable.CellPadding = 0;
										innerTable.CellSpacing = 0;

										HtmlTableRow innerRow = new HtmlTableRow();
										innerTable.Controls.Add(innerRow);

										HtmlTableCell innerCell = new HtmlTableCell();
										innerCell.VAlign = "top";
										// use italics to make readonly textuals pop out
										innerCell.Controls.Add(new LiteralControl("<i>" + languages[languageId] + ":</i>&nbsp;"));
										innerRow.Controls.Add(innerCell);

										HtmlTableCell innerCell2 = new HtmlTableCell();
										innerCell2.Controls.Add(textBox);
										innerRow.Controls.Add(innerCell2);
									}
								}

								// control is either the text box itself or the read-only wrapper
								// table holding it.
								cell2.Controls.Add(control);

								if (activeLanguage)
								{

									HtmlTableCell cell3 = new HtmlTableCell();
									cell3.VAlign = "bottom";
									row2.Controls.Add(cell3);

									if (Expandable)
									{
										#region Render toggle arrow button

										// When every language is required and editable, the arrow
										// is left out, so no row can be collapsed while it still
										// needs input.
										if ((!Required) || (ReadOnly))
										{
											// Skipped when every other language is mandatory,
											// because there would be no rows to hide.
											if (HasExpandableLanguages)
											{
												cell3.Controls.Add(new LiteralControl("&nbsp;"));

												HtmlAnchor toggleAnchor = new HtmlAnchor();
												toggleAnchor.Attributes.Add("TabIndex", this.TabIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
												cell3.Controls.Add(toggleAnchor);

												toggleImage = new HtmlImage();
												toggleImage.ID = "Toggle";
												toggleImage.Border = 0;
												// Starts with the collapse image; the client script
												// receives both URLs so it can switch between them.
												toggleImage.Src = ResolveUrl(CollapseImageUrl);
												toggleImage.Alt = Nirvana.Web.Resources.Resources.ShowHideLanguagesToolTip;
												toggleAnchor.Controls.Add(toggleImage);

												// The same ToggleGlobBox call is used for clicks and
												// for the script emitted after the loop.
												toggleAnchor.HRef = "javascript:" + BuildCallToToggleGlobBox(globBoxTable, toggleImage);

											}
										}

										#endregion
									}

									#region Render copy to all textboxes button

									// Copying only makes sense when editing and when there is more
									// than one box to copy into.
									if ((!ReadOnly) && (languages.Count > 1))
									{
										cell3.Controls.Add(new LiteralControl("&nbsp;"));

										HtmlAnchor copyAnchor = new HtmlAnchor();
										copyAnchor.Attributes.Add("TabIndex", this.TabIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
										cell3.Controls.Add(copyAnchor);

										HtmlImage copyImage = new HtmlImage();
										copyImage.ID = "Copy";
										copyImage.Border = 0;
										copyImage.Src = ResolveUrl(FillImageUrl);
										copyImage.Alt = Nirvana.Web.Resources.Resources.CopyTranslationToolTip;
										copyAnchor.Controls.Add(copyImage);

										// Passes the table's client id, the client id of the
										// active box's inner input (its ClientID, an underscore,
										// its ID, then _text), and the default translation text.
										copyAnchor.HRef = "javascript:" + String.Format(System.Globalization.CultureInfo.InvariantCulture,
											"CopyTranslations('{0}','{1}','{2}');",
											globBoxTable.ClientID,
											textBox.ClientID + "_" + textBox.ID + "_text",
											Properties.Settings.Default.DefaultTranslation);
									}

									#endregion
								}
							}

							#endregion

							// toggleImage is set only when the arrow was built, so the startup
							// script runs only in that case.
							if (toggleImage != null)
							{
								// Added to Controls after the outer table, so the script block
								// renders after the table and runs once while the page is parsed,
								// applying the toggle to the rows already in the page.
								Controls.Add(new LiteralControl("<script>" + BuildCallToToggleGlobBox(globBoxTable, toggleImage) + "</script>"));
							}
						}
						else
						{
							// Designer preview: one box captioned English, sized to the control's
							// Width.
							HtmlTableRow row = new HtmlTableRow();
							labelTextTable.Controls.Add(row);

							HtmlTableCell cell = new HtmlTableCell();
							row.Controls.Add(cell);

							TypedTextBox textBox = new TypedTextBox();
							textBox.LabelText = "English";
							textBox.Width = this.Width;
							cell.Controls.Add(textBox);
						}
        }

        /// <summary>
        /// Attached only to mandatory-language boxes. A non-empty box returns at once and leaves
        /// IsValid at its default of true. An empty box takes the result of the whole-control
        /// check. Example: with mandatory languages A and B, A filled and B empty, the handler on B
        /// runs IsValid, which finds that not all boxes are empty and that B is blank, so it fails.
        /// </summary>
        private void textBox_ServerValidate(object source, ServerValidateEventArgs args)
        {
            if (args.Value.Length > 0)
            {
                return;
            }
            args.IsValid = this.IsValid();
        }


        /// <summary>
        /// Builds the script call used both by the toggle anchor and by the startup script; the
        /// arguments are the table and image client ids and then the resolved expand and collapse
        /// image URLs.
        /// </summary>
        private string BuildCallToToggleGlobBox(HtmlTable globBoxTable, HtmlImage toggleImage)
        {
            String result = String.Format(System.Globalization.CultureInfo.InvariantCulture,
                "ToggleGlobBox('{0}','{1}','{2}','{3}');",
                globBoxTable.ClientID,
                toggleImage.ClientID,
                ResolveUrl(ExpandImageUrl),
                ResolveUrl(CollapseImageUrl));

            return result;
        }

        /// <summary>
        /// Example: an ID of TitleBox and the language name English give TitleBox_English.
        /// </summary>
        private string GetUniqueIdFor(string name)
        {
            return this.ID + "_" + name;
        }

        /// <summary>
        /// List of supported languages
        /// </summary>
        /// <returns>collection of key value pairs language id and language name in the language</returns>
        private SortedList<int, string> GetLanguages()
        {
            // Both lists are computed once and kept in control state, so later requests and
            // postbacks reuse them, including any mandatory languages chosen by an override of
            // FilterMandatoryLanguages.
            if (_controlState.Languages == null)
            {
                ICollection<ILanguage> allLanguages = GlobalizationManager.Languages;
                _controlState.Languages = ConvertLanguagesCollectionToLanguagesSortedList(allLanguages);

                _controlState.Mandatories =
                    ConvertLanguagesCollectionToLanguagesSortedList(
                        FilterMandatoryLanguages(allLanguages));
            }

            return _controlState.Languages;
        }

        /// <summary>
        /// List of supported languages
        /// </summary>
        /// <returns>collection of key value pairs language id and language name in the language</returns>
        private SortedList<int, string> GetLanguages(out int[] orderedLanguageIds)
        {
            SortedList<int, string> languages = GetLanguages();

            // The array has one slot per language; the active id fills slot 0 when it is in the
            // list, and the remaining ids follow in ascending order.
            int orderedIndex = 0;
            orderedLanguageIds = new int[languages.Count];

            // set active language in first position
            if (_controlState.Languages.ContainsKey(ActiveLanguageId))
            {
                orderedLanguageIds[orderedIndex] = ActiveLanguageId;
                orderedIndex += 1;
            }

            // Example: with languages 1, 2 and 3 and active language 2 the result is [2, 1, 3];
            // with active language 5, which is not in the list, it is [1, 2, 3].
            foreach (int languageId in languages.Keys)
            {
                if (languageId != ActiveLanguageId)
                {
                    orderedLanguageIds[orderedIndex] = languageId;
                    orderedIndex += 1;
                }
            }

            return languages;
        }

        /// <summary>
        /// SortedList keeps the pairs ordered by id, and Add throws if two languages share the same
        /// id.
        /// </summary>
        private static SortedList<int, string>
            ConvertLanguagesCollectionToLanguagesSortedList(ICollection<ILanguage> languagesCollection)
        {
            SortedList<int, string> languages = new SortedList<int, string>();
            foreach (ILanguage language in languagesCollection)
            {
                languages.Add(language.Id, language.Name);
            }

            return languages;
        }

        /// <summary>
        /// The base version returns an empty list, so no language is mandatory unless a subclass
        /// overrides this. An override returns the subset whose text must be supplied.
        /// </summary>
        protected virtual ICollection<ILanguage> FilterMandatoryLanguages(ICollection<ILanguage> languages)
        {
            List<ILanguage> output = new List<ILanguage>();
            return output;
        }


        /// <summary>
        /// True when at least one language is neither the active one nor mandatory. Example:
        /// languages 1, 2 and 3, active 1 and mandatory 2 give true through language 3; make 3
        /// mandatory too and it is false. Requires that GetLanguages has filled both lists.
        /// </summary>
        private bool HasExpandableLanguages
        {
            get
            {
                foreach (int languageId in _controlState.Languages.Keys)
                {
                    if ((ActiveLanguageId != languageId)
                    &&
                    (!(_controlState.Mandatories.ContainsKey(languageId))))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Copies the current text of each language box back into Translations. It does nothing
        /// when no translations have been bound.
        /// </summary>
        private void InternalPropagateChanges()
        {
            if (_controlState.Translations == null)
            {
                return;
            }

            SortedList<int, string> languages = GetLanguages();
            if (languages != null)
            {
                foreach (int languageId in languages.Keys)
                {
                    // The box is found by the same id that CreateChildControls assigned.
                    Control control = this.FindControl(GetUniqueIdFor(languages[languageId]));

                    string controlText = string.Empty;
                    if (control is System.Web.UI.WebControls.TextBox)
                    {
                        controlText = ((System.Web.UI.WebControls.TextBox)control).Text;
                    }
                    else if (control is TypedTextBox)
                    {
                        controlText = (string)((TypedTextBox)control).Value;
                    }
                    // A language whose box is not found, or is of neither type, is stored as an
                    // empty string.
                    _controlState.Translations[languageId] = controlText;
                }
            }
        }

        #endregion

        #region IValidatableControl Members

        /// <summary>
        /// Determines if control is valid
        /// </summary>
        /// <returns>true if valid, false otherwise</returns>
        public bool IsValid()
        {
            // no translations at all, so no validation required
            if (HasOneOrMoreMandatoryLanguages() == false)
            {
                return true;
            }

            // if all textboxes are empty, then do not validate
            if (AllTextBoxesEmpty() == true)
            {
                return true;
            }


            // Each mandatory language's box must hold text. This runs only after the two early
            // returns above, so it applies only when mandatory languages exist and at least one
            // box is filled. With no translations bound the method returns true.
            if (_controlState.Translations != null)
            {
                SortedList<int, string> languages = GetLanguages();
                if (languages != null)
                {
                    foreach (int languageId in languages.Keys)
                    {
                        if (IsLanguageMandatory(languageId))
                        {
                            Control control = this.FindControl(GetUniqueIdFor(languages[languageId]));

                            string controlText = string.Empty;
                            if (control is System.Web.UI.WebControls.TextBox)
                            {
                                controlText = ((System.Web.UI.WebControls.TextBox)control).Text;
                            }
                            else if (control is TypedTextBox)
                            {
                                controlText = (string)((TypedTextBox)control).Value;
                            }
                            if (controlText.Length <= 0)
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the live text from each language box the same way as IsValid; with no translations
        /// bound it returns true. A box that cannot be found counts as empty.
        /// </summary>
        private bool AllTextBoxesEmpty()
        {
            if (_controlState.Translations != null)
            {
                SortedList<int, string> languages = GetLanguages();
                if (languages != null)
                {
                    foreach (int languageId in languages.Keys)
                    {
                        Control control = this.FindControl(GetUniqueIdFor(languages[languageId]));

                        string controlText = string.Empty;
                        if (control is System.Web.UI.WebControls.TextBox)
                        {
                            controlText = ((System.Web.UI.WebControls.TextBox)control).Text;
                        }
                        else if (control is TypedTextBox)
                        {
                            controlText = (string)((TypedTextBox)control).Value;
                        }
                        if (controlText.Length > 0)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        #endregion

        #region IPropagateChangesControl Members



        /// <summary>
        /// Requires that Translations has been bound, because the loop reads it directly after
        /// InternalPropagateChanges returns early on null.
        /// </summary>
        public void PropagateChanges(ITranslatable translatable)
        {
            InternalPropagateChanges();

            // Every stored language is written back, including ones whose text is empty.
            foreach (int languageId in _controlState.Translations.Keys)
            {
                SetTranslation(translatable, languageId, _controlState.Translations[languageId]);
            }
        }

        /// <summary>
        /// Updates the first translation with a matching language id; if none matches, a new
        /// translation is added for the language that GlobalizationManager.GetLanguage returns for
        /// the id.
        /// </summary>
        private void SetTranslation(ITranslatable translatable, int languageId, string text)
        {
            // try to find translation, if found update it and return

            foreach (ITranslation translation in translatable.Translations)
            {
                if (translation.Language.Id == languageId)
                {
                    translation.Value = text;
                    return;
                }
            }
            // translation was not found, so add it
            translatable.AddTranslation(GlobalizationManager.GetLanguage(languageId), text);
        }

        /// <summary>
        /// Requires that Translations is non-null; CreateChildControls checks this before calling
        /// it.
        /// </summary>
        private string GetTranslation(int languageId)
        {
            string result = null;
            if (_controlState.Translations.ContainsKey(languageId))
            {
                result = _controlState.Translations[languageId];
            }

            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }

            // Both a missing entry and an empty string lead here.
            return Nirvana.Web.Properties.Settings.Default.DefaultTranslation;
        }

        #endregion

        #region IDataBindableControl Members

        /// <summary>
        /// The data source is ignored here; PerformDataBinding has already copied the data into
        /// control state, and the rebuild reads from there. The result is the number of top-level
        /// child controls.
        /// </summary>
        protected override int CreateChildControls(System.Collections.IEnumerable dataSource, bool dataBinding)
        {
            CreateChildControls();
            return Controls.Count;
        }
        
        /// <summary>
        /// Bind the control to the specified field in the data source
        /// </summary>
        [
            Category("Data"),
            Themeable(false),
            DefaultValue("")
        ]
        public virtual string DataTextField
        {
            // The field is a cache refreshed from view state on each read; the view state value
            // takes priority once it has been set.
            get
            {
                if (this.ViewState["DataTextField"] != null)
                {
                    _dataTextField = (string)this.ViewState["DataTextField"];
                }

                return _dataTextField;
            }
            set
            {
                _dataTextField = value;
                this.ViewState["DataTextField"] = _dataTextField;
            }
        }

        /// <summary>
        /// Determine if 2-way databinding should occur
        /// </summary>
        [
            Category("Data"),
            Themeable(false),
            DefaultValue(true)
        ]
        public virtual bool DataTwoWayBinding
        {
            // Defaults to true through the field when view state holds nothing; Unbind does
            // nothing when this is false.
            get
            {
                if (this.ViewState["DataTwoWayBinding"] != null)
                {
                    _dataTwoWayBinding = (bool)this.ViewState["DataTwoWayBinding"];
                }

                return _dataTwoWayBinding;
            }
            set
            {
                _dataTwoWayBinding = value;
                this.ViewState["DataTwoWayBinding"] = _dataTwoWayBinding;
            }
        }

        /// <summary>
        /// Designer requests never fetch data; at run time the select callback runs
        /// PerformDataBinding before the control is marked as bound.
        /// </summary>
        protected override void PerformSelect()
        {
            if (!this.DesignMode)
            {
                // Call OnDataBinding here if bound to a data source using the
                // DataSource property (instead of a DataSourceID), because the
                // databinding statement is evaluated before the call to GetData.
                if (!(this.IsBoundUsingDataSourceID))
                {
                    this.OnDataBinding(EventArgs.Empty);
                }

                // The PerformSelect method results in an asynchronous call 
                // by default.
                // Add the OnDataSourceViewSelectCallback method to the 
                // DataSourceViewSelectCallback delegate to implement 
                // a synchronous procedure instead.
                DataSourceView DataSourceView = GetData();

                DataSourceView.Select(CreateDataSourceSelectArguments(), new DataSourceViewSelectCallback(OnDataSourceViewSelectCallback));

                // Clears the pending flag so the base class does not select the data again during
                // this request.
                RequiresDataBinding = false;
                MarkAsDataBound();

                OnDataBound(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Runs when the data source view returns the selected data and passes it on to
        /// PerformDataBinding.
        /// </summary>
        private void OnDataSourceViewSelectCallback(System.Collections.IEnumerable retrievedData)
        {
            // If the data source is a DataSourceView, it cannot provide
            // a callback to OnDataBinding (because the DataSourceView 
            // always returns synchronous results). To accommodate this 
            // architecture, call OnDataBinding here when bound to a
            // data source control instead of to a DataSourceView object
            // (when IsBoundUsingDataSourceID is true).
            if (IsBoundUsingDataSourceID)
            {
                this.OnDataBinding(EventArgs.Empty);
            }

            PerformDataBinding(retrievedData);
        }

        /// <summary>
        /// Does nothing when two-way binding is off or the control is hidden; otherwise it selects
        /// the bound record again and writes the edited translations onto it.
        /// </summary>
        public virtual void Unbind()
        {
            if (DataTwoWayBinding)
            {
                DataSourceView DataSourceView = GetData();

                // The PerformSelect method results in an asynchronous call by default while
                // unbind requires a synchronous procedure, the OnDataUnbindSelectCallback
                // method to the DataSourceViewSelectCallback delegate to implement
                // a synchronous procedure instead.
                if (this.Visible == true)
                {
                    DataSourceView.Select(CreateDataSourceSelectArguments(), new DataSourceViewSelectCallback(OnDataUnbindSelectCallback));
                }
            }
        }

        /// <summary>
        /// Forwards the selected data to PerformDataUnbinding.
        /// </summary>
        private void OnDataUnbindSelectCallback(System.Collections.IEnumerable data)
        {
            PerformDataUnbinding(data);
        }

        /// <summary>
        /// Performs the opposite operation of databind in that it propagates changes back
        /// to the specified data object.
        /// </summary>
        public virtual void PerformDataUnbinding(System.Collections.IEnumerable retrievedData)
        {
            // A null data source leaves the bound object untouched.
            if (retrievedData != null)
            {
                foreach (object obj in retrievedData)
                {
                    // With an empty DataTextField nothing is written, but the loop still stops
                    // after the first record.
                    if (DataTextField.Length > 0)
                    {
                        // support navigability through nested properties, for example
                        // Values.GlobalizedName, which navigates the Values property
                        // and invokes the GlobalizedName property on the nested object.
                        string[] values = DataTextField.Split('.');

                        // Each dotted segment is read as a public property of the runtime type of
                        // the previous value.
                        object currentObj = obj;
                        for (int i = 0; i < values.Length; i++)
                        {
                            // A segment that names no property leaves property null, and the call
                            // on the next line then throws.
                            System.Reflection.PropertyInfo property = currentObj.GetType().GetProperty(values[i]);
                            currentObj = property.GetGetMethod().Invoke(currentObj, null);

                            // The cast on the final value throws if that value is not an
                            // ITranslatable.
                            if (i == values.Length - 1) // only the last property in the path holds the translatable object
                            {
                                ITranslatable translatable = (ITranslatable)currentObj;

                                PropagateChanges(translatable);
                            }
                        }
                    }
                    // Only the first record of the data source is used, as in PerformDataBinding.
                    break;
                }
            }
        }

        /// <summary>
        /// Binds the first record only: reads the DataTextField value from it, takes its
        /// translations into control state, and rebuilds the children if they already exist.
        /// </summary>
        protected override void PerformDataBinding(System.Collections.IEnumerable retrievedData)
        {
            if (retrievedData != null)
            {
                foreach (object obj in retrievedData)
                {
                    if (DataTextField.Length > 0)
                    {
                        // The returned value must be an ITranslatable, or the cast below throws.
                        object value = Utilities.GetIndexedPropertyValue(obj, DataTextField);

                        ITranslatable translatable = (ITranslatable)value;

                        SortedList<int, string> translations = new SortedList<int, string>();

                        foreach (ITranslation translation in translatable.Translations)
                        {
                            string translationValue = translation.Value;
                            translations[translation.Language.Id] = translationValue;
                        }
                        _controlState.Translations = translations;

                        // on an update (not an edit) a refresh will be required to cause the new
                        // values to display
                        if (ChildControlsCreated)
                        {
                            RecreateChildControls();
                        }
                    }
                    // Further records are ignored because the control holds a single translatable
                    // value.
                    break;
                }
            }
        }

        /// <summary>
        /// Clearing first keeps the old rows out of the tree, so the rebuilt boxes do not clash
        /// with the earlier ones that used the same ids.
        /// </summary>
        private void RecreateChildControls()
        {
            Controls.Clear();
            this.CreateChildControls();
        }

        #endregion

        #region Private fields

        /// <summary>
        /// The default value returned when view state holds no data text field.
        /// </summary>
        private string _dataTextField = string.Empty;
        /// <summary>
        /// The default for DataTwoWayBinding when view state has no entry.
        /// </summary>
        private bool _dataTwoWayBinding = true;

        #endregion
    }
}
