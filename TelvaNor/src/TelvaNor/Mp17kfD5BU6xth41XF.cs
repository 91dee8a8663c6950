using System.Windows.Forms;
namespace qjgqXlS9ixK2OLKc6P
{
    /// <summary>
    /// The addresses of the help pages HelpWeb navigates to, one per menu item. They are files in
    /// the Help folder under the startup folder; the default set (true) is that folder itself and
    /// the alternate set (false) its Alternate subfolder, with the same file names.
    /// </summary>
    internal class Mp17kfD5BU6xth41XF
    {
        public string zHt8HabCeZ, rUv87oZFtg, kiH8NpIYRK, TCE8mjFl1r;
        public string eiH8fmXbKx, lBc8CPNhwY, bvC8QrqO36, Vi88iawhS6, gKK82QF9WS, Ker8xnQU7J, P4O8MerLGF, JHH8VWbu6j, Cxv8R5wF1D, WhN8EqdJR5, QC88o7MUL3;
        public string Dlg8eHt51Q, l2P8ghHJjx, Fe98aYx4qG, Lhb8Yh1m65, YoM8Zis89d;

        public Mp17kfD5BU6xth41XF(bool defaultSet)
        {
            string folder = Application.StartupPath + (defaultSet ? "\\Help\\" : "\\Help\\Alternate\\");
            // Start menu: home page and start pages 1 to 3.
            zHt8HabCeZ = folder + "home.htm";
            rUv87oZFtg = folder + "start1.htm";
            kiH8NpIYRK = folder + "start2.htm";
            TCE8mjFl1r = folder + "start3.htm";
            // Topics menu, items 1 to 11; items 4 to 10 are also the pages follow mode opens.
            eiH8fmXbKx = folder + "topic1.htm";
            lBc8CPNhwY = folder + "topic2.htm";
            bvC8QrqO36 = folder + "topic3.htm";
            Vi88iawhS6 = folder + "topic4.htm";
            gKK82QF9WS = folder + "topic5.htm";
            Ker8xnQU7J = folder + "topic6.htm";
            P4O8MerLGF = folder + "topic7.htm";
            JHH8VWbu6j = folder + "topic8.htm";
            Cxv8R5wF1D = folder + "topic9.htm";
            WhN8EqdJR5 = folder + "topic10.htm";
            QC88o7MUL3 = folder + "topic11.htm";
            // Menus 3 to 6.
            Dlg8eHt51Q = folder + "menu3_1.htm";
            l2P8ghHJjx = folder + "menu3_2.htm";
            Fe98aYx4qG = folder + "menu4_2.htm";
            Lhb8Yh1m65 = folder + "menu5_2.htm";
            YoM8Zis89d = folder + "menu6_1.htm";
        }
    }
}
