/*
 * Runs the StranP3Analysis_UI form the same way SCM runs its dialog. Outside simplest mode, the
 * form is placed to the left of the main form, and a 199 ms timer rereads the callback file. The
 * form closes once new trimmed content, after lowercasing, contains the string from
 * HiddenStrings.HiddenString.Get(822). RunPoroCurve starts the timer and then either calls
 * UI.INii() in simplest mode or blocks in ShowDialog until that close.
 */
using System;
using System.Windows.Forms;
using System.IO;
// --------------------▲ 导入系统库 ▲-------------------
using System.Text;
// --------------------▲ 导入静态类 ▲-------------------


namespace TelvaNor.NMR_PoroCurve
{
    // -------C#写法-----------
    class PoroCurve
    {
        // -------C#写法-----------
        // ------- 模拟一些私有变量 ------
        private Timer TimerScan;
        private TelvaNor.NMR_SpecialMethod.StranP3Analysis_UI UI;

        /// <summary>
        /// Holds the last non-blank trimmed content, so an unchanged file is skipped on later
        /// ticks.
        /// </summary>
        private string LastCustomizedCurveValue;
        public PoroCurve()
        {
            TimerScan = new Timer();
            UI = new TelvaNor.NMR_SpecialMethod.StranP3Analysis_UI();
            LastCustomizedCurveValue = "";
            //-- 以下为弹出经典对话框的前台实现逻辑 --
            //------------------------------------
            if (!GlobalParameters.IsSimplestMode)
            {
                UI.ShowIcon = false;
                UI.ShowInTaskbar = false;
                // The right edge of the form meets the stored x, and its top is 100 below the
                // stored y. Both parts must parse as integers, or int.Parse throws.
                int lx = int.Parse(GlobalParameters.MainForm_Cordinate.Split(',')[0].Trim()) - UI.Width;//--- C#写法 --
                int ly = int.Parse(GlobalParameters.MainForm_Cordinate.Split(',')[1].Trim()) + 100;//-- C#写法 --
                UI.Location = new System.Drawing.Point(lx, ly);
                TimerScan.Tick += new EventHandler(TimerScan_Tick);
                TimerScan.Enabled = true;
                // Enabling here starts polling before RunPoroCurve is called. Simplest mode
                // attaches no Tick handler.
                TimerScan.Interval = 199; // 设置滴答时间
            }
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
                if (LastCustomizedCurveValue.ToLower().Contains(HiddenStrings.HiddenString.Get(822)))
                {
                    TimerScan.Stop();
                    UI.Close();
                }
            }
        }


        // 运行UI
        internal bool RunPoroCurve()
        {
            TimerScan.Start();
            if (GlobalParameters.IsSimplestMode)
            {
                UI.INii();
            }
            else
            {
                UI.ShowDialog();
                //--- C#写法 ----
            }
            // Returns true in both modes; the outcome of the form is not reported.
            return true;
        }
    }
}
