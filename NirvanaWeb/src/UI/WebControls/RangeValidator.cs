using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Nirvana.Web.UI.WebControls
{
	/// <summary>
	/// RangeValidator.
	/// </summary>
	public class RangeValidator : global::System.Web.UI.WebControls.RangeValidator
	{
		/// <summary>
		/// -1 means no override, and the thread culture is left untouched.
		/// </summary>
		private int _decimalDigits = -1;

		#region Properties
		/// <summary>
		/// El nº de Decimales a utilizar al construir el RangeValidator
		/// </summary>
		[Themeable( false )]
		[Category( "Behavior" )]
		[DefaultValue(-1)]
		public int DecimalDigits
		{
			get
			{
				// A ViewState value takes precedence over the field, so a value set on an earlier
				// request survives postback.
				if ( ViewState["DecimalDigits"] != null )
					_decimalDigits = (int)ViewState["DecimalDigits"];

				return _decimalDigits;
			}
			set
			{
				_decimalDigits = value;
				ViewState["DecimalDigits"] = _decimalDigits;
			}
		}

		#endregion

		/// <summary>
		/// Adds the &lt;span&gt; element to the outgoing HTML stream for client-side validation.
		/// </summary>
		/// <param name="writer">An <see cref="T:System.Web.UI.HtmlTextWriter"/> that represents the output stream to render HTML content on the client.</param>
		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			// Negative values skip patching. Values above 99 would be rejected by
			// NumberFormatInfo.
			if ( DecimalDigits >= 0 )
			{
				// The culture is swapped only for the base call and restored in finally, even if
				// the base call throws.
				var originalCulture = PatchCultureInfoDecimalDigits();
				try
				{
					base.AddAttributesToRender(writer);
				}
				finally
				{
					Thread.CurrentThread.CurrentCulture = originalCulture;
				}
			}
			else
				base.AddAttributesToRender(writer);
		}

		/// <summary>
		/// Overridden to perform server-side compare validation for the RangeValidator control.
		/// </summary>
		/// <returns>
		/// true if the value in the input control is valid; otherwise, false.
		/// </returns>
		protected override bool EvaluateIsValid()
		{
			if ( DecimalDigits >= 0 )
			{
				var originalCulture = PatchCultureInfoDecimalDigits();
				try 
				{
					return base.EvaluateIsValid();
				}
				finally
				{
					Thread.CurrentThread.CurrentCulture = originalCulture;
				}
			}
			else
				return base.EvaluateIsValid();
		}

		/// <summary>
		/// Utilizado en AddAttributesToRender
		/// </summary>
		private CultureInfo PatchCultureInfoDecimalDigits()
		{
			var originalCulture = Thread.CurrentThread.CurrentCulture;
			// Cloned because the current culture may be read-only. A clone is writable and leaves
			// the original untouched.
			var culture = (CultureInfo)originalCulture.Clone();
			// Only the currency digit count changes. Other number formats keep the original
			// culture's settings.
			culture.NumberFormat.CurrencyDecimalDigits = DecimalDigits;
			Thread.CurrentThread.CurrentCulture = culture;
			return originalCulture;
		}
	}
}
