/*
 * Shows one translatable value in every known language, with one row per language and the current
 * language first. The form is not editable. When the control is created, the title comes from
 * Translatable.ToString(). Outside the designer, the designer's 50/50 layout is replaced by a
 * fixed 190-pixel label column and a text column that takes the rest. Each language then gets a
 * label and a read-only LanguageTextBox filled from the value's indexer. When the form is shown,
 * it finds the focused control and sets that control's selection length to 0.
 */
using System;
using System.Windows.Forms;
using Nirvana.Core.Globalization;

namespace Nirvana.Windows.Forms.Controls
{
    public partial class GlobalizationForm : SmartShellBase
    {
        public GlobalizationForm()
        {
            InitializeComponent();
        }

        public ITranslatable Translatable { get;set; }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Translatable must be assigned before the control is created, because it is
            // dereferenced here.
            Title = Translatable.ToString();

            if(!DesignMode)
            {
                TranslationTableLayoutPanel.ColumnStyles.Clear();
                TranslationTableLayoutPanel.RowStyles.Clear();
                TranslationTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 190));
                TranslationTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                // rowIndex is passed by reference so each AddTextBoxForLanguage call moves the
                // next call down one row; the current language takes row 0.
                int rowIndex = 0;
                AddTextBoxForLanguage(GlobalizationManager.CurrentLanguage, ref rowIndex);

                foreach (var language in GlobalizationManager.Languages)
                {
                    // The current language was already added above, so it is skipped here to avoid
                    // a second row for it.
                    if (!(language.Equals(GlobalizationManager.CurrentLanguage)))
                    {
                        AddTextBoxForLanguage(language, ref rowIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Puts a " - Name" label in column 0 and the translation for this language in column 1 of
        /// the current row. Then it advances rowIndex: a call with rowIndex 2 fills row 2 and
        /// leaves rowIndex at 3.
        /// </summary>
        private void AddTextBoxForLanguage(ILanguage language, ref int rowIndex)
        {
            var languageLabel = new ControlLabel() { Text = " - " + language.Name };
            var textBox = new LanguageTextBox
                              {
                                  Dock = DockStyle.Fill,
                                  ReadOnly = true,
                                  Value = Translatable[language]
                              };
            TranslationTableLayoutPanel.Controls.Add(languageLabel, 0, rowIndex);
            TranslationTableLayoutPanel.Controls.Add(textBox, 1, rowIndex++);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            var ctrl = FindFocusedControl(Controls);
            // A read-only text box can get focus with its whole text selected; setting the length
            // to 0 clears that selection.
            if (ctrl is ReadOnlyTextBox)
            {
                var comboBox = (ReadOnlyTextBox)ctrl;
                comboBox.SelectionLength = 0;
            }
            if (ctrl is DateTimePicker)
            {
                var dateTimePicker = (DateTimePicker) ctrl;
                if (dateTimePicker.ReadOnly)
                    dateTimePicker.SelectionLength = 0;
            }
        }

        /// <summary>
        /// Searches depth first: it checks each control, then its children, before moving to the
        /// next sibling. It returns the first control whose Focused is true, or null if none is
        /// focused.
        /// </summary>
        private static Control FindFocusedControl(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                if (control.Focused) return control;
                var foundControl = FindFocusedControl(control.Controls);
                if (foundControl != null) 
                    return foundControl;
            }
            return null;
        }
    }
}
