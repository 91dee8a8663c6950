/*
 * Reads space-separated float or double values from text files into one- or two-dimensional
 * arrays, and writes arrays and lists of numbers back out as text matrices. Each reader takes the
 * file name and the expected row and column counts, parses the file line by line and returns a new
 * array. Every OutPutMatrix overload writes to the one static path held in outPutMatrixPath, so
 * setOutPutMatrixPath must be called before output if a path other than the initial value is
 * wanted. Each write replaces the whole file, and the overload that takes a name derives its path
 * from that same field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace Bravitix.OtherDataIO
{
    public class TextDataOperater
    {
        /// <summary>
        /// Shared by all OutPutMatrix overloads for all callers, so changing it through
        /// setOutPutMatrixPath redirects every later write.
        /// </summary>
        private static string outPutMatrixPath = "wait^";
        /// <summary>
        /// 从文本文件中读出float二维数组,自动约定分割符已经换行符
        /// </summary>
        /// <param name="filename">文件路径</param>
        /// <param name="row">数据行数</param>
        /// <param name="con">数据列数</param>
        /// <returns></returns>
        public static float[,] GetFValueFromFile(string filename, int row, int con)
        {
            float[,] temp = new float[row, con];
            // The true argument lets a byte order mark choose the encoding; without a mark the
            // reader decodes as UTF-8.
            StreamReader streamReader = new StreamReader(filename, true);
            for (int i = 0; i < row; i++)
            {
                // Splitting only on spaces and dropping empty entries collapses runs of spaces, so
                // "1.5   2  3" gives three tokens; tabs are not separators. Only the first row
                // lines are read, and any later lines are ignored.
                string[] str = streamReader.ReadLine().Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                int j = 0;
                while (j < con)
                {
                    // Only the first con tokens of a line are used and extra tokens are ignored; a
                    // line with fewer than con tokens throws IndexOutOfRangeException. Parsing
                    // follows the current culture's number format.
                    temp[i, j] = float.Parse(str[j]);
                    j++;
                }
            }
            streamReader.Close();
            return temp;
        }

        /// <summary>
        /// 从文本文件读取float数据,文本每行一个数据
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        public static float[] GetFValueFromFile(string filename, int row)
        {
            float[] temp = new float[row];
            StreamReader streamReader = new StreamReader(filename, true);
            for (int i = 0; i < row; i++)
            {
                // Trim removes surrounding whitespace, so each line must hold exactly one number;
                // a blank line makes Parse throw.
                string str = streamReader.ReadLine().Trim();
                temp[i] = float.Parse(str);
            }
            streamReader.Close();
            return temp;
        }

        /// <summary>
        /// 从文本文件中读出double二维数组,自动约定分割符已经换行符
        /// </summary>
        /// <param name="filename">文件路径</param>
        /// <param name="row">数据行数</param>
        /// <param name="con">数据列数</param>
        /// <returns></returns>
        public static double[,] GetDValueFromFile(string filename, int row, int con)
        {
            double[,] temp = new double[row, con];
            StreamReader streamReader = new StreamReader(filename, true);
            for (int i = 0; i < row; i++)
            {
                // Parses the same way as the float version: space-separated tokens, with the first
                // con tokens of each line used and the current culture applied.
                string[] str = streamReader.ReadLine().Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                int j = 0;
                while (j < con)
                {
                    temp[i, j] = double.Parse(str[j]);
                    j++;
                }
            }
            streamReader.Close();
            return temp;
        }

        /// <summary>
        /// 从文本文件中读取double数据,每行一个数据
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        public static double[] GetDValueFromFile(string filename, int row)
        {
            double[] temp = new double[row];
            StreamReader streamReader = new StreamReader(filename, true);
            for (int i = 0; i < row; i++)
            {
                string str = streamReader.ReadLine().Trim();
                temp[i] = double.Parse(str);
            }
            streamReader.Close();
            return temp;
        }

        /// <summary>
        /// 设置输出矩阵文件路径
        /// </summary>
        /// <param name="path"></param>
        public static void setOutPutMatrixPath(string path)
        {
            // The path is not checked; the next OutPutMatrix call uses it exactly as given.
            outPutMatrixPath = path;

        }

        /// <summary>
        /// 输出矩阵，浮点数组，输出为单个列向量
        /// </summary>
        /// <param name="data"></param>
        public static void OutPutMatrix(float[] data)
        {
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                // Each value is followed by a line break, which gives one value per line and a
                // trailing newline; the number text comes from the culture-sensitive default
                // ToString.
                stringBuilder.Append(data[i] + Environment.NewLine);
            }
            // WriteAllText replaces any existing file at the path rather than appending to it.
            File.WriteAllText(outPutMatrixPath, stringBuilder.ToString());
        }

        /// <summary>
        /// Writes the list one value per line, the same as the float[] overload.
        /// </summary>
        public static void OutPutMatrix(List<float> data)
        {
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < data.Count; i++)
            {
                stringBuilder.Append(data[i] + Environment.NewLine);
            }
            File.WriteAllText(outPutMatrixPath, stringBuilder.ToString());
        }

        /// <summary>
        /// 输出矩阵，浮点数组,输出为矩阵，col指示列长度
        /// </summary>
        /// <param name="data"></param>
        /// <param name="col"></param>
        public static void OutPutMatrix(float[] data,int col)
        {
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                stringBuilder.Append(data[i] + "   ");
                // Values are written in row-major order with a break after every col values. For
                // five values and a col of 2 the output is "a b", then "c d", then "e" with no
                // final break. A col of zero throws DivideByZeroException.
                if ((i + 1) % col == 0)
                {
                    stringBuilder.Append(Environment.NewLine);
                }
            }
            File.WriteAllText(outPutMatrixPath, stringBuilder.ToString());
        }

        /// <summary>
        /// 输出矩阵，浮点二维数组
        /// </summary>
        /// <param name="data"></param>
        public static void OutPutMatrix(float[,] data)
        {
            StringBuilder stringBuilder = new StringBuilder();
             for (int i = 0; i < data.GetLength(0); i++)
             {
                 for (int j = 0; j < data.GetLength(1); j++)
                 {
                     // Each value is followed by a single space, so every line ends with a
                     // trailing space before its break.
                     stringBuilder.Append(data[i, j] + " ");
                 }
                 stringBuilder.Append(Environment.NewLine);
             }
             File.WriteAllText(outPutMatrixPath, stringBuilder.ToString());
        }

        /// <summary>
        /// 输出矩阵，浮点数组,输出为矩阵
        /// </summary>
        /// <param name="data"></param>
        public static void OutPutMatrix(List<float[]> data)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // Each array is treated as a column: line i holds element i of every array, and the
            // line count comes from the first array. Two arrays of length 3 give 3 lines of 2
            // values each; an empty list, or a later array shorter than the first, throws.
            for (int i = 0; i < data[0].Length; i++)
            {
                for (int j = 0; j < data.Count; j++)
                {
                    stringBuilder.Append(data[j][i] + " ");
                }
                stringBuilder.Append(Environment.NewLine);
            }
            File.WriteAllText(outPutMatrixPath, stringBuilder.ToString());
        }

        /// <summary>
        /// 输出矩阵，双精度浮点数组
        /// </summary>
        /// <param name="data"></param>
        public static void OutPutMatrix(double[] data)
        {
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                stringBuilder.Append(data[i]+ Environment.NewLine);
            }
            File.WriteAllText(outPutMatrixPath, stringBuilder.ToString());
        }

        /// <summary>
        /// Writes the list one value per line, the same as the double[] overload.
        /// </summary>
        public static void OutPutMatrix(List<double> data)
        {
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < data.Count; i++)

            {
                stringBuilder.Append(data[i] + Environment.NewLine);
            }
            File.WriteAllText(outPutMatrixPath, stringBuilder.ToString());
        }

        /// <summary>
        /// 输出矩阵，双精度浮点数组,输出矩阵，col规定列宽度，istran控制行列顺序及是否转置
        /// </summary>
        /// <param name="data"></param>
        /// <param name="col"></param>
        /// <param name="istran"></param>
        public static void OutPutMatrix(double[] data,int col,bool istran)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // When istran is true the layout matches the float[] overload that takes col:
            // row-major, with a break after every col values.
            if (istran)
            {
                for (int i = 0; i < data.Length; i++)
                {
                    stringBuilder.Append(data[i] + "   ");
                    if ((i + 1) % col == 0)
                    {
                        stringBuilder.Append(Environment.NewLine);
                    }
                }
            }
            else
            {
                // Otherwise col lines are written, and line i holds data[i], data[i+col],
                // data[i+2col] and so on. For six values and a col of 3 the lines are "d0 d3", "d1
                // d4" and "d2 d5". Because of the integer division, values past the last full
                // group of col are not written.
                for (int i = 0; i < col; i++)
                {
                    for (int j = 0; j < data.Length / col; j++)
                    {
                        stringBuilder.Append(data[j * col + i] + "   ");
                    }
                    stringBuilder.Append(Environment.NewLine);
                }
            }
            File.WriteAllText(outPutMatrixPath, stringBuilder.ToString());
        }

        /// <summary>
        /// 输出矩阵，双精度浮点二维数组
        /// </summary>
        /// <param name="data"></param>
        public static void OutPutMatrix(double[,] data)
        {
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < data.GetLength(0); i++)
            {
                for (int j = 0; j < data.GetLength(1); j++)
                {
                    stringBuilder.Append(data[i, j] + " ");
                }
                stringBuilder.Append(Environment.NewLine);
            }
            File.WriteAllText(outPutMatrixPath, stringBuilder.ToString());
        }

        /// <summary>
        /// 输出矩阵，双精度浮点二维数组
        /// </summary>
        /// <param name="data"></param>
        public static void OutPutMatrix(double[,] data,string name)
        {
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < data.GetLength(0); i++)
            {
                for (int j = 0; j < data.GetLength(1); j++)
                {
                    stringBuilder.Append(data[i, j] + " ");
                }
                stringBuilder.Append(Environment.NewLine);
            }
            // Every occurrence of "matrix" in the stored path is replaced with name, matching case
            // exactly. If the path contains no "matrix", the write goes to the stored path itself.
            // The stored path is left unchanged.
            File.WriteAllText(outPutMatrixPath.Replace("matrix",name), stringBuilder.ToString());
        }

        /// <summary>
        /// 输出矩阵，双精度浮点数组,输出矩阵
        /// </summary>
        /// <param name="data"></param>
        public static void OutPutMatrix(List<double[]> data)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // Unlike the List<float[]> overload, each array here becomes one line, so arrays of
            // different lengths give lines of different lengths.
            for (int i = 0; i < data.Count; i++)
            {
                for (int j = 0; j < data[i].Length; j++)
                {
                    stringBuilder.Append(data[i][j] + " ");
                }
                stringBuilder.Append(Environment.NewLine);
            }
            File.WriteAllText(outPutMatrixPath, stringBuilder.ToString());
        }

        /// <summary>
        /// 输出矩阵，双精度浮点数组,输出矩阵
        /// </summary>
        /// <param name="data"></param>
        public static void OutPutMatrix(double[][] data)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // For a jagged array GetLength(0) equals Length, so each inner array becomes one line,
            // as in the List<double[]> overload.
            for (int i = 0; i < data.GetLength(0); i++)
            {
                for (int j = 0; j < data[i].Length; j++)
                {
                    stringBuilder.Append(data[i][j] + " ");
                }
                stringBuilder.Append(Environment.NewLine);
            }
            File.WriteAllText(outPutMatrixPath, stringBuilder.ToString());
        }
    }

}
