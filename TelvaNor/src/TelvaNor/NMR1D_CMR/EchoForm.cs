/*
 * Shows the echo selection dialog modally and closes it once the host signals completion through
 * the callback file. RunEchoForm empties that file and starts a timer. Each tick reads the file
 * and, when its trimmed text is new and contains the end flag, stops the timer and closes the
 * dialog.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

//在界面上实现了回波串选点的CIFLOG模块
namespace TelvaNor.NMR1D_CMR
{
    public class EchoForm
    {
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so it keeps firing while ShowDialog pumps
        /// messages.
        /// </summary>
        private System.Windows.Forms.Timer timer1 = new System.Windows.Forms.Timer();

        /// <summary>
        /// Last trimmed callback text seen; a tick whose text matches it does nothing.
        /// </summary>
        string filedabS = ""; //取得存储位置
        EchoForm_UI EchoFormUI = new EchoForm_UI();


        public EchoForm()
        {
            timer1.Tick += new EventHandler(this.timer1_Tick);
            timer1.Enabled = true;
            timer1.Interval = 199;
        }



        public bool RunEchoForm()
        {
            // Emptying the file first keeps text left from an earlier run from closing the dialog
            // at once.
            System.IO.File.WriteAllText(GlobalParameters.CallBackFilePath, TelvaNor.Utillib.Constants.CONST_EMPTY_STR);
            timer1.Start();
            EchoFormUI.ShowDialog();



            return true;
        }

        //每个动作之前需要先判断相应的数据结果是否存在，存在才能操作
        private void timer1_Tick(object sender, EventArgs e)
        {
            string coordtext;
            // A file that cannot be read now (the host writing it) is read again on the next tick.
            try
            {
                coordtext = System.IO.File.ReadAllText(GlobalParameters.CallBackFilePath, Encoding.Default);
            }
            catch (System.IO.IOException)
            {
                return;
            }
            if (coordtext != null && !coordtext.Trim().Equals("") && !coordtext.Trim().Equals(filedabS))
            {
                filedabS = coordtext.Trim();
                if (filedabS.ToLower().Contains(TelvaNor.Utillib.Constants.CONST_COORD_END_FLAG))
                {
                    timer1.Stop();
                    EchoFormUI.Close();
                }
            }
        }
    }
}
