namespace Norvotor.Epm.AddIns.Peregrine
{
    /// <summary>
    /// Handles the closing of a Service Center dialog (FormAdvanced) that tells whether its operation was canceled.
    /// </summary>
    public delegate void CustomFormClosedEventHandler(object sender, CustomFormClosedEventArgs e);
}
