/*
 * Builds and prints a one-page report for the selected patient from what the main form currently
 * shows. Preview replaces the print button of the form's preview dialog, so printing goes through
 * a printer selection dialog. Print_Pages draws the patient name, logo, envelope chart,
 * spectrogram and its colour scale, then Add_Bottom_Info writes the patient, measurement and
 * setting details above a footer. A dark chart background is swapped to white while the chart is
 * rendered. invert_image always flips the colours of the captured scale panel, and flips the
 * spectrogram when the Negative setting is on. Localized labels come from Globals.LgRM, so the
 * language must be loaded first.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Runtime.InteropServices;

using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Main_namespace.Properties;


namespace Main_namespace
{
    public static class Printing
    {
        /// <summary>
        /// Captured when the class initializes, so Globals.frmMain must already be set.
        /// </summary>
        private static frmMain _fMain = Globals.frmMain;
        /// <summary>
        /// Shared fonts kept for the class's lifetime and reused for every page.
        /// </summary>
        private static Font drawFont = new Font("Arial", 8.25f);
        private static Font drawFontBold = new Font("Arial", 8.25f, FontStyle.Bold);

        public static void Preview()
        {
            ToolStripButton b = new ToolStripButton();
            // Controls[1] of the preview dialog is taken to be its toolbar. The new button reuses
            // the first toolbar image, so it looks like the print button it replaces.
            b.Image = ((ToolStrip)_fMain.printPreviewDialog1.Controls[1]).ImageList.Images[0];
            b.DisplayStyle = ToolStripItemDisplayStyle.Image;
            // The handler opens the printer dialog before printing. Item 0 is then removed and
            // replaced, so repeated calls still leave one print button.
            b.Click += new EventHandler(printPreview_PrintClick);
            ((ToolStrip)_fMain.printPreviewDialog1.Controls[1]).Items.RemoveAt(0);
            ((ToolStrip)_fMain.printPreviewDialog1.Controls[1]).Items.Insert(0, b);

            _fMain.printPreviewDialog1.Document = _fMain.printDocument1;
            // Modal; returns when the preview is closed.
            _fMain.printPreviewDialog1.ShowDialog();
        }
        /// <summary>
        /// Errors from the dialog or from printing are caught and shown in a message box instead of
        /// propagating.
        /// </summary>
        private static void printPreview_PrintClick(Object sender, EventArgs e)
        {
            try
            {
                _fMain.printDialog1.Document = _fMain.printDocument1;
                if (_fMain.printDialog1.ShowDialog() == DialogResult.OK)
                {
                    _fMain.printDocument1.Print();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Draws the whole report on one page in hundredths of an inch. Content uses a left margin
        /// of 90 and widths of about 950; the header sits at the top and the details block is
        /// anchored to the bottom of the page.
        /// </summary>
        public static void Print_Pages(PrintPageEventArgs e)
        {
            String sPatientFullname = Patients.Selected.sPatientName + " " + Patients.Selected.sPatientFirstname;
            // The document name combines a timestamp, the patient's full name and "_Report".
            _fMain.printDocument1.DocumentName = DateTime.Now.ToString("yyyy-MM-dd_HHmmss_") + sPatientFullname + "_Report";

            //Draw Header
            int iPrintWidth = e.PageBounds.Width;
            using (Font fontName = new Font("Arial", 20, FontStyle.Bold))
                e.Graphics.DrawString(sPatientFullname, fontName, Brushes.DarkGray, 90, 15); //patient fullname

            // Right-aligned so the logo's right edge sits 90 units from the page's right edge,
            // matching the left margin.
            e.Graphics.DrawImage(_fMain.picPrintLogo.Image, iPrintWidth - 90 - _fMain.picPrintLogo.Image.Width, 20); //logo

            //draw Chart picture
            Chart c = _fMain.chartEnvelope;
            Color colorChartOrBack = c.BackColor;
            // A background whose R+G+B is under 100 counts as dark; e.g. (30, 30, 30) sums to 90
            // and prints on white. The colour is restored right after drawing, so the on-screen
            // chart keeps it.
            if ((colorChartOrBack.R + colorChartOrBack.G + colorChartOrBack.B) < 100)
            {
                c.BackColor = Color.White;
            }
            // The chart fills 950 by 120 at (90, 60) and ends at 180, just above the caption at
            // 190.
            c.Printing.PrintPaint(e.Graphics, new Rectangle(90, 60, 950, 120));
            c.BackColor = colorChartOrBack;

            //caption 'SpanTime'
            String sStrText = Audio.SpanTime.ToString("#0.0 seconds");
            // Centred by subtracting the measured text width from the page width and halving the
            // rest.
            e.Graphics.DrawString(sStrText, drawFont, Brushes.Black, (iPrintWidth - e.Graphics.MeasureString(sStrText, drawFont).Width) / 2, 190);

            //Doppler Header
            sStrText = Globals.LgRM.GetString("FrmView_09");
            e.Graphics.DrawString(sStrText, drawFontBold, Brushes.Black, (iPrintWidth - e.Graphics.MeasureString(sStrText, drawFontBold).Width) / 2, 220);

            //draw fft panel to an image (300px heigh at 96dpi)
            Bitmap fftimage = new Bitmap(_fMain.panelViewFFT.Width, _fMain.panelViewFFT.Height);
            // The panel is captured as it appears on screen at its current size, then scaled into
            // the 950 by 300 area below.
            _fMain.panelViewFFT.DrawToBitmap(fftimage, new Rectangle(Point.Empty, _fMain.panelViewFFT.Size));
            // Inverted only when the Negative setting is on.
            invert_image(fftimage, Settings.Default.Negative);
            e.Graphics.DrawImage(fftimage, 90, 245, 950, 300);
            // Each temporary bitmap is disposed right after it is drawn.
            fftimage.Dispose();

            //draw fftscale/color panela to an image (300px heigh at 96dpi)
            fftimage = new Bitmap(_fMain.panelFFTscale.Width, _fMain.panelFFTscale.Height);
            _fMain.panelFFTscale.DrawToBitmap(fftimage, new Rectangle(Point.Empty, _fMain.panelFFTscale.Size));
            // The colour scale is always inverted, whatever the Negative setting.
            invert_image(fftimage, true);
            // Placed at x 1040, where the 950-wide spectrogram starting at 90 ends.
            e.Graphics.DrawImage(fftimage, new Rectangle((990 + 50), 245, 50, 300));
            fftimage.Dispose();

            //chart frame
            using (Pen framePen = new Pen(Color.LightGray, 2))
                e.Graphics.DrawRectangle(framePen, new Rectangle(90, 245, 949, 300));

            //Draw Footer
            Add_Bottom_Info(e);

            //Draw Footer
            e.Graphics.DrawLine(Pens.Gray, 90, e.PageBounds.Height - 60, e.PageBounds.Width - 90, e.PageBounds.Height - 60);

            //current date
            e.Graphics.DrawString(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString(), drawFont, Brushes.Gray, 90, e.PageBounds.Height - 60 + 5);
            e.Graphics.DrawString(_fMain.ToolStripStatusCopyright.Text, drawFont, Brushes.Gray, e.PageBounds.Width - 90 - e.Graphics.MeasureString(_fMain.ToolStripStatusCopyright.Text, drawFont).Width, e.PageBounds.Height - 60 + 5);

            // The report never continues onto a second page.
            e.HasMorePages = false;
        }
        /// <summary>
        /// Writes two columns of label and value rows, 20 units apart, starting 270 units above the
        /// bottom of the page.
        /// </summary>
        private static void Add_Bottom_Info(PrintPageEventArgs e)
        {
            int iXinput = 140;
            int iXres = iXinput + 150;
            // The right column starts 50 left of the page centre, with its values 240 further
            // right; on a page 850 wide that gives 375 and 615.
            int iXthres = (e.PageBounds.Width / 2) - 50;
            int iXunit = iXthres + 240;

            int iYhorizonline = e.PageBounds.Height - 270;

            // next line = current line + 20
            int iYlinedate = iYhorizonline + 20;
            int iYlinefullname = iYlinedate + 20;
            int iYlinebirthday = iYlinefullname + 20;
            int iYlinephysician = iYlinebirthday + 20;
            int iYlineestimated = iYlinephysician + 20;
            int iYlinepw = iYlineestimated + 20;
            int iYlinefft = iYlinepw + 20;
            // The last row sits 110 above the bottom. Its 40-high comment box ends 70 above the
            // bottom, just clear of the footer line at 60.
            int iYlineoperator = iYlinefft + 20;

            RectangleF layoutArea;

            //Report Date + Time
            e.Graphics.DrawString(Globals.LgRM.GetString("Print_01"), drawFontBold, Brushes.Black, new Point(90, iYhorizonline));
            e.Graphics.DrawString(Globals.LgRM.GetString("FrmPatient_35") + " :", drawFont, Brushes.Gray, iXinput, iYlinedate);
            // The date format comes from the localized "Date_03" resource string.
            e.Graphics.DrawString(Globals.openedFile.dDate.ToString(Globals.LgRM.GetString("Date_03")), drawFont, Brushes.Gray, iXres, iYlinedate);
            //patient name
            e.Graphics.DrawString(Globals.LgRM.GetString("FrmPatient_34") + " :", drawFont, Brushes.Gray, iXinput, iYlinefullname);
            e.Graphics.DrawString(Patients.Selected.sPatientName + " " + Patients.Selected.sPatientFirstname, drawFont, Brushes.Gray, iXres, iYlinefullname);
            //patient birthday
            e.Graphics.DrawString(Globals.LgRM.GetString("FrmPatient_17") + " :", drawFont, Brushes.Gray, iXinput, iYlinebirthday);
            // The birth date uses a fixed day-month-year format regardless of language.
            e.Graphics.DrawString(Patients.Selected.tPatientBirth.ToString("dd-MM-yyyy"), drawFont, Brushes.Gray, iXres, iYlinebirthday);
            //patient physician
            e.Graphics.DrawString(Globals.LgRM.GetString("FrmPatient_24") + " :", drawFont, Brushes.Gray, iXinput, iYlinephysician);
            e.Graphics.DrawString(Patients.Selected.sPatientPhysician, drawFont, Brushes.Gray, iXres, iYlinephysician);

            //BPM
            e.Graphics.DrawString(Globals.LgRM.GetString("Print_03"), drawFont, Brushes.Gray, iXinput, iYlineestimated);
            e.Graphics.DrawString(Audio.average(Audio._avgBPM).ToString("##0 BPM"), drawFont, Brushes.Gray, iXres, iYlineestimated);

            //estimated flow speed
            e.Graphics.DrawString(Globals.LgRM.GetString("Print_04"), drawFont, Brushes.Gray, iXthres, iYlinedate);
            // Peak, systolic and diastolic averages share the unit setting, and the speed
            // threshold percentage follows in brackets.
            e.Graphics.DrawString(Audio.average(Audio._avgPeakSpeed).ToString("##0.0 ") + Settings.Default.Unit + Audio.average(Audio._avgSYSspeed).ToString(" | SYS: ##0.0 ") + Settings.Default.Unit + " | DIA: " + Audio.average(Audio._avgDIAspeed).ToString("##0.0 ") + Settings.Default.Unit + " [" + Settings.Default.SpeedThreshold + "%]", drawFont, Brushes.Gray, iXunit, iYlinedate);

            //probe info
            e.Graphics.DrawString(Globals.LgRM.GetString("Print_05"), drawFont, Brushes.Gray, iXthres, iYlinefullname);
            e.Graphics.DrawString("PW: " + Settings.Default.Probe + Settings.Default.Angle.ToString(" / ##0°"), drawFont, Brushes.Gray, iXunit, iYlinefullname);

            //FFT
            e.Graphics.DrawString(Globals.LgRM.GetString("Print_06"), drawFont, Brushes.Gray, iXthres, iYlinebirthday);
            e.Graphics.DrawString("FFT: " + Settings.Default.FFTsize + " pts | " + Settings.Default.MinimumFrequency.ToString("###0 - ")
                                + Settings.Default.MaximumFrequency.ToString("## ##0 Hz | ") + Settings.Default.MaximumLevel.ToString(" ###0 / ") + Settings.Default.MinimumLevel.ToString("###0 dB"), drawFont, Brushes.Gray, iXunit, iYlinebirthday);

            // Processing
            e.Graphics.DrawString(Globals.LgRM.GetString("Print_07"), drawFont, Brushes.Gray, iXthres, iYlinephysician);
            // The format string carries the "points | PW Gain: " text after the count, so both
            // values read as one line.
            e.Graphics.DrawString(Audio.XPointCount.ToString("###0 points | PW Gain: ") + Settings.Default.ScaleFactor.ToString("x ##0"), drawFont, Brushes.Gray, iXunit, iYlinephysician);

            //operator
            e.Graphics.DrawString(Globals.LgRM.GetString("FrmView_24") + " :", drawFont, Brushes.Gray, iXthres, iYlineestimated);
            e.Graphics.DrawString(_fMain.lbOperator.Text, drawFont, Brushes.Gray, iXunit, iYlineestimated);

            //patient notes
            e.Graphics.DrawString(Globals.LgRM.GetString("FrmPatient_38") + " :", drawFont, Brushes.Gray, iXinput, iYlinepw);
            // Notes wrap inside a box 40 high that runs from x 290 to 90 short of the right edge;
            // text beyond it is clipped. Newlines become spaces so the text wraps within the box.
            layoutArea = new RectangleF(iXres, iYlinepw, e.PageBounds.Width - iXres - 90, 40);
            e.Graphics.DrawString(Patients.Selected.sPatientNotes.Replace("\n", " "), drawFont, Brushes.Gray, layoutArea);

            //Comment
            e.Graphics.DrawString(Globals.LgRM.GetString("Print_02"), drawFont, Brushes.Gray, iXinput, iYlineoperator);
            layoutArea = new RectangleF(iXres, iYlineoperator, e.PageBounds.Width - iXres - 90, 40);
            // A null comment leaves only the label printed.
            if (Globals.extraFile.sComment != null)
            {
                e.Graphics.DrawString(Globals.extraFile.sComment.Replace("\n", " "), drawFont, Brushes.Gray, layoutArea);
            }
        }

        /// <summary>
        /// Inverts the colour channels of a bitmap in place and leaves alpha unchanged; passing
        /// false makes it do nothing.
        /// </summary>
        public static void invert_image(Bitmap srcImage, Boolean enable)
        {
            if (!enable)
            {
                return;
            }
            // got a performance gain by doing this manually (even if it's quite long)
            // Lock the bitmap's bits.  
            byte[] tmp = new Byte[4];
            // Locks the bitmap in its own pixel format but steps 4 bytes per pixel, so it expects
            // a 32-bit format such as the one new Bitmap(width, height) creates.
            BitmapData srcBmpData = srcImage.LockBits(new Rectangle(Point.Empty, srcImage.Size), ImageLockMode.ReadWrite, srcImage.PixelFormat);
            for (int i = 0; i < srcImage.Height; i++)
            {
                for (int j = 0; j < srcImage.Width; j++)
                {
                    // Each row starts at Scan0 plus the row index times Stride, since rows can be
                    // padded; each column adds 4 bytes.
                    Marshal.Copy((IntPtr)((long)srcBmpData.Scan0 + j * 4 + i * srcBmpData.Stride), tmp, 0, 4);

                    // The first three bytes are colour channels and the fourth, alpha, is left
                    // alone; e.g. a channel of 200 becomes 55.
                    tmp[0] = (Byte)(255 - tmp[0]);
                    tmp[1] = (Byte)(255 - tmp[1]);
                    tmp[2] = (Byte)(255 - tmp[2]);

                    Marshal.Copy(tmp, 0, (IntPtr)((long)srcBmpData.Scan0 + (j * 4 + i * srcBmpData.Stride)), 4);
                }
            }
            // Unlocking commits the changes and has to follow the loop before the bitmap is drawn.
            srcImage.UnlockBits(srcBmpData);

        }
    }
}
