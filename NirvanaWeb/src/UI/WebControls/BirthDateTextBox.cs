/*
 * A date box whose range is the last 120 years up to today.
 */
using System;
using System.Web.UI.WebControls;

namespace Nirvana.Web.UI.WebControls
{
    public class BirthDateTextBox: DateTextBox
    {
        protected override RangeValidator OnCreateRangeValidator()
        {
            // If today falls in year Y, this gives 1 January of Y minus 120. Both bounds are
            // stored in ViewState, so OnCreateValidators copies them onto the validator.
            MinimumValue = new DateTime( DateTime.Today.Year - 120, 1,1 );
            MaximumValue = DateTime.Today;
            return base.OnCreateRangeValidator();
        }
    }
}
