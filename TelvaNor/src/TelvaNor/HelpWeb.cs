/*
 * Shows help pages in a Windows Forms window built around a WebBrowser control. Each menu click
 * handler navigates to one page address, read from the helpPages field at the moment of the click.
 * Replacing helpPages from the browser menu therefore changes where later clicks and context
 * changes lead, without reloading the current page. A follow mode polls a context file once a
 * second and, when its first two lines change and name a known topic, opens the matching topic
 * page. Browser events feed the status strip with load progress and the document title, and
 * Dispose stops the polling timer before the form's controls are released.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HiddenStrings;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
namespace TelvaNor
{
    /// <summary>
    /// Help window. Every page address comes from the current helpPages set, so menu items and
    /// follow mode always navigate within the set last chosen.
    /// </summary>
    public class HelpWeb : Form
    {
        private string startParameter;
        /// <summary>
        /// Built with true, the same set that DefaultPagesItem_Click restores. Every handler reads
        /// this field again on each call, so none of them holds on to an earlier set.
        /// </summary>
        private HelpPages helpPages = new HelpPages(true);
        /// <summary>
        /// Polling timer for follow mode. It is not added to components, which is why Dispose stops
        /// and disposes it on its own.
        /// </summary>
        private Timer followTimer = new Timer();
        /// <summary>
        /// Holds the first two lines of the last context file read, joined without a separator.
        /// FollowTimer_Tick compares new lines against it so that it acts only on a change.
        /// </summary>
        private string lastContext = "";
        /// <summary>
        /// Created by InitializeComponent and given only the context menu, so it stays null until
        /// that method runs.
        /// </summary>
        private IContainer components = null;
        private StatusStrip statusStrip;
        private MenuStrip menuStrip;
        private WebBrowser webBrowser;
        private ToolStripMenuItem startMenu;
        private ToolStripMenuItem startHomeItem;
        private ToolStripMenuItem startPageItem2;
        private ToolStripMenuItem startPageItem3;
        private ToolStripMenuItem closeItem;
        private ToolStripMenuItem topicsMenu;
        private ToolStripMenuItem topicItem1;
        private ToolStripMenuItem topicItem3;
        private ToolStripSeparator topicsSeparator1;
        private ToolStripMenuItem topicItem4;
        private ToolStripMenuItem topicItem5;
        private ToolStripMenuItem topicItem6;
        private ToolStripMenuItem topicItem7;
        private ToolStripSeparator topicsSeparator2;
        private ToolStripMenuItem topicItem8;
        private ToolStripMenuItem topicItem9;
        private ToolStripMenuItem topicItem10;
        private ToolStripMenuItem topicItem11;
        private ToolStripMenuItem menu3;
        private ToolStripMenuItem menu3Item1;
        private ToolStripSeparator menu3Separator1;
        private ToolStripMenuItem menu3Item3;
        private ToolStripMenuItem menu3Item4;
        private ToolStripSeparator menu3Separator2;
        private ToolStripMenuItem menu3Item5;
        private ToolStripMenuItem menu3Item6;
        private ToolStripMenuItem menu4;
        private ToolStripMenuItem menu4Item1;
        private ToolStripMenuItem menu4Item3;
        private ToolStripSeparator menu4Separator1;
        private ToolStripMenuItem menu4Item4;
        private ToolStripMenuItem menu4Item5;
        private ToolStripMenuItem menu4Item6;
        private ToolStripSeparator menu4Separator2;
        private ToolStripMenuItem menu4Item7;
        private ToolStripMenuItem menu4Item8;
        private ToolStripMenuItem menu4Item9;
        private ToolStripMenuItem menu4Item10;
        private ToolStripMenuItem menu5;
        private ToolStripMenuItem menu5Item1;
        private ToolStripSeparator menu5Separator1;
        private ToolStripMenuItem menu5Item3;
        private ToolStripMenuItem menu5Item4;
        private ToolStripMenuItem menu5Item5;
        private ToolStripSeparator menu5Separator2;
        private ToolStripMenuItem menu5Item6;
        private ToolStripMenuItem menu5Item7;
        private ToolStripMenuItem menu5Item8;
        private ToolStripMenuItem menu5Item9;
        private ToolStripMenuItem menu6;
        private ToolStripMenuItem menu6Item1;
        private ToolStripMenuItem menu6Item3;
        private ToolStripSeparator menu6Separator1;
        private ToolStripMenuItem browserMenu;
        private ToolStripMenuItem forwardItem;
        private ToolStripMenuItem backItem;
        private ToolStripMenuItem menu6Item4;
        private ToolStripMenuItem menu6Item5;
        private ToolStripMenuItem menu6Item6;
        private ToolStripSeparator menu6Separator2;
        private ToolStripMenuItem menu6Item7;
        private ToolStripMenuItem menu6Item8;
        private ToolStripMenuItem menu6Item9;
        private ToolStripMenuItem menu6Item10;
        private ToolStripStatusLabel statusLabel;
        private ToolStripProgressBar progressBar;
        private ToolStripStatusLabel highlightLabel;
        private ContextMenuStrip browserContextMenu;
        private ToolStripMenuItem contextForwardItem;
        private ToolStripMenuItem contextBackItem;
        private ToolStripStatusLabel titleLabel;
        private ToolStripSeparator browserSeparator;
        private ToolStripMenuItem alternatePagesItem;
        private ToolStripMenuItem defaultPagesItem;
        private ToolStripMenuItem topicItem2;
        private ToolStripMenuItem menu3Item2;
        private ToolStripMenuItem menu4Item2;
        private ToolStripMenuItem menu5Item2;
        private ToolStripMenuItem menu6Item2;
        private ToolStripMenuItem startPageItem1;
        private ToolStripSeparator startSeparator1;
        private ToolStripSeparator startSeparator2;
        private ToolStripMenuItem followItem;
        private ToolStripMenuItem fileMenu;
        private ToolStripMenuItem openFileItem;
        private ToolStripMenuItem fileItem2;

        /// <summary>
        /// Navigate only starts loading and returns at once. Progress and completion arrive later
        /// through the ProgressChanged and DocumentCompleted handlers wired in InitializeComponent.
        /// </summary>
        public HelpWeb()
        {
            // Must run first, because webBrowser, the timer's handler targets and the status strip
            // fields are null until InitializeComponent creates them.
            this.InitializeComponent();
            // Opens the home page of the default page set as soon as the controls exist.
            this.webBrowser.Navigate(this.helpPages.HomePage);
            this.followTimer.Tick += this.FollowTimer_Tick;
            this.followTimer.Enabled = false;
            // The timer stays off until the follow item turns it on. Because it is a Windows Forms
            // timer, Tick runs on the UI thread and can use webBrowser directly.
            this.followTimer.Interval = 1000;
        }

        public HelpWeb(string par)
        {
            this.InitializeComponent();
            // Kept in a field. Apart from this, construction matches the parameterless constructor
            // step for step.
            this.startParameter = par;
            // Opens the home page of the default page set, as the parameterless constructor does.
            this.webBrowser.Navigate(this.helpPages.HomePage);
            this.followTimer.Tick += this.FollowTimer_Tick;
            this.followTimer.Enabled = false;
            this.followTimer.Interval = 1000;
        }

        private void FollowTimer_Tick(object a, EventArgs d)
        {
            // Reads the context file on every tick. A file that cannot be read, or that holds fewer
            // than two lines, is skipped until a later tick.
            string[] array;
            // A missing file or folder raises FileNotFoundException or DirectoryNotFoundException,
            // both subclasses of IOException, so it is skipped like a locked file. Lines after the
            // second are read but never used.
            try
            {
                array = File.ReadAllLines(Application.StartupPath + HiddenString.Get(7802), Encoding.Default);
            }
            catch (IOException)
            {
                return;
            }
            catch (UnauthorizedAccessException)
            {
                return;
            }
            if (array.Length < 2)
            {
                return;
            }
            // The comparison ignores letter case and joins the two lines without a separator.
            // After lines "Ab" and "c" (stored "Abc"), a later "aB" and "C" counts as unchanged,
            // and so does "A" and "bc".
            if (this.lastContext.ToUpper().Equals(array[0].ToUpper() + array[1].ToUpper()))
            {
                return;
            }
            // The context is stored before the first line is checked. A context whose first line
            // does not match is therefore remembered and not tried again until the file changes.
            this.lastContext = array[0] + array[1];
            // The first line must equal one fixed string exactly, with letter case counted,
            // although the change test above ignores case. If that line later differs only in
            // case, for example all capitals, the tick treats the context as unchanged and does
            // not test it again.
            string text = array[0];
            if (!(text == HiddenString.Get(6340)))
            {
                return;
            }
            // Each recognised key opens the same page as one of topic items 4 to 10. An unknown
            // key leaves the current page as it is.
            string key = array[1];
            // String == compares ordinally, so a key must also match in case. Keys are tested in
            // order and the first match wins. No key leads to topic pages 1 to 3 or 11.
            if (key == HiddenString.Get(7360))
            {
                this.webBrowser.Navigate(this.helpPages.TopicPage4);
            }
            else if (key == HiddenString.Get(7380))
            {
                this.webBrowser.Navigate(this.helpPages.TopicPage5);
            }
            else if (key == HiddenString.Get(7402))
            {
                this.webBrowser.Navigate(this.helpPages.TopicPage6);
            }
            else if (key == HiddenString.Get(7422))
            {
                this.webBrowser.Navigate(this.helpPages.TopicPage7);
            }
            else if (key == HiddenString.Get(7446))
            {
                this.webBrowser.Navigate(this.helpPages.TopicPage8);
            }
            else if (key == HiddenString.Get(7472))
            {
                this.webBrowser.Navigate(this.helpPages.TopicPage9);
            }
            else if (key == HiddenString.Get(7538))
            {
                this.webBrowser.Navigate(this.helpPages.TopicPage10);
            }
        }

        private void WebBrowser_ProgressChanged(object a, WebBrowserProgressChangedEventArgs d)
        {
            // The cast truncates toward zero, so 119 of 120 gives 99.17 and shows as 99, not 100.
            try
            {
                // Converts progress into a percentage. For example, 30 of 120 gives 25. A zero or
                // negative maximum, or a result outside the bar's range, throws here, and the
                // empty catch leaves the bar unchanged for that event.
                this.progressBar.Value = (int)(d.CurrentProgress * 100f / d.MaximumProgress);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Raised for each document loaded, frames included. Each time, the title is read from
        /// webBrowser.DocumentTitle rather than from the event arguments.
        /// </summary>
        private void WebBrowser_DocumentCompleted(object a, WebBrowserDocumentCompletedEventArgs d)
        {
            // Clears the bar when a document finishes, so a finished page never shows a partly
            // filled bar.
            this.progressBar.Value = 0;
            this.titleLabel.Text = this.webBrowser.DocumentTitle;
        }

        private void ForwardItem_Click(object a, EventArgs d)
        {
            // If there is no forward history, the browser does nothing.
            this.webBrowser.GoForward();
        }

        private void BackItem_Click(object a, EventArgs d)
        {
            // If there is no back history, the browser does nothing.
            this.webBrowser.GoBack();
        }

        /// <summary>
        /// Same action as ForwardItem_Click, reached from the context menu that replaces the
        /// browser's own right-click menu.
        /// </summary>
        private void ContextForwardItem_Click(object a, EventArgs d)
        {
            this.webBrowser.GoForward();
        }

        /// <summary>
        /// Same action as BackItem_Click, reached from the context menu.
        /// </summary>
        private void ContextBackItem_Click(object a, EventArgs d)
        {
            this.webBrowser.GoBack();
        }

        /// <summary>
        /// Uses the home page of whichever set is current. After AlternatePagesItem_Click, this can
        /// differ from the page the constructor opened.
        /// </summary>
        private void StartHomeItem_Click(object a, EventArgs d)
        {
            this.webBrowser.Navigate(this.helpPages.HomePage);
        }

        private void StartPageItem1_Click(object a, EventArgs d)
        {
            this.webBrowser.Navigate(this.helpPages.StartPage1);
        }

        private void CloseItem_Click(object a, EventArgs d)
        {
            // For a form shown with Show, Close also disposes it, which runs Dispose below and
            // stops follow mode. A form shown with ShowDialog is only hidden.
            base.Close();
        }

        /// <summary>
        /// Each click builds a new HelpPages object, even when the alternate set is already in use.
        /// </summary>
        private void AlternatePagesItem_Click(object a, EventArgs d)
        {
            // Only later navigations use the new page set. The page already shown stays until the
            // next menu choice or context change.
            this.helpPages = new HelpPages(false);
        }

        private void DefaultPagesItem_Click(object a, EventArgs d)
        {
            // Restores the page set built with true, the same one the field starts with.
            this.helpPages = new HelpPages(true);
        }

        private void FollowItem_Click(object a, EventArgs d)
        {
            // Each click flips follow mode. Turning it off stops the polling, but lastContext
            // keeps its value.
            this.followTimer.Enabled = !this.followTimer.Enabled;
        }

        private void OpenFileItem_Click(object a, EventArgs d)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // The filter string comes from HiddenString.Get(7844) and decides which file types the
            // dialog lists.
            openFileDialog.Filter = HiddenString.Get(7844);
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Only a confirmed dialog navigates. The chosen file path is passed to the browser
                // as it is.
                this.webBrowser.Navigate(openFileDialog.FileName);
            }
        }

        /// <summary>
        /// The home item and start items 1 to 3 each read one HomePage or StartPage property of the
        /// current set.
        /// </summary>
        private void StartPageItem2_Click(object a, EventArgs d)
        {
            this.webBrowser.Navigate(this.helpPages.StartPage2);
        }

        private void StartPageItem3_Click(object a, EventArgs d)
        {
            this.webBrowser.Navigate(this.helpPages.StartPage3);
        }

        private void FileItem2_Click(object a, EventArgs d)
        {
        }

        /// <summary>
        /// Topic items 4 to 10 open the same pages that FollowTimer_Tick opens for its recognised
        /// keys. A menu choice and a context change can therefore land on the same page.
        /// </summary>
        private void TopicItem1_Click(object a, EventArgs d)
        {
            this.webBrowser.Navigate(this.helpPages.TopicPage1);
        }

        private void TopicItem2_Click(object a, EventArgs d)
        {
            this.webBrowser.Navigate(this.helpPages.TopicPage2);
        }

        private void TopicItem3_Click(object a, EventArgs d)
        {
            this.webBrowser.Navigate(this.helpPages.TopicPage3);
        }

        private void TopicItem4_Click(object a, EventArgs d)
        {
            this.webBrowser.Navigate(this.helpPages.TopicPage4);
        }

        private void TopicItem5_Click(object a, EventArgs d)
        {
            this.webBrowser.Navigate(this.helpPages.TopicPage5);
        }

        private void TopicItem6_Click(object a, EventArgs d)
        {
            this.webBrowser.Navigate(this.helpPages.TopicPage6);
        }

        private void TopicItem7_Click(object a, EventArgs d)
        {
            this.webBrowser.Navigate(this.helpPages.TopicPage7);
        }

        private void TopicItem8_Click(object a, EventArgs d)
        {
            this.webBrowser.Navigate(this.helpPages.TopicPage8);
        }

        private void TopicItem9_Click(object a, EventArgs d)
        {
            this.webBrowser.Navigate(this.helpPages.TopicPage9);
        }

        private void TopicItem10_Click(object a, EventArgs d)
        {
            this.webBrowser.Navigate(this.helpPages.TopicPage10);
        }

        private void TopicItem11_Click(object a, EventArgs d)
        {
            this.webBrowser.Navigate(this.helpPages.TopicPage11);
        }

        /// <summary>
        /// In menus 3 to 6, only five items navigate: menu3 items 1 and 2, menu4 item 2, menu5 item
        /// 2 and menu6 item 1.
        /// </summary>
        private void Menu3Item2_Click(object a, EventArgs d)
        {
            this.webBrowser.Navigate(this.helpPages.Menu3Page2);
        }

        private void Menu3Item1_Click(object a, EventArgs d)
        {
            this.webBrowser.Navigate(this.helpPages.Menu3Page1);
        }

        private void Menu4Item2_Click(object a, EventArgs d)
        {
            this.webBrowser.Navigate(this.helpPages.Menu4Page2);
        }

        private void Menu5Item2_Click(object a, EventArgs d)
        {
            this.webBrowser.Navigate(this.helpPages.Menu5Page2);
        }

        private void Menu6Item1_Click(object a, EventArgs d)
        {
            this.webBrowser.Navigate(this.helpPages.Menu6Page1);
        }

        private void Menu3Item4_Click(object a, EventArgs d)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the context menu, so disposing it here also releases that menu.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            // This block is skipped on the finalizer path, where disposing is false and other
            // managed objects must not be touched. Stopping the timer here keeps Tick from running
            // against controls that base.Dispose is about to release.
            if (disposing)
            {
                this.followTimer.Stop();
                this.followTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, then sets each one's text, size and layout from the form's
        /// resources through ApplyResources before wiring its Click handler. Layout is suspended on
        /// the strips, the context menu and the form for the whole setup and resumed only at the
        /// end, so layout runs once rather than after every change. With
        /// IsWebBrowserContextMenuEnabled set to false, browserContextMenu replaces the browser's
        /// own right-click menu. ScriptErrorsSuppressed set to true hides script error dialogs from
        /// loaded pages.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(HelpWeb));
            this.statusStrip = new StatusStrip();
            this.statusLabel = new ToolStripStatusLabel();
            this.progressBar = new ToolStripProgressBar();
            this.highlightLabel = new ToolStripStatusLabel();
            this.titleLabel = new ToolStripStatusLabel();
            this.menuStrip = new MenuStrip();
            this.startMenu = new ToolStripMenuItem();
            this.startHomeItem = new ToolStripMenuItem();
            this.startPageItem1 = new ToolStripMenuItem();
            this.startSeparator1 = new ToolStripSeparator();
            this.startPageItem2 = new ToolStripMenuItem();
            this.startPageItem3 = new ToolStripMenuItem();
            this.startSeparator2 = new ToolStripSeparator();
            this.closeItem = new ToolStripMenuItem();
            this.topicsMenu = new ToolStripMenuItem();
            this.topicItem1 = new ToolStripMenuItem();
            this.topicItem2 = new ToolStripMenuItem();
            this.topicItem3 = new ToolStripMenuItem();
            this.topicsSeparator1 = new ToolStripSeparator();
            this.topicItem4 = new ToolStripMenuItem();
            this.topicItem5 = new ToolStripMenuItem();
            this.topicItem6 = new ToolStripMenuItem();
            this.topicItem7 = new ToolStripMenuItem();
            this.topicsSeparator2 = new ToolStripSeparator();
            this.topicItem8 = new ToolStripMenuItem();
            this.topicItem9 = new ToolStripMenuItem();
            this.topicItem10 = new ToolStripMenuItem();
            this.topicItem11 = new ToolStripMenuItem();
            this.menu3 = new ToolStripMenuItem();
            this.menu3Item1 = new ToolStripMenuItem();
            this.menu3Item2 = new ToolStripMenuItem();
            this.menu3Separator1 = new ToolStripSeparator();
            this.menu3Item3 = new ToolStripMenuItem();
            this.menu3Item4 = new ToolStripMenuItem();
            this.menu3Separator2 = new ToolStripSeparator();
            this.menu3Item5 = new ToolStripMenuItem();
            this.menu3Item6 = new ToolStripMenuItem();
            this.menu4 = new ToolStripMenuItem();
            this.menu4Item1 = new ToolStripMenuItem();
            this.menu4Item2 = new ToolStripMenuItem();
            this.menu4Item3 = new ToolStripMenuItem();
            this.menu4Separator1 = new ToolStripSeparator();
            this.menu4Item4 = new ToolStripMenuItem();
            this.menu4Item5 = new ToolStripMenuItem();
            this.menu4Item6 = new ToolStripMenuItem();
            this.menu4Separator2 = new ToolStripSeparator();
            this.menu4Item7 = new ToolStripMenuItem();
            this.menu4Item8 = new ToolStripMenuItem();
            this.menu4Item9 = new ToolStripMenuItem();
            this.menu4Item10 = new ToolStripMenuItem();
            this.menu5 = new ToolStripMenuItem();
            this.menu5Item1 = new ToolStripMenuItem();
            this.menu5Item2 = new ToolStripMenuItem();
            this.menu5Separator1 = new ToolStripSeparator();
            this.menu5Item3 = new ToolStripMenuItem();
            this.menu5Item4 = new ToolStripMenuItem();
            this.menu5Item5 = new ToolStripMenuItem();
            this.menu5Separator2 = new ToolStripSeparator();
            this.menu5Item6 = new ToolStripMenuItem();
            this.menu5Item7 = new ToolStripMenuItem();
            this.menu5Item8 = new ToolStripMenuItem();
            this.menu5Item9 = new ToolStripMenuItem();
            this.menu6 = new ToolStripMenuItem();
            this.menu6Item1 = new ToolStripMenuItem();
            this.menu6Item2 = new ToolStripMenuItem();
            this.menu6Item3 = new ToolStripMenuItem();
            this.menu6Separator1 = new ToolStripSeparator();
            this.menu6Item4 = new ToolStripMenuItem();
            this.menu6Item5 = new ToolStripMenuItem();
            this.menu6Item6 = new ToolStripMenuItem();
            this.menu6Separator2 = new ToolStripSeparator();
            this.menu6Item7 = new ToolStripMenuItem();
            this.menu6Item8 = new ToolStripMenuItem();
            this.menu6Item9 = new ToolStripMenuItem();
            this.menu6Item10 = new ToolStripMenuItem();
            this.browserMenu = new ToolStripMenuItem();
            this.forwardItem = new ToolStripMenuItem();
            this.backItem = new ToolStripMenuItem();
            this.browserSeparator = new ToolStripSeparator();
            this.alternatePagesItem = new ToolStripMenuItem();
            this.defaultPagesItem = new ToolStripMenuItem();
            this.followItem = new ToolStripMenuItem();
            this.fileMenu = new ToolStripMenuItem();
            this.openFileItem = new ToolStripMenuItem();
            this.fileItem2 = new ToolStripMenuItem();
            this.webBrowser = new WebBrowser();
            this.browserContextMenu = new ContextMenuStrip(this.components);
            this.contextForwardItem = new ToolStripMenuItem();
            this.contextBackItem = new ToolStripMenuItem();
            this.statusStrip.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.browserContextMenu.SuspendLayout();
            base.SuspendLayout();
            componentResourceManager.ApplyResources(this.statusStrip, HiddenString.Get(7866));
            this.statusStrip.ImageScalingSize = new Size(20, 20);
            this.statusStrip.Items.AddRange(new ToolStripItem[]
            {
                this.statusLabel,
                this.progressBar,
                this.highlightLabel,
                this.titleLabel
            });
            this.statusStrip.Name = HiddenString.Get(7866);
            componentResourceManager.ApplyResources(this.statusLabel, HiddenString.Get(7894));
            this.statusLabel.Name = HiddenString.Get(7894);
            componentResourceManager.ApplyResources(this.progressBar, HiddenString.Get(7940));
            this.progressBar.Name = HiddenString.Get(7940);
            componentResourceManager.ApplyResources(this.highlightLabel, HiddenString.Get(7986));
            this.highlightLabel.ForeColor = Color.FromArgb(192, 0, 192);
            this.highlightLabel.Name = HiddenString.Get(7986);
            componentResourceManager.ApplyResources(this.titleLabel, HiddenString.Get(8032));
            this.titleLabel.Name = HiddenString.Get(8032);
            componentResourceManager.ApplyResources(this.menuStrip, HiddenString.Get(8078));
            this.menuStrip.ImageScalingSize = new Size(20, 20);
            this.menuStrip.Items.AddRange(new ToolStripItem[]
            {
                this.startMenu,
                this.topicsMenu,
                this.menu3,
                this.menu4,
                this.menu5,
                this.menu6,
                this.browserMenu,
                this.fileMenu
            });
            this.menuStrip.Name = HiddenString.Get(8078);
            componentResourceManager.ApplyResources(this.startMenu, HiddenString.Get(8102));
            this.startMenu.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.startHomeItem,
                this.startPageItem1,
                this.startSeparator1,
                this.startPageItem2,
                this.startPageItem3,
                this.startSeparator2,
                this.closeItem
            });
            this.startMenu.Name = HiddenString.Get(8102);
            componentResourceManager.ApplyResources(this.startHomeItem, HiddenString.Get(8150));
            this.startHomeItem.Name = HiddenString.Get(8150);
            this.startHomeItem.Click += this.StartHomeItem_Click;
            componentResourceManager.ApplyResources(this.startPageItem1, HiddenString.Get(8206));
            this.startPageItem1.Name = HiddenString.Get(8206);
            this.startPageItem1.Click += this.StartPageItem1_Click;
            componentResourceManager.ApplyResources(this.startSeparator1, HiddenString.Get(8266));
            this.startSeparator1.Name = HiddenString.Get(8266);
            componentResourceManager.ApplyResources(this.startPageItem2, HiddenString.Get(8310));
            this.startPageItem2.Name = HiddenString.Get(8310);
            this.startPageItem2.Click += this.StartPageItem2_Click;
            componentResourceManager.ApplyResources(this.startPageItem3, HiddenString.Get(8360));
            this.startPageItem3.Name = HiddenString.Get(8360);
            this.startPageItem3.Click += this.StartPageItem3_Click;
            componentResourceManager.ApplyResources(this.startSeparator2, HiddenString.Get(8412));
            this.startSeparator2.Name = HiddenString.Get(8412);
            componentResourceManager.ApplyResources(this.closeItem, HiddenString.Get(8456));
            this.closeItem.Name = HiddenString.Get(8456);
            this.closeItem.Click += this.CloseItem_Click;
            componentResourceManager.ApplyResources(this.topicsMenu, HiddenString.Get(8504));
            this.topicsMenu.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.topicItem1,
                this.topicItem2,
                this.topicItem3,
                this.topicsSeparator1,
                this.topicItem4,
                this.topicItem5,
                this.topicItem6,
                this.topicItem7,
                this.topicsSeparator2,
                this.topicItem8,
                this.topicItem9,
                this.topicItem10,
                this.topicItem11
            });
            this.topicsMenu.Name = HiddenString.Get(8504);
            componentResourceManager.ApplyResources(this.topicItem1, HiddenString.Get(8554));
            this.topicItem1.Name = HiddenString.Get(8554);
            this.topicItem1.Click += this.TopicItem1_Click;
            componentResourceManager.ApplyResources(this.topicItem2, HiddenString.Get(8612));
            this.topicItem2.Name = HiddenString.Get(8612);
            this.topicItem2.Click += this.TopicItem2_Click;
            componentResourceManager.ApplyResources(this.topicItem3, HiddenString.Get(8680));
            this.topicItem3.Name = HiddenString.Get(8680);
            this.topicItem3.Click += this.TopicItem3_Click;
            componentResourceManager.ApplyResources(this.topicsSeparator1, HiddenString.Get(8742));
            this.topicsSeparator1.Name = HiddenString.Get(8742);
            componentResourceManager.ApplyResources(this.topicItem4, HiddenString.Get(8782));
            this.topicItem4.Name = HiddenString.Get(8782);
            this.topicItem4.Click += this.TopicItem4_Click;
            componentResourceManager.ApplyResources(this.topicItem5, HiddenString.Get(8850));
            this.topicItem5.Name = HiddenString.Get(8850);
            this.topicItem5.Click += this.TopicItem5_Click;
            componentResourceManager.ApplyResources(this.topicItem6, HiddenString.Get(8920));
            this.topicItem6.Name = HiddenString.Get(8920);
            this.topicItem6.Click += this.TopicItem6_Click;
            componentResourceManager.ApplyResources(this.topicItem7, HiddenString.Get(8988));
            this.topicItem7.Name = HiddenString.Get(8988);
            this.topicItem7.Click += this.TopicItem7_Click;
            componentResourceManager.ApplyResources(this.topicsSeparator2, HiddenString.Get(9046));
            this.topicsSeparator2.Name = HiddenString.Get(9046);
            componentResourceManager.ApplyResources(this.topicItem8, HiddenString.Get(9088));
            this.topicItem8.Name = HiddenString.Get(9088);
            this.topicItem8.Click += this.TopicItem8_Click;
            componentResourceManager.ApplyResources(this.topicItem9, HiddenString.Get(9154));
            this.topicItem9.Name = HiddenString.Get(9154);
            this.topicItem9.Click += this.TopicItem9_Click;
            componentResourceManager.ApplyResources(this.topicItem10, HiddenString.Get(9212));
            this.topicItem10.Name = HiddenString.Get(9212);
            this.topicItem10.Click += this.TopicItem10_Click;
            componentResourceManager.ApplyResources(this.topicItem11, HiddenString.Get(9272));
            this.topicItem11.Name = HiddenString.Get(9272);
            this.topicItem11.Click += this.TopicItem11_Click;
            componentResourceManager.ApplyResources(this.menu3, HiddenString.Get(9334));
            this.menu3.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.menu3Item1,
                this.menu3Item2,
                this.menu3Separator1,
                this.menu3Item3,
                this.menu3Item4,
                this.menu3Separator2,
                this.menu3Item5,
                this.menu3Item6
            });
            this.menu3.Name = HiddenString.Get(9334);
            componentResourceManager.ApplyResources(this.menu3Item1, HiddenString.Get(9384));
            this.menu3Item1.Name = HiddenString.Get(9384);
            this.menu3Item1.Click += this.Menu3Item1_Click;
            componentResourceManager.ApplyResources(this.menu3Item2, HiddenString.Get(9430));
            this.menu3Item2.Name = HiddenString.Get(9430);
            this.menu3Item2.Click += this.Menu3Item2_Click;
            componentResourceManager.ApplyResources(this.menu3Separator1, HiddenString.Get(9470));
            this.menu3Separator1.Name = HiddenString.Get(9470);
            componentResourceManager.ApplyResources(this.menu3Item3, HiddenString.Get(9512));
            this.menu3Item3.Name = HiddenString.Get(9512);
            componentResourceManager.ApplyResources(this.menu3Item4, HiddenString.Get(9566));
            this.menu3Item4.Name = HiddenString.Get(9566);
            this.menu3Item4.Click += this.Menu3Item4_Click;
            componentResourceManager.ApplyResources(this.menu3Separator2, HiddenString.Get(9618));
            this.menu3Separator2.Name = HiddenString.Get(9618);
            componentResourceManager.ApplyResources(this.menu3Item5, HiddenString.Get(9660));
            this.menu3Item5.Name = HiddenString.Get(9660);
            componentResourceManager.ApplyResources(this.menu3Item6, HiddenString.Get(9710));
            this.menu3Item6.Name = HiddenString.Get(9710);
            componentResourceManager.ApplyResources(this.menu4, HiddenString.Get(9762));
            this.menu4.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.menu4Item1,
                this.menu4Item2,
                this.menu4Item3,
                this.menu4Separator1,
                this.menu4Item4,
                this.menu4Item5,
                this.menu4Item6,
                this.menu4Separator2,
                this.menu4Item7,
                this.menu4Item8,
                this.menu4Item9,
                this.menu4Item10
            });
            this.menu4.Name = HiddenString.Get(9762);
            componentResourceManager.ApplyResources(this.menu4Item1, HiddenString.Get(9812));
            this.menu4Item1.Name = HiddenString.Get(9812);
            componentResourceManager.ApplyResources(this.menu4Item2, HiddenString.Get(9874));
            this.menu4Item2.Name = HiddenString.Get(9874);
            this.menu4Item2.Click += this.Menu4Item2_Click;
            componentResourceManager.ApplyResources(this.menu4Item3, HiddenString.Get(9930));
            this.menu4Item3.Name = HiddenString.Get(9930);
            componentResourceManager.ApplyResources(this.menu4Separator1, HiddenString.Get(9976));
            this.menu4Separator1.Name = HiddenString.Get(9976);
            componentResourceManager.ApplyResources(this.menu4Item4, HiddenString.Get(10018));
            this.menu4Item4.Name = HiddenString.Get(10018);
            componentResourceManager.ApplyResources(this.menu4Item5, HiddenString.Get(10074));
            this.menu4Item5.Name = HiddenString.Get(10074);
            componentResourceManager.ApplyResources(this.menu4Item6, HiddenString.Get(10126));
            this.menu4Item6.Name = HiddenString.Get(10126);
            componentResourceManager.ApplyResources(this.menu4Separator2, HiddenString.Get(10186));
            this.menu4Separator2.Name = HiddenString.Get(10186);
            componentResourceManager.ApplyResources(this.menu4Item7, HiddenString.Get(10228));
            this.menu4Item7.Name = HiddenString.Get(10228);
            componentResourceManager.ApplyResources(this.menu4Item8, HiddenString.Get(10278));
            this.menu4Item8.Name = HiddenString.Get(10278);
            componentResourceManager.ApplyResources(this.menu4Item9, HiddenString.Get(10330));
            this.menu4Item9.Name = HiddenString.Get(10330);
            componentResourceManager.ApplyResources(this.menu4Item10, HiddenString.Get(10380));
            this.menu4Item10.Name = HiddenString.Get(10380);
            componentResourceManager.ApplyResources(this.menu5, HiddenString.Get(10432));
            this.menu5.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.menu5Item1,
                this.menu5Item2,
                this.menu5Separator1,
                this.menu5Item3,
                this.menu5Item4,
                this.menu5Item5,
                this.menu5Separator2,
                this.menu5Item6,
                this.menu5Item7,
                this.menu5Item8,
                this.menu5Item9
            });
            this.menu5.Name = HiddenString.Get(10432);
            componentResourceManager.ApplyResources(this.menu5Item1, HiddenString.Get(10486));
            this.menu5Item1.Name = HiddenString.Get(10486);
            componentResourceManager.ApplyResources(this.menu5Item2, HiddenString.Get(10534));
            this.menu5Item2.Name = HiddenString.Get(10534);
            this.menu5Item2.Click += this.Menu5Item2_Click;
            componentResourceManager.ApplyResources(this.menu5Separator1, HiddenString.Get(10592));
            this.menu5Separator1.Name = HiddenString.Get(10592);
            componentResourceManager.ApplyResources(this.menu5Item3, HiddenString.Get(10634));
            this.menu5Item3.Name = HiddenString.Get(10634);
            componentResourceManager.ApplyResources(this.menu5Item4, HiddenString.Get(10686));
            this.menu5Item4.Name = HiddenString.Get(10686);
            componentResourceManager.ApplyResources(this.menu5Item5, HiddenString.Get(10738));
            this.menu5Item5.Name = HiddenString.Get(10738);
            componentResourceManager.ApplyResources(this.menu5Separator2, HiddenString.Get(10786));
            this.menu5Separator2.Name = HiddenString.Get(10786);
            componentResourceManager.ApplyResources(this.menu5Item6, HiddenString.Get(10828));
            this.menu5Item6.Name = HiddenString.Get(10828);
            componentResourceManager.ApplyResources(this.menu5Item7, HiddenString.Get(10878));
            this.menu5Item7.Name = HiddenString.Get(10878);
            componentResourceManager.ApplyResources(this.menu5Item8, HiddenString.Get(10930));
            this.menu5Item8.Name = HiddenString.Get(10930);
            componentResourceManager.ApplyResources(this.menu5Item9, HiddenString.Get(10980));
            this.menu5Item9.Name = HiddenString.Get(10980);
            componentResourceManager.ApplyResources(this.menu6, HiddenString.Get(11032));
            this.menu6.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.menu6Item1,
                this.menu6Item2,
                this.menu6Item3,
                this.menu6Separator1,
                this.menu6Item4,
                this.menu6Item5,
                this.menu6Item6,
                this.menu6Separator2,
                this.menu6Item7,
                this.menu6Item8,
                this.menu6Item9,
                this.menu6Item10
            });
            this.menu6.Name = HiddenString.Get(11032);
            componentResourceManager.ApplyResources(this.menu6Item1, HiddenString.Get(11072));
            this.menu6Item1.Name = HiddenString.Get(11072);
            this.menu6Item1.Click += this.Menu6Item1_Click;
            componentResourceManager.ApplyResources(this.menu6Item2, HiddenString.Get(11120));
            this.menu6Item2.Name = HiddenString.Get(11120);
            componentResourceManager.ApplyResources(this.menu6Item3, HiddenString.Get(11176));
            this.menu6Item3.Name = HiddenString.Get(11176);
            componentResourceManager.ApplyResources(this.menu6Separator1, HiddenString.Get(11232));
            this.menu6Separator1.Name = HiddenString.Get(11232);
            componentResourceManager.ApplyResources(this.menu6Item4, HiddenString.Get(11274));
            this.menu6Item4.Name = HiddenString.Get(11274);
            componentResourceManager.ApplyResources(this.menu6Item5, HiddenString.Get(11326));
            this.menu6Item5.Name = HiddenString.Get(11326);
            componentResourceManager.ApplyResources(this.menu6Item6, HiddenString.Get(11378));
            this.menu6Item6.Name = HiddenString.Get(11378);
            componentResourceManager.ApplyResources(this.menu6Separator2, HiddenString.Get(11430));
            this.menu6Separator2.Name = HiddenString.Get(11430);
            componentResourceManager.ApplyResources(this.menu6Item7, HiddenString.Get(11474));
            this.menu6Item7.Name = HiddenString.Get(11474);
            componentResourceManager.ApplyResources(this.menu6Item8, HiddenString.Get(11524));
            this.menu6Item8.Name = HiddenString.Get(11524);
            componentResourceManager.ApplyResources(this.menu6Item9, HiddenString.Get(11576));
            this.menu6Item9.Name = HiddenString.Get(11576);
            componentResourceManager.ApplyResources(this.menu6Item10, HiddenString.Get(11626));
            this.menu6Item10.Name = HiddenString.Get(11626);
            componentResourceManager.ApplyResources(this.browserMenu, HiddenString.Get(11678));
            this.browserMenu.Alignment = ToolStripItemAlignment.Right;
            this.browserMenu.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.forwardItem,
                this.backItem,
                this.browserSeparator,
                this.alternatePagesItem,
                this.defaultPagesItem,
                this.followItem
            });
            this.browserMenu.Name = HiddenString.Get(11678);
            componentResourceManager.ApplyResources(this.forwardItem, HiddenString.Get(11724));
            this.forwardItem.Name = HiddenString.Get(11724);
            this.forwardItem.Click += this.ForwardItem_Click;
            componentResourceManager.ApplyResources(this.backItem, HiddenString.Get(11770));
            this.backItem.Name = HiddenString.Get(11770);
            this.backItem.Click += this.BackItem_Click;
            componentResourceManager.ApplyResources(this.browserSeparator, HiddenString.Get(11816));
            this.browserSeparator.Name = HiddenString.Get(11816);
            componentResourceManager.ApplyResources(this.alternatePagesItem, HiddenString.Get(11860));
            this.alternatePagesItem.Name = HiddenString.Get(11860);
            this.alternatePagesItem.Click += this.AlternatePagesItem_Click;
            componentResourceManager.ApplyResources(this.defaultPagesItem, HiddenString.Get(11902));
            this.defaultPagesItem.Name = HiddenString.Get(11902);
            this.defaultPagesItem.Click += this.DefaultPagesItem_Click;
            componentResourceManager.ApplyResources(this.followItem, HiddenString.Get(11948));
            this.followItem.Name = HiddenString.Get(11948);
            this.followItem.Click += this.FollowItem_Click;
            componentResourceManager.ApplyResources(this.fileMenu, HiddenString.Get(11994));
            this.fileMenu.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.openFileItem,
                this.fileItem2
            });
            this.fileMenu.Name = HiddenString.Get(11994);
            componentResourceManager.ApplyResources(this.openFileItem, HiddenString.Get(12044));
            this.openFileItem.Name = HiddenString.Get(12044);
            this.openFileItem.Click += this.OpenFileItem_Click;
            componentResourceManager.ApplyResources(this.fileItem2, HiddenString.Get(12092));
            this.fileItem2.Name = HiddenString.Get(12092);
            this.fileItem2.Click += this.FileItem2_Click;
            componentResourceManager.ApplyResources(this.webBrowser, HiddenString.Get(12138));
            this.webBrowser.ContextMenuStrip = this.browserContextMenu;
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.Name = HiddenString.Get(12138);
            this.webBrowser.ScriptErrorsSuppressed = true;
            this.webBrowser.Url = new Uri("", UriKind.Relative);
            this.webBrowser.DocumentCompleted += this.WebBrowser_DocumentCompleted;
            this.webBrowser.ProgressChanged += this.WebBrowser_ProgressChanged;
            componentResourceManager.ApplyResources(this.browserContextMenu, HiddenString.Get(12170));
            this.browserContextMenu.ImageScalingSize = new Size(20, 20);
            this.browserContextMenu.Items.AddRange(new ToolStripItem[]
            {
                this.contextForwardItem,
                this.contextBackItem
            });
            this.browserContextMenu.Name = HiddenString.Get(12170);
            componentResourceManager.ApplyResources(this.contextForwardItem, HiddenString.Get(12208));
            this.contextForwardItem.Name = HiddenString.Get(12208);
            this.contextForwardItem.Click += this.ContextForwardItem_Click;
            componentResourceManager.ApplyResources(this.contextBackItem, HiddenString.Get(12250));
            this.contextBackItem.Name = HiddenString.Get(12250);
            this.contextBackItem.Click += this.ContextBackItem_Click;
            componentResourceManager.ApplyResources(this, HiddenString.Get(12292));
            this.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.webBrowser);
            base.Controls.Add(this.statusStrip);
            base.Controls.Add(this.menuStrip);
            base.MainMenuStrip = this.menuStrip;
            base.Name = HiddenString.Get(12306);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.browserContextMenu.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
