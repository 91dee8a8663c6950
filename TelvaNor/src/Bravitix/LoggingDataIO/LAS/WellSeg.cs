/*
 * Reads and writes the well-information section of a LAS log file through a set of public fields.
 * Parse walks the section's lines and stores blank and '#' lines in a dictionary keyed by their
 * position. For each line whose first word matches a known mnemonic, it copies the value into the
 * matching field. ToString fills fixed line templates from those fields and merges the saved
 * comment lines back in at their recorded positions. Both methods share the Comments dictionary,
 * so ToString reproduces only the comments from the latest Parse call; if Parse never ran, it
 * writes only the field lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Bravitix.LoggingDataIO.LAS
{
    /// <summary>
    /// Fields can be set directly or by Parse. Parse never resets them, so a mnemonic missing from
    /// the parsed lines keeps whatever value the field held before, including a value left by an
    /// earlier Parse call.
    /// </summary>
    public class WellSeg
    {
        #region Well section
        /// <summary>
        /// ToString fills these templates with String.Replace, not string.Format. {0} takes the
        /// value, and in the first three {1} takes UNIT, so UNIT "M" and STRT 100 give " STRT.M
        /// 100.000 : START DEPTH".
        /// </summary>
        const string STRT_LINE = " STRT.{1}       {0} : START DEPTH";
        const string STOP_LINE = " STOP.{1}       {0} : STOP DEPTH";
        const string STEP_LINE = " STEP.{1}     {0} : STEP";
        const string NULL_LINE = " NULL.           {0} : NULL VALUE";
        const string COMP_LINE = " COMP.           {0} : COMPANY";
        const string WELL_LINE = " WELL.           {0} : WELL";
        const string FLD_LINE = " FLD. .           {0} : FIELD";
        const string LOC_LINE = " LOC. .           {0} : LOCATION";
        const string SRVC_LINE = " SRVC.           {0} : SERVICE COMPANY";
        const string DATE_LINE = " DATE.           {0} : DATE";
        const string CTRY_LINE = " CTRY.           {0} : COUNTRY";
        const string PROV_LINE = " PROV.           {0} : PROVINCE OR STATE";
        const string UWI_LINE = " UWI. .           {0} : UNIQUE WELL ID";
        const string LIC_LINE = " LIC . .          {0} : LICENECE NUMBER";
        const string LATI_LINE = " LATI.           {0} : LATITUDE";
        const string LONG_LINE = " LONG.           {0} : LONGITUDE";
        const string GDAT_LINE = " GDAT .          {0} : VERTICAL DATUM";
        #endregion

        /// <summary>
        /// Maps a line's zero-based index in the array passed to Parse to that line's exact text,
        /// leading spaces included.
        /// </summary>
        private Dictionary<int, string> Comments = new Dictionary<int, string>();

        #region Attributes 

        /// <summary>
        /// ToString writes the three depth values with three decimals, so finer precision is
        /// rounded away in the output.
        /// </summary>
        public float STRT = 0; //起始深度
        public float STOP = 0; //结束深度
        public float STEP = 0.1F; //步长
        public string UNIT = "M"; //单位
        /// <summary>
        /// NULL is held as text, so it is written back exactly as read rather than reformatted like
        /// the depths.
        /// </summary>
        public string NULL = "-999.2500"; //空值
        public string COMP = "None";
        public string WELL = "None";
        public string FLD = "NULL";
        public string LOC = "NULL";
        public string SRVC = "None";
        public string DATE = "None";
        public string CTRY = "None";
        public string PROV = "None";
        public string UWI = "NULL";
        public string LIC = "None";
        public string LATI = "NULL";
        public string LONG = "NULL";
        public string GDAT = "None";


        #endregion

        /// <summary>
        /// Expects the lines of the well section only, and tests each line against the mnemonics in
        /// turn; the first match sets one field. A matching line throws if it has no '.' or no
        /// space after that '.'. For the three depth keys it also throws if Single.Parse rejects
        /// the value.
        /// </summary>
        public void Parse(string[] strlist)
        {
            // Clearing first matters because Dictionary.Add throws on an existing key, which a
            // second call would hit at any comment index the earlier call had used.
            this.Comments.Clear();

            for (int i = 0; i < strlist.Length; i++)
            {
                //如果空行或者是注释行
                if (strlist[i].Trim() == "" || strlist[i].Trim().First<char>().Equals('#'))
                {
                    // The Trim() == "" test is evaluated first, so First never runs on an empty
                    // string. The key is the line's index in strlist, and ToString later treats
                    // that index as an output position.
                    this.Comments.Add(i, strlist[i]);
                    continue;
                }

                // A key matches only when the whole first space-separated word equals the
                // mnemonic, ignoring case. Lines that are not comments and match no key are
                // dropped and will not appear in ToString output. The value is the text after
                // the unit word (which starts at the first '.') up to the ':'.
                if (strlist[i].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).First().ToUpper().Equals("STRT"))
                {
                    // For " STRT.M       100.000 : START DEPTH", Substring from the first '.'
                    // gives ".M       100.000 : START DEPTH". Splitting once at the first space
                    // leaves "      100.000 : START DEPTH", and the trimmed text before ':' is
                    // "100.000", which parses to 100. Every other key uses the same extraction.
                    STRT = Single.Parse(strlist[i].Substring(strlist[i].IndexOf('.')).Split(new char[] { ' ' }, 2)[1].Split(':').First().Trim());
                    continue;
                }
                if (strlist[i].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).First().ToUpper().Equals("STOP"))
                {
                    STOP = Single.Parse(strlist[i].Substring(strlist[i].IndexOf('.')).Split(new char[] { ' ' }, 2)[1].Split(':').First().Trim());
                    continue;
                }
                if (strlist[i].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).First().ToUpper().Equals("STEP"))
                {
                    STEP = Single.Parse(strlist[i].Substring(strlist[i].IndexOf('.')).Split(new char[] { ' ' }, 2)[1].Split(':').First().Trim());
                    // UNIT is taken as the first word after the first '#' on the STEP line, not
                    // from the text after the '.'. A STEP line with no text after a '#' throws
                    // here, after STEP has already been set.
                    UNIT = strlist[i].Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).First().Trim();
                    continue;
                }
                if (strlist[i].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).First().ToUpper().Equals("NULL"))
                {
                    // Same extraction as the depths, but kept as a string: " NULL.   -999.2500 :
                    // NULL VALUE" yields "-999.2500".
                    NULL = strlist[i].Substring(strlist[i].IndexOf('.')).Split(new char[] { ' ' }, 2)[1].Split(':').First().Trim();
                    continue;
                }
                if (strlist[i].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).First().ToUpper().Equals("COMP"))
                {
                    COMP = strlist[i].Substring(strlist[i].IndexOf('.')).Split(new char[] { ' ' }, 2)[1].Split(':').First().Trim();
                    continue;
                } if (strlist[i].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).First().ToUpper().Equals("WELL"))
                {
                    WELL = strlist[i].Substring(strlist[i].IndexOf('.')).Split(new char[] { ' ' }, 2)[1].Split(':').First().Trim();
                    continue;
                }
                if (strlist[i].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).First().ToUpper().Equals("FLD"))
                {
                    FLD = strlist[i].Substring(strlist[i].IndexOf('.')).Split(new char[] { ' ' }, 2)[1].Split(':').First().Trim();
                    continue;
                }
                if (strlist[i].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).First().ToUpper().Equals("LOC"))
                {
                    LOC = strlist[i].Substring(strlist[i].IndexOf('.')).Split(new char[] { ' ' }, 2)[1].Split(':').First().Trim();
                    continue;
                }
                if (strlist[i].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).First().ToUpper().Equals("SRVC"))
                {
                    SRVC = strlist[i].Substring(strlist[i].IndexOf('.')).Split(new char[] { ' ' }, 2)[1].Split(':').First().Trim();
                    continue;
                }
                if (strlist[i].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).First().ToUpper().Equals("DATE"))
                {
                    // A value that itself contains ':', such as a time of day, keeps only the text
                    // before its first ':'.
                    DATE = strlist[i].Substring(strlist[i].IndexOf('.')).Split(new char[] { ' ' }, 2)[1].Split(':').First().Trim();
                    continue;
                }
                if (strlist[i].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).First().ToUpper().Equals("CTRY"))
                {
                    CTRY = strlist[i].Substring(strlist[i].IndexOf('.')).Split(new char[] { ' ' }, 2)[1].Split(':').First().Trim();
                    continue;
                }
                if (strlist[i].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).First().ToUpper().Equals("PROV"))
                {
                    PROV = strlist[i].Substring(strlist[i].IndexOf('.')).Split(new char[] { ' ' }, 2)[1].Split(':').First().Trim();
                    continue;
                }
                if (strlist[i].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).First().ToUpper().Equals("UWI"))
                {
                    UWI = strlist[i].Substring(strlist[i].IndexOf('.')).Split(new char[] { ' ' }, 2)[1].Split(':').First().Trim();
                    continue;
                }
                if (strlist[i].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).First().ToUpper().Equals("LIC"))
                {
                    LIC = strlist[i].Substring(strlist[i].IndexOf('.')).Split(new char[] { ' ' }, 2)[1].Split(':').First().Trim();
                    continue;
                }
                if (strlist[i].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).First().ToUpper().Equals("LATI"))
                {
                    LATI = strlist[i].Substring(strlist[i].IndexOf('.')).Split(new char[] { ' ' }, 2)[1].Split(':').First().Trim();
                    continue;
                }
                if (strlist[i].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).First().ToUpper().Equals("LONG"))
                {
                    LONG = strlist[i].Substring(strlist[i].IndexOf('.')).Split(new char[] { ' ' }, 2)[1].Split(':').First().Trim();
                    continue;
                }
                if (strlist[i].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).First().ToUpper().Equals("GDAT"))
                {
                    GDAT = strlist[i].Substring(strlist[i].IndexOf('.')).Split(new char[] { ' ' }, 2)[1].Split(':').First().Trim();
                    continue;
                }

            }
        }
        /// <summary>
        /// Field lines always come out in template order, whatever order they had in the input.
        /// Lines that matched no key are absent, while comments are placed by their saved indexes.
        /// </summary>
        public override string ToString()
        {
            // The locals reuse the constants' names, so the WellSeg prefix is needed to read the
            // constants; each local is then overwritten with its filled text.
            string STRT_LINE = WellSeg.STRT_LINE;
            string STOP_LINE = WellSeg.STOP_LINE;
            string STEP_LINE = WellSeg.STEP_LINE;
            string NULL_LINE = WellSeg.NULL_LINE;
            string COMP_LINE = WellSeg.COMP_LINE;
            string WELL_LINE = WellSeg.WELL_LINE;
            string FLD_LINE = WellSeg.FLD_LINE;
            string LOC_LINE = WellSeg.LOC_LINE;
            string SRVC_LINE = WellSeg.SRVC_LINE;
            string DATE_LINE = WellSeg.DATE_LINE;
            string CTRY_LINE = WellSeg.CTRY_LINE;
            string PROV_LINE = WellSeg.PROV_LINE;
            string UWI_LINE = WellSeg.UWI_LINE;
            string LIC_LINE = WellSeg.LIC_LINE;
            string LATI_LINE = WellSeg.LATI_LINE;
            string LONG_LINE = WellSeg.LONG_LINE;
            string GDAT_LINE = WellSeg.GDAT_LINE;

            // F3 always gives three decimals; for example the default STEP 0.1F becomes "0.100"
            // and a STOP of 2500.25 becomes "2500.250".
            STRT_LINE = STRT_LINE.Replace("{1}", UNIT).Replace("{0}", STRT.ToString("F3"));
            STOP_LINE = STOP_LINE.Replace("{1}", UNIT).Replace("{0}", STOP.ToString("F3"));
            STEP_LINE = STEP_LINE.Replace("{1}", UNIT).Replace("{0}", STEP.ToString("F3"));
            NULL_LINE = NULL_LINE.Replace("{0}", NULL);
            COMP_LINE = COMP_LINE.Replace("{0}", COMP);
            WELL_LINE = WELL_LINE.Replace("{0}", WELL);
            FLD_LINE = FLD_LINE.Replace("{0}", FLD);
            LOC_LINE = LOC_LINE.Replace("{0}", LOC);
            SRVC_LINE = SRVC_LINE.Replace("{0}", SRVC);
            DATE_LINE = DATE_LINE.Replace("{0}", DATE);
            CTRY_LINE = CTRY_LINE.Replace("{0}", CTRY);
            PROV_LINE = PROV_LINE.Replace("{0}", PROV);
            UWI_LINE = UWI_LINE.Replace("{0}", UWI);
            LIC_LINE = LIC_LINE.Replace("{0}", LIC);
            LATI_LINE = LATI_LINE.Replace("{0}", LATI);
            LONG_LINE = LONG_LINE.Replace("{0}", LONG);
            GDAT_LINE = GDAT_LINE.Replace("{0}", GDAT);

            // The order of this array is the order in which field lines are written between
            // comments.
            string[] lines = new string[]{STRT_LINE,STOP_LINE,STEP_LINE,NULL_LINE,COMP_LINE,WELL_LINE,
                                          FLD_LINE,LOC_LINE,SRVC_LINE,DATE_LINE,CTRY_LINE,PROV_LINE,
                                          UWI_LINE,LIC_LINE,LATI_LINE,LONG_LINE,GDAT_LINE	};
            StringBuilder sb = new StringBuilder();

            // Counts the field lines written so far. It is kept apart from i because a comment
            // slot advances i without using a field line.
            int index_lines = 0;
            // A slot whose index was a comment's original position gets that comment. Every other
            // slot takes the next field line in fixed order, so comments at 0 and 3 give: comment,
            // STRT, STOP, comment, STEP, and so on. The loop runs while field lines or comments at
            // later indexes remain. Once the field lines run out, a slot with no comment writes
            // nothing, so comments after dropped lines still follow in their order.
            for (int i = 0; index_lines < lines.Length || this.Comments.Keys.Any(k => k >= i); i++)
            {
                if (this.Comments.Keys.Contains(i))
                {
                    sb.AppendLine(this.Comments[i]);
                    continue;
                }
                else if (index_lines < lines.Length)
                {
                    sb.AppendLine(lines[index_lines]);
                    index_lines++;
                }
            }

            // With no comments the result is the seventeen field lines, each ended by the newline
            // that AppendLine adds.
            return sb.ToString();
        }
    }
}
