/*
 * A panel with two cells: a translation icon, and a read-only LanguageTextBox that shows the
 * current-language text of a bound ITranslatable. Clicking the icon opens GlobalizationForm with
 * every translation. AddBinding and OnCreateControl can run in either order, because whichever
 * runs first creates the text box through ??.
 */
using System;
using System.Drawing;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;
using Nirvana.Core;
using Nirvana.Core.Globalization;
using Nirvana.Windows.Resources;

namespace Nirvana.Windows.Forms.Controls
{
    public class ReadOnlyLanguageBox : TableLayoutPanel
    {
        private LanguageTextBox _languageTextBox;
        private ITranslatable _iTranslatable;

        /// <summary>
        /// Binds the inner text box's Text to the member named by expression.Name(), updating the
        /// source on validation. It also reads the ITranslatable directly from the source's current
        /// item through BindingContext and reflection. That object is kept for the dialog, and its
        /// current-language text becomes the initial Value. The current item's member must be an
        /// ITranslatable.
        /// </summary>
        public void AddBinding<T>(Object bindingSource, Expression<Func<T, Object>> expression)
        {
            var binding = new Binding("Text", bindingSource, expression.Name(), true, DataSourceUpdateMode.OnValidation);

            _languageTextBox = _languageTextBox ?? new LanguageTextBox {Dock = DockStyle.Fill, ReadOnly = true, AutoSize = true};

            _languageTextBox.AddBinding(binding);

            var bindingManager = BindingContext[bindingSource];
            var currentType = bindingManager.Current.GetType();
            var propertyInfo = currentType.GetProperty(binding.BindingMemberInfo.BindingField);
            _iTranslatable = (ITranslatable)propertyInfo.GetValue(bindingManager.Current, null);
            _languageTextBox.Value = _iTranslatable[GlobalizationManager.CurrentLanguage];
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Column 0 is a fixed 20 pixels to match the 20x20 icon; column 1 uses the default
            // ColumnStyle.
            ColumnCount = 2;
            ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20));
            ColumnStyles.Add(new ColumnStyle());
            Dock = DockStyle.Fill;

            RowCount = 1;



            var pictureBox = new PictureBox()
            {
                Image = Images.translation,
                Size = new Size(20, 20),
                SizeMode = PictureBoxSizeMode.CenterImage
            };

            pictureBox.Click+= PictureBoxClick;
            Controls.Add(pictureBox, 0, 0);

            _languageTextBox = _languageTextBox ?? new LanguageTextBox {Dock = DockStyle.Fill, ReadOnly = true, AutoSize = true};
            
            if(!DesignMode)
            {
                // In the designer Language is left unset.
                _languageTextBox.Language = GlobalizationManager.CurrentLanguage;
            }

            Controls.Add(_languageTextBox, 1, 0);
        }

        /// <summary>
        /// Shows the dialog modally with the translatable captured by AddBinding, so AddBinding
        /// must have run first; the form reads Translatable when it is created.
        /// </summary>
        private void PictureBoxClick(object sender, EventArgs e)
        {
            new GlobalizationForm {Translatable = _iTranslatable}.ShowDialog();
        }

        /// <summary>
        /// Zero margin and padding let the panel sit flush inside the layout cell it fills.
        /// </summary>
        protected override Padding DefaultMargin
        {
            get { return new Padding(0,0,0,0); }
        }

        protected override Padding DefaultPadding
        {
            get { return new Padding(0, 0, 0, 0); }
        }
    }
}
