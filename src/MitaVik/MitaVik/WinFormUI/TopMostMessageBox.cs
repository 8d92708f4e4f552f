/*
 * Shows a standard MessageBox owned by a 1x1 form that is kept out of the taskbar, placed 10
 * pixels beyond the bottom-right of the whole virtual screen and set topmost, so the dialog has a
 * topmost owner. The shorter overloads fall back to an empty title, an OK button and the Asterisk
 * icon. The owner form is disposed once the dialog returns.
 */
using System.Windows.Forms;
using System.Drawing;

namespace MitaVik.WinFormUI
{
    public static class TopMostMessageBox
    {
        public static DialogResult Show(string message)
        {
            return TopMostMessageBox.Show(message, string.Empty);
        }

        public static DialogResult Show(string message, string title)
        {
            return TopMostMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public static DialogResult Show(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Form topmostForm = new Form();
            topmostForm.Size = new Size(1, 1);
            topmostForm.ShowInTaskbar = false;
            topmostForm.StartPosition = FormStartPosition.Manual;

            Rectangle rect = SystemInformation.VirtualScreen;
            topmostForm.Location = new Point(rect.Right + 10, rect.Bottom + 10);

            topmostForm.Show();
            topmostForm.Focus();
            topmostForm.BringToFront();
            topmostForm.TopMost = true;

            DialogResult result = MessageBox.Show(topmostForm, message, title, buttons, icon);

            topmostForm.Dispose();

            return result;
        }
    }
}
