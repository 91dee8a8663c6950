/*
 * Stores a text parameter string inside a float curve and reads it back. ConvertPar2Curve packs
 * the string's UTF-8 bytes four at a time into a SIZE-long float array, and ProduceCurve wraps
 * that array in a BaseCurve with fixed depth settings. ConvertCurve2Par goes the other way: it
 * turns the floats back into bytes and text, then looks up one key among entries separated by ":;"
 * and written as key=value. ProduceCurve(name, parstr) builds the "name=parstr" entry that
 * ConvertCurve2Par(cur, name) later finds.
 */
using System;
using System.Linq;
using System.Text;

namespace Bravitix.LoggingDataIO
{    
    public class DefaultParameterControl
    {
        public static string Name = "Name";
        public static string PARInSp = ":;";
        public static string PARNaSp = "=";
        /// <summary>
        /// 40 × 1024 = 40960 floats, so one curve carries at most 163840 bytes of text.
        /// </summary>
        public const int SIZE = 40 * 1024;
        /// <summary>
        /// Numlev and BotDep equal SIZE, and TopDep and Spacing are 1, so ProduceCurve's curve
        /// spans levels 1 to 40960 with one value per level.
        /// </summary>
        public const int Numlev = 40 * 1024;
        public const int Sample = 1;
        public const int TopDep = 1;
        public const int Spacing = 1;
        public const int BotDep = 40 * 1024;

        /// <summary>
        /// 将曲线转化为字符串 
        /// </summary>
        /// <param name="cur"></param>
        /// <returns></returns>
        private static string ConvertCurve(float[] cur)
        {
            string tn = "";
            // The buffer holds SIZE*4 bytes, so cur may have at most SIZE values; more make
            // Array.Copy throw, and fewer leave trailing zero bytes.
            byte[] parbyts = new byte[SIZE*4];
            byte[] temb=new byte[4];
            for (int iv = 0; iv < cur.Length; iv++)
            {
                temb = BitConverter.GetBytes(cur[iv]);
                // Float iv becomes its four bytes at offset iv*4, in BitConverter's byte order,
                // which ConvertPar2Curve reads back the same way.
                Array.Copy(BitConverter.GetBytes(cur[iv]), 0, parbyts, iv * 4, 4 );
            }
            tn = Encoding.UTF8.GetString(parbyts);
            // Trim drops the trailing space padding that ConvertPar2Curve wrote.
            return tn.Trim();
        }

        /// <summary>
        /// 存储在文件中的参数语法检查 
        /// 将曲线转化为字符串再转化为key-value对  
        /// </summary>
        /// <param name="cur"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        private static string ConvertCurve(float[] cur, string key)
        {
            string rpar = null;
            string value = ConvertCurve(cur);
            // Splits on the whole two-character string ":;", not on either character, so
            // "A=1:;b=x=2" yields "A=1" and "b=x=2".
            string[] split1 = value.Trim().Split(new string[]{PARInSp}, StringSplitOptions.RemoveEmptyEntries);//两个分隔符号 
            for (int i = 0; i < split1.Length; i++)
            {
                string[] split2 = split1[i].Trim().Split(new string[]{PARNaSp}, StringSplitOptions.RemoveEmptyEntries);//两个分隔符号 
                // The key match ignores case, and the first matching entry wins.
                if (split2[0].ToUpper().Equals(key.ToUpper()))
                {
                    // Takes the piece after the last "=", so the entry "b=x=2" with key "B"
                    // returns "2".
                    rpar = split2.Last().Trim();
                    break;
                }
            }
            // Stays null when no entry matches the key.
            return rpar;
        }

        /// <summary>
        /// 方便调用 
        /// </summary>
        /// <param name="cur"></param>
        /// <param name="name">"CurveRange"=门限参数、轨道变换参数 、窗口门限参数 、测量段参数</param>
        /// <returns></returns>
        public static string ConvertCurve2Par(ICurve cur, string name)
        {
            return ConvertCurve(cur.values, name);
        }

        public static float[] ConvertPar2Curve(string par)
        {
            float[] val = new float[SIZE];
            byte[] parbyts = Encoding.UTF8.GetBytes(par.Trim());
            byte[] tkbyts = new byte[SIZE * 4];
            for (int i = 0; i < tkbyts.Length; i++)
            {
                tkbyts[i] = Convert.ToByte(' ');
            }
            // Text longer than SIZE*4 bytes makes Array.Copy throw; shorter text leaves the rest
            // as spaces, which ConvertCurve later trims.
            Array.Copy(parbyts, 0, tkbyts, 0, parbyts.Length);
            for (int i = 0; i < SIZE; i++)
            {
                val[i] = BitConverter.ToSingle(tkbyts, i * 4);
            }
            return val;
        }

        public static ICurve ProduceCurve(string name, string parstr)
        {
            string pars = name + PARNaSp + parstr;
            return ProduceCurve(pars);
        }

        public static ICurve ProduceCurve(string parstr)
        {
            float[] val = ConvertPar2Curve(parstr);

            ICurve tcur = new BaseCurve();
            tcur.botdep = BotDep;
            tcur.name = Name;
            tcur.numlev = Numlev;
            tcur.spacing = Spacing;
            tcur.topdep = TopDep;
            tcur.values = val;
            return tcur;
        }

    }
}
