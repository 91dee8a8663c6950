/*
 * Reads a LAS 2.0 text file one section at a time and pulls value text out of its header lines.
 * GetLasInformation returns the data lines of one section, chosen by its two-character marker. A
 * caller maps parameter names to indexes into that list, and GetValueString cuts the value out of
 * the indexed line through ParseWell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;


namespace Bravitix.LoggingDataIO.LAS20
{
    /// <summary>
    /// 所有LAS方法都用到的静态方法和常量
    /// </summary>
    public class CommonMethod
    {
        /// <summary>
        /// LAS section lines begin with '~' and comment lines with '#', so these are the values a
        /// caller passes as endSign and skipSign.
        /// </summary>
        public static char Sign = '~';
        public static char SkipSign = '#';
        /// <summary>
        /// Finds the first line whose first two characters equal the first two of scanSign, so "~W"
        /// matches a "~Well Information" line. It then collects each following line up to the next
        /// line that starts with endSign, dropping empty, blank and skipSign lines. If no line
        /// matches, the list comes back empty. scanSign needs at least two characters.
        /// </summary>
        public static List<string> GetLasInformation(string fileName, string scanSign, char skipSign, char endSign)
        {
            var wellInformation = new List<string>();
            var varOperIns = new StreamReader(fileName, true);
            var startPosiotion = 0;
            while (startPosiotion < varOperIns.BaseStream.Length)
            {
                var sLine = varOperIns.ReadLine();
                if (varOperIns.EndOfStream)
                    break;
                // A line of zero or one character cannot hold a two-character marker, so it is
                // passed over.
                if (sLine.Length <= 1 || !sLine.Substring(0, 2).Equals(scanSign.Substring(0, 2)))
                {
                    startPosiotion++;
                    continue;
                }
                //找到扫描标志行后，逐行读取直到遇到结束标志，跳过注释行和空行
                sLine = varOperIns.ReadLine();
                while (sLine != null && (sLine.Length == 0 || !sLine.First().Equals(endSign)))
                {
                    if (sLine.Length == 0 || sLine.First().Equals(skipSign) || sLine.Trim() == "")
                    {
                        sLine = varOperIns.ReadLine();
                        continue;
                    }
                    wellInformation.Add(sLine);
                    sLine = varOperIns.ReadLine();
                }
                // Stop after the first matching section so that a later section with the same
                // marker is not appended.
                break;
            }

            varOperIns.Close();
            return wellInformation;
        }


        /// <summary>
        /// 从Las文件信息行中提取测井信息
        /// </summary>
        ///  <param name="condition"> 查询条件 </param>
        private static string ParseWell(string condition)
        {
            // Two layouts are handled. In 'NULL.    -999.25 : text' the character after the dot is
            // a space, so the text from the dot up to ':' is taken and trimmed, giving "-999.25".
            var index = condition.IndexOf(".");
            //条件格式为*****.     ***** : ****空格****
            if (condition[index+1].Equals(' '))
            {
                condition = condition.Substring(index + 1, condition.Length - index - 1);
                return condition.Split(':')[0].Trim();
            }

            //条件格式为*****.    ****空格****空格**** ： ****
            var mindStr = condition.Remove(0, index).Trim().Split(" ".ToArray(), StringSplitOptions.RemoveEmptyEntries)[0];
            // With a unit, as in 'STRT.M 100.1245 : text', the first token from the dot is ".M".
            // The cut starts just after its first occurrence (4 + 2 = 6), and splitting ' 100.1245
            // : text' at ':' and trimming gives "100.1245".
            var splitIndex = condition.IndexOf(mindStr) + mindStr.Length;
            condition = condition.Substring(splitIndex, condition.Length - splitIndex);
            return condition.Split(':')[0].Trim();
        }

        
        /// <summary>
        ///  解析测井参数,若为整形int则回传int值，浮点回传float，在字符串去除空格，其余回传原参数
        ///  解析条件中文为：STRT.M 100.1245 ：一堆鬼东西  查询条件STRT采样率，查询后返回100.1245
        /// </summary>
        /// <param name="WellStrList">las文件信息列表</param>
        /// <param name="dictem">参数名与行号的对应表</param>
        /// <param name="p">参数名</param>
        public static string GetValueString(List<string> WellStrList, Dictionary<string, int> dictem, string p)
        {
            // dictem maps a parameter name to its index in WellStrList. An unknown name returns an
            // empty string instead of throwing, and a known name returns the value as text.
            if (dictem.ContainsKey(p))
            {
                return ParseWell(WellStrList[dictem[p]]);
            }
            return "";
        }


    }
}
