/*
 * Keeps a run counter in the project file named by GlobalParameters.ProjectFileName, on the line
 * keyed by GlobalParameters.ProjectFormName. Getvalue and SetValue each read the whole file with
 * the system default encoding, and SetValue writes every line back. AddRuninfo reads the counter
 * and then writes it, so a counter of 3 becomes 4.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace TelvaNor.Global
{
    public class NMRProjectAnalysis
    {
        static public int GetModuleRuninfo()
        {
            int CountRun = 0;

            CountRun = Getvalue(
                GlobalParameters.ProjectFormName,
                GlobalParameters.ProjectFileName);

            return CountRun;
        }

        static public void SetModuleRuninfo(int num)
        {
            SetValue(GlobalParameters.ProjectFormName,
                GlobalParameters.ProjectFileName, num);
        }

        static public void AddRuninfo()
        {
            SetModuleRuninfo(GetModuleRuninfo() + 1);
        }

        /// <summary>
        /// Uses the first line holding both the key and the separator HiddenString.Get(42870),
        /// splits it on the separator's characters and parses the last piece. An unparsable piece,
        /// or a file with no such line, gives 0.
        /// </summary>
        static private int Getvalue(string strinput, string strSourceName)
        {
            string[] Lines = File.ReadAllLines(strSourceName, Encoding.Default);

            for (int i = 0; i < Lines.Length; i++)
            {
                if (Lines[i].Contains(strinput) && Lines[i].Contains(HiddenStrings.HiddenString.Get(42870)))
                {
                    string TmpStr = Lines[i].Split(HiddenStrings.HiddenString.Get(42870).ToArray(),
                        StringSplitOptions.RemoveEmptyEntries).Last();

                    int tmpi = 0;
                    int.TryParse(TmpStr, out tmpi);
                    return tmpi;
                }
            }
            return 0;
        }

        static private void SetValue(string strinput, string strSourceName, int value)
        {
            string[] Lines2 = File.ReadAllLines(strSourceName, Encoding.Default);

            for (int i = 0; i < Lines2.Length; i++)
            {
                if (Lines2[i].Contains(strinput) && Lines2[i].Contains(HiddenStrings.HiddenString.Get(42870)))
                {
                    // The line is rebuilt from key, separator and value, dropping any other text
                    // it held. If no line matches, the file is written back unchanged and no line
                    // is added.
                    Lines2[i] = strinput + HiddenStrings.HiddenString.Get(42870) + value.ToString();
                    break;
                }
            }

            File.WriteAllLines(strSourceName, Lines2, Encoding.Default);
        }


    }
}
