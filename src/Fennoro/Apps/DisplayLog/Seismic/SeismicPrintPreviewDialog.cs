using System.Drawing;
using System.Windows.Forms;

namespace Fennoro.Apps.DisplayLog.Seismic
{
    /// <summary>
    /// Asks for a report's settings before it prints: OK applies the editor's choice, Cancel
    /// stops the printing. OK is offered only while a series is chosen.
    /// </summary>
    public class SeismicPrintPreviewDialog : Form
    {
        public SeismicPrintPreviewDialog(SeismicPrintDocPropertiesEditor editor)
        {
            Text = "Print Seismic Report";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(editor.Width, editor.Height + 40);
            var ok = new Button { Text = "OK", Enabled = editor.SeriesChosen, Location = new Point(editor.Width - 170, editor.Height + 8) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(editor.Width - 85, editor.Height + 8) };
            ok.Click += (sender, e) =>
            {
                editor.Apply();
                DialogResult = DialogResult.OK;
            };
            Controls.AddRange(new Control[] { editor, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
