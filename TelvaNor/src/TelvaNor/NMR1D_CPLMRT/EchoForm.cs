/*
 * Shows a modal dialog while polling a log file every 199 ms, and closes it once the file's text
 * contains "meas_end!". A tick only acts when the trimmed text differs from the last seen text.
 */
using TelvaNor;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TelvaNor.NMR1D_CPLMRT
{
    public class EchoForm
    {
        private Timer MonitorTimer;
        /// <summary>
        /// Last trimmed file text seen. It starts empty, so the first non-blank read is always
        /// checked.
        /// </summary>
        private string TempStr;
        private EchoForm_UI echo_ui;
        public EchoForm()
        {
            MonitorTimer = new Timer();
            TempStr = "";
            echo_ui = new EchoForm_UI();
            MonitorTimer.Tick += (obj, e) => { MonitorTimer_Handler(); };
            MonitorTimer.Enabled = true;
            MonitorTimer.Interval = 199;
        }
        public bool RunEchoForm()
        {
            // Overwriting the file removes any end marker left from an earlier run before polling
            // begins.
            File.WriteAllText(GlobalParameters.CallBackFilePath, "Start to monitor measurement log file ...");
            MonitorTimer.Start();
            // The Forms timer ticks on the UI thread during this modal loop, so the handler's
            // Close ends this call.
            echo_ui.ShowDialog();
            return true;
        }
        private void MonitorTimer_Handler()
        {
            string tmpStr;
            // A file that cannot be read now (the host writing it) is read again on the next tick.
            try
            {
                tmpStr = File.ReadAllText(GlobalParameters.CallBackFilePath,Encoding.Default);
            }
            catch (IOException)
            {
                return;
            }
            if (tmpStr == null || tmpStr.Trim().Equals("") || tmpStr.Trim().Equals(TempStr))
                return;
            this.TempStr = tmpStr.Trim();
            // ToLower makes the match case-insensitive, so "MEAS_END!" also ends monitoring.
            if (this.TempStr.ToLower().Contains("meas_end!"))
            {
                MonitorTimer.Stop();
                echo_ui.Close();
            }
        }
    }
}
