/*
 * Converts numbers, strings, object names and timestamps to and from the big-endian byte layouts
 * used for Dlis data. Writers return a fresh byte array. Readers take a buffer, a start offset IP
 * and usually a count; they return the decoded values and report in LenBytes how many bytes they
 * consumed, so a caller can add LenBytes to its offset before the next read. Composite readers
 * build on smaller ones: the ASCII and object-name readers call ReadSunUVARI, and the reference
 * readers call ReadSunOBNAME. No state is shared between calls, and the unit-factor and code-size
 * lookups stand apart from the codecs.
 */
namespace Bravitix.LoggingDataIO._DataAL
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Stateless set of encode and decode helpers. Writers and readers for the same layout mirror
    /// each other, so bytes from GetSunUVARIBytes, GetSunAsciiBytes or GetDlisObjectNameBytes read
    /// back through the matching ReadSun method.
    /// </summary>
    public class DlisDataExchange
    {
        /// <summary>
        /// The constructor does nothing. Every other member is static, so no caller needs an
        /// instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DlisDataExchange()
        {
        }

        /// <summary>
        /// Builds an object name as the origin in variable-length UVARI form, then one copy-number
        /// byte, then one name-length byte, then the name bytes. For example, origin 2, copy 0 and
        /// "GR" give 02 00 02 47 52. ReadSunOBNAME and ReadSunObNames parse this layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] GetDlisObjectNameBytes(string ObjNameStr, int NoOrigin, int NoCopy)
        {
            // Origin numbers below 0x80 take one byte and larger ones take two or four, so the
            // header length varies with the origin.
            byte[] sunUVARIBytes = GetSunUVARIBytes(new int[] { NoOrigin });
            int length = sunUVARIBytes.Length;
            int num2 = ObjNameStr.Length;
            // Total size is the origin bytes, one copy byte, one length byte and one slot per
            // character of the name.
            int count = (length + 2) + num2;
            byte[] buffer2 = new byte[count];
            for (int i = 0; i < length; i++)
            {
                buffer2[i] = sunUVARIBytes[i];
            }
            // The (byte) casts keep only the low 8 bits of the copy number and the name length.
            buffer2[length] = (byte) NoCopy;
            buffer2[length + 1] = (byte) num2;
            // The loop below copies one byte per character, counted by the string's Length.
            byte[] bytes = Encoding.Default.GetBytes(ObjNameStr);
            for (int j = 0; j < num2; j++)
            {
                buffer2[(j + length) + 2] = bytes[j];
            }
            return buffer2;
        }

        /// <summary>
        /// Encodes floats as 4-byte big-endian IEEE singles. BinaryWriter always writes
        /// little-endian, so each 4-byte group is reversed afterward. An empty array gives an empty
        /// result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] GetSunSingleBytes(params float[] Value)
        {
            int length = Value.Length;
            int num2 = 4;
            int count = num2 * length;
            byte[] buffer = new byte[count];
            byte[] buffer2 = new byte[count];
            MemoryStream output = new MemoryStream(buffer);
            BinaryWriter writer = new BinaryWriter(output);
            writer.BaseStream.Position = 0L;
            for (int i = 0; i < length; i++)
            {
                writer.Write(Value[i]);
            }
            output.Close();
            // The byte order is reversed within each value, not across the whole buffer. For
            // example, 1.0f is written as 00 00 80 3F and comes out as 3F 80 00 00.
            for (int j = 0; j < length; j++)
            {
                for (int k = 0; k < num2; k++)
                {
                    // Target byte k of value j comes from source byte (size-1-k) of the same
                    // value.
                    buffer2[k + (j * num2)] = buffer[((num2 - k) - 1) + (j * num2)];
                }
            }
            return buffer2;
        }

        /// <summary>
        /// Same write-then-reverse scheme as GetSunSingleBytes, but with 8-byte doubles. For
        /// example, 1.0 becomes 3F F0 00 00 00 00 00 00.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] GetSunDoubleBytes(params double[] Value)
        {
            int length = Value.Length;
            int num2 = 8;
            int count = num2 * length;
            byte[] buffer = new byte[count];
            byte[] buffer2 = new byte[count];
            MemoryStream output = new MemoryStream(buffer);
            BinaryWriter writer = new BinaryWriter(output);
            writer.BaseStream.Position = 0L;
            for (int i = 0; i < length; i++)
            {
                writer.Write(Value[i]);
            }
            output.Close();
            // Each 8-byte group is reversed on its own, so values stay in input order.
            for (int j = 0; j < length; j++)
            {
                for (int k = 0; k < num2; k++)
                {
                    buffer2[k + (j * num2)] = buffer[((num2 - k) - 1) + (j * num2)];
                }
            }
            return buffer2;
        }

        /// <summary>
        /// Writes each short as 2 big-endian bytes, two's complement. For example, -2 becomes FF FE
        /// and 258 becomes 01 02.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] GetSunInt16Bytes(params short[] Value)
        {
            int length = Value.Length;
            int num2 = 2;
            int count = num2 * length;
            byte[] buffer = new byte[count];
            byte[] buffer2 = new byte[count];
            MemoryStream output = new MemoryStream(buffer);
            BinaryWriter writer = new BinaryWriter(output);
            writer.BaseStream.Position = 0L;
            for (int i = 0; i < length; i++)
            {
                writer.Write(Value[i]);
            }
            output.Close();
            for (int j = 0; j < length; j++)
            {
                for (int k = 0; k < num2; k++)
                {
                    buffer2[k + (j * num2)] = buffer[((num2 - k) - 1) + (j * num2)];
                }
            }
            return buffer2;
        }

        /// <summary>
        /// Writes each int as 4 big-endian bytes. For example, 1 is written little-endian as 01 00
        /// 00 00 and then reversed to 00 00 00 01.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] GetSunInt32Bytes(params int[] Value)
        {
            int length = Value.Length;
            int num2 = 4;
            int count = num2 * length;
            byte[] buffer = new byte[count];
            byte[] buffer2 = new byte[count];
            MemoryStream output = new MemoryStream(buffer);
            BinaryWriter writer = new BinaryWriter(output);
            writer.BaseStream.Position = 0L;
            for (int i = 0; i < length; i++)
            {
                writer.Write(Value[i]);
            }
            output.Close();
            for (int j = 0; j < length; j++)
            {
                for (int k = 0; k < num2; k++)
                {
                    buffer2[k + (j * num2)] = buffer[((num2 - k) - 1) + (j * num2)];
                }
            }
            return buffer2;
        }

        /// <summary>
        /// Writes one byte per value with no reordering, since a single byte has no byte order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] GetSunUshortBytes(params int[] Value)
        {
            int length = Value.Length;
            int num2 = 1;
            int count = num2 * length;
            byte[] buffer = new byte[count];
            for (int i = 0; i < length; i++)
            {
                // The cast keeps only the low 8 bits, so 256 is written as 00 and 300 as 2C.
                buffer[i] = (byte) Value[i];
            }
            return buffer;
        }

        /// <summary>
        /// Writes each int as an unsigned 16-bit big-endian value. For example, 65535 becomes FF
        /// FF.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] GetSunUint16Bytes(params int[] Value)
        {
            int length = Value.Length;
            int num2 = 2;
            int count = num2 * length;
            byte[] buffer = new byte[count];
            byte[] buffer2 = new byte[count];
            MemoryStream output = new MemoryStream(buffer);
            BinaryWriter writer = new BinaryWriter(output);
            writer.BaseStream.Position = 0L;
            for (int i = 0; i < length; i++)
            {
                // Casting to ushort keeps the low 16 bits before the little-endian write, and the
                // loop below reverses them.
                writer.Write((ushort) Value[i]);
            }
            output.Close();
            for (int j = 0; j < length; j++)
            {
                for (int k = 0; k < num2; k++)
                {
                    buffer2[k + (j * num2)] = buffer[((num2 - k) - 1) + (j * num2)];
                }
            }
            return buffer2;
        }

        /// <summary>
        /// Takes longs so that values up to uint.MaxValue fit. Each is written as 4 big-endian
        /// unsigned bytes, e.g. 4294967295 becomes FF FF FF FF.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] GetSunUint32Bytes(params long[] Value)
        {
            int length = Value.Length;
            int num2 = 4;
            int count = num2 * length;
            byte[] buffer = new byte[count];
            byte[] buffer2 = new byte[count];
            MemoryStream output = new MemoryStream(buffer);
            BinaryWriter writer = new BinaryWriter(output);
            writer.BaseStream.Position = 0L;
            for (int i = 0; i < length; i++)
            {
                // The uint cast keeps the low 32 bits of the long.
                writer.Write((uint) Value[i]);
            }
            output.Close();
            for (int j = 0; j < length; j++)
            {
                for (int k = 0; k < num2; k++)
                {
                    buffer2[k + (j * num2)] = buffer[((num2 - k) - 1) + (j * num2)];
                }
            }
            return buffer2;
        }

        /// <summary>
        /// Variable-length unsigned integer encoding. Values below 0x80 take 1 byte. Values below
        /// 0x4000 take 2 bytes with the top bit set in the first byte. Larger values take 4 bytes
        /// with the top two bits set. Results for all values are concatenated. ReadSunUVARI and
        /// ReadSunUVARIs decode this layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] GetSunUVARIBytes(params int[] Value)
        {
            int length = Value.Length;
            int num2 = 4;
            // Sized for the worst case of 4 bytes per value; num3 tracks the bytes actually used,
            // and the array is trimmed at the end.
            byte[] buffer = new byte[length * num2];
            int num3 = 0;
            for (int i = 0; i < length; i++)
            {
                byte[] buffer2;
                if (Value[i] < 0x80)
                {
                    num2 = 1;
                    buffer2 = new byte[num2];
                    buffer2[0] = (byte) Value[i];
                }
                else if (Value[i] < 0x4000)
                {
                    // Two-byte form, example 300: 300/256 = 1 plus 0x80 gives 0x81, and 300%256 =
                    // 44 gives 0x2C, so the bytes are 81 2C.
                    num2 = 2;
                    buffer2 = new byte[num2];
                    buffer2[0] = (byte) ((Value[i] / 0x100) + 0x80);
                    buffer2[1] = (byte) (Value[i] % 0x100);
                }
                else
                {
                    // Four-byte form, example 20000: the first byte is 0 + 0x80 + 0x40 = C0, then
                    // 00, then 20000/256 = 78 (4E), then 20000%256 = 32 (20), giving C0 00 4E 20.
                    num2 = 4;
                    buffer2 = new byte[num2];
                    // Adding 0x80 and 0x40 sets the two top bits, which the readers use to tell
                    // this form from the 2-byte one.
                    buffer2[0] = (byte) (((Value[i] / 0x1000000) + 0x80) + 0x40);
                    buffer2[1] = (byte) ((Value[i] / 0x10000) % 0x100);
                    buffer2[2] = (byte) ((Value[i] % 0x10000) / 0x100);
                    buffer2[3] = (byte) (Value[i] % 0x100);
                }
                for (int j = 0; j < num2; j++)
                {
                    buffer[j + num3] = buffer2[j];
                }
                num3 += num2;
            }
            // Copies only the num3 bytes written, so the result has no unused padding.
            byte[] buffer3 = new byte[num3];
            for (int k = 0; k < num3; k++)
            {
                buffer3[k] = buffer[k];
            }
            return buffer3;
        }

        /// <summary>
        /// Identifier form: one length byte followed by the characters. For example, "DEPT" becomes
        /// 04 44 45 50 54. ReadSunIdents and ReadSunUNITS parse this layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] GetSunIdentBytes(string IdentStr)
        {
            int num = IdentStr.Length + 1;
            byte[] buffer = new byte[num];
            // Storing the length as a single byte keeps only its low 8 bits.
            buffer[0] = (byte) (num - 1);
            byte[] bytes = Encoding.Default.GetBytes(IdentStr);
            for (int i = 0; i < (num - 1); i++)
            {
                buffer[i + 1] = bytes[i];
            }
            return buffer;
        }

        /// <summary>
        /// ASCII form: the length as a UVARI, then the characters. A 5-character string gets a
        /// 1-byte length prefix; a 200-character string gets the 2-byte prefix 80 C8. ReadSunAsciis
        /// parses this layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] GetSunAsciiBytes(string AsciiStr)
        {
            int num = AsciiStr.Length;
            // The prefix length varies, so later offsets are computed from its actual size.
            byte[] sunUVARIBytes = GetSunUVARIBytes(new int[] { num });
            int length = sunUVARIBytes.Length;
            int count = length + num;
            byte[] buffer2 = new byte[count];
            for (int i = 0; i < length; i++)
            {
                buffer2[i] = sunUVARIBytes[i];
            }
            byte[] bytes = Encoding.Default.GetBytes(AsciiStr);
            for (int j = 0; j < num; j++)
            {
                buffer2[j + length] = bytes[j];
            }
            return buffer2;
        }

        /// <summary>
        /// Encodes the current local time in 8 bytes: year offset, month, day, hour, minute,
        /// second, then two zero bytes. ReadSunDTimes reads this layout back by adding 1900 to the
        /// first byte.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] GetSunDateBytes()
        {
            int num = 8;
            byte[] buffer = new byte[num];
            DateTime now = DateTime.Now;
            int year = now.Year;
            if (year < 50)
            {
                year += 100;
            }
            else if (year >= 1900)
            {
                // Stores the year as an offset from 1900, so 2024 is stored as 124.
                year -= 1900;
            }
            // Each field fits in a byte: the month is at most 12, the hour at most 23 and minutes
            // and seconds at most 59.
            buffer[0] = (byte) year;
            buffer[1] = (byte) now.Month;
            buffer[2] = (byte) now.Day;
            buffer[3] = (byte) now.Hour;
            buffer[4] = (byte) now.Minute;
            buffer[5] = (byte) now.Second;
            // The last two bytes are always written as zero.
            buffer[6] = 0;
            buffer[7] = 0;
            return buffer;
        }

        /// <summary>
        /// Decodes Count consecutive UVARIs starting at IP and adds each one's size to Lenbytes.
        /// The first byte of each value selects its width. Below 0x80 it is a 1-byte value. Below
        /// 0xC0 it starts a 2-byte value. Otherwise it starts a 4-byte value. BytesIn must hold
        /// every byte read, or indexing throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int[] ReadSunUVARIs(byte[] BytesIn, int IP, int Count, out int Lenbytes)
        {
            int num = 0;
            int[] numArray = new int[Count];
            int num2 = IP;
            Lenbytes = 0;
            for (int i = 0; i < Count; i++)
            {
                // num2 is the read cursor; it advances by each value's width so the next value
                // starts right after it.
                int num4 = BytesIn[num2];
                if (num4 < 0x80)
                {
                    num = 1;
                    numArray[i] = num4;
                }
                else if ((num4 - 0x80) < 0x40)
                {
                    // Example: 81 2C gives (0x81-0x80)*256 + 0x2C = 1*256 + 44 = 300.
                    num = 2;
                    int num6 = BytesIn[num2 + 1];
                    numArray[i] = ((num4 - 0x80) * 0x100) + num6;
                }
                else
                {
                    // Example: C0 00 4E 20 gives ((0*256 + 0)*256 + 78)*256 + 32 = 20000.
                    num = 4;
                    int num7 = BytesIn[num2 + 1];
                    int num8 = BytesIn[num2 + 2];
                    int num9 = BytesIn[num2 + 3];
                    // The first byte, with its two flag bits removed, becomes the most significant
                    // of the four bytes.
                    numArray[i] = ((((((num4 - 0x80) - 0x40) * 0x100) + num7) * 0x100) + num8) * 0x100;
                    numArray[i] += num9;
                }
                // The cursor and Lenbytes move together, so Lenbytes equals the distance from IP
                // to the end of the last value.
                num2 += num;
                Lenbytes += num;
            }
            return numArray;
        }

        /// <summary>
        /// Single-value form of ReadSunUVARIs using the same width rules. Lenbytes is 1, 2 or 4.
        /// Callers such as ReadSunAsciis and ReadSunOBNAME use it to find where the following data
        /// starts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ReadSunUVARI(byte[] BytesIn, int IP, out int Lenbytes)
        {
            int num;
            int num2 = 0;
            int num3 = IP;
            Lenbytes = 0;
            int num4 = BytesIn[num3];
            if (num4 < 0x80)
            {
                num2 = 1;
                num = num4;
            }
            else if ((num4 - 0x80) < 0x40)
            {
                num2 = 2;
                int num5 = BytesIn[num3 + 1];
                num = ((num4 - 0x80) * 0x100) + num5;
            }
            else
            {
                num2 = 4;
                int num6 = BytesIn[num3 + 1];
                int num7 = BytesIn[num3 + 2];
                int num8 = BytesIn[num3 + 3];
                num = ((((((num4 - 0x80) - 0x40) * 0x100) + num6) * 0x100) + num7) * 0x100;
                num += num8;
            }
            num3 += num2;
            Lenbytes += num2;
            return num;
        }

        /// <summary>
        /// Reads one big-endian unsigned 16-bit value at IP and widens it to int. LenBytes is
        /// always 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ReadSunUInt16(byte[] BytesIn, int IP, out int LenBytes)
        {
            ushort[] numArray = ReadSunUInt16s(BytesIn, IP, 1, out LenBytes);
            return numArray[0];
        }

        /// <summary>
        /// Reverses each 2-byte big-endian group into a temporary little-endian buffer, then reads
        /// it with BinaryReader, which always reads little-endian. For example, bytes 01 02 give
        /// 258. LenBytes is 2*Count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ushort[] ReadSunUInt16s(byte[] BytesIn, int IP, int Count, out int LenBytes)
        {
            int num = 2;
            LenBytes = num * Count;
            byte[] buffer = new byte[LenBytes];
            ushort[] numArray = new ushort[Count];
            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < num; j++)
                {
                    // The source index walks backwards through each group: target byte j of value
                    // i comes from byte IP + 1 - j + 2i.
                    buffer[j + (i * num)] = BytesIn[((IP + (num - 1)) - j) + (i * num)];
                }
            }
            // The temporary buffer starts at 0, so the reader needs no offset even though the data
            // began at IP.
            MemoryStream input = new MemoryStream(buffer);
            BinaryReader reader = new BinaryReader(input);
            for (int k = 0; k < Count; k++)
            {
                numArray[k] = reader.ReadUInt16();
            }
            return numArray;
        }

        /// <summary>
        /// Same reversal scheme for 4-byte unsigned values: 00 00 01 00 gives 256. LenBytes is
        /// 4*Count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static uint[] ReadSunUInt32s(byte[] BytesIn, int IP, int Count, out int LenBytes)
        {
            int num = 4;
            LenBytes = num * Count;
            byte[] buffer = new byte[LenBytes];
            uint[] numArray = new uint[Count];
            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < num; j++)
                {
                    buffer[j + (i * num)] = BytesIn[((IP + (num - 1)) - j) + (i * num)];
                }
            }
            MemoryStream input = new MemoryStream(buffer);
            BinaryReader reader = new BinaryReader(input);
            for (int k = 0; k < Count; k++)
            {
                numArray[k] = reader.ReadUInt32();
            }
            return numArray;
        }

        /// <summary>
        /// Copies Count raw bytes starting at IP. No reordering is needed for single bytes.
        /// LenBytes equals Count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] ReadSunUBytes(byte[] BytesIn, int IP, int Count, out int LenBytes)
        {
            byte[] buffer = new byte[Count];
            LenBytes = Count;
            for (int i = 0; i < Count; i++)
            {
                buffer[i] = BytesIn[IP + i];
            }
            return buffer;
        }

        /// <summary>
        /// Same reversal scheme for signed 16-bit values, so FF FE gives -2. LenBytes is 2*Count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static short[] ReadSunSInt16s(byte[] BytesIn, int IP, int Count, out int LenBytes)
        {
            int num = 2;
            LenBytes = num * Count;
            byte[] buffer = new byte[LenBytes];
            short[] numArray = new short[Count];
            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < num; j++)
                {
                    buffer[j + (i * num)] = BytesIn[((IP + (num - 1)) - j) + (i * num)];
                }
            }
            MemoryStream input = new MemoryStream(buffer);
            BinaryReader reader = new BinaryReader(input);
            for (int k = 0; k < Count; k++)
            {
                numArray[k] = reader.ReadInt16();
            }
            return numArray;
        }

        /// <summary>
        /// Same reversal scheme for signed 32-bit values: FF FF FF FF gives -1. LenBytes is
        /// 4*Count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int[] ReadSunSInt32s(byte[] BytesIn, int IP, int Count, out int LenBytes)
        {
            int num = 4;
            LenBytes = num * Count;
            byte[] buffer = new byte[LenBytes];
            int[] numArray = new int[Count];
            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < num; j++)
                {
                    buffer[j + (i * num)] = BytesIn[((IP + (num - 1)) - j) + (i * num)];
                }
            }
            MemoryStream input = new MemoryStream(buffer);
            BinaryReader reader = new BinaryReader(input);
            for (int k = 0; k < Count; k++)
            {
                numArray[k] = reader.ReadInt32();
            }
            return numArray;
        }

        /// <summary>
        /// Reads Count groups of two big-endian singles. The returned array holds 2*Count floats in
        /// byte order, and LenBytes is 8*Count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float[] ReadSunFSing1s(byte[] BytesIn, int IP, int Count, out int LenBytes)
        {
            int num = 4;
            // Doubling Count before sizing makes the buffers, LenBytes and the loops all cover two
            // floats per element.
            Count *= 2;
            LenBytes = num * Count;
            byte[] buffer = new byte[LenBytes];
            float[] numArray = new float[Count];
            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < num; j++)
                {
                    buffer[j + (i * num)] = BytesIn[((IP + (num - 1)) - j) + (i * num)];
                }
            }
            MemoryStream input = new MemoryStream(buffer);
            BinaryReader reader = new BinaryReader(input);
            for (int k = 0; k < Count; k++)
            {
                numArray[k] = reader.ReadSingle();
            }
            return numArray;
        }

        /// <summary>
        /// Reads Count groups of three big-endian singles. The result holds 3*Count floats, and
        /// LenBytes is 12*Count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float[] ReadSunFSing2s(byte[] BytesIn, int IP, int Count, out int LenBytes)
        {
            int num = 4;
            // Tripling Count makes every later size cover three floats per element.
            Count *= 3;
            LenBytes = num * Count;
            byte[] buffer = new byte[LenBytes];
            float[] numArray = new float[Count];
            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < num; j++)
                {
                    buffer[j + (i * num)] = BytesIn[((IP + (num - 1)) - j) + (i * num)];
                }
            }
            MemoryStream input = new MemoryStream(buffer);
            BinaryReader reader = new BinaryReader(input);
            for (int k = 0; k < Count; k++)
            {
                numArray[k] = reader.ReadSingle();
            }
            return numArray;
        }

        /// <summary>
        /// Decodes 4-byte floats in a base-16 layout. The top bit is the sign, the next 7 bits are
        /// an exponent e, and the last 3 bytes form a 24-bit fraction f. The value is sign * f *
        /// 2^(4e - 24 - 256), which equals sign * f/2^24 * 16^(e-64). Example: 41 10 00 00 gives e
        /// = 65 and f = 0x100000, so 1048576 * 2^-20 = 1.0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float[] ReadSunISingles(byte[] BytesIn, int IP, int Count, out int LenBytes)
        {
            int num = 4;
            LenBytes = num * Count;
            float[] numArray = new float[Count];
            for (int i = 0; i < Count; i++)
            {
                int num3 = BytesIn[IP + (i * num)];
                int num4 = BytesIn[(1 + IP) + (i * num)];
                int num5 = BytesIn[(2 + IP) + (i * num)];
                int num6 = BytesIn[(3 + IP) + (i * num)];
                float num7 = 1f;
                int num8 = 0;
                // A first byte of 0x80 or more means the sign bit is set. It is removed from num3,
                // leaving only the exponent.
                if ((num3 / 0x80) == 1)
                {
                    num7 = -1f;
                    num3 -= 0x80;
                    num8 = 1;
                }
                int num9 = num3;
                // num10 combines the three fraction bytes and is used only for the zero test
                // below; the formula under it uses the bytes one by one.
                int num10 = ((num4 * 0x100) * 0x100) + (num5 * 0x100);
                num10 += num6;
                // All-zero bytes decode to exactly 0 and skip the power calculation.
                if (((num9 == 0) && (num8 == 0)) && (num10 == 0))
                {
                    numArray[i] = 0f;
                }
                else
                {
                    // Each fraction byte is scaled by its own power of two: the first byte by 2^16
                    // more than the last, and the middle byte by 2^8 more than the last.
                    numArray[i] = num7 * ((float) (((num4 * Math.Pow(2.0, (double) ((((4 * num9) + 0x10) - 0x18) - 0x100))) + (num5 * Math.Pow(2.0, (double) ((((4 * num9) + 8) - 0x18) - 0x100)))) + (num6 * Math.Pow(2.0, (double) (((4 * num9) - 0x18) - 0x100)))));
                }
            }
            return numArray;
        }

        /// <summary>
        /// Decodes 2-byte floats with a 12-bit two's-complement mantissa m and a 4-bit exponent e.
        /// The value is m * 2^(e-11). Example: 40 00 gives m = 1024 and e = 0, so the result is
        /// 0.5. C0 00 gives m = -1024, so the result is -0.5. LenBytes is 2*Count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float[] ReadSunSSingles(byte[] BytesIn, int IP, int Count, out int LenBytes)
        {
            int num = 2;
            LenBytes = num * Count;
            float[] numArray = new float[Count];
            for (int i = 0; i < Count; i++)
            {
                int num3 = BytesIn[IP + (num * i)];
                int num4 = BytesIn[(1 + IP) + (num * i)];
                int num5 = 0;
                // The exponent is the low nibble of the second byte; its high nibble supplies the
                // low four mantissa bits.
                int num6 = num4 % 0x10;
                // A first byte of 0x80 or more makes the mantissa negative; subtracting 0x100
                // sign-extends it before the shift by 16.
                if (num3 < 0x80)
                {
                    num5 = (num3 * 0x10) + (num4 / 0x10);
                }
                else
                {
                    num5 = ((num3 - 0x100) * 0x10) + (num4 / 0x10);
                }
                // Math.Pow is computed in double precision, and the result is narrowed to float.
                numArray[i] = (float) (num5 * Math.Pow(2.0, (double) (num6 - 11)));
            }
            return numArray;
        }

        /// <summary>
        /// Plain big-endian IEEE singles, reversed per 4-byte group and read little-endian. For
        /// example, 3F 80 00 00 gives 1.0f. LenBytes is 4*Count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float[] ReadSunSingles(byte[] BytesIn, int IP, int Count, out int LenBytes)
        {
            int num = 4;
            LenBytes = num * Count;
            byte[] buffer = new byte[LenBytes];
            float[] numArray = new float[Count];
            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < num; j++)
                {
                    buffer[j + (i * num)] = BytesIn[((IP + (num - 1)) - j) + (i * num)];
                }
            }
            MemoryStream input = new MemoryStream(buffer);
            BinaryReader reader = new BinaryReader(input);
            for (int k = 0; k < Count; k++)
            {
                numArray[k] = reader.ReadSingle();
            }
            return numArray;
        }

        /// <summary>
        /// Decodes 4-byte floats whose two 16-bit halves are ordered differently from an IEEE
        /// single. An exponent field num5 is built from byte 1 (without its top bit) times 2, plus
        /// the top bit of byte 0. When that field is zero the result is 0. Otherwise the bytes are
        /// reordered and read as a little-endian single.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float[] ReadSunVSingles(byte[] BytesIn, int IP, int Count, out int LenBytes)
        {
            int num = 4;
            LenBytes = num * Count;
            float[] numArray = new float[Count];
            for (int i = 0; i < Count; i++)
            {
                byte[] buffer = new byte[num];
                int num3 = BytesIn[(1 + IP) + (i * num)];
                int num4 = BytesIn[IP + (i * num)];
                // The top bit of byte 1 is removed before it is used as the high exponent bits.
                if ((num3 / 0x80) == 1)
                {
                    num3 -= 0x80;
                }
                // Doubling leaves room for byte 0's top bit as the lowest exponent bit.
                int num5 = num3 * 2;
                if ((num4 / 0x80) == 1)
                {
                    num5++;
                    num4 -= 0x80;
                }
                // Only a non-zero exponent field goes through the byte shuffle; a zero field is
                // returned as 0f.
                if (num5 > 0)
                {
                    // The reordered buffer is built from bytes 2, 3, 0 and 1, with 1 subtracted
                    // from byte 1 before it becomes the most significant byte.
                    buffer[0] = BytesIn[2 + IP + (i * num)];
                    buffer[1] = BytesIn[3 + IP + (i * num)];
                    buffer[2] = BytesIn[IP + (i * num)];
                    buffer[3] = (byte) (BytesIn[(1 + IP) + (i * num)] - 1);
                    MemoryStream input = new MemoryStream(buffer);
                    BinaryReader reader = new BinaryReader(input);
                    numArray[i] = reader.ReadSingle();
                }
                else
                {
                    numArray[i] = 0f;
                }
            }
            return numArray;
        }

        /// <summary>
        /// Plain big-endian IEEE doubles, reversed per 8-byte group: 3F F0 00 00 00 00 00 00 gives
        /// 1.0. LenBytes is 8*Count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double[] ReadSunDoubles(byte[] BytesIn, int IP, int Count, out int LenBytes)
        {
            int num = 8;
            LenBytes = num * Count;
            byte[] buffer = new byte[LenBytes];
            double[] numArray = new double[Count];
            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < num; j++)
                {
                    buffer[j + (i * num)] = BytesIn[((IP + (num - 1)) - j) + (i * num)];
                }
            }
            MemoryStream input = new MemoryStream(buffer);
            BinaryReader reader = new BinaryReader(input);
            for (int k = 0; k < Count; k++)
            {
                numArray[k] = reader.ReadDouble();
            }
            return numArray;
        }

        /// <summary>
        /// Reads two big-endian doubles per element. The result holds 2*Count values, and LenBytes
        /// is 16*Count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double[] ReadSunDouble1s(byte[] BytesIn, int IP, int Count, out int LenBytes)
        {
            int num = 8;
            Count *= 2;
            LenBytes = num * Count;
            byte[] buffer = new byte[LenBytes];
            double[] numArray = new double[Count];
            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < num; j++)
                {
                    buffer[j + (i * num)] = BytesIn[((IP + (num - 1)) - j) + (i * num)];
                }
            }
            MemoryStream input = new MemoryStream(buffer);
            BinaryReader reader = new BinaryReader(input);
            for (int k = 0; k < Count; k++)
            {
                numArray[k] = reader.ReadDouble();
            }
            return numArray;
        }

        /// <summary>
        /// Reads three big-endian doubles per element. The result holds 3*Count values, and
        /// LenBytes is 24*Count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double[] ReadSunDouble2s(byte[] BytesIn, int IP, int Count, out int LenBytes)
        {
            int num = 8;
            Count *= 3;
            LenBytes = num * Count;
            byte[] buffer = new byte[LenBytes];
            double[] numArray = new double[Count];
            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < num; j++)
                {
                    buffer[j + (i * num)] = BytesIn[((IP + (num - 1)) - j) + (i * num)];
                }
            }
            MemoryStream input = new MemoryStream(buffer);
            BinaryReader reader = new BinaryReader(input);
            for (int k = 0; k < Count; k++)
            {
                numArray[k] = reader.ReadDouble();
            }
            return numArray;
        }

        /// <summary>
        /// Reads two big-endian singles per element, appended in byte order with no pairing
        /// structure. The result holds 2*Count floats, and LenBytes is 8*Count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float[] ReadSunComplexs(byte[] BytesIn, int IP, int Count, out int LenBytes)
        {
            int num = 4;
            Count *= 2;
            LenBytes = num * Count;
            byte[] buffer = new byte[LenBytes];
            float[] numArray = new float[Count];
            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < num; j++)
                {
                    buffer[j + (i * num)] = BytesIn[((IP + (num - 1)) - j) + (i * num)];
                }
            }
            MemoryStream input = new MemoryStream(buffer);
            BinaryReader reader = new BinaryReader(input);
            for (int k = 0; k < Count; k++)
            {
                numArray[k] = reader.ReadSingle();
            }
            return numArray;
        }

        /// <summary>
        /// Reads two big-endian doubles per element into a flat array of 2*Count values. LenBytes
        /// is 16*Count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double[] ReadSunCDouble(byte[] BytesIn, int IP, int Count, out int LenBytes)
        {
            int num = 8;
            Count *= 2;
            LenBytes = num * Count;
            byte[] buffer = new byte[LenBytes];
            double[] numArray = new double[Count];
            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < num; j++)
                {
                    buffer[j + (i * num)] = BytesIn[((IP + (num - 1)) - j) + (i * num)];
                }
            }
            MemoryStream input = new MemoryStream(buffer);
            BinaryReader reader = new BinaryReader(input);
            for (int k = 0; k < Count; k++)
            {
                numArray[k] = reader.ReadDouble();
            }
            return numArray;
        }

        /// <summary>
        /// Reinterprets Count bytes as signed, so FF becomes -1 and 7F stays 127. LenBytes equals
        /// Count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static sbyte[] ReadSunSBytes(byte[] BytesIn, int IP, int Count, out int LenBytes)
        {
            sbyte[] numArray = new sbyte[Count];
            LenBytes = Count;
            for (int i = 0; i < Count; i++)
            {
                // The sbyte cast maps 0x80–0xFF onto -128 to -1.
                numArray[i] = (sbyte) BytesIn[IP + i];
            }
            return numArray;
        }

        /// <summary>
        /// Reads Count identifiers, each a length byte followed by that many characters. For
        /// example, 04 44 45 50 54 gives "DEPT" and consumes 5 bytes. A length byte of 0 gives an
        /// empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string[] ReadSunIdents(byte[] BytesIn, int IP, int Count, out int LenBytes)
        {
            string[] strArray = new string[Count];
            int index = IP;
            LenBytes = 0;
            for (int i = 0; i < Count; i++)
            {
                // The length prefix is a single byte, so one identifier holds at most 255
                // characters.
                int num3 = BytesIn[index];
                string str = "";
                for (int j = 0; j < num3; j++)
                {
                    // Each byte becomes the char with the same code, so bytes 0–255 map one-to-one
                    // onto U+0000–U+00FF.
                    str = str + ((char) BytesIn[(index + 1) + j]).ToString();
                }
                strArray[i] = str;
                LenBytes += 1 + num3;
                // The cursor is recomputed from IP and the running total, so the next identifier
                // starts right after this one.
                index = IP + LenBytes;
            }
            return strArray;
        }

        /// <summary>
        /// Reads Count strings that each begin with a UVARI length, the layout GetSunAsciiBytes
        /// writes. LenBytes adds the prefix width and the character count for each string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string[] ReadSunAsciis(byte[] BytesIn, int IP, int Count, out int LenBytes)
        {
            int num;
            string[] strArray = new string[Count];
            LenBytes = 0;
            int ip = IP;
            for (int i = 0; i < Count; i++)
            {
                // num receives the prefix width (1, 2 or 4); the characters start at ip + num.
                int num3 = ReadSunUVARI(BytesIn, ip, out num);
                string str = "";
                for (int j = 0; j < num3; j++)
                {
                    str = str + ((char) BytesIn[ip + num + j]).ToString();
                }
                strArray[i] = str;
                LenBytes += num + num3;
                // Example: a string with prefix 80 C8 (200 characters) moves the cursor by 2 + 200
                // = 202 bytes.
                ip = IP + LenBytes;
            }
            return strArray;
        }

        /// <summary>
        /// Reads Count 8-byte timestamps and formats each one as "yyyyMMdd:HHmmss" digits. For
        /// example, bytes 7C 03 0F 0E 1E 2D gives "20240315:143045". Each entry consumes exactly 8
        /// bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string[] ReadSunDTimes(byte[] BytesIn, int IP, int Count, out int LenBytes)
        {
            string[] strArray = new string[Count];
            LenBytes = 0;
            int index = IP;
            for (int i = 0; i < Count; i++)
            {
                // 0x76C is 1900, the offset that GetSunDateBytes subtracts when writing the year.
                int num3 = BytesIn[index] + 0x76c;
                int num4 = BytesIn[index + 1];
                // The second byte is split into nibbles; only the low nibble num6 is used as the
                // month. A month up to 12 fits there.
                int num5 = num4 / 0x10;
                int num6 = num4 % 0x10;
                int num7 = BytesIn[index + 2];
                int num8 = BytesIn[index + 3];
                int num9 = BytesIn[index + 4];
                int num10 = BytesIn[index + 5];
                int num11 = (BytesIn[index + 6] * 0x100) + BytesIn[index + 7];
                string str = "";
                // year*10000 + month*100 + day packs the date into decimal digits, e.g. 2024*10000
                // + 3*100 + 15 = 20240315.
                long num12 = (((num3 * 0x2710) + (num6 * 100)) + num7);
                str = num12.ToString();
                string str2 = "";
                // hour*10000 + minute*100 + second: 14, 30 and 45 give 143045. Hours below 10 give
                // five digits, since ToString adds no leading zero.
                int num13 = ((((num8 * 0x2710) + (num9 * 100)) + num10));
                str2 = num13.ToString();
                
               
                // The date and time parts are joined with a colon, so each entry reads
                // "date:time".
                strArray[i] = str + ":" + str2;
                LenBytes += 8;
                index = IP + LenBytes;
            }
            return strArray;
        }

        /// <summary>
        /// Reads Count object names, each a UVARI origin, a copy byte, a length byte and the name.
        /// Each one is formatted as "name:origin:copy". For example, 02 00 02 47 52 gives "GR:2:0".
        /// This is the layout GetDlisObjectNameBytes writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string[] ReadSunObNames(byte[] BytesIn, int IP, int Count, out int LenBytes)
        {
            int num;
            string[] strArray = new string[Count];
            LenBytes = 0;
            int ip = IP;
            for (int i = 0; i < Count; i++)
            {
                // num holds the origin's width, which fixes where the copy byte (ip+num) and the
                // length byte (ip+num+1) sit.
                int num2 = ReadSunUVARI(BytesIn, ip, out num);
                int num3 = BytesIn[ip + num];
                int num4 = BytesIn[(ip + num) + 1];
                string str = "";
                for (int j = 0; j < num4; j++)
                {
                    str = str + ((char) BytesIn[((ip + num) + 2) + j]).ToString();
                }
                // The name comes first and the numbers after it, which is the reverse of their
                // order in the bytes.
                str = str + ":" + num2.ToString() + ":" + num3.ToString();
                strArray[i] = str;
                // Consumed bytes are the origin width, plus 2 for the copy and length bytes, plus
                // the name length; "GR" with a 1-byte origin uses 1 + 2 + 2 = 5.
                LenBytes += (num + 2) + num4;
                ip = IP + LenBytes;
            }
            return strArray;
        }

        /// <summary>
        /// Single-name form of ReadSunObNames, returning "name:origin:copy" and its byte length.
        /// ReadSunOBJREFs and ReadSunATTREFs call it to parse the object name inside each
        /// reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReadSunOBNAME(byte[] BytesIn, int IP, out int LenBytes)
        {
            int num3;
            int ip = IP;
            int num2 = ReadSunUVARI(BytesIn, ip, out num3);
            int num4 = BytesIn[ip + num3];
            int num5 = BytesIn[(ip + num3) + 1];
            string str = "";
            for (int i = 0; i < num5; i++)
            {
                str = str + ((char) BytesIn[((ip + num3) + 2) + i]).ToString();
            }
            str = str + ":" + num2.ToString() + ":" + num4.ToString();
            // LenBytes is set directly rather than added to, because this method reads only one
            // name.
            LenBytes = num3 + 2 + num5;
            return str;
        }

        /// <summary>
        /// Reads Count object references, each an identifier-style type (length byte and
        /// characters) followed by an object name. Each one is formatted as
        /// "type:name:origin:copy", e.g. "CHANNEL:GR:2:0".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string[] ReadSunOBJREFs(byte[] BytesIn, int IP, int Count, out int LenBytes)
        {
            string[] strArray = new string[Count];
            LenBytes = 0;
            int newp = IP;
            for (int i = 0; i < Count; i++)
            {
                // The type's length byte comes first; the object name starts right after its
                // characters.
                int num4 = BytesIn[newp];
                string str = "";
                for (int j = 0; j < num4; j++)
                {
                    str = str + ((char) BytesIn[(newp + 1) + j]).ToString();
                }
                newp += 1 + num4;
                int newlenbytes = 0;
                // ReadSunOBNAME reports its own size, since the name's origin width varies.
                string str2 = ReadSunOBNAME(BytesIn, newp, out newlenbytes);
                strArray[i] = str + ":" + str2;
                // One reference is the type length byte, the type characters and the object name's
                // bytes.
                LenBytes += (1 + num4) + newlenbytes;
                newp = IP + LenBytes;
            }
            return strArray;
        }

        /// <summary>
        /// Reads Count attribute references. Each is a type identifier, an object name and a label
        /// identifier, formatted as "type:name:origin:copy:label". LenBytes adds both length bytes,
        /// both strings and the object name's size.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string[] ReadSunATTREFs(byte[] BytesIn, int IP, int Count, out int LenBytes)
        {
            string[] strArray = new string[Count];
            LenBytes = 0;
            int ip = IP;
            for (int i = 0; i < Count; i++)
            {
                int num3 = BytesIn[ip];
                string str = "";
                for (int j = 0; j < num3; j++)
                {
                    str = str + ((char) BytesIn[(ip + 1) + j]).ToString();
                }
                ip += 1 + num3;
                int lenBytes = 0;
                // After this call, ip + lenBytes points at the label's length byte.
                string str2 = ReadSunOBNAME(BytesIn, ip, out lenBytes);
                // The label uses the same one-byte-length layout as the type.
                int num7 = BytesIn[ip + lenBytes];
                string str3 = "";
                for (int k = 0; k < num7; k++)
                {
                    str3 = str3 + ((char) BytesIn[((ip + lenBytes) + 1) + k]).ToString();
                }
                strArray[i] = (str + ":" + str2) + ":" + str3;
                // Example: type "T", name "GR" with a 1-byte origin and label "X" take 2 + 5 + 2 =
                // 9 bytes.
                LenBytes += ((1 + num3) + lenBytes) + 1 + num7;
                ip = IP + LenBytes;
            }
            return strArray;
        }

        /// <summary>
        /// Returns Count raw status bytes unchanged, like ReadSunUBytes. LenBytes equals Count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] ReadSunSTATUS(byte[] BytesIn, int IP, int Count, out int LenBytes)
        {
            byte[] buffer = new byte[Count];
            LenBytes = Count;
            for (int i = 0; i < Count; i++)
            {
                buffer[i] = BytesIn[IP + i];
            }
            return buffer;
        }

        /// <summary>
        /// Reads Count unit strings in the same length-byte-plus-characters layout as
        /// ReadSunIdents; 02 49 4E gives "IN" and consumes 3 bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string[] ReadSunUNITS(byte[] BytesIn, int IP, int Count, out int LenBytes)
        {
            string[] strArray = new string[Count];
            LenBytes = 0;
            int ip = IP;
            for (int i = 0; i < Count; i++)
            {
                int num3 = BytesIn[ip];
                string str = "";
                for (int j = 0; j < num3; j++)
                {
                    str = str + ((char) BytesIn[(ip + 1) + j]).ToString();
                }
                strArray[i] = str;
                LenBytes += 1 + num3;
                ip = IP + LenBytes;
            }
            return strArray;
        }

        /// <summary>
        /// Looks up the fixed byte size for a representation code numbered from 1 to 27. The table
        /// lists 27 entries indexed from code 1. Codes with a 0 entry return 0. Codes outside 1–27
        /// index past the table and throw IndexOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int BytesOfDlisCode(int RepCode)
        {
            int[] numArray = new int[] { 2, 4, 8, 12, 4, 4, 8, 0x10, 0x18, 8, 0x10, 1, 2, 4, 1, 2, 
                4, 0, 0, 0, 8, 0, 0, 0, 0, 1, 0
             };
            // The table is zero-based, so code 1 reads entry 0 (2 bytes) and code 2 reads entry 1
            // (4 bytes).
            return numArray[RepCode - 1];
        }

        /// <summary>
        /// Returns the number of meters per unit for a bracketed length-unit string, so 10 in
        /// "[FT]" equals 10 * 0.3048 = 3.048 m. Matching is exact and case-sensitive; any other
        /// string, including null, gives 1.0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double MeterUnitFactor(string units)
        {
            double num = 1.0;
            // Each test runs on its own; the strings tested are distinct, so at most one branch
            // changes num.
            if ((units == "[IN]") || (units == "[INCH]"))
            {
                num = 0.0254;
            }
            if ((units == "[FT]") || (units == "[FOOT]"))
            {
                num = 0.3048;
            }
            if ((units == "[F]") || (units == "[FATHOM]"))
            {
                // The ternary gives 1.8288 only for "[FATHOM]"; "[F]" gets 0.3048, the same factor
                // as feet.
                num = (units == "[FATHOM]") ? 1.8288 : 0.3048;
            }
            if ((units == "[DM]") || (units == "[DECIMETRE]"))
            {
                num = 0.1;
            }
            if ((units == "[CM]") || (units == "[CENTIMETRE]"))
            {
                num = 0.01;
            }
            if ((units == "[MM]") || (units == "[MILLIMETRE]"))
            {
                num = 0.001;
            }
            // num is returned unchanged at 1.0 when no branch matched, so meters and unknown units
            // are treated the same way.
            return num;
        }

        /// <summary>
        /// Returns milliseconds per unit for a time-unit string: "S" or "[S]" gives 1000. "ms",
        /// "[MS]" and any other string give 1.0. Matching is exact and case-sensitive, so "s" or
        /// "[ms]" get 1.0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double msTimeUnitFactor(string units)
        {

            double num = 1.0;
            // The plain "S" and bracketed "[S]" spellings both count as seconds.
            if ((units == "S") || (units == "[S]"))
            {
                num = 1000.0;
            }
            if ((units == "ms") || (units == "[MS]"))
            {
                num = 1.0;
            }
            return num;
        }
    }
}
