using System.Drawing;
using System.Windows.Forms;
using CustomTheme;
using Main_namespace;

namespace CustomMessage
{
    /// <summary>
    /// A message box in the main form's theme: icon, text and OK or OK/Cancel buttons.
    /// </summary>
    public class CustomMessageBox : Form
    {
        private CustomMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(420, 150);

            PictureBox picIcon = new PictureBox { Location = new Point(16, 20), Size = new Size(32, 32), Image = GetIcon(icon) };
            Label lbText = new Label { Location = new Point(64, 20), Size = new Size(340, 80), Text = text };
            Button btOk = new Button { Text = Globals.LgRM.GetString("stOK"), DialogResult = DialogResult.OK, Location = new Point(ClientSize.Width - 180, 110), Size = new Size(80, 28) };
            Controls.AddRange(new Control[] { picIcon, lbText, btOk });
            AcceptButton = btOk;
            if (buttons == MessageBoxButtons.OKCancel)
            {
                Button btCancel = new Button { Text = Globals.LgRM.GetString("stCancel"), DialogResult = DialogResult.Cancel, Location = new Point(ClientSize.Width - 92, 110), Size = new Size(80, 28) };
                Controls.Add(btCancel);
                CancelButton = btCancel;
            }
            else
            {
                btOk.Left = ClientSize.Width - 92;
                CancelButton = btOk;
            }
        }

        private static Image GetIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error:
                    return SystemIcons.Error.ToBitmap();
                case MessageBoxIcon.Warning:
                    return SystemIcons.Warning.ToBitmap();
                case MessageBoxIcon.Question:
                    return SystemIcons.Question.ToBitmap();
                case MessageBoxIcon.Information:
                    return SystemIcons.Information.ToBitmap();
                default:
                    return null;
            }
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            using (CustomMessageBox box = new CustomMessageBox(text, caption, buttons, icon))
            {
                if (frmMain.themeManager != null)
                {
                    new ThemeManager(box, frmMain.themeManager.ThemeStyle, frmMain.themeManager.ThemeFile);
                }
                return box.ShowDialog(owner);
            }
        }
    }
}
