using System;
using System.Text;
using System.IO;

namespace TelvaNor.NMR1D_MREX
{
    /// <summary>
    /// Shows Time2Depth_UI modally and closes it once the run-control file reports the finish
    /// marker.
    /// </summary>
    public class Time2Depth
    {
        System.Windows.Forms.Timer t2dTimer;
        string t2dstate_txt;
        Time2Depth_UI Time2DepthUI;

        public Time2Depth()
        {
            t2dTimer = new System.Windows.Forms.Timer();
            t2dstate_txt = "";
            Time2DepthUI = new Time2Depth_UI();
            t2dTimer.Tick += new EventHandler(T2DTimer_Tick);
            t2dTimer.Enabled = true;
            t2dTimer.Interval = 199;
        }

        public bool RunTime2Depth()
        {
            // The state file is rewritten before the dialog opens, so an earlier finish marker
            // cannot close it at once.
            File.WriteAllText(GlobalParameters.CallBackFilePath, HiddenStrings.HiddenString.Get(4196));
            t2dTimer.Start();
            // Blocks until the timer or a button closes the form.
            Time2DepthUI.ShowDialog();

            return true;
        }

        void T2DTimer_Tick(object sender, EventArgs e)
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

            if (txt == null || txt.Trim().Equals("")) { return; }
            if (txt.Trim().Equals(t2dstate_txt)) { return; }
            t2dstate_txt = txt.Trim();

            if (t2dstate_txt.ToLower().Contains(HiddenStrings.HiddenString.Get(822)))
            {
                t2dTimer.Stop();
                Time2DepthUI.Close();
            }
        }
    }
}
