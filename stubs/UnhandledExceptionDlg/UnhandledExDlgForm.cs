// Stand-in for Zayko.Dialogs.UnhandledExceptionDlg (an outside library that no registry serves):
// a dialog that shows an exception's message and stack trace.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zayko.Dialogs.UnhandledExceptionDlg
{
    public class UnhandledExDlgForm : Form
    {
        public UnhandledExDlgForm(Exception exception)
        {
            Text = "Unhandled exception";
            ClientSize = new Size(520, 300);
            StartPosition = FormStartPosition.CenterScreen;
            TextBox details = new TextBox();
            details.Name = "textBoxDetails";
            details.Multiline = true;
            details.ReadOnly = true;
            details.ScrollBars = ScrollBars.Both;
            details.Dock = DockStyle.Fill;
            details.Text = exception.Message + Environment.NewLine + Environment.NewLine + exception.StackTrace;
            Button close = new Button();
            close.Text = "Close";
            close.Dock = DockStyle.Bottom;
            close.DialogResult = DialogResult.OK;
            Controls.Add(details);
            Controls.Add(close);
            AcceptButton = close;
        }
    }
}
