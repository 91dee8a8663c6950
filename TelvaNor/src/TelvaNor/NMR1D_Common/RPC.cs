using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace TelvaNor.NMR1D_Common
{
    /// <summary>
    /// Shows the progress window and closes it once the status file contains the end marker.
    /// </summary>
    public class RPC
    {		
		private RPC_UI 		RPCrpc	;		
		private Timer              tim_Waveform;
        private string LastRpcContent;
		#region RPC
        public RPC()
        {
            tim_Waveform = new Timer();
            RPCrpc   = new RPC_UI();
            LastRpcContent = "";
            if (!GlobalParameters.IsSimplestMode)
            {
                RPCrpc.ShowIcon = false;
                RPCrpc.ShowInTaskbar = false;
                // The window's right edge sits at the x of MainForm_Cordinate and its top 100 pixels
                // below y. For example "800,200" with a width of 300 gives (500, 300). int.Parse
                // throws unless both parts are integers.
                int i = int.Parse(GlobalParameters.MainForm_Cordinate.Split(',')[0].Trim()) - RPCrpc.Width;
                int j = int.Parse(GlobalParameters.MainForm_Cordinate.Split(',')[1].Trim()) + 100;
                RPCrpc.Location = new Point(i, j);
                tim_Waveform.Tick += new System.EventHandler(this.timeWaveform_Tick);
                tim_Waveform.Enabled = true;
                tim_Waveform.Interval = 199;
            }
        }

        #endregion

        #region Public  Method

        public bool RunRPC()
        {
            tim_Waveform.Start();
            if (GlobalParameters.IsSimplestMode)
            {
                RPCrpc.RefreshView();
            }
            else
            {
                // ShowDialog blocks until the timer tick closes the window.
                RPCrpc.ShowDialog();
            }
            return true;
        }
         
        #endregion 
        #region    tim _Waveform

        /// <summary>
        /// An empty or unchanged file is skipped, so each new content is checked once for the end
        /// marker, ignoring case.
        /// </summary>
        private void timeWaveform_Tick(object sender, System.EventArgs e)
        {
            string RpcContent;
            // A file that cannot be read now (the host writing it) is read again on the next tick.
            try
            {
                RpcContent = File.ReadAllText(GlobalParameters.CallBackFilePath, System.Text.Encoding.Default);
            }
            catch (IOException)
            {
                return;
            }
            if ((RpcContent == null) || (RpcContent.Trim().Equals("")) ||
                (RpcContent.Trim().Equals(LastRpcContent)))
            {
                return;
            }
            LastRpcContent = RpcContent.Trim();
            if (LastRpcContent.ToLower().Contains(HiddenStrings.HiddenString.Get(822).ToLower()))
            {
                tim_Waveform.Stop();
                RPCrpc.Close();
            }
        }
        #endregion
    }
}
