/*
 * A string-valued composite text box. Converting in either direction returns the text unchanged,
 * so parsing never fails and validation can only fail on emptiness. Properties are forwarded to
 * the inner WinForms text boxes. Those that affect display go to both children; those that only
 * affect typing go to the data control alone. AddBinding attaches a binding to the data control
 * and a copy to the display control, and trims the text when it is parsed back to the source.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Forms;
using Nirvana.Core;

namespace Nirvana.Windows.Forms.Controls
{
    public class TextBox : TypedTextBoxBase<string>
    {
        /// <summary>
        /// Identity conversion: the stored string is shown exactly as it is.
        /// </summary>
        protected override string ConvertDataToString(string value)
        {
            return value;
        }

        /// <summary>
        /// Always succeeds, so HasValue and IsValid never report a format error for this type.
        /// </summary>
        protected override bool TryParseDataFromString(string text, out string result)
        {
            result = text;
            return true;
        }

        /// <summary>
        /// The designer shows an empty string as the default value.
        /// </summary>
        protected override string DesignTimeDefaultValue
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Set on both children so text wraps the same way in both modes.
        /// </summary>
        [DefaultValue(false)]
        [Category("Behavior")]
        [RefreshProperties(RefreshProperties.All)]
        public virtual bool Multiline
        {
            get
            {
                return DataControl.Multiline;
            }
            set
            {
                DataControl.Multiline = value;
                ReadOnlyControl.Multiline = value;
            }
        }

        /// <summary>
        /// Set only on the editor. A WinForms MaxLength limits what the user types, not text
        /// assigned in code.
        /// </summary>
        [DefaultValue(32767)]
        [Category("Behavior")]
        [Localizable(true)]
        public virtual Int32 MaxLength
        {
            get
            {
                return DataControl.MaxLength;
            }
            set
            {
                DataControl.MaxLength = value;
            }
        }

        /// <summary>
        /// Set on both children so a password stays masked in the read-only view too.
        /// </summary>
        [DefaultValue('\0')]
        [Category("Behavior")]
        [Localizable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public char PasswordChar
        {
            get
            {
                return DataControl.PasswordChar;
            }
            set
            {
                DataControl.PasswordChar = value;
                ReadOnlyControl.PasswordChar = value;
            }
        }

        [DefaultValue(false)]
        [Category("Behavior")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool UseSystemPasswordChar
        {
            get
            {
                return DataControl.UseSystemPasswordChar;
            }
            set
            {
                DataControl.UseSystemPasswordChar = value;
                ReadOnlyControl.UseSystemPasswordChar = value;
            }
        }

        [DefaultValue(CharacterCasing.Normal)]
        [Category("Behavior")]
        [RefreshProperties(RefreshProperties.All)]
        public CharacterCasing CharacterCasing
        {
            get
            {
                return DataControl.CharacterCasing;
            }
            set
            {
                DataControl.CharacterCasing = value;
                ReadOnlyControl.CharacterCasing = value;
            }
        }

        [DefaultValue(CharacterCasing.Normal)]
        [Category("Behavior")]
        [RefreshProperties(RefreshProperties.All)]
        public ScrollBars ScrollBars
        {
            get
            {
                return DataControl.ScrollBars;
            }
            set
            {
                DataControl.ScrollBars = value;
                ReadOnlyControl.ScrollBars = value;
            }
        }

        /// <summary>
        /// Editor only; the display control never takes input.
        /// </summary>
        [DefaultValue(false)]
        [Category("Behavior")]
        public bool AcceptsReturn
        {
            get
            {
                return DataControl.AcceptsReturn;
            }
            set
            {
                DataControl.AcceptsReturn = value;
            }
        }

        /// <summary>
        /// Virtual so LanguageTextBox can replace the handlers. A child that already has a binding
        /// for the same property name keeps it and ignores this one.
        /// </summary>
        public virtual void AddBinding(Binding binding)
        {
            binding.Parse += BindingParse;

            if (ReadOnlyControl.DataBindings[binding.PropertyName] == null)
            {
                ReadOnlyControl.DataBindings.Add(binding.Clone());
            }

            if (DataControl.DataBindings[binding.PropertyName] == null)
            {
                DataControl.DataBindings.Add(binding);
            }
        }

        /// <summary>
        /// Removes leading and trailing whitespace before the value reaches the source; for
        /// example, "  abc " is stored as "abc".
        /// </summary>
        private void BindingParse(object sender, ConvertEventArgs e)
        {
            e.Value = e.Value.ToString().Trim();
        }

        /// <summary>
        /// Uses OnPropertyChanged, so the source updates as the text changes rather than waiting
        /// for validation.
        /// </summary>
        public void AddBinding<T>(Object bindingSource, Expression<Func<T, Object>> expression)
        {
            AddBinding(new Binding("Text", bindingSource, expression.Name(), true, DataSourceUpdateMode.OnPropertyChanged));
        }
    }
}
