/*
 * Shows a local update page in a browser control and reports its loading in the status bar. The
 * constructor builds the controls and starts navigation. The two browser event handlers then drive
 * the progress bar while the page loads, and set the window's title label once it is done.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace TelvaNor
{
    /// <summary>
    /// Update window. Shows the update page under the startup folder, with the load progress and
    /// the page title in the status bar, as the help window does. The start argument that chose
    /// this mode is not read further.
    /// </summary>
    public class UpdateWeb : Form
    {
        /// <summary>
        /// Container for the form's components; Dispose releases it only when disposing is true.
        /// </summary>
        private IContainer components = null;
        private StatusStrip statusStrip;
        private ToolStripProgressBar progressBar;
        private ToolStripStatusLabel titleLabel;
        private WebBrowser webBrowser;

        public UpdateWeb(string par)
        {
            this.InitializeComponent();
            // The page path is built from the startup folder, so the page is found only if it was
            // installed beside the executable.
            this.webBrowser.Navigate(Application.StartupPath + "\\Help\\update.htm");
        }

        private void WebBrowser_ProgressChanged(object a, WebBrowserProgressChangedEventArgs d)
        {
            try
            {
                // Converts progress into a percentage, for example 30 of 120 gives 25. A zero
                // maximum or an out-of-range result makes the assignment throw, and the empty
                // catch ignores it.
                this.progressBar.Value = (int)(d.CurrentProgress * 100f / d.MaximumProgress);
            }
            catch
            {
            }
        }

        private void WebBrowser_DocumentCompleted(object a, WebBrowserDocumentCompletedEventArgs d)
        {
            // Clears the bar after the load ends, so it only fills while a page is loading.
            this.progressBar.Value = 0;
            this.titleLabel.Text = this.webBrowser.DocumentTitle;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.statusStrip = new StatusStrip();
            this.progressBar = new ToolStripProgressBar();
            this.titleLabel = new ToolStripStatusLabel();
            this.webBrowser = new WebBrowser();
            this.statusStrip.SuspendLayout();
            base.SuspendLayout();
            this.statusStrip.Items.AddRange(new ToolStripItem[]
            {
                this.progressBar,
                this.titleLabel
            });
            this.statusStrip.Name = "statusStrip";
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(100, 16);
            this.titleLabel.Name = "titleLabel";
            this.webBrowser.Dock = DockStyle.Fill;
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScriptErrorsSuppressed = true;
            this.webBrowser.DocumentCompleted += this.WebBrowser_DocumentCompleted;
            this.webBrowser.ProgressChanged += this.WebBrowser_ProgressChanged;
            base.ClientSize = new Size(800, 600);
            base.Controls.Add(this.webBrowser);
            base.Controls.Add(this.statusStrip);
            base.Name = "UpdateWeb";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Update";
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
