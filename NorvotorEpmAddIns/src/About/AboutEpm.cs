/*
 * Builds a fixed-size About dialog entirely in code: a logo with a label showing the assembly
 * version and the server, then one picture and capitalized name for each team entry in a single
 * row, and an OK button that closes it. All images come from the resource class. The server text
 * is read once, when the dialog is constructed, so it does not change while the dialog is open.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Norvotor.Epm.Addins.Properties;

namespace Norvotor.Epm.Addins.About
{
    /// <summary>
    /// About box of the NORVOTOR EPM add-in: product, version, the server it works with and the team that made it.
    /// </summary>
    public class AboutEpm : Form
    {
        /// <summary>
        /// Each entry is both the resource key of a member's picture and, with its first letter
        /// capitalized, the caption under it. The array order fixes the left-to-right order.
        /// </summary>
        private static readonly string[] Team = { "didier", "dimitri", "kurt", "lieven", "pascal", "paul" };

        public AboutEpm()
        {
            var version = Assembly.GetExecutingAssembly().GetName().Version;
            Text = "About NORVOTOR EPM";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(430, 250);
            Icon = Resources.Info;

            Controls.Add(new PictureBox { Image = Resources.norvotor, Location = new Point(12, 12), Size = new Size(64, 64), SizeMode = PictureBoxSizeMode.Zoom });
            Controls.Add(new Label
            {
                Location = new Point(90, 12),
                Size = new Size(330, 64),
                Text = string.Format("NORVOTOR EPM Add-in for Microsoft Project\r\nVersion {0}\r\nServer: {1}", version, ServerText())
            });

            // Columns are 68 px apart (a 60 px picture plus an 8 px gap), so entry i starts at x =
            // 12 + 68i. With six entries the last one spans 352 to 412, inside the 430 px client
            // width.
            for (int i = 0; i < Team.Length; i++)
            {
                // GetObject returns null when no resource has that name, and the PictureBox then
                // stays empty instead of failing.
                var image = (Image)Resources.ResourceManager.GetObject(Team[i], Resources.Culture);
                Controls.Add(new PictureBox { Image = image, Location = new Point(12 + i * 68, 90), Size = new Size(60, 60), SizeMode = PictureBoxSizeMode.Zoom });
                Controls.Add(new Label { Text = char.ToUpper(Team[i][0]) + Team[i].Substring(1), Location = new Point(12 + i * 68, 152), Size = new Size(60, 18), TextAlign = ContentAlignment.MiddleCenter });
            }

            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(343, 212) };
            ok.Click += (sender, args) => Close();
            Controls.Add(ok);
            // The same button answers both Enter and Esc.
            AcceptButton = CancelButton = ok;
        }

        /// <summary>
        /// Returns the server URL only when the shared application reports an initialised one. Any
        /// exception from that check gives the same "(not connected)" text, so the dialog can still
        /// open.
        /// </summary>
        private static string ServerText()
        {
            try
            {
                return Common.EpmApplication.IsInitializedServerURL ? Common.EpmApplication.InstanceUrl : "(not connected)";
            }
            catch (Exception)
            {
                return "(not connected)";
            }
        }
    }
}
