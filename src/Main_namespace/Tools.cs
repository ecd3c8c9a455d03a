/*
 * Sets up the tools tab of the main form. It adds explanatory images over the scope, spectrum and
 * 3D plots and binds the property grid to the application settings, restricted to the FFT
 * algorithm category. It also recolours that grid and related controls to match the current theme.
 * Init reads Globals.LgRM, so the language has to be loaded first.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Main_namespace.Properties;

using System.Windows.Forms;
using System.Drawing;

namespace Main_namespace
{
    public static class Tools
    {
        /// <summary>
        /// Captured at class initialization, so Globals.frmMain must already be set.
        /// </summary>
        private static frmMain _fMain = Globals.frmMain;
        public static void Init()
        {
            _fMain.btToolsApply.Text = Globals.LgRM.GetString("FrmPref_02");

            //add explanation images under charts
            Image img = Resources.AmplitudeTime;
            // Shown at twice the resource image size, anchored to the top left of its plot and
            // brought in front of it.
            new PictureBox
            {
                Parent = _fMain.picScope,
                Image = img,
                Width = img.Width * 2,
                Height = img.Height * 2,
                Location = new Point(1, 167),
                BackColor = Color.Transparent,
                Anchor = AnchorStyles.Left | AnchorStyles.Top
            }.BringToFront();
            img = Resources.AmplitudeFrequency;
            new PictureBox
            {
                Parent = _fMain.picFFT,
                Image = img,
                Width = img.Width * 2,
                Height = img.Height * 2,
                Location = new Point(1, 167),
                BackColor = Color.Transparent,
                Anchor = AnchorStyles.Left | AnchorStyles.Top
            }.BringToFront();
            img = Resources.FrequencyTime;
            PictureBox picImg3d = new PictureBox();
            picImg3d.Parent = _fMain.picFFT3D;
            picImg3d.Image = img;
            picImg3d.Width = img.Width * 2;
            picImg3d.Height = img.Height * 2;
            // Kept 93 pixels above the bottom of its plot and anchored to the bottom, so it
            // follows the plot when resized.
            picImg3d.Location = new Point(1, (picImg3d.Parent.Height - 93));
            picImg3d.BackColor = Color.Transparent;
            picImg3d.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            picImg3d.BringToFront();

            //#########################################################################
            // PROPERTYGRID
            _fMain.pgTools.SelectedObject = Settings.Default;
            // Only settings tagged with the "FFT ALGORITHM" category are listed; other settings
            // stay hidden in this grid.
            _fMain.pgTools.BrowsableAttributes = new AttributeCollection(new CategoryAttribute("FFT ALGORITHM"));
            
        }

        public static void fixTheme()
        {
            // Grid colours are copied from existing themed controls, so this has to be called
            // after the theme has been applied to them.
            _fMain.pgTools.BackColor = _fMain.pgTools.ViewBackColor = _fMain.pgTools.HelpBackColor = _fMain.txtName.BackColor;
            _fMain.pgTools.HelpForeColor = _fMain.pgTools.ViewForeColor = _fMain.txtName.ForeColor;
            // Mono's PropertyGrid has no CategorySplitterColor: only that colour is skipped there.
            try { setCategorySplitterColor(_fMain.txtName.ForeColor); } catch (MissingMethodException) { }
            _fMain.lbScope.ForeColor = _fMain.lbFFT.ForeColor = _fMain.pgTools.CategoryForeColor = _fMain.lblAge.ForeColor;

            _fMain.picScope.BackColor = _fMain.picFFT.BackColor = _fMain.picFFT3D.BackColor = Settings.Default.PlotBackColor;

            _fMain.rbOverload2.ForeColor = _fMain.butTools.ForeColor;

            _fMain.splitContainer1.BorderStyle = BorderStyle.None;
        }

        /// <summary>
        /// Kept out of line so a missing CategorySplitterColor member fails when this method is
        /// compiled, inside the try block in fixTheme, rather than when fixTheme itself is
        /// compiled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void setCategorySplitterColor(Color color)
        {
            _fMain.pgTools.CategorySplitterColor = color;
        }
    }
}
