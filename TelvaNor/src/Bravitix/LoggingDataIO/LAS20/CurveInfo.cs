/*
 * Parses the curve-definition and data sections of a LAS 2.0 text file and turns them back into
 * text. The constructor fills three parallel lists (names, units, descriptions) from the curve
 * section. It can then call ReadValue, which reads the data section into a dictionary holding one
 * float array per curve, keyed by name and added in the same order as the name list. Values are
 * matched to curves only by column position, so the lists and the dictionary must stay aligned.
 * Adding or deleting a curve changes only the lists. GetCurveValue and GetDataValueInfo need a
 * successful ReadValue first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
namespace Bravitix.LoggingDataIO.LAS20
{
    public class CurveInfo
    {
        /// <summary>
        /// Starts from the version section's wrap flag; ReadValue can also turn it on from the data
        /// layout, and GetDataValueInfo uses it to decide whether to break output rows.
        /// </summary>
        private bool IsWrap = false;
        public string CurveInfoSign = "~CURVE INFORMATION";
        public string ValueSign = "~A";
        public string CurveInfoHeader = "Curve Information : Mnemonic . UNIT    Data Type    Information &SPLIT Mnemonic . UNIT    Data Type    Information";
        public string TemLine1 = "#Name        Service Order     Unit  Curve code   Curve Description";
        public string TemLine2 = "#------------ ----------------   ---- ----------   -----------------------------------------------------------------";

        private string fileName;
        /// <summary>
        /// Stays null until ReadValue gets past its two-line check.
        /// </summary>
        private Dictionary<string, float[]> dataDic;

        public Dictionary<string, float[]> DataDic
        {
            get { return dataDic; }
            set { dataDic = value; }
        }
        /// <summary>
        /// Parallel with CurveUnit and CurveDes: index i of each list describes the same curve,
        /// which is also the i-th data column.
        /// </summary>
        public List<string> CurveName;
        public List<string> CurveUnit;
        public List<string> CurveDes;

        public CurveInfo(string fileName,VersionInfo vif,bool isReadValue)
        {
            this.IsWrap = vif.IsWrap;
            this.fileName = fileName;
            // Gets the lines of the curve section; CommonMethod decides which lines are skipped.
            List<string> lines = CommonMethod.GetLasInformation(fileName, CurveInfoSign, CommonMethod.SkipSign, CommonMethod.Sign);
            CurveName = new List<string>();
            CurveDes = new List<string>();
            CurveUnit = new List<string>();
            for (int i = 0; i < lines.Count; i++)
            {
                string temLine = lines[i];
                // The name is the text before the first '.', trimmed and uppercased; a line
                // without '.' gives its whole text, and IndexOf then returns -1, so the Substring
                // below also keeps the whole line.
                CurveName.Add(temLine.Split('.')[0].Trim().ToUpper());
                int index = temLine.IndexOf('.');
                temLine = temLine.Substring(index+1,temLine.Length-index-1);
                // Example: "DEPT.M   : depth" leaves "M   : depth", which splits into M, ":",
                // depth, so the unit is M and the description is depth; a bare "GR." gives unit
                // "null" and an empty description.
                string[] values = temLine.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (values.Length == 0)
                {
                    CurveUnit.Add("null");
                }
                else
                {
                    CurveUnit.Add(values[0].Trim());
                }
                if (values.Length >= 2)
                {
                    // Only the last space-separated token is kept, so a multi-word description
                    // keeps just its final word.
                    CurveDes.Add(temLine.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).Last());
                }
                else
                {
                    CurveDes.Add("");
                }
            }
            if (isReadValue) ReadValue();
        }

        public bool AddCurveInfor(string name, string unit, string description)
        {
            // Contains is case-sensitive, while names read from the file are uppercased, so "gr"
            // is accepted beside an existing "GR".
            if (CurveName.Contains(name))
            {
                throw new Exception("Curve: " + name + " is already existed !!");
            }
            // Only the three lists change; dataDic gets no array for the new curve.
            CurveName.Add(name);
            CurveUnit.Add(unit);
            CurveDes.Add(description);
            return true;
        }

        public bool DeleteCurveInfor(string name)
        {
            if (CurveName.Contains(name))
            {
                // Removing the same index from all three lists keeps them aligned; dataDic keeps
                // the deleted curve's values.
                int index = CurveName.IndexOf(name);
                CurveName.RemoveAt(index);
                CurveUnit.RemoveAt(index);
                CurveDes.RemoveAt(index);
                return true;
            }
            else
            {
                throw new Exception("Curve: " + name + " is not existed !!");
            }
        }

        public string GetCurveInfo()
        {
            StringBuilder result = new StringBuilder();
            //Write Header
            result.Append(CurveInfoHeader + Environment.NewLine);
            //Write TemLine1
            result.Append(TemLine1 + Environment.NewLine);
            //Write TemLine2
            result.Append(TemLine2 + Environment.NewLine);
            //Write the Information of the Curve.
            for (int i = 0; i < CurveName.Count; i++)
            {
                // PadRight only fills to 16 characters and never cuts longer text, so a long name
                // pushes the later columns right.
                result.Append(CurveName[i].PadRight(16, ' '));
                result.Append(" ." + CurveUnit[i].PadRight(16, ' '));
                result.Append("  " + CurveDes[i].PadRight(16, ' '));
                result.Append(Environment.NewLine);
            }
            return result.ToString();
        }

        public bool ReadValue()
        {
            List<string> lines = CommonMethod.GetLasInformation(fileName, ValueSign, CommonMethod.SkipSign, CommonMethod.Sign);
            // Fewer than two lines returns false before dataDic is created.
            if (lines.Count < 2)
            {
                return false;
            }
            int n = lines.First().Split(" ".ToArray(), StringSplitOptions.RemoveEmptyEntries).Length;
            int n2 = lines[1].Split(" ".ToArray(), StringSplitOptions.RemoveEmptyEntries).Length;
            // Differing token counts on the first two rows mean a frame spans several lines, so
            // wrapping is assumed even if the version section said otherwise.
            IsWrap = n != n2 || IsWrap;
            dataDic = new Dictionary<string, float[]>();
            if (IsWrap)//需要考虑绕行
            {
                int wrapLen = 0;
                List<int> splitIndex = new List<int>();
                for (int i = 0; i < lines.Count; i++)
                {
                    // Lines holding a single token mark where frames start; the first three such
                    // lines set the frame length.
                    if (lines[i].Split(" ".ToArray(), StringSplitOptions.RemoveEmptyEntries).Length == 1)
                    {
                        splitIndex.Add(i);
                        if (splitIndex.Count >= 3) break;
                    }
                }
                if (splitIndex.Count < 3) return false;
                // Example: single-token lines at 0, 4, 8 give p1 = p2 = 4, so wrapLen is 3 and
                // each frame takes 4 lines; lines at 0, 2, 6 give p2 = 2 and p1 = 4, so wrapLen is
                // 5 and frames take 6 lines.
                int p1 = splitIndex[2] - splitIndex[1];
                int p2 = (splitIndex[1] - splitIndex[0]);
                if (p1 == p2)
                {
                    wrapLen = p1 - 1;
                }
                else
                {
                    wrapLen = p1 + p2 - 1;
                }
                int DepLen = lines.Count / (wrapLen + 1);
                for (int i = 0; i < CurveName.Count; i++)
                {
                    dataDic.Add(CurveName[i], new float[DepLen]);
                }
                lines.RemoveRange(DepLen * (wrapLen + 1), lines.Count - DepLen * (wrapLen + 1));
                for (int count = 0; count < lines.Count; count += wrapLen + 1)
                {
                    StringBuilder tempt = new StringBuilder();
                    for (int i = count; i < count + wrapLen + 1; i++)
                    {
                        tempt.Append(lines[i] + " ");

                    }
                    // A frame's lines are joined with spaces, and tabs and '#' become spaces
                    // before the split.
                    string te = tempt.ToString().Replace("\t", " ").Replace(" ", " ").Replace("#", " ").Replace(System.Environment.NewLine,"");
                    string[] temValues = te.Split(" ".ToArray(), StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < temValues.Length; i++)
                    {
                        // The i-th value goes to the i-th dictionary entry; float.Parse throws on
                        // an unreadable value, and a frame with more values than curves makes
                        // ElementAt throw.
                        dataDic.ElementAt(i).Value[count / (wrapLen + 1)] = float.Parse(temValues[i], CultureInfo.InvariantCulture);
                    }
                }
            }
            else
            {
                for (int i = 0; i < CurveName.Count; i++)
                {
                    // Each data line is one depth sample, so every array is as long as the number
                    // of data lines.
                    dataDic.Add(CurveName[i], new float[lines.Count]);
                }
                for (int i = 0; i < lines.Count; i++)
                {
                    // Unwrapped rows are split on spaces and tab characters. TryParse leaves 0 for a
                    // value it cannot read.
                    string[] temValues = lines[i].Split(" \t".ToArray(), StringSplitOptions.RemoveEmptyEntries);
                    for (int k = 0; k < CurveName.Count; k++)
                    {
                        if (k < temValues.Length)
                        {
                            float.TryParse(temValues[k], NumberStyles.Float, CultureInfo.InvariantCulture, out dataDic.ElementAt(k).Value[i]);
                        }
                        else
                        {
                            // A row with fewer values than curves prints its index, and the curves
                            // it lacks keep 0 at that depth.
                            Console.WriteLine(i + "");
                    }
                }
            }
            }

            return true;
        }

        public string GetDataValueInfo()
        {
            StringBuilder result = new StringBuilder();
            result.Append("~A" + Environment.NewLine);
            result.Append("#DEPT        ");
            for (int k = 0; k < dataDic.Count; k++)
            {
                result.Append(dataDic.ElementAt(k).Key.PadRight(16, ' '));
            }
            result.Append(Environment.NewLine);
            if (IsWrap)//if wrap need to control the Rows numbers.
            {
                // The row count comes from the first array, so an empty dictionary makes First
                // throw.
                for (int i = 0; i < dataDic.First().Value.Length; i++)
                {
                    for (int k = 0; k < dataDic.Count; k++)
                    {
                        // A line break comes before the 10th, 20th and later values of a row: with
                        // 12 curves, a row prints 9 values, breaks, then prints 3.
                        if ((k + 1) % 10 == 0) result.Append(Environment.NewLine);
                        // float.ToString uses the current culture, while reading used the
                        // invariant culture.
                        result.Append(dataDic.ElementAt(k).Value[i].ToString().PadRight(16, ' '));
                    }
                    result.Append(Environment.NewLine);
                }
            }
            else
            {
                for (int i = 0; i < dataDic.First().Value.Length; i++)
                {
                    for (int k = 0; k < dataDic.Count; k++)
                    {
                        result.Append(dataDic.ElementAt(k).Value[i].ToString().PadRight(16, ' '));
                    }
                    result.Append(Environment.NewLine);
                }
            }
            return result.ToString();
        }

        public float[] GetCurveValue(string curvename)
        {
            // Keys are the uppercased names from the file, so the lookup is case-sensitive; an
            // unknown name gives null.
            if (dataDic.ContainsKey(curvename))
            {
                return dataDic[curvename];
            }
            return null;
        }
    }
}
