/*
 * Hosts the QuickSpect_UI window and closes it when a callback file tells it to. Outside simplest
 * mode, the constructor places the form beside the main window and starts a 199 ms timer. Each
 * tick reads GlobalParameters.CallBackFilePath, and new, non-empty content containing the string
 * from HiddenString.Get(822), compared in lower case, stops the timer and closes the form.
 * RunSpecial then shows the form, modally unless in simplest mode.
 */
using System;
using System.Text;

namespace TelvaNor.NMR_Special
{
    class Special
    {
        private System.Windows.Forms.Timer _WatchTimer;

        private TelvaNor.NMR_SpecialMethod.QuickSpect_UI _Form;
        /// <summary>
        /// Trimmed text of the last callback file read; a tick that finds the same text again
        /// returns at once, so each content is acted on only once.
        /// </summary>
        private string _LastMessage;

        public Special()
        {
            _WatchTimer = new System.Windows.Forms.Timer();
            _Form = new TelvaNor.NMR_SpecialMethod.QuickSpect_UI();
            _LastMessage = "";
            if (!TelvaNor.GlobalParameters.IsSimplestMode)
            {
                _Form.ShowIcon = false;
                _Form.ShowInTaskbar = false;
                // MainForm_Cordinate is read as "x,y", which puts the form's right edge at the
                // main window's x and 100 px lower: "800, 200" with a form width of 300 gives
                // (500, 300).
                int left = int.Parse(TelvaNor.GlobalParameters.MainForm_Cordinate.Split(new char[] { ',' })[0].Trim()) - _Form.Width;
                int top = int.Parse(TelvaNor.GlobalParameters.MainForm_Cordinate.Split(new char[] { ',' })[1].Trim()) + 100;
                _Form.Location = new System.Drawing.Point(left, top);
                _WatchTimer.Tick += new System.EventHandler(WatchTimer_Tick);
                _WatchTimer.Enabled = true;
                _WatchTimer.Interval = 199;
            }
        }
        private void WatchTimer_Tick(object sender, EventArgs e)
        {
            string text;
            // A file that cannot be read now (the host writing it) is read again on the next tick.
            try
            {
                text = System.IO.File.ReadAllText(TelvaNor.GlobalParameters.CallBackFilePath, Encoding.Default);
            }
            catch (System.IO.IOException)
            {
                return;
            }
            if (text == null || text.Trim().Equals("") || text.Trim().Equals(_LastMessage))
            {
                return;
            }
            _LastMessage = text.Trim();
            if (_LastMessage.ToLower().Contains(HiddenStrings.HiddenString.Get(822)))
            {
                _WatchTimer.Stop();
                _Form.Close();
            }
        }

        internal bool RunSpecial()
        {
            // In simplest mode no Tick handler is attached, so starting the timer there reads no
            // callback file.
            _WatchTimer.Start();
            if (TelvaNor.GlobalParameters.IsSimplestMode)
            {
                _Form.wqEPpDFsKp();
            }
            else
            {
                _Form.ShowDialog();
            }
            return true;
        }
    }
}
