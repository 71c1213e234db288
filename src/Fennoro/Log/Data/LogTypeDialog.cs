/*
 * A fixed-size modal dialog that lists log types by name, one per row, in the order given. OK or
 * Cancel closes it with the matching DialogResult. SelectedIndex is the chosen row's position in
 * the supplied sequence, not a LogType value.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Fennoro.Log.Data
{
    /// <summary>
    /// Asks which type a log is, listing the log types given in their order.
    /// </summary>
    public class LogTypeDialog : Form
    {
        private readonly ListBox types = new ListBox { Dock = DockStyle.Fill };

        public LogTypeDialog(IEnumerable<LogType> logTypes)
        {
            Text = "Log Type";
            ClientSize = new Size(240, 200);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            types.Items.AddRange(logTypes.Select(type => type.ToString()).ToArray());
            // Preselects the first type, so OK always returns a choice. An empty list throws here,
            // because index 0 does not exist.
            types.SelectedIndex = 0;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(types);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public int SelectedIndex
        {
            get { return types.SelectedIndex; }
            set { types.SelectedIndex = value; }
        }
    }
}
