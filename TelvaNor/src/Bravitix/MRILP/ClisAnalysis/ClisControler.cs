/*
 * Reads an archived logging file laid out in 4096-byte blocks: the file header, segment headers,
 * curve headers and curve sample data. Header parsing decodes the first 2048 bytes as text and
 * pulls fields from fixed character ranges split on commas and colons. Curve data is gathered from
 * the blocks listed in a ClisCurveInfo and trimmed to the curve's byte length. Values are then
 * decoded one at a time, with optional byte swapping, into a typed array. Each read opens and
 * closes the file itself, and the class keeps no state between calls.
 */
using System;
using System.IO;
using Bravitix.LoggingDataIO;
using System.Collections.Generic;

namespace Bravitix.MRILP.ClisAnalysis
{
    /// <summary>
    /// NMR-LNAPL(MRILP)归档数据文件操作器
    /// </summary>
    public class ClisControler
    {
        /// <summary>
        /// 读取归档数据的头部信息
        /// </summary>
        /// <param name="fName">归档文件的名称</param>
        /// <returns>归档文件的头部信息。长度为4096Bytes</returns>
        internal static byte[] readHeadFrom(string fName)
        {
            // ReadBytes returns fewer than 4096 bytes when the file is shorter, so callers can get
            // a shorter array.
            BinaryReader reader = new BinaryReader(File.OpenRead(fName));
            byte[] headBytes = reader.ReadBytes(4096);
            reader.Close();
            return headBytes;
        }

        /// <summary>
        /// 获取CLIS数据的数据头
        /// </summary>
        /// <param name="headBytes">数据文件的头部信息</param>
        /// <returns></returns>
        internal static ClisMrilpParameter ParserClisHeader(byte[] headBytes)
        {
            ClisMrilpParameter info = new ClisMrilpParameter();
            byte[] trueHeadBytes = new byte[2048];   //真正的有用信息
            // This copy is outside the try block, so a header array shorter than 2048 bytes throws
            // to the caller instead of setting Right to false.
            Array.Copy(headBytes, 0, trueHeadBytes, 0, 2048);
            // Encoding.Default is the system ANSI code page on .NET Framework and UTF-8 on .NET
            // Core. The character offsets below match byte offsets only when each byte decodes to
            // one character.
            string str = System.Text.Encoding.Default.GetString(trueHeadBytes);
            try
            {
                // Takes characters 306 to 563. RemoveEmptyEntries means field positions count only
                // non-empty fields.
                string headStr = str.Substring(306, 258);
                string[] subheadStrs = headStr.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                // NoG is the text before the first colon of field 0, so a field "12:abc" gives NoG
                // = 12.
                info.NoG = int.Parse(subheadStrs[0].Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries)[0]);
                // Field 3 holds colon-separated echo counts, so "500:1000" adds 500 and 1000 to
                // NoEchoList. Fields 4 and 5 fill TEList and TWList the same way.
                string[] noEchos = subheadStrs[3].Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < noEchos.Length; i++)
                {
                    info.NoEchoList.Add(int.Parse(noEchos[i]));
                }
                string[] teVals = subheadStrs[4].Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < teVals.Length; i++)
                {
                    // float.Parse uses the current culture's decimal separator.
                    info.TEList.Add(float.Parse(teVals[i]));
                }
                string[] twVals = subheadStrs[5].Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < twVals.Length; i++)
                {
                    info.TWList.Add(float.Parse(twVals[i]));
                }
                // Takes characters 672 to 1375, which lie inside the 2048 decoded bytes.
                string footStr = str.Substring(672, 704);
                // The fields are indexed from the end and the last field is skipped. With 10
                // fields, indices 7 and 8 are read.
                string[] subfootStrs = footStr.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                //倒数第三、第二位是线圈加速度的修正值,分别是横向加速度和纵向加速度
                info.MROFFSET = float.Parse(subfootStrs[subfootStrs.Length - 3]);  //横向加速度修正值
                info.GROFFSET = float.Parse(subfootStrs[subfootStrs.Length - 2]);  //纵向加速度修正值
                // Right is true only when every parse above succeeds.
                info.Right = true;
            }
            catch (Exception ex)
            {
                // A short string, a missing field or a bad number all land here. Lists already
                // filled before the failure keep their entries.
                info.Right = false;
                Console.WriteLine(ex.ToString());
            }
            return info;
        }

        /// <summary>
        /// 读取测井道的数据头信息(4096Bytes)
        /// </summary>
        /// <param name="fName">归档文件的名称</param>
        /// <param name="segmentID"></param>
        /// <returns></returns>
        internal static byte[] readSegmentHeadFrom(string fName, int segmentID)
        {
            BinaryReader reader = new BinaryReader(File.OpenRead(fName));
            // Segment headers follow the file header and segmentID is zero-based, so segment 2
            // starts at 4096 + 2 × 4096 = 12288.
            reader.BaseStream.Position = 4096 + segmentID * 4096;
            byte[] headBytes = reader.ReadBytes(4096);
            reader.Close();
            return headBytes;
        }

        /// <summary>
        /// 读取曲线的数据头信息（4096Bytes）
        /// </summary>
        /// <param name="fName">归档文件的名称</param>
        /// <param name="curvePointer">头数据所在的指针</param>
        /// <returns></returns>
        internal static byte[] ReadCurveHeadInfoFrom(string fName, int curvePointer)
        {
            BinaryReader reader = new BinaryReader(File.OpenRead(fName));
            // curvePointer is an absolute byte offset, unlike the block numbers used in
            // CurveData_tof.
            reader.BaseStream.Position = curvePointer;
            byte[] headBytes = reader.ReadBytes(4096);
            reader.Close();
            return headBytes;
        }

        /// <summary>
        /// 写入某条曲线的所有值(归档数据文件只读,不支持)
        /// </summary>
        internal static void SetCurveValue(string fName, ClisCurveInfo curveInfo, float[] values)
        {
            // Every call throws, so curve values can only be read.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 读取某条曲线的所有值
        /// </summary>
        /// <param name="fName">文件名</param>
        /// <param name="curveInfo">曲线的头文件</param>
        /// <returns></returns>
        internal static float[] CurveData_tof(string fName, ClisCurveInfo curveInfo)
        {
            try
            {
                BinaryOperater bo = new BinaryOperater();

                //判断是否跨数据块
                List<byte> Databytes = new List<byte>();
                BinaryReader recordReader = new BinaryReader(File.OpenRead(fName));
                //可能会有多块多次尝试
                for (int actionIndex = 0; actionIndex < curveInfo.DataBlockNum; actionIndex++)
                {
                    // Only the first block starts at BeginBlockOffset. Later blocks are read whole
                    // from their start.
                    int index = 0;
                    if (actionIndex == 0)
                    {
                        index = curveInfo.BeginBlockOffset;
                    }
                    // Block numbers are one-based, so block 5 starts at (5 − 1) × 4096 = 16384.
                    // With an offset of 1000, the first read takes 4096 − 1000 = 3096 bytes.
                    recordReader.BaseStream.Position = (curveInfo.DataBlockPointList[actionIndex] - 1) * 4096 + index;
                    byte[] temp = recordReader.ReadBytes(4096 - index);
                    Databytes.AddRange(temp);
                }
                recordReader.Close();

                // Bytes past the curve's length are dropped, for example 4 × 8 samples × 100
                // levels = 3200 bytes. RemoveRange throws when fewer bytes were collected, and the
                // catch below then returns null.
                int len = curveInfo.DataTypeLenght * curveInfo.Samples * curveInfo.NumLev;
                Databytes.RemoveRange(len, Databytes.Count - len);

                // The result is always converted to float, whatever the stored DataType.
                return ReadCurveInfoToSingle(curveInfo, Databytes.ToArray());
            }
            catch (System.Exception)
            {
                // Any failure, including a missing file or a bad block pointer, prints the curve
                // name and returns null.
                System.Console.WriteLine(curveInfo.Name + "曲线解析出错");
                return null;
            }
        }
        /// <summary>
        /// 读取某曲线的某一采样段
        /// </summary>
        /// <param name="curveInfo"></param>
        /// <param name="curveBytes"></param>
        /// <returns></returns>
        internal static object[] ReadCurveInfoOf_tof(ClisCurveInfo curveInfo, byte[] curveBytes)
        {
            //字节排列时大小分段转换
            BinaryOperater bo = new BinaryOperater();
            // Integer division drops trailing bytes that do not make a whole value.
            object[] dataValues = new object[curveBytes.Length / curveInfo.DataTypeLenght];
            for (int valueI = 0; valueI < dataValues.Length; valueI++)
            {
                byte[] temp = new byte[curveInfo.DataTypeLenght];
                Array.Copy(curveBytes, valueI * curveInfo.DataTypeLenght, temp, 0, curveInfo.DataTypeLenght);
                // The bytes go through bytesChange before BitConverter, which reads them in the
                // machine's native byte order.
                if (curveInfo.ChangeBytes) temp = bo.bytesChange(temp);
                // The lowercased .NET type name, such as "Single" or "Int32", selects the decoder.
                string test = curveInfo.DataType.Name.ToLower();
                switch (test.ToLower())
                {
                    case "single":
                        try
                        { dataValues[valueI] = BitConverter.ToSingle(temp, 0); }
                        catch (Exception) { break; }
                        break;
                    case "double":
                        dataValues[valueI] = BitConverter.ToDouble(temp, 0);
                        break;
                    case "byte":
                        // Only the first byte of each value is kept, whatever DataTypeLenght is.
                        dataValues[valueI] = temp[0];
                        break;
                    case "int32":
                        dataValues[valueI] = BitConverter.ToInt32(temp, 0);
                        break;
                    case "uint32":
                        dataValues[valueI] = BitConverter.ToUInt32(temp, 0);
                        break;
                    case "int16":
                        dataValues[valueI] = BitConverter.ToInt16(temp, 0);
                        break;
                    case "uint16":
                        dataValues[valueI] = BitConverter.ToUInt16(temp, 0);
                        break;
                    case "char":
                        dataValues[valueI] = BitConverter.ToChar(temp, 0);
                        break;
                    // An unmatched type name leaves null in that slot.
                    default:
                        break;
                }
            }
            return dataValues;
        }

        /// <summary>
        /// Decodes through ReadCurveInfoOf_tof and converts each boxed value to float. A null slot
        /// from an unmatched type becomes 0, because Convert.ToSingle(object) returns 0 for null.
        /// </summary>
        internal static float[] ReadCurveInfoToSingle(ClisCurveInfo curveInfo, byte[] curveBytes)
        {
            object[] tests = ReadCurveInfoOf_tof(curveInfo, curveBytes);
            float[] temp = new float[tests.Length];
            for (int i = 0; i < temp.Length; i++)
            {
                temp[i] = Convert.ToSingle(tests[i]);
            }
            return temp;
        }

        /// <summary>
        /// Uses the same decode-then-convert pattern as the other ReadCurveInfoTo methods, only the
        /// target type changes.
        /// </summary>
        internal static double[] ReadCurveInfoToDouble(ClisCurveInfo curveInfo, byte[] curveBytes)
        {
            object[] tests = ReadCurveInfoOf_tof(curveInfo, curveBytes);
            double[] temp = new double[tests.Length];
            for (int i = 0; i < temp.Length; i++)
            {
                temp[i] = Convert.ToDouble(tests[i]);
            }
            return temp;
        }

        internal static int[] ReadCurveInfoToInt32(ClisCurveInfo curveInfo, byte[] curveBytes)
        {
            object[] tests = ReadCurveInfoOf_tof(curveInfo, curveBytes);
            int[] temp = new int[tests.Length];
            for (int i = 0; i < temp.Length; i++)
            {
                // Convert.ToInt32 rounds float and double values to the nearest integer, with ties
                // going to the even number, and throws OverflowException outside the Int32 range.
                temp[i] = Convert.ToInt32(tests[i]);
            }
            return temp;
        }

        internal static short[] ReadCurveInfoToInt16(ClisCurveInfo curveInfo, byte[] curveBytes)
        {
            object[] tests = ReadCurveInfoOf_tof(curveInfo, curveBytes);
            short[] temp = new short[tests.Length];
            for (int i = 0; i < temp.Length; i++)
            {
                // Values outside −32768 to 32767 throw OverflowException.
                temp[i] = Convert.ToInt16(tests[i]);
            }
            return temp;
        }

        internal static uint[] ReadCurveInfoToUInt32(ClisCurveInfo curveInfo, byte[] curveBytes)
        {
            object[] tests = ReadCurveInfoOf_tof(curveInfo, curveBytes);
            uint[] temp = new uint[tests.Length];
            for (int i = 0; i < temp.Length; i++)
            {
                // Negative values throw OverflowException here.
                temp[i] = Convert.ToUInt32(tests[i]);
            }
            return temp;
        }

        internal static ushort[] ReadCurveInfoToUInt16(ClisCurveInfo curveInfo, byte[] curveBytes)
        {
            object[] tests = ReadCurveInfoOf_tof(curveInfo, curveBytes);
            ushort[] temp = new ushort[tests.Length];
            for (int i = 0; i < temp.Length; i++)
            {
                // Values below 0 or above 65535 throw OverflowException.
                temp[i] = Convert.ToUInt16(tests[i]);
            }
            return temp;
        }
        
        internal static byte[] ReadCurveInfoToByte(ClisCurveInfo curveInfo, byte[] curveBytes)
        {
            object[] tests = ReadCurveInfoOf_tof(curveInfo, curveBytes);
            byte[] temp = new byte[tests.Length];
            for (int i = 0; i < temp.Length; i++)
            {
                // Values above 255 or below 0 throw OverflowException.
                temp[i] = Convert.ToByte(tests[i]);
            }
            return temp;
        }
    }
}
