/*
 * Shows an SCM_UI window and, outside simplest mode, polls a callback file on a Windows Forms
 * timer while that window is open modally, closing it once the file's text contains "$safetyrun".
 * The constructor sets up the timer and the window position, and RunPSA starts the timer and opens
 * the window.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace TelvaNor.NMR1D_Common
{
    public class PSA
    {
        //============================================
        private Timer TF;
        private SCM_UI MainForm;
        private String LastInput;
        //============================================
        public PSA()
        {
            TF = new Timer();
            MainForm = new SCM_UI();
            LastInput = "";

            if (!GlobalParameters.IsSimplestMode)
            {
                MainForm.ShowIcon = false;
                MainForm.ShowInTaskbar = false;
                // MainForm_Cordinate is read as "x,y". The window's right edge goes at x and its
                // top 100 pixels below y, so "800,50" with a 300-wide form gives (500,150).
                int InforX = Int32.Parse(GlobalParameters.MainForm_Cordinate.Split(',')[0].Trim()) - MainForm.Width;
                int InforY = (Int32.Parse(GlobalParameters.MainForm_Cordinate.Split(',')[1].Trim())) + (int)(100);
                MainForm.Location = new Point(InforX, InforY);

                TF.Tick += new EventHandler(update_topMessage);
                TF.Enabled = true;
                TF.Interval = 199;
            }
        }
        //============================================
        public Boolean RunPSA()
        {
            TF.Start();
            if (GlobalParameters.IsSimplestMode)
            {
                MainForm.init();
            }
            else
            {
                // ShowDialog blocks until the form closes, and the timer ticks on this thread
                // during that modal loop.
                MainForm.ShowDialog();
            }
            return true;
        }
        //============================================
        private void update_topMessage(object sender, EventArgs e)
        {
            String S1;

            // A file that cannot be read now (the host writing it) is read again on the next tick.
            try
            {
                S1 = System.IO.File.ReadAllText(GlobalParameters.CallBackFilePath, System.Text.Encoding.Default);
            }
            catch (IOException)
            {
                return;
            }
            // Comparing with LastInput means an unchanged file is handled only once per distinct
            // content.
            if ((S1 == null) || (S1.Trim().Equals("")) || (S1.Trim().Equals(LastInput))) return;
            LastInput = S1.Trim();

            // The match ignores case, so "$SafetyRun" also stops polling and closes the window.
            if (LastInput.ToLower().Contains("$safetyrun"))
            {
                TF.Stop(); MainForm.Close();
            }
        }

    }
}
