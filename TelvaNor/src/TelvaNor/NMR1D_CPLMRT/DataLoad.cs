using System;
using System.IO;
using System.Text;

namespace TelvaNor.NMR1D_CPLMRT
{
    public class DataLoad
    {
        private System.Windows.Forms.Timer commandTimer = new System.Windows.Forms.Timer();
        string lastCommand = "";
        private DataLoad_UI dataLoadUI = new DataLoad_UI();
        public DataLoad()
        {
            this.commandTimer.Tick += new System.EventHandler(this.CommandTimer_Tick);
            this.commandTimer.Enabled = true;
            this.commandTimer.Interval = 199;
        }

        public bool RunDataLoad()
        {
            // Overwrite the command file first, so a "stop" left from an earlier run cannot close
            // the dialog on the first tick; forget that run's command, so a new "stop" is seen.
            File.WriteAllText(GlobalParameters.CallBackFilePath, "start");
            lastCommand = "";
            this.commandTimer.Start();
            dataLoadUI.ShowDialog();
            return true;
        }

        private void CommandTimer_Tick(object sender, EventArgs e)
        {            
            string strT;
            // A file that cannot be read now (the host writing it) is read again on the next tick.
            try
            {
                strT = File.ReadAllText(GlobalParameters.CallBackFilePath, Encoding.Default);
            }
            catch (IOException)
            {
                return;
            }
            // Empty or unchanged file text is skipped; any new text containing "stop", in any
            // case, closes the dialog.
            if (strT == null || strT.Trim().Equals("") || strT.Trim().Equals(lastCommand))  return;
            lastCommand = strT.Trim();
            if (lastCommand.ToLower().Contains("stop"))
            {
                this.commandTimer.Stop();
                dataLoadUI.Close();
            }
        }
    }
}
