/*
 * Shows the SCM_UI dialog and, outside simplest mode, closes it once a callback file signals it.
 * The constructor places the dialog to the left of the main form's stored coordinates and hooks a
 * 199 ms timer whose handler rereads GlobalParameters.CallBackFilePath on each tick. Only new,
 * non-blank, trimmed content is examined. If that content, once lowercased, contains the string
 * from HiddenStrings.HiddenString.Get(822), the timer stops and the dialog closes, which ends the
 * blocking ShowDialog in RunSCM.
 */
using System;
using System.Windows.Forms;
using System.IO;
// --------------------▲ 导入系统库 ▲-------------------
using System.Text;
// --------------------▲ 导入静态类 ▲-------------------


namespace TelvaNor.NMR_SpecialMethod
{
    public class SCM
    {
        private Timer TimerScan;
        private SCM_UI UI;
        /// <summary>
        /// Trimmed file content from the last tick that changed it; it starts empty so any
        /// non-blank first read is handled.
        /// </summary>
        private string LastCustomizedCurveValue;
        public SCM()
        {
            TimerScan = new Timer();
            UI = new SCM_UI();
            LastCustomizedCurveValue = "";
            //-- 以下为弹出经典对话框的前台实现逻辑 --
            //------------------------------------
            if (!GlobalParameters.IsSimplestMode)
            {
                UI.ShowIcon = false;
                UI.ShowInTaskbar = false;
                // MainForm_Cordinate is parsed as "x,y": with "800,200" and a 300-wide dialog, the
                // dialog lands at (500, 300).
                int tx = int.Parse(GlobalParameters.MainForm_Cordinate.Split(',')[0].Trim()) - UI.Width;//--- C#写法 --
                int ty = int.Parse(GlobalParameters.MainForm_Cordinate.Split(',')[1].Trim()) + 100;//-- C#写法 --
                UI.Location = new System.Drawing.Point(tx, ty);
                TimerScan.Tick += new EventHandler(TimerScan_Tick);
                TimerScan.Enabled = true;
                TimerScan.Interval = 199; // 设置滴答时间
            }
        }
        public bool RunSCM()
        {
            TimerScan.Start();
            if (GlobalParameters.IsSimplestMode)
            {
                UI.RunSimplestMode();
            }
            else
            {
                // Modal call; the method returns true regardless of how the dialog was closed.
                UI.ShowDialog();
                //--- C#写法 ----
            }
            return true;
        }
        // ----------------------
        // 定时器事件
        // ----------------------
        private void TimerScan_Tick(Object sender, EventArgs e)
        {

            string text;
            // A file that cannot be read now (the host writing it) is read again on the next tick.
            try
            {
                text = File.ReadAllText(GlobalParameters.CallBackFilePath, Encoding.Default);
            }
            catch (IOException)
            {
                return;
            }
            //--- C#写法 --
            if (text == null || text.Trim().Equals("") || text.Trim().Equals(LastCustomizedCurveValue))
            //--- C#写法 --
            {
                return;
            }
            else
            {
                LastCustomizedCurveValue = text.Trim();
                // ---------- C#写法 -------
                if(LastCustomizedCurveValue.ToLower().Contains(HiddenStrings.HiddenString.Get(822)))
                {
                    TimerScan.Stop();
                    UI.Close();
                }
            }
        }
    }
}
