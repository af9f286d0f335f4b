/*
 * Shows check messages in a resizable two-column details list, choosing each row's icon by the
 * message's type. The caller creates the dialog with a language id and appends one or more batches
 * of messages. MessageCount reports how many rows have built up across those calls.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Norvotor.Epm.Addins.Properties;
using Norvotor.Epm.BusinessEntities.Btaw;

namespace Norvotor.Epm.Addins.Btaw
{
    /// <summary>
    /// Shows the BTAW messages of a check (blocking, warning, info), each with the icon of its level.
    /// </summary>
    public class BtawMessageDialog : Form
    {
        private readonly ListView _messages;

        public BtawMessageDialog(int lcId)
        {
            Text = "BTAW - Budget code / OBS check";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(600, 260);
            MinimizeBox = false;
            Icon = Resources.Warning;

            // These keys must match the values of BtawMessage.Type. A type with no matching key
            // gives a row without an icon.
            var icons = new ImageList { ImageSize = new Size(16, 16) };
            icons.Images.Add("Blocking", Resources.False);
            icons.Images.Add("Warning", Resources.Warning);
            icons.Images.Add("Info", Resources.Info);
            icons.Images.Add("Disabled", Resources.True);

            // The list is anchored on all four sides, so it grows with the form while the OK
            // button, anchored bottom-right, stays in the corner.
            _messages = new ListView
            {
                View = View.Details,
                FullRowSelect = true,
                HeaderStyle = ColumnHeaderStyle.Nonclickable,
                SmallImageList = icons,
                Location = new Point(8, 8),
                Size = new Size(584, 210),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            _messages.Columns.Add("Level", 90);
            _messages.Columns.Add("Message", 480);
            Controls.Add(_messages);

            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(517, 228), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            Controls.Add(ok);
            AcceptButton = CancelButton = ok;

            // The dialog does not translate anything with this id; it is only kept for callers to
            // read.
            LcId = lcId;
        }

        /// <summary>The language the messages were read in.</summary>
        public int LcId { get; private set; }

        /// <summary>
        /// Counts the rows added by all AppendMessages calls so far.
        /// </summary>
        public int MessageCount { get { return _messages.Items.Count; } }

        /// <summary>
        /// Adds to the rows already shown and never clears them, so passing the same messages twice
        /// lists them twice. Type is used both as the Level text and as the image key.
        /// </summary>
        public void AppendMessages(IEnumerable<BtawMessage> messages)
        {
            foreach (BtawMessage message in messages)
            {
                var item = new ListViewItem(message.Type, message.Type) { ToolTipText = message.Message };
                item.SubItems.Add(message.Message);
                _messages.Items.Add(item);
            }
        }
    }
}
