/*
 * Converts raw logging-data bytes between byte orders and between numeric, string and date forms,
 * using only static helpers with no shared state. One group maps numeric data codes to byte
 * widths, type-name strings and other codes; the readers then use those widths to reverse each
 * fixed-size word when two machine codes differ, and parse the result with BinaryReader, which
 * always reads little-endian. Sun readers reverse bytes unconditionally, and the IBM and LIS
 * readers compute a float from the four bytes arithmetically. The writers produce little-endian
 * bytes through BinaryWriter, plus variable-length integers, length-prefixed strings and an
 * eight-byte timestamp.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Data;

namespace Bravitix.LoggingDataIO._DataAL
{
    public class DataExchangeUtil:DlisDataExchange
    {
    //Functions for raw data exchange
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static int lbycls(int ircd) //return byte length from data code
        {
            int num = 0;
            switch (ircd)
            {
                case 1:
                    {
                        num = 4; break;
                    }
                case 65:
                    {
                        num = 8; break;
                    }
                case 385:
                    {
                        num = 4; break;
                    }
                case 449:
                    {
                        num = 2; break;
                    }
                case 833:
                    {
                        num = 2; break;
                    }
                case 897:
                    {
                        num = 1; break;
                    }
                case 961:
                    {
                        num = 1; break;
                    }
                case 1025:
                    {
                        num = 1; break;
                    }
                case 1089:
                    {
                        num = 1; break;
                    }
            }
            return num;
        }
        /// <summary>
        /// Reverses the byte order of each lword-byte word of buf in place, but only when idimach
        /// and idomach differ. With lword 4, bytes {a,b,c,d,e,f,g,h} become {d,c,b,a,h,g,f,e}. Only
        /// whole words are touched, so with lbuf 10 and lword 4 the last two bytes stay as they
        /// are. A word length of 0 makes the division throw when the codes differ.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static void bytetrsl(ref byte[] buf,int lbuf,int lword,int idimach,int idomach) //byte array exchange
        {
            // Scratch word: the reversed copy is built here first so the original bytes are not
            // overwritten while still being read.
            byte[] buf1 = new byte[lword];
            if (idimach != idomach)
            {
                int num = lbuf / lword;
                for (int i = 0; i < num; i++)
                {
                    for (int j = 0; j < lword; j++)
                    {
                        int num2 = j + i * lword;
                        buf1[lword - j - 1] = buf[num2];
                    }
                    for (int j = 0; j < lword; j++)
                    {
                        buf[j + i * lword] = buf1[j];
                    }
                }
            }
        }
        /// <summary>
        /// Puts a buffer of values of data code ircd into host byte order in place. Values of width
        /// 4 or more are reversed word by word when the machine codes differ. Narrower values are
        /// swapped in 4-byte groups regardless of machine codes when iwordalt is 1, because the
        /// fixed codes 1 and 0 always differ. Otherwise they are swapped at their own width, which
        /// for 1-byte codes changes nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static void GetHostDataStr(ref byte[] buff,int lbuf,int ircd,int iwordalt,int idimach,int idomach)
        {
            int num = lbycls(ircd);
            if (num >= 4)
            {
                bytetrsl(ref buff, lbuf, num, idimach, idomach);
            }
            else
            {
                if (iwordalt == 1)
                {
                    // With 2-byte values {a,b,c,d} this gives {d,c,b,a}, so the two 16-bit values
                    // also trade places as well as being byte-swapped.
                    bytetrsl(ref buff, lbuf, 4, 1, 0);
                }
                else
                {
                    bytetrsl(ref buff, lbuf, num, idimach, idomach);
                }
            }
        }
        /// <summary>
        /// Parses lbuf bytes of data code ircd into floats, writing nfp values into fpvs, which
        /// must already hold at least that many. Bytes are read little-endian, so a buffer in the
        /// other order has to be swapped beforehand. Returns 1 for a listed code and 0 otherwise.
        /// An unlisted code gives width 0 and so nfp 0, and nothing is written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static int GetfpFromDataStr(byte[] buff, int lbuf, ref float[] fpvs, ref int nfp, int ircd)
        {
            int ireturn = 1;
            MemoryStream MS = new MemoryStream(buff);
            BinaryReader BR = new BinaryReader(MS);
            int num = lbycls(ircd);
            // Whole values only: lbuf 10 with width 4 gives nfp 2, and the trailing two bytes are
            // ignored.
            nfp = (num > 0) ? lbuf / num : 0;
            switch (ircd)
            {
                case 1:
                    {
                        for (int i = 0; i < nfp; i++)
                            fpvs[i] = (float)BR.ReadSingle();
                        break;
                    }
                case 65:
                    {
                        // Each 8-byte value is narrowed to float, so precision beyond single
                        // precision is lost.
                        for (int i = 0; i < nfp; i++)
                            fpvs[i] = (float)BR.ReadDouble();
                        break;
                    }
                case 385:
                    {
                        for (int i = 0; i < nfp; i++)
                            fpvs[i] = (float)BR.ReadInt32();
                        break;
                    }
                case 449:
                    {
                        for (int i = 0; i < nfp; i++)
                            fpvs[i] = (float)BR.ReadInt16();
                        break;
                    }
                case 833:
                    {
                        for (int i = 0; i < nfp; i++)
                            fpvs[i] = (float)BR.ReadUInt16();
                        break;
                    }
                case 897:
                    {
                        // The four single-byte codes all read an unsigned byte, so values range
                        // from 0 to 255 with no sign.
                        for (int i = 0; i < nfp; i++)
                            fpvs[i] = (float)BR.ReadByte();
                        break;
                    }
                case 961:
                    {
                        for (int i = 0; i < nfp; i++)
                            fpvs[i] = (float)BR.ReadByte();
                        break;
                    }
                case 1025:
                    {
                        for (int i = 0; i < nfp; i++)
                            fpvs[i] = (float)BR.ReadByte();
                        break;
                    }
                case 1089:
                    {
                        for (int i = 0; i < nfp; i++)
                            fpvs[i] = (float)BR.ReadByte();
                        break;
                    }
                default:
                    {
                        ireturn = 0;
                        break;
                    }
            }
            return ireturn;
        }
        /// <summary>
        /// Maps a data code to a type-name string. The four single-byte codes and any unlisted code
        /// all give "XTFDataType.IBMFloat". The strings here follow their own table and do not line
        /// up with the widths in lbycls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static string CLSTypeStr(int Code)
        {
            string rString = "XTFDataType.Float";
            switch (Code)
            {
                case 1:
                    {
                        rString = "XTFDataType.Float";
                        break;
                    }
                case 65:
                    {
                        rString = "XTFDataType.Real";
                        break;
                    }
                case 385:
                    {
                        rString = "XTFDataType.Double";
                        break;
                    }
                case 449:
                    {
                        rString = "XTFDataType.Int32";
                        break;
                    }
                case 833:
                    {
                        rString = "XTFDataType.Char";
                        break;
                    }
                case 897:
                    {
                        rString = "XTFDataType.IBMFloat";
                        break;
                    }
                case 961:
                    {
                        rString = "XTFDataType.IBMFloat";
                        break;
                    }
                case 1025:
                    {
                        rString = "XTFDataType.IBMFloat";
                        break;
                    }
                case 1089:
                    {
                        rString = "XTFDataType.IBMFloat";
                        break;
                    }
                default:
                    {
                        rString = "XTFDataType.IBMFloat";
                        break;
                    }
            }
            return rString;
        }
        /// <summary>
        /// Maps a data code to another code through independent ifs. At most one can match, and any
        /// unlisted code keeps the starting value 1. The four single-byte codes all map to 6.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static int WisCodeFromCLS(int ClsCode)
        {
            int rCode = 1;
            if (ClsCode == 1) { rCode = 4; }
            if (ClsCode == 65) { rCode = 5; }
            if (ClsCode == 385) { rCode = 3; }
            if (ClsCode == 449) { rCode = 2; }
            if (ClsCode == 833) { rCode = 7; }
            if (ClsCode == 897) { rCode = 6; }
            if (ClsCode == 961) { rCode = 6; }
            if (ClsCode == 1025) { rCode = 6; }
            if (ClsCode == 1089) { rCode = 6; }
            return rCode;
        }
        /// <summary>
        /// Maps a second family of codes the same way: unlisted codes, including 8, give 1, and
        /// both 3 and 7 give 6.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static int WisCodeFromXTF(int XtfCode)
        {
            int rCode = 1;
            if (XtfCode == 2) { rCode = 2; }
            if (XtfCode == 3) { rCode = 6; }
            if (XtfCode == 4) { rCode = 4; }
            if (XtfCode == 7) { rCode = 6; }
            if (XtfCode == 9) { rCode = 7; }
            if (XtfCode == 10) { rCode = 3; }
            if (XtfCode == 11) { rCode = 8; }
            return rCode;
        }
        /// <summary>
        /// Byte width of one value for the second code family: 8 for 8, 4 for 4, 10 and 11, 2 for 2
        /// and 9, and 1 for 3, 7 and any unlisted code. Because 1 is the fallback, callers that
        /// divide by the result never divide by zero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static int LenOfXTFCode(int DataType)
        {
            int rLen = 1;
            switch (DataType)
            {
                case 2:
                    {
                        rLen = 2;
                        break;
                    }
                case 3:
                    {
                        rLen = 1;
                        break;
                    }
                case 4:
                    {
                        rLen = 4;
                        break;
                    }
                case 7:
                    {
                        rLen = 1;
                        break;
                    }
                case 8:
                    {
                        rLen = 8;
                        break;
                    }
                case 9:
                    {
                        rLen = 2;
                        break;
                    }
                case 10:
                    {
                        rLen = 4;
                        break;
                    }
                case 11:
                    {
                        rLen = 4;
                        break;
                    }
            }
            return rLen;
        }
        /// <summary>
        /// Reads the first two bytes as an unsigned 16-bit value, reversing them first when the two
        /// codes differ. For {0x01,0x02}, differing codes give 0x0102 = 258, while equal codes give
        /// 0x0201 = 513. Extra bytes in BytesIn are ignored, and fewer than two make the indexing
        /// throw.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static int ReadXTFUInt16(byte[] BytesIn, int CodeSystem, int CodeHost)
        {
            byte[] bs = new byte[2];
            if (CodeSystem != CodeHost)
            {
                bs[0] = BytesIn[1];
                bs[1] = BytesIn[0];
            }
            else
            {
                bs[0] = BytesIn[0];
                bs[1] = BytesIn[1];
            }
            MemoryStream MS = new MemoryStream(bs);
            BinaryReader BR = new BinaryReader(MS);
            int GetData = (int)BR.ReadUInt16();
            return GetData;
        }
        /// <summary>
        /// Same as the 16-bit reader over four bytes. The unsigned result is cast to int, so values
        /// of 2^31 and above come back negative: {0xFF,0xFF,0xFF,0xFF} gives -1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static int ReadXTFUInt32(byte[] BytesIn, int CodeSystem, int CodeHost)
        {
            byte[] bs = new byte[4];
            if (CodeSystem != CodeHost)
            {
                for (int i = 0; i < 4; i++)
                    bs[i] = BytesIn[3 - i];
            }
            else
            {
                for (int i = 0; i < 4; i++)
                    bs[i] = BytesIn[i];
            }
            MemoryStream MS = new MemoryStream(bs);
            BinaryReader BR = new BinaryReader(MS);
            int GetData = (int)BR.ReadUInt32();
            return GetData;
        }
        /// <summary>
        /// Reads the first four bytes as a single-precision float after the same conditional
        /// reversal. Equal codes read the bytes as they stand, little-endian.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static float ReadXTFfloat(byte[] BytesIn, int CodeSystem, int CodeHost)
        {
            byte[] bs = new byte[4];
            if (CodeSystem != CodeHost)
            {
                for (int i = 0; i < 4; i++)
                    bs[i] = BytesIn[3 - i];
            }
            else
            {
                for (int i = 0; i < 4; i++)
                    bs[i] = BytesIn[i];
            }
            MemoryStream MS = new MemoryStream(bs);
            BinaryReader BR = new BinaryReader(MS);
            float GetData = (float)BR.ReadSingle();
            return GetData;
        }
        /// <summary>
        /// Reverses each LenData-byte value of BytesBlock in place when the codes differ, swapping
        /// byte j with byte LenData-1-j up to the midpoint. Width-1 types run zero inner passes,
        /// and bytes past the last whole value are left alone. The array is modified in the
        /// caller's memory, so ref only matters if the reference itself were replaced.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static void XTFBytesExchange(ref byte[] BytesBlock, int LenBlock, int DataType, int CodeSystem, int CodeHost)
        {
            int LenData = LenOfXTFCode(DataType);
            int Num = LenBlock / LenData;
            if (CodeSystem != CodeHost)
            {
                for (int i = 0; i < Num; i++)
                    for (int j = 0; j < LenData / 2; j++)
                    {
                        byte t = BytesBlock[j + i * LenData];
                        BytesBlock[j + i * LenData] = BytesBlock[LenData - 1 - j + i * LenData];
                        BytesBlock[LenData - 1 - j + i * LenData] = t;
                    }
            }
        }
        /// <summary>
        /// Converts a single value of the given type to float. Only the first LenData bytes are
        /// reordered, but they are reordered inside the caller's array, so calling this twice on
        /// the same bytes with differing codes flips them back. Types 3, 7 and unlisted types take
        /// the first byte as an unsigned 0 to 255. Type 8 is read as a double and narrowed, and
        /// type 11 as an unsigned 32-bit value, which float holds only approximately above 2^24.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static float GetXtfFloatValueFromBytes(byte[] ValueBytes, int DataType, int CodeSystem, int CodeHost)
        {
            int LenData = LenOfXTFCode(DataType);
            XTFBytesExchange(ref ValueBytes, LenData, DataType, CodeSystem, CodeHost);
            MemoryStream MS = new MemoryStream(ValueBytes);
            BinaryReader BR = new BinaryReader(MS);
            float GetData = 0.0F;
            switch (DataType)
            {
                case 2:
                    GetData = (float)BR.ReadInt16();
                    break;
                case 3:
                    GetData = (float)ValueBytes[0];
                    break;
                case 4:
                    GetData = (float)BR.ReadSingle();
                    break;
                case 7:
                    GetData = (float)ValueBytes[0];
                    break;
                case 8:
                    GetData = (float)BR.ReadDouble();
                    break;
                case 9:
                    GetData = (float)BR.ReadUInt16();
                    break;
                case 10:
                    GetData = (float)BR.ReadInt32();
                    break;
                case 11:
                    GetData = (float)BR.ReadUInt32();
                    break;
                default:
                    GetData = (float)ValueBytes[0];
                    break;
            }
            return GetData;
        }
        /// <summary>
        /// Packs the current local date as year*65536 + month*256 + day, so the month and day each
        /// occupy one byte under the year. For example, month 3 and day 7 contribute 3*256+7 = 775.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static int GetXtfSunDateInt32()
        {
            System.DateTime TimeNow = System.DateTime.Now;
            int Date1 = (TimeNow.Year) * 256 * 256 + TimeNow.Month * 256 + TimeNow.Day;
            return Date1;
        }
        /// <summary>
        /// Packs the current local time with the hour in the top byte, the minute and second in the
        /// next two, and a zero low byte. The largest hour, 23, gives 23*2^24 = 385875968, which
        /// still fits in a signed int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static int GetXtfSunTimeInt32()
        {
            System.DateTime TimeNow = System.DateTime.Now;
            int Date1 = TimeNow.Hour * 256 * 256 * 256 + TimeNow.Minute * 256 * 256 + TimeNow.Second * 256;
            return Date1;
        }
        /// <summary>
        /// Reads the first four bytes little-endian as a float. A shorter array makes BinaryReader
        /// throw EndOfStreamException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static float ReadPcSingle(byte[] BytesIn)
        {
            MemoryStream MS = new MemoryStream(BytesIn);
            BinaryReader BR = new BinaryReader(MS);
            float GetData = (float)BR.ReadSingle();
            MS.Close(); BR.Close();
            return GetData;
        }
        /// <summary>
        /// Little-endian signed 16-bit read: {0xFE,0xFF} gives -2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static int ReadPcInt16(byte[] BytesIn)
        {
            MemoryStream MS = new MemoryStream(BytesIn);
            BinaryReader BR = new BinaryReader(MS);
            int GetData = (int)BR.ReadInt16();
            MS.Close(); BR.Close();
            return GetData;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static int ReadPcInt32(byte[] BytesIn)
        {
            MemoryStream MS = new MemoryStream(BytesIn);
            BinaryReader BR = new BinaryReader(MS);
            int GetData = (int)BR.ReadInt32();
            MS.Close(); BR.Close();
            return GetData;
        }
        /// <summary>
        /// Little-endian unsigned 16-bit read widened to int, so {0xFE,0xFF} gives 65534 rather
        /// than -2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static int ReadPcUInt16(byte[] BytesIn)
        {
            MemoryStream MS = new MemoryStream(BytesIn);
            BinaryReader BR = new BinaryReader(MS);
            int GetData = (int)BR.ReadUInt16();
            MS.Close(); BR.Close();
            return GetData;
        }
        /// <summary>
        /// Returns long so that the full unsigned 32-bit range, up to 4294967295, stays positive.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static long ReadPcUInt32(byte[] BytesIn)
        {
            MemoryStream MS = new MemoryStream(BytesIn);
            BinaryReader BR = new BinaryReader(MS);
            long GetData = (long)BR.ReadUInt32();
            MS.Close(); BR.Close();
            return GetData;
        }
        /// <summary>
        /// Reads the first four bytes big-endian by reversing them into a copy, then reading
        /// little-endian. The caller's array is left unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static float ReadSunSingle(byte[] BytesIn)
        {
            byte[] Bytes1 = new byte[4];
            for (int i = 0; i < 4; i++)
                Bytes1[i] = BytesIn[3 - i];
            MemoryStream MS = new MemoryStream(Bytes1);
            BinaryReader BR = new BinaryReader(MS);
            float GetData = (float)BR.ReadSingle();
            return GetData;
        }
        /// <summary>
        /// Big-endian signed 16-bit read: {0xFF,0xFE} is reversed to {0xFE,0xFF} and gives -2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static int ReadSunInt16(byte[] BytesIn)
        {
            byte[] Bytes1 = new byte[2];
            Bytes1[0] = BytesIn[1];
            Bytes1[1] = BytesIn[0];
            MemoryStream MS = new MemoryStream(Bytes1);
            BinaryReader BR = new BinaryReader(MS);
            int GetData = (int)BR.ReadInt16();
            MS.Close(); BR.Close();
            return GetData;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static int ReadSunInt32(byte[] BytesIn)
        {
            byte[] Bytes1 = new byte[4];
            for (int i = 0; i < 4; i++)
                Bytes1[i] = BytesIn[3 - i];
            MemoryStream MS = new MemoryStream(Bytes1);
            BinaryReader BR = new BinaryReader(MS);
            int GetData = (int)BR.ReadInt32();
            MS.Close(); BR.Close();
            return GetData;
        }
        /// <summary>
        /// Big-endian unsigned 16-bit read: {0x01,0x02} gives 258.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static int ReadSunUInt16(byte[] BytesIn)
        {
            byte[] Bytes1 = new byte[2];
            Bytes1[0] = BytesIn[1];
            Bytes1[1] = BytesIn[0];
            MemoryStream MS = new MemoryStream(Bytes1);
            BinaryReader BR = new BinaryReader(MS);
            int GetData = (int)BR.ReadUInt16();
            MS.Close(); BR.Close();
            return GetData;
        }
        /// <summary>
        /// Big-endian unsigned 32-bit read returned as long, so {0xFF,0xFF,0xFF,0xFF} gives
        /// 4294967295.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static long ReadSunUInt32(byte[] BytesIn)
        {
            byte[] Bytes1 = new byte[4];
            for (int i = 0; i < 4; i++)
                Bytes1[i] = BytesIn[3 - i];
            MemoryStream MS = new MemoryStream(Bytes1);
            BinaryReader BR = new BinaryReader(MS);
            long GetData = (long)BR.ReadUInt32();
            MS.Close(); BR.Close();
            return GetData;
        }
        /// <summary>
        /// Builds a float from four bytes arithmetically. The top bit of the first byte is the
        /// sign, its low seven bits form E, and the other three bytes form a 24-bit SM. The sum of
        /// the three terms equals SM * 2^(4E-280). For {0x41,0x10,0x00,0x00}, E is 65 and SM is
        /// 2^20, giving 2^20 * 2^-20 = 1.0. The sum is computed in double and narrowed at the end.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static float ReadIbmSingle(byte[] BytesIn)
        {
            float Value = 0.0F;
            int B0 = (int)BytesIn[0];
            int B1 = (int)BytesIn[1];
            int B2 = (int)BytesIn[2];
            int B3 = (int)BytesIn[3];
            float VN = 1.0F; int B0Se;
            if (B0 / 128 == 1)
            {
                VN = -1.0F; B0 = B0 - 128; B0Se = 1;
            }
            else { B0Se = 0; }
            int E = B0;
            int SM = ((B1 * 256 * 256) + (B2 * 256) + B3);

            // Only an all-zero word takes this shortcut; a set sign bit with zero E and SM goes
            // through the formula and yields -0.0.
            if ((E == 0) && (B0Se == 0) && (SM == 0)) { Value = 0.0F; }
            else
            { Value = VN * (float)((B1 * System.Math.Pow(2.0, (4 * E + 16 - 24 - 256))) + (B2 * System.Math.Pow(2.0, (4 * E + 8 - 24 - 256))) + (B3 * System.Math.Pow(2.0, (4 * E - 24 - 256)))); }

            return Value;
        }
        /// <summary>
        /// Builds a float from four bytes by reading them as a big-endian IEEE single (Get1) and
        /// correcting it with M. M is the 8-bit field made of the low seven bits of the first byte
        /// and the top bit of the second. For {0x40,0xC0,0x00,0x00}, M is 129 and Get1 is 6.0, so
        /// the positive branch gives 0.5*6.0 - 2^1 = 1.0. An all-zero word returns 0 directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static float ReadLisSingle(byte[] BytesIn)
        {
            byte[] Bytes1 = new byte[4];
            int B0 = (int)BytesIn[0];
            int B1 = (int)BytesIn[1];
            int B2 = (int)BytesIn[2];
            int B3 = (int)BytesIn[3];
            int B1Min = B1;
            int M = 0;
            int VN = 0;

            if (B0 >= 128) { VN = -1; M = (B0 - 128) * 2 + B1Min / 128; }
            else { VN = 1; M = B0 * 2 + B1Min / 128; };
            // Bytes1 is an unchanged copy of the first four input bytes, handed to ReadSunSingle
            // below.
            Bytes1[0] = BytesIn[0];
            Bytes1[1] = BytesIn[1];
            Bytes1[2] = BytesIn[2];
            Bytes1[3] = BytesIn[3];

            float GetData = 0.0F;
            if ((B0 == 0) && (B1 == 0) && (B2 == 0) && (B3 == 0))
            {
                GetData = 0.0F;
            }
            else
            {
                float Get1 = (float)ReadSunSingle(Bytes1);
                if (VN > 0) GetData = 0.5F * Get1 - (float)System.Math.Pow(2.0, (M - 128));
                else GetData = -Get1 * (float)System.Math.Pow(2.0, (254 - 2 * M)) - (float)System.Math.Pow(2.0, (128 - M));
            }
            return GetData;
        }

        /// <summary>
        /// Chooses the float reader by machine code: 0 little-endian, 1 big-endian, 2
        /// ReadIbmSingle, 3 ReadLisSingle. Any other code returns 0.0 without reading.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static float ReadAllMachineSingle(byte[] BytesIn, int idimach)
        {
            float RField = 0.0F;
            if (idimach == 0) { RField = ReadPcSingle(BytesIn); }
            else if (idimach == 1) { RField = ReadSunSingle(BytesIn); }
            else if (idimach == 2) { RField = ReadIbmSingle(BytesIn); }
            else if (idimach == 3) { RField = ReadLisSingle(BytesIn); }
            return RField;
        }
        /// <summary>
        /// Machine code 0 reads little-endian, and every other code, including 2 and 3, reads
        /// big-endian.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static int ReadAllMachineInt16(byte[] BytesIn, int idimach)
        {
            int RField;
            if (idimach == 0) { RField = ReadPcInt16(BytesIn); }
            else { RField = ReadSunInt16(BytesIn); }
            return RField;
        }
        /// <summary>
        /// Same two-way choice as the Int16 reader. The int result is cast back to UInt16, which
        /// cannot lose bits because it came from a 16-bit read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static UInt16 ReadAllMachineUInt16(byte[] BytesIn, int idimach)
        {
            UInt16 RField;
            if (idimach == 0) { RField = (UInt16)ReadPcUInt16(BytesIn); }
            else { RField = (UInt16)ReadSunUInt16(BytesIn); }
            return RField;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static int ReadAllMachineInt32(byte[] BytesIn, int idimach)
        {
            int RField;
            if (idimach == 0) { RField = ReadPcInt32(BytesIn); }
            else { RField = ReadSunInt32(BytesIn); }
            return RField;
        }

        /// <summary>
        /// Writes each float as four little-endian bytes into a buffer sized exactly 4*count, so
        /// the stream can never grow past it. No arguments give an empty array. Closing the stream
        /// does not affect the returned array, which the stream wrote into directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static byte[] GetPcSingleBytes(params float[] Value)
        {
            int Num = Value.Length;
            int LenOfSingle = 4;
            int TotalLen = LenOfSingle * Num;
            byte[] buff = new byte[TotalLen];
            MemoryStream MS = new MemoryStream(buff);
            BinaryWriter BW = new BinaryWriter(MS);
            BW.BaseStream.Position = 0;
            for (int i = 0; i < Num; i++)
                BW.Write(Value[i]);
            MS.Close();
            return buff;
        }
        /// <summary>
        /// Same layout with eight bytes per double: two values give 16 bytes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static byte[] GetPCDoubleBytes(params double[] Value)
        {
            int Num = Value.Length;
            int LenOfSingle = 8;
            int TotalLen = LenOfSingle * Num;
            byte[] buff = new byte[TotalLen];
            MemoryStream MS = new MemoryStream(buff);
            BinaryWriter BW = new BinaryWriter(MS);
            BW.BaseStream.Position = 0;
            for (int i = 0; i < Num; i++)
                BW.Write(Value[i]);
            MS.Close();
            return buff;
        }
        /// <summary>
        /// Two little-endian bytes per short: -2 becomes {0xFE,0xFF}.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static byte[] GetPCInt16Bytes(params short[] Value)
        {
            int Num = Value.Length;
            int LenOfSingle = 2;
            int TotalLen = LenOfSingle * Num;
            byte[] buff = new byte[TotalLen];
            MemoryStream MS = new MemoryStream(buff);
            BinaryWriter BW = new BinaryWriter(MS);
            BW.BaseStream.Position = 0;
            for (int i = 0; i < Num; i++)
                BW.Write(Value[i]);
            MS.Close();
            return buff;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static byte[] GetPcInt32Bytes(params int[] Value)
        {
            int Num = Value.Length;
            int LenOfSingle = 4;
            int TotalLen = LenOfSingle * Num;
            byte[] buff = new byte[TotalLen];
            MemoryStream MS = new MemoryStream(buff);
            BinaryWriter BW = new BinaryWriter(MS);
            BW.BaseStream.Position = 0;
            for (int i = 0; i < Num; i++)
                BW.Write(Value[i]);
            MS.Close();
            return buff;
        }
        /// <summary>
        /// Writes one byte per value, keeping only the low eight bits: 300 becomes 44, and -1
        /// becomes 255.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static byte[] GetPcUshortBytes(params int[] Value)
        {
            int Num = Value.Length;
            int LenOfSingle = 1;
            int TotalLen = LenOfSingle * Num;
            byte[] buff = new byte[TotalLen];
            for (int i = 0; i < Num; i++)
            {
                buff[i] = (byte)Value[i];
            }
            return buff;
        }
        /// <summary>
        /// Writes two little-endian bytes per value after an unchecked cast to UInt16: 70000
        /// becomes 4464, and -1 becomes 65535. A single int argument resolves to this overload
        /// rather than the UInt32 one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static byte[] GetPcUint16Bytes(params int[] Value)
        {
            int Num = Value.Length;
            int LenOfSingle = 2;
            int TotalLen = LenOfSingle * Num;
            byte[] buff = new byte[TotalLen];
            MemoryStream MS = new MemoryStream(buff);
            BinaryWriter BW = new BinaryWriter(MS);
            BW.BaseStream.Position = 0;
            for (int i = 0; i < Num; i++)
            {
                BW.Write((UInt16)Value[i]);
            }
            MS.Close();
            return buff;
        }
        /// <summary>
        /// Same as the int overload, for unsigned 32-bit inputs; bits above the low 16 are dropped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static byte[] GetPcUint16Bytes(params UInt32[] Value)
        {
            int Num = Value.Length;
            int LenOfSingle = 2;
            int TotalLen = LenOfSingle * Num;
            byte[] buff = new byte[TotalLen];
            MemoryStream MS = new MemoryStream(buff);
            BinaryWriter BW = new BinaryWriter(MS);
            BW.BaseStream.Position = 0;
            for (int i = 0; i < Num; i++)
            {
                BW.Write((UInt16)Value[i]);
            }
            MS.Close();
            return buff;
        }
        /// <summary>
        /// Writes the low 32 bits of each long as an unsigned little-endian value: 4294967296
        /// becomes four zero bytes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static byte[] GetPcUint32Bytes(params long[] Value)
        {
            int Num = Value.Length;
            int LenOfSingle = 4;
            int TotalLen = LenOfSingle * Num;
            byte[] buff = new byte[TotalLen];
            MemoryStream MS = new MemoryStream(buff);
            BinaryWriter BW = new BinaryWriter(MS);
            BW.BaseStream.Position = 0;
            for (int i = 0; i < Num; i++)
            {
                BW.Write((UInt32)Value[i]);
            }
            MS.Close();
            return buff;
        }
        /// <summary>
        /// Encodes each value in a big-endian variable-length form: below 128 one byte, below
        /// 0x4000 two bytes with the top bit set, otherwise four bytes with the top two bits set.
        /// For example, 200 becomes {0x80,0xC8}, and 0x12345 becomes {0xC0,0x01,0x23,0x45}. A
        /// negative value takes the one-byte branch and keeps its low eight bits.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static byte[] GetPcUVARIBytes(params int[] Value)
        {
            int Num = Value.Length;
            int LenOfSingle = 4;
            int MaxLen = Num * LenOfSingle;
            // Sized for the four-byte worst case of every value; the used prefix is copied into an
            // exact-length array at the end.
            byte[] buff1 = new byte[MaxLen];
            int TotalLen = 0;
            for (int i = 0; i < Num; i++)
            {
                byte[] buff; int LenOfBuff;
                if (Value[i] < 128)
                {
                    LenOfBuff = 1;
                    buff = new byte[LenOfBuff];
                    buff[0] = (byte)Value[i];
                }
                else if (Value[i] < 0x4000)
                {
                    LenOfBuff = 2;
                    buff = new byte[LenOfBuff];
                    buff[0] = (byte)(Value[i] / 256 + 128);
                    buff[1] = (byte)(Value[i] % 256);
                }
                else
                {
                    LenOfBuff = 4;
                    buff = new byte[LenOfBuff];
                    // Adding 128 + 64 sets the two flag bits above the top byte of the value.
                    buff[0] = (byte)(Value[i] / 0x1000000 + 128 + 64);
                    buff[1] = (byte)((Value[i] / 0x10000) % 256);
                    buff[2] = (byte)(((Value[i] % 0x10000) / 256));
                    buff[3] = (byte)(Value[i] % 256);
                }
                for (int j = 0; j < LenOfBuff; j++)
                {
                    buff1[j + TotalLen] = buff[j];
                }
                TotalLen = TotalLen + LenOfBuff;
            }
            byte[] buff2 = new byte[TotalLen];
            for (int i = 0; i < TotalLen; i++)
            {
                buff2[i] = buff1[i];
            }
            return buff2;
        }
        /// <summary>
        /// Produces a one-byte character count followed by the string bytes in Encoding.Default, so
        /// "ABC" gives {3,0x41,0x42,0x43}. The count is cast to byte, so it wraps for strings
        /// longer than 255 characters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static byte[] GetPcIdentBytes(string IdentStr)
        {
            int LenIndent = IdentStr.Length + 1;
            byte[] buff = new byte[LenIndent];
            buff[0] = (byte)(LenIndent - 1);
            byte[] Getbytes = Encoding.Default.GetBytes(IdentStr);
            for (int i = 0; i < LenIndent - 1; i++)
                buff[i + 1] = Getbytes[i];
            return buff;
        }
        /// <summary>
        /// Produces a variable-length count from GetPcUVARIBytes followed by the string bytes. A
        /// 200-character string gets the two-byte prefix {0x80,0xC8}, making 202 bytes in all. An
        /// empty string gives the single byte 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static byte[] GetPCAsciiBytes(string AsciiStr)
        {
            int LenString = AsciiStr.Length;
            byte[] buff1 = GetPcUVARIBytes(LenString);
            int LenOfbuff1 = buff1.Length;
            int TotalLen = LenOfbuff1 + LenString;
            byte[] buff = new byte[TotalLen];
            for (int i = 0; i < LenOfbuff1; i++)
            {
                buff[i] = buff1[i];
            }
            byte[] Getbytes = Encoding.Default.GetBytes(AsciiStr);
            for (int i = 0; i < LenString; i++)
            {
                buff[i + LenOfbuff1] = Getbytes[i];
            }
            return buff;
        }
        /// <summary>
        /// Stamps the current local time as eight bytes: year offset, month, day, hour, minute,
        /// second, then two zero bytes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public static byte[] GetPcDateBytes()
        {
            int LenOfBytes = 8;
            byte[] buff = new byte[LenOfBytes];
            System.DateTime TimeNow = System.DateTime.Now;
            int TheYear = TimeNow.Year;
            // Year mapping: below 50 gains 100, 50 to 1899 is kept, and 1900 or later loses 1900.
            // So a year of 1900 + n is stored as n, which fits in the byte for n up to 255.
            if (TheYear < 50) { TheYear = TheYear + 100; }
            else if (TheYear < 1900) { }
            else { TheYear = TheYear - 1900; }
            buff[0] = (byte)TheYear;
            buff[1] = (byte)TimeNow.Month;
            buff[2] = (byte)TimeNow.Day;
            buff[3] = (byte)TimeNow.Hour;
            buff[4] = (byte)TimeNow.Minute;
            buff[5] = (byte)TimeNow.Second;
            buff[6] = 0;
            buff[7] = 0;
            return buff;
        }
    }

}
