using TelvaNor.NMR1D_EMRT;
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.IO;
using System.Windows.Forms;

namespace TelvaNor.NMR1D_EMRT
{
    public class EchoForm
    {
        private System.Windows.Forms.Timer folwerTimer;

        private string m_cycleLastStepContext;
        private TelvaNor.NMR1D_EMRT.EchoForm_UI folwerUI;

        public EchoForm()
        {
            this.folwerTimer = new System.Windows.Forms.Timer();
            this.m_cycleLastStepContext = "";
            this.folwerUI = new TelvaNor.NMR1D_EMRT.EchoForm_UI();
            this.folwerTimer.Tick += new System.EventHandler(this.folwerTimer_Tick);
            this.folwerTimer.Enabled = true;
            // The timer runs on the UI thread. It polls the status file about five times a second
            // while the dialog is open.
            this.folwerTimer.Interval = 199;
        }


        /// <summary>
        /// 启动工序窗口任务 
        /// </summary>
        /// <returns>成功启动为 true, 否则为 false</returns>
        public bool RunEchoForm()
        {
            // Overwriting the status file first means a completion marker left over from an
            // earlier run cannot close the dialog straight away; forgetting that run's status
            // means the same marker, written again for this run, is seen.
            File.WriteAllText(GlobalParameters.CallBackFilePath, "获取回波速率中…");
            this.m_cycleLastStepContext = "";

            //启动轮询定时
            this.folwerTimer.Start();
            // This call blocks until the timer tick closes the dialog. The Windows Forms timer
            // still fires here because the dialog runs its own message loop.
            this.folwerUI.ShowDialog();


            return true;
        }
       
        /// <summary>
        /// 工序窗口轮询式 定时事件
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void folwerTimer_Tick(object sender, EventArgs e)
        {
            string text;
            // A file that cannot be read now (the host writing it) is read again on the next tick.
            try
            {
                text = File.ReadAllText(GlobalParameters.CallBackFilePath, System.Text.Encoding.Default);
            }
            catch (IOException)
            {
                return;
            }

            // Empty text and text that matches the last seen trimmed content are ignored, so each
            // new status is handled once.
            if ((text != null) && (!text.Trim().Equals("")) && (!text.Trim().Equals(this.m_cycleLastStepContext)))
            {
                this.m_cycleLastStepContext = text.Trim();

                // The completion marker stops polling and closes the dialog, which lets
                // RunEchoForm return.
                if (this.m_cycleLastStepContext.ToLower().Contains("结束"))
                {
                    this.folwerTimer.Stop();
                    this.folwerUI.Close();
                }
            }
        }
         

    }
}
