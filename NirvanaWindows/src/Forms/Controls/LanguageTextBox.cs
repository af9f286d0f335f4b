/*
 * A text box bound to an ITranslatable property rather than to a string. It shows and edits only
 * the translation for Language. Format reads the translatable from the bound item and displays
 * that language's text. Parse writes the trimmed text back into that translation, creating the
 * translation if needed, and hands the whole translatable back to the binding. Language must be
 * set before either handler runs, because both dereference it.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Nirvana.Core.Globalization;

namespace Nirvana.Windows.Forms.Controls
{
    public class LanguageTextBox : TextBox
    {
        public ILanguage Language { get; set; }

        /// <summary>
        /// Replaces the base AddBinding instead of extending it, so only this class's Parse and
        /// Format handlers are attached. Each inner control gets the binding only if it has none
        /// yet for the same property name.
        /// </summary>
        public override void AddBinding(Binding binding)
        {
            binding.Parse += BindingParse;
            binding.Format += BindingFormat;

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
        /// Finds the bound member by reflection on the binding manager's current item and casts it
        /// to ITranslatable. A missing translation is shown as an empty string rather than null.
        /// </summary>
        private void BindingFormat(object sender, ConvertEventArgs e)
        {
            var binding = (Binding)sender;
            var currentType = binding.BindingManagerBase.Current.GetType();
            var propertyInfo = currentType.GetProperty(binding.BindingMemberInfo.BindingField);

            var iTranslatable = (ITranslatable)propertyInfo.GetValue(binding.BindingManagerBase.Current, null);
            if (iTranslatable[Language] == null)
            {
                e.Value = string.Empty;
                return;
            }
            e.Value = iTranslatable[Language];
        }

        /// <summary>
        /// Looks for an existing translation by comparing IsoName, not by language object identity.
        /// If one exists it is overwritten through the indexer; otherwise a new translation is
        /// added. e.Value becomes the translatable itself, so the source property keeps the same
        /// object.
        /// </summary>
        private void BindingParse(object sender, ConvertEventArgs e)
        {
            var binding = (Binding)sender;
            var currentType = binding.BindingManagerBase.Current.GetType();
            var propertyInfo = currentType.GetProperty(binding.BindingMemberInfo.BindingField);

            var iTranslatable = (ITranslatable)propertyInfo.GetValue(binding.BindingManagerBase.Current, null);
            if (iTranslatable.Translations.Count(x => x.Language.IsoName == Language.IsoName) > 0)
            {
                iTranslatable[Language] = e.Value.ToString().Trim();
            }
            else
            {
                iTranslatable.AddTranslation(Language, e.Value.ToString().Trim());
            }

            e.Value = iTranslatable;
        }
    }
}
