using System.Windows.Forms;
namespace TelvaNor
{
    /// <summary>
    /// The addresses of the help pages HelpWeb navigates to, one per menu item. They are files in
    /// the Help folder under the startup folder; the default set (true) is that folder itself and
    /// the alternate set (false) its Alternate subfolder, with the same file names.
    /// </summary>
    internal class HelpPages
    {
        public string HomePage, StartPage1, StartPage2, StartPage3;
        public string TopicPage1, TopicPage2, TopicPage3, TopicPage4, TopicPage5, TopicPage6, TopicPage7, TopicPage8, TopicPage9, TopicPage10, TopicPage11;
        public string Menu3Page1, Menu3Page2, Menu4Page2, Menu5Page2, Menu6Page1;

        public HelpPages(bool defaultSet)
        {
            string folder = Application.StartupPath + (defaultSet ? "\\Help\\" : "\\Help\\Alternate\\");
            // Start menu: home page and start pages 1 to 3.
            HomePage = folder + "home.htm";
            StartPage1 = folder + "start1.htm";
            StartPage2 = folder + "start2.htm";
            StartPage3 = folder + "start3.htm";
            // Topics menu, items 1 to 11; items 4 to 10 are also the pages follow mode opens.
            TopicPage1 = folder + "topic1.htm";
            TopicPage2 = folder + "topic2.htm";
            TopicPage3 = folder + "topic3.htm";
            TopicPage4 = folder + "topic4.htm";
            TopicPage5 = folder + "topic5.htm";
            TopicPage6 = folder + "topic6.htm";
            TopicPage7 = folder + "topic7.htm";
            TopicPage8 = folder + "topic8.htm";
            TopicPage9 = folder + "topic9.htm";
            TopicPage10 = folder + "topic10.htm";
            TopicPage11 = folder + "topic11.htm";
            // Menus 3 to 6.
            Menu3Page1 = folder + "menu3_1.htm";
            Menu3Page2 = folder + "menu3_2.htm";
            Menu4Page2 = folder + "menu4_2.htm";
            Menu5Page2 = folder + "menu5_2.htm";
            Menu6Page1 = folder + "menu6_1.htm";
        }
    }
}
