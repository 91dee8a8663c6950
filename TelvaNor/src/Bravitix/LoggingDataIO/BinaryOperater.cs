/*
 * Converts between raw bytes and numbers for binary log data. ReadBinaryData cuts a byte range of
 * a file into fixed-width items, seeks to each one and decodes it through ReadDataFromBytes.
 * Byte-order reversal is done by bytesChange, both after reading and in the GetBytesformData
 * encoders. ParaTimeStr and DeParaTime convert between DateTime and an 8-character month, day,
 * year text field. The stream overload of ReadBinaryData closes the stream it is given, so a
 * stream can be passed to it only once.
 */
using System;
using System.Text;
using System.IO;

namespace Bravitix.LoggingDataIO
{
    public class BinaryOperater
    {
        /// <summary>
        /// Opens the file and hands the stream to the overload below, which closes it.
        /// </summary>
        public object[] ReadBinaryData(string datafilename, long startPosition, long bytesCount, string datatype, int datatypeLen, bool isChangeBytes)
        {
            System.IO.FileStream fs = File.OpenRead(datafilename);
            return this.ReadBinaryData(fs, startPosition, bytesCount, datatype, datatypeLen, isChangeBytes);
        }

        public object[] ReadBinaryData(System.IO.FileStream fs, long startPosition, long bytesCount, string datatype, int datatypeLen, bool isChangeBytes)
        {
            // Integer division drops any tail shorter than one item; for example, 10 bytes read as
            // int32 with length 4 gives 2 items.
            int num = (int)bytesCount / datatypeLen;
            object[] data = new object[num];

            System.IO.BinaryReader Reader = new System.IO.BinaryReader(fs);
            for (int i = 0; i < num; i++)
            {
                // The position is set before each item, so items are read at startPosition + i *
                // datatypeLen whatever the reader did before.
                Reader.BaseStream.Position = startPosition + i * datatypeLen;
                byte[] by = Reader.ReadBytes(datatypeLen);
                data[i] = this.ReadDataFromBytes(by, datatype, isChangeBytes);
            }
            // Closing the BinaryReader also closes the underlying stream, so the caller's
            // FileStream cannot be used after this call.
            Reader.Close();
            fs.Close();
            return data;
        }

        /// <summary>
        /// When isChangeBytes is true the caller's array is reversed in place, because bytesChange
        /// changes and returns the same array. A type name not listed here is read as float32.
        /// </summary>
        public object ReadDataFromBytes(byte[] bytes, string datatype, bool isChangeBytes)
        {
            object obj = null;
            if (isChangeBytes)
                bytes = bytesChange(bytes);
            BinaryReader Reader = new BinaryReader(new System.IO.MemoryStream(bytes));
            switch (datatype)
            {
                case "float32":
                    obj = Reader.ReadSingle();
                    break;
                case "float64":
                    obj = Reader.ReadDouble();
                    break;
                case "int32":
                    obj = Reader.ReadInt32();
                    break;
                case "int16":
                    obj = Reader.ReadInt16();
                    break;
                case "char":
                    // For "char" the bytes are returned as an array, not decoded, and they may
                    // already be reversed.
                    obj = bytes;
                    break;
                default:
                    obj = Reader.ReadSingle();
                    break;
            }
            return obj;
        }

        /// <summary>
        /// Each GetBytesformData overload gets BitConverter's bytes in machine order and reverses
        /// them only when asked.
        /// </summary>
        public byte[] GetBytesformData(int intobj, bool ischangebytes)
        {
            byte[] by = System.BitConverter.GetBytes(intobj);
            if (ischangebytes)
                by = this.bytesChange(by);
            return by;
        }

        public byte[] GetBytesformData(short shortobj, bool ischangebytes)
        {
            byte[] by = System.BitConverter.GetBytes(shortobj);
            if (ischangebytes)
                by = this.bytesChange(by);
            return by;
        }
        public byte[] GetBytesformData(float floatobj, bool ischangebytes)
        {
            byte[] by = System.BitConverter.GetBytes(floatobj);
            if (ischangebytes)
                by = this.bytesChange(by);
            return by;
        }

        public byte[] GetBytesformData(double doubleobj, bool ischangebytes)
        {
            byte[] by2 = System.BitConverter.GetBytes(doubleobj);
            if (ischangebytes)
                by2 = this.bytesChange(by2);
            return by2;
        }

        /// <summary>
        /// Reverses the array in place for lengths 8, 4 and 2 and returns the same array; for
        /// example, {1,2,3,4} becomes {4,3,2,1}.
        /// </summary>
        public byte[] bytesChange(byte[] bytes)
        {
            switch (bytes.Length)
            {
                case 8:
                    byte temp0 = bytes[0];
                    bytes[0] = bytes[7];
                    bytes[7] = temp0;
                    byte temp1 = bytes[1];
                    bytes[1] = bytes[6];
                    bytes[6] = temp1;
                    byte temp2 = bytes[2];
                    bytes[2] = bytes[5];
                    bytes[5] = temp2;
                    byte temp3 = bytes[3];
                    bytes[3] = bytes[4];
                    bytes[4] = temp3;
                    break;
                case 4:
                    byte temp4 = bytes[0];
                    bytes[0] = bytes[3];
                    bytes[3] = temp4;
                    byte temp5 = bytes[1];
                    bytes[1] = bytes[2];
                    bytes[2] = temp5;
                    break;
                case 2:
                    byte temp6 = bytes[0];
                    bytes[0] = bytes[1];
                    bytes[1] = temp6;
                    break;
                // Any other length is returned unchanged.
                default:
                    break;
            }
            return bytes;
        }

        /// <summary>
        /// Reads the text as month in characters 0 to 1, day in 2 to 3 and year in 4 to 7. A blank
        /// or whitespace string gives default(DateTime), and a string shorter than 8 characters
        /// makes Substring throw.
        /// </summary>
        public DateTime ParaTimeStr(string timestr)
        {
            if (timestr.Trim() == "")
                return new DateTime();
            // These starting values are overwritten by TryParse, which yields 0 when a field is
            // not numeric.
            int year=1;
            int month = 1;
            int day = 1;
            int.TryParse(timestr.Substring(4, 4), out year);
            int.TryParse(timestr.Substring(0, 2), out month);
            int.TryParse(timestr.Substring(2, 2), out day);
            return new DateTime(year, month, day);
        }

        /// <summary>
        /// Writes the layout that ParaTimeStr reads: a zero-padded two-digit month, a two-digit day
        /// and a four-digit year, as ASCII digit bytes.
        /// </summary>
        public byte[] DeParaTime(DateTime value)
        {
            byte[] bys = new byte[8];
            bys[0] = (byte)value.Month.ToString().PadLeft(2, '0')[0];
            bys[1] = (byte)value.Month.ToString().PadLeft(2, '0')[1];
            bys[2] = (byte)value.Day.ToString().PadLeft(2, '0')[0];
            bys[3] = (byte)value.Day.ToString().PadLeft(2, '0')[1];
            bys[4] = (byte)value.Year.ToString().PadLeft(4, '0')[0];
            bys[5] = (byte)value.Year.ToString().PadLeft(4, '0')[1];
            bys[6] = (byte)value.Year.ToString().PadLeft(4, '0')[2];
            bys[7] = (byte)value.Year.ToString().PadLeft(4, '0')[3];
            return bys;
        }
    }
}
