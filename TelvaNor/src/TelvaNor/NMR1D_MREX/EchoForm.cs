/*
 * Shows a modal dialog until an outside process signals the end through the callback file. The
 * file gets an initial text, then a timer reads it again every 199 ms. A read that changes the
 * trimmed text and contains the marker stops the timer and closes the dialog.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace TelvaNor.NMR1D_MREX
{
    public class EchoForm
    {
        System.Windows.Forms.Timer echoTimer;
        /// <summary>
        /// Holds the last trimmed text that was read, so unchanged content is skipped.
        /// </summary>
        string echostate_txt;
        EchoForm_UI EchoFormUI;

        public EchoForm()
        {
            echoTimer = new System.Windows.Forms.Timer();
            echostate_txt = "";
            EchoFormUI = new EchoForm_UI();
            echoTimer.Tick += new EventHandler(EchoTimer_Tick);
            echoTimer.Enabled = true;
            echoTimer.Interval = 199;
        }

        public bool RunEchoForm()
        {
            File.WriteAllText(GlobalParameters.CallBackFilePath, HiddenStrings.HiddenString.Get(4196));
            echoTimer.Start();
            // ShowDialog blocks until EchoTimer_Tick closes the dialog.
            EchoFormUI.ShowDialog();
 
            return true;

        }

        void EchoTimer_Tick(object sender, EventArgs e)
        {
            string txt;
            // A file that cannot be read now (the host writing it) is read again on the next tick.
            try
            {
                txt = File.ReadAllText(GlobalParameters.CallBackFilePath, Encoding.Default);
            }
            catch (IOException)
            {
                return;
            }

            // Empty or whitespace-only content means no state has been written yet.
            if (txt == null || txt.Trim().Equals("")) { return; }
            if (txt.Trim().Equals(echostate_txt)) { return; }
            echostate_txt = txt.Trim();

            // The text is lowercased before the marker test, so upper or lower case in the file
            // does not matter.
            if (echostate_txt.ToLower().Contains(HiddenStrings.HiddenString.Get(822)))
            {
                echoTimer.Stop();
                EchoFormUI.Close(); 

            }
        }
    }
}
