using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.CompilerServices;

namespace Bravitix.OtherDataIO
{
    public class NetbeansBundleFileOperater
    {
        private string CNfilename;
        private String ENfilename;

        private Dictionary<string, string[]> KeyValueDictionary;

        List<string> depthRefBuffer;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NetbeansBundleFileOperater(string cnname, String enname)
        {
            CNfilename = string.Empty;
            ENfilename = string.Empty;
            KeyValueDictionary = new Dictionary<string, string[]>();
            depthRefBuffer = new List<string>();

            CNfilename = cnname;
            ENfilename = enname;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ResortFileInformation(string filename)
        {
            List<string> units = new List<string>();
            string[] lines = File.ReadAllLines(filename);
            for(int i = 0; i < lines.Length; i++)
            {
                units.Add(lines[i]);
            }
            // Sorting uses the default culture-sensitive string order. Every line, including the
            // last, is written back followed by a newline.
            units.Sort();
            
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < units.Count; i++)
            {
                sb.Append(units[i] + System.Environment.NewLine);
            }
            File.WriteAllText(filename, sb.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Convert2Excel()
        {
            ReadBundleFileInformation_2014();

            WriteAllPropertiesInformation();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteAllPropertiesInformation()
        {
            StringBuilder sb = new StringBuilder();
            for(int i = 0; i < KeyValueDictionary.Count;i++)
            {
                // Each line is key|English|Chinese, in the dictionary's enumeration order. The
                // Chinese part is empty when the Chinese file has no usable line for the key.
                sb.Append(KeyValueDictionary.ElementAt(i).Key + "|" +
                          KeyValueDictionary.ElementAt(i).Value[0] + "|" +
                          KeyValueDictionary.ElementAt(i).Value[1] + System.Environment.NewLine);

            }
            // Output goes next to the Chinese file, named as that file with 3.txt appended, and is
            // encoded as UTF-16.
            File.WriteAllText(CNfilename + "3.txt", sb.ToString(), Encoding.Unicode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadBundleFileInformation_2014()
        {
            // Clearing first lets the read run again without Add throwing on keys already present.
            KeyValueDictionary.Clear();
            //本地化文件 英文
            string[] enlines = File.ReadAllLines(ENfilename, Encoding.UTF8);
            for (int i = 0; i < enlines.Length; i++)
            {
                // A '#' anywhere in the line skips it, not only at its start.
                if (enlines[i].Contains('=') && (!enlines[i].Contains('#')))
                {
                    string[] unitStr = enlines[i].Split('=');
                    // Split keeps only the first two pieces, so text after a second '=' is
                    // dropped. A repeated key makes Add throw.
                    KeyValueDictionary.Add(unitStr[0].Trim(), new string[2] { unitStr[1].Trim(), "" });
                }
            }

            //本地化文件 中文
            string[] cnlines = File.ReadAllLines(CNfilename, Encoding.Unicode);
            cnlines = File.ReadAllLines(CNfilename, Encoding.UTF8);
            cnlines = File.ReadAllLines(CNfilename, Encoding.Default);
            cnlines = File.ReadAllLines(CNfilename, Encoding.Unicode);
            cnlines = File.ReadAllLines(CNfilename, Encoding.Unicode);
            cnlines = File.ReadAllLines(CNfilename, Encoding.Unicode);
            cnlines = File.ReadAllLines(CNfilename, Encoding.Unicode);
            cnlines = File.ReadAllLines(CNfilename, Encoding.Unicode);
            cnlines = File.ReadAllLines(CNfilename, Encoding.UTF8);
            for (int i = 0; i < cnlines.Length; i++)
            {
                if (cnlines[i].Contains('=') && (!cnlines[i].Contains('#')))
                {
                    string keyString = cnlines[i].Split('=')[0].Trim();
                    string valueUnicode = cnlines[i].Split('=')[1].Replace("\\u", "");
                    string value;

                    try
                    {
                        byte[] bytes = new byte[valueUnicode.Length / 2]; //Convert the hexcode to bytes 
                        // Each pair of hex digits becomes one byte; an odd last digit is not read.
                        for (int j = 0; j < valueUnicode.Length / 2; j++)
                            bytes[j] = (byte)Convert.ToInt32((valueUnicode[2 * j].ToString() + valueUnicode[2 * j + 1].ToString()), 16);
                        //反转字节
                        bytes = ReverseBytes(bytes);
                        value = System.Text.Encoding.Unicode.GetString(bytes);
                    }
                    catch (Exception)
                    {
                        // A value that is not plain hex makes Convert throw, and the untrimmed
                        // text after '=' is kept as it is.
                        value = cnlines[i].Split('=')[1];
                    }

                    // Keys missing from the English file are ignored.
                    if (KeyValueDictionary.ContainsKey(keyString))
                    {
                        KeyValueDictionary[keyString][1] = value;
                    }
                }
            }

        }

        /// <summary>
        /// Swaps the two bytes in each pair, turning big-endian code units into the little-endian
        /// order that Encoding.Unicode decodes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] ReverseBytes(byte[] b)
        {
            byte[] B = new byte[b.Length];
            for (int i = 0; i < b.Length / 2; i++)
            {
                B[2 * i] = b[2 * i + 1];
                B[2 * i + 1] = b[2 * i];

            }
            return B;
        }

    }
}
