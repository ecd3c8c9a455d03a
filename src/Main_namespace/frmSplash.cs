using System.Drawing;
using System.Windows.Forms;

namespace Main_namespace
{
    /// <summary>
    /// Borderless picture shown while frmMain is built; frmMain closes it when it is shown.
    /// </summary>
    public class frmSplash : Form
    {
        public frmSplash()
        {
            Name = "frmSplash";
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ClientSize = new Size(480, 270);
            BackgroundImage = Resources.Splash;
            BackgroundImageLayout = ImageLayout.Stretch;
        }
    }
}
