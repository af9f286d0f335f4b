/*
 * Subclasses AxHost only to reach its protected GetIPictureDispFromPicture, returning the result
 * typed as the OLE IPictureDisp interface.
 */
using stdole;

namespace Norvotor.Epm.Addins.Peregrine
{
    public class AxHost2 : System.Windows.Forms.AxHost
    {
        public AxHost2() : base(null) { }

        public static IPictureDisp GetIPictureDispFromPicture(System.Drawing.Image image)
        {
            return (IPictureDisp)System.Windows.Forms.AxHost.GetIPictureDispFromPicture(image);
        }
    }
}
