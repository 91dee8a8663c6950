/*
 * Shows a modal form while a timer polls a callback file every 199 ms, and closes it when new
 * content there contains a stored marker. RunTime2Depth writes the file, starts the timer and then
 * blocks in ShowDialog, so ticks run on the UI thread while the dialog is open. workStatus keeps
 * the last trimmed content seen.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TelvaNor.NMR1D_EMRT
{
    public class Time2Depth
    {
        //循环读取

        private Timer timer1;
        private string workStatus;
        private Time2Depth_UI time2DepthForm;

        public Time2Depth()
        {
            timer1 = new Timer();
            workStatus = "";
            time2DepthForm = new Time2Depth_UI();

            timer1.Tick += timer1_Tick;
            timer1.Enabled = true;
            timer1.Interval = 199;
        }

        //<summary>
        //计算
        //</summary>
        public bool RunTime2Depth()
        {
            // Overwrites any earlier file content before polling begins.
            File.WriteAllText(GlobalParameters.CallBackFilePath, HiddenStrings.HiddenString.Get(4196));

            timer1.Start();
            // Blocks until the tick handler closes the form; the method then always returns true.
            time2DepthForm.ShowDialog();
            return true;
        }


        private void timer1_Tick(object sender, EventArgs e)
        {
            //判断是否有处理命令
            string content;
            // A file that cannot be read now (the host writing it) is read again on the next tick.
            try
            {
                var reader = new StreamReader(GlobalParameters.CallBackFilePath, Encoding.Default);
                content = reader.ReadToEnd();
                reader.Close();
            }
            catch (IOException)
            {
                return;
            }
            // Empty or unchanged content is skipped, so each new content is checked only once.
            if (content == null || content.Trim().Equals("") || content.Trim().Equals(workStatus))
                return;
            else
                workStatus = content.Trim();

            if (workStatus.ToLower().Contains(HiddenStrings.HiddenString.Get(822)))
            {
                // Stopping the timer first keeps later ticks from acting on the closed form.
                timer1.Stop();
                time2DepthForm.Close();
            }
        }
    }
}
