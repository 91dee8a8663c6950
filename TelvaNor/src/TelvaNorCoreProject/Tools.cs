/*
 * Decodes fields of binary records: it swaps byte order in buffers, reads numbers, strings, dates
 * and units at an offset, and maps numeric type codes to byte sizes, format strings, display kinds
 * and unit factors. Every reader that takes an offset also reports, through an out length, how
 * many bytes it consumed, so a caller can add that length to its offset before the next read.
 * BinaryReader always reads little-endian, so readers of big-endian fields first copy the bytes,
 * reversed, into a scratch array. Two separate code families appear: GetDataLength, SwapByteOrder,
 * ConvertBufferToFloats, GetDataFormatString and GetDataDisplayType share one set of ids, while
 * GetDataTypeLength, SwapDataByteOrder and ReadValue share another.
 */
using System;
using System.IO;
using System.Management;

namespace TelvaNorCoreProject
{
    /// <summary>
    /// Holds no fields, so each method depends only on its arguments. Methods that swap bytes
    /// change the caller's array itself, because arrays are passed as references.
    /// </summary>
    static class Tools
    {
        /// <summary>
        /// Maps an element type id to its size in bytes. An id that is not listed returns 0, and
        /// callers that divide a byte count by this size then throw DivideByZeroException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetDataLength(int iDataId)
        {
            int nDataLen = 0;
            switch (iDataId)
            {
                // The ids here are the same set that ConvertBufferToFloats handles, and its case
                // comments name their types; for example 65 is the 8-byte Real64 and 449 the
                // 2-byte Int16.
                case 1: nDataLen = 4; break;
                case 65: nDataLen = 8; break;
                case 385: nDataLen = 4; break;
                case 449: nDataLen = 2; break;
                case 833: nDataLen = 2; break;
                case 897: nDataLen = 1; break;
                case 961: nDataLen = 1; break;
                case 1025: nDataLen = 1; break;
                case 1089: nDataLen = 1; break;
            }
            return nDataLen;
        }

        /// <summary>
        /// Reverses the bytes inside each nDataLen-sized element of the buffer in place, but only
        /// when nTagValue and nByteOrder differ.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ReverseBytes(ref byte[] pMemoryBuffer, int nLen, int nDataLen, int nTagValue, int nByteOrder)
        {
            
            // Scratch copy of one element: the whole element is read into it before anything is
            // written back, so no source byte is overwritten halfway through the copy.
            byte[] tmp = new byte[nDataLen];

            // Nothing changes when the two values match; any two different values count as a
            // mismatch.
            if (nTagValue != nByteOrder)
            {
                // Only whole elements are reversed: with nLen 10 and nDataLen 4 there are 2
                // groups, and the last 2 bytes stay as they are. An nDataLen of 0 throws here on a
                // mismatch.
                int nLen2 = nLen / nDataLen;
                for (int n = 0; n < nLen2; n++)
                {
                    for (int i = 0; i < nDataLen; i++)
                    {
                        int m = i + n * nDataLen;
                        // Byte i of element n moves to position nDataLen-1-i, so 01 02 03 04 05 06
                        // 07 08 becomes 04 03 02 01 08 07 06 05.
                        tmp[(nDataLen - i - 1)] = pMemoryBuffer[m];
                    }

                    for (int i = 0; i < nDataLen; i++)
                    {
                        pMemoryBuffer[i + n * nDataLen] = tmp[i];
                    }


                }
            }

        }

        /// <summary>
        /// Chooses the element size and the order check for ReverseBytes from a GetDataLength id;
        /// nSystemByteOrder affects only types smaller than 4 bytes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SwapByteOrder(ref byte[] pBuffer, int nLen, int iDataId, int nSystemByteOrder, int nRecordByteOrder, int nDataByteOrder)
        {
            
            int nDataLen = GetDataLength(iDataId);
            // 4-byte and 8-byte types are reversed only when the data order differs from the
            // record order.
            if (nDataLen > 3)
                ReverseBytes(ref pBuffer, nLen, nDataLen, nDataByteOrder, nRecordByteOrder);
            else
            {
                // For 1-byte and 2-byte types with system order 1, ReverseBytes gets tag 1 against
                // order 0, which always differ, so the buffer is reversed in 4-byte groups
                // whatever the data and record orders are. Two 16-bit values stored as a b c d
                // therefore become d c b a: each value is byte-swapped and the pair also trades
                // places.
                if (nSystemByteOrder == 1)
                    ReverseBytes(ref pBuffer, nLen, 4, 1, 0);
                else
                    ReverseBytes(ref pBuffer, nLen, nDataLen, nDataByteOrder, nRecordByteOrder);
            }
        }

       

        /// <summary>
        /// Turns the first nLen bytes of pBuffer into floats according to a type id and returns the
        /// count through nLen_Data; the reader starts at index 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int ConvertBufferToFloats(byte[] pBuffer, int nLen, ref float[] pDataOut, ref int nLen_Data, int iDataType)
        {
            // 1 means the id was recognised; only the default branch sets 0.
            int nErrorCode = 1;
            
            // BinaryReader reads little-endian, so the bytes must already be in that order, which
            // SwapByteOrder, using the same ids, can arrange.
            MemoryStream ms = new MemoryStream(pBuffer);
            BinaryReader br = new BinaryReader(ms);
            int nSingleDataLen = Tools.GetDataLength(iDataType);
            // Count of whole values: nLen 10 with a 4-byte type gives 2, and the trailing 2 bytes
            // are ignored. An id outside GetDataLength gives a size of 0, and this division throws
            // DivideByZeroException. pDataOut must have at least this many entries.
            nLen_Data = nLen / nSingleDataLen;
            switch (iDataType)
            {
                case 1://Real32
                    for (int i = 0; i < nLen_Data; i++)
                        pDataOut[i] = br.ReadSingle();
                    break;
                case 65://Real64
                    // Each double is narrowed to float, so precision beyond float's 24-bit
                    // significand is lost and values outside float range become infinity.
                    for (int i = 0; i < nLen_Data; i++)
                        pDataOut[i] = (float)br.ReadDouble();
                    break;
                case 385://Int32
                    // Int32 values larger than 2^24 in magnitude may be rounded when stored as
                    // float.
                    for (int i = 0; i < nLen_Data; i++)
                        pDataOut[i] = br.ReadInt32();
                    break;
                case 449: //CD_Int16
                    {
                        for (int i = 0; i < nLen_Data; i++)
                            pDataOut[i] = br.ReadInt16();
                    }
                    break;
                case 833: //UInt16
                    for (int i = 0; i < nLen_Data; i++)
                        pDataOut[i] = br.ReadUInt16();
                    break;
                case 897://Int8
                    // ReadSByte keeps the sign, so byte FF becomes -1, while the unsigned cases
                    // below give 255.
                    for (int i = 0; i < nLen_Data; i++)
                        pDataOut[i] = br.ReadSByte();
                    break;
                case 961://UInt8
                    for (int i = 0; i < nLen_Data; i++)
                        pDataOut[i] = br.ReadByte();
                    break;
                case 1025://Char
                    // The Char id and the second UInt8 id are read as unsigned bytes, the same way
                    // as 961.
                    for (int i = 0; i < nLen_Data; i++)
                        pDataOut[i] = br.ReadByte();
                    break;
                case 1089://UInt8
                    for (int i = 0; i < nLen_Data; i++)
                        pDataOut[i] = br.ReadByte();
                    break;
                default:
                    nErrorCode = 0;
                    break;
            }
            return nErrorCode;
        }

        /// <summary>
        /// Picks a .NET numeric format string by the same type ids that GetDataLength uses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetDataFormatString(int iDataType)
        {
            // This initial value is always overwritten: an unknown id gets the default branch's
            // pattern, not this one.
            string strFormat = "2E13";
            switch (iDataType)
            {
                case 1://Real32
                    strFormat = "2E13";
                    break;
                case 65://Real64
                    strFormat = "2E23";
                    break;
                case 385://Int32
                    // The two sections separated by ';' apply to positive and negative values.
                    // Because a negative section is given, .NET no longer adds the minus sign
                    // itself, so each negative section writes its own '-'. The final '0' forces at
                    // least one digit, so zero prints as 0.
                    strFormat = "#######0;-#######0";
                    break;
                case 449: //Int16
                    {
                        // The integer patterns differ only in the number of '#' placeholders;
                        // surplus '#' neither pad nor truncate, so longer numbers still print all
                        // their digits.
                        strFormat = "####0;-####0";
                    }
                    break;
                case 833: //UInt16
                    strFormat = "#####0;-#####0";
                    break;
                case 897://Int8
                    strFormat = "###0;-###0";
                    break;
                case 961://UInt8
                    strFormat = "###0;-###0";
                    break;
                case 1025://Char
                    strFormat = "###0;-###0";
                    break;
                case 1089://UInt8
                    strFormat = "###0;-###0";
                    break;
                default:
                    strFormat = "###0;-###0";
                    break;
            }
            return strFormat;
        }

        /// <summary>
        /// Maps the GetDataLength ids to a display-kind code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetDataDisplayType(int iDataType)
        {
            // Unknown ids give 1. The checks are independent ifs on distinct ids, so at most one
            // of them matches.
            int nDataDisplayType = 1;
            if (iDataType == 1)//Real32
                nDataDisplayType = 4;
            if (iDataType == 65)//Real64
                nDataDisplayType = 5;
            if (iDataType == 385)//Int32
                nDataDisplayType = 3;
            if (iDataType == 449)//Int16
                nDataDisplayType = 2;
            if (iDataType == 833)//UInt16
                nDataDisplayType = 7;
            // All four 1-byte ids share display kind 6, signed and unsigned alike.
            if (iDataType == 897)//Int8,   //带符号整数
                nDataDisplayType = 6;
            if (iDataType == 961)//UInt8

                nDataDisplayType = 6;
            if (iDataType == 1025)//Char,
                nDataDisplayType = 6;
            if (iDataType == 1089)//USInt8
                nDataDisplayType = 6;
            return nDataDisplayType;
        }


        /// <summary>
        /// Decodes a 2-byte float: a 12-bit two's-complement mantissa in the first byte and the
        /// high nibble of the second, and a 4-bit exponent in the low nibble of the second.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static float ReadFShort(byte[] pBuffer, int iOffset, out int iBufLen)
        {
            iBufLen = 2;
            float fv = 0;
            int i1 = pBuffer[iOffset];

            int i2 = pBuffer[iOffset + 1];
            int nv = 0;
            // Exponent 0..15, so the scale 2^(nN-11) runs from 2^-11 to 2^4.
            int nN = i2 % 16;

            // A first byte of 128 or more is negative, and subtracting 256 before the shift by 16
            // keeps the sign. Bytes 64,1 give nv 1024 and nN 1, so 1024*2^(1-11) = 1.0; bytes
            // 192,1 give -1024 and -1.0.
            if (i1 < 128)
                nv = i1 * 16 + (int)(i2 / 16);
            else
                nv = ((i1 - 256) * 16) + (int)(i2 / 16);
            fv = (float)(nv * System.Math.Pow(2, (nN - 11)));
            return fv;
        }

        /// <summary>
        /// Reads a big-endian IEEE single at the offset; 4 bytes consumed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static float ReadFSingl(byte[] pBuffer, int iOffset, out int iBufLen)
        {
            iBufLen = 4;
            byte[] abData = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                // Reverses into abData, so bytes 3F 80 00 00 at the offset become 00 00 80 3F and
                // read as 1.0.
                abData[i] = pBuffer[3 - i + iOffset];
            }
            MemoryStream ms = new MemoryStream(abData);
            BinaryReader br = new BinaryReader(ms);
            float dT4 = br.ReadSingle();

            return dT4;
        }

        /// <summary>
        /// Reads two consecutive big-endian singles; 8 bytes consumed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static float[] ReadFSing1(byte[] pBuffer, int iOffset, out int iBufLen)
        {
            iBufLen = 8;
            float[] abRet = new float[2];
            byte[] abData = new byte[8];

            for (int i = 0; i < 4; i++)
            {
                // Each 4-byte group is reversed on its own, so the values keep their order: the
                // first group still yields abRet[0].
                abData[i] = pBuffer[3 - i + iOffset];
                abData[i + 4] = pBuffer[3 - i + 4 + iOffset];
            }
            MemoryStream ms = new MemoryStream(abData);
            BinaryReader br = new BinaryReader(ms);
            abRet[0] = br.ReadSingle();
            abRet[1] = br.ReadSingle();
            return abRet;
        }

        /// <summary>
        /// Same decoding as ReadFSing1, with a third group at offset+8; 12 bytes consumed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static float[] ReadFSing2(byte[] pBuffer, int iOffset, out int iBufLen)
        {
            iBufLen = 12;
            float[] abRet = new float[3];
            byte[] abData = new byte[12];
            for (int i = 0; i < 4; i++)
            {
                abData[i] = pBuffer[3 - i + iOffset];
                abData[i + 4] = pBuffer[3 - i + 4 + iOffset];
                abData[i + 8] = pBuffer[3 - i + 8 + iOffset];
            }
            MemoryStream ms = new MemoryStream(abData);
            BinaryReader br = new BinaryReader(ms);
            abRet[0] = br.ReadSingle();
            abRet[1] = br.ReadSingle();
            abRet[2] = br.ReadSingle();
            return abRet;
        }

        /// <summary>
        /// Decodes a 4-byte float with the sign in the top bit of the first byte, a 7-bit base-16
        /// exponent in its remaining bits and a 24-bit fraction in the next three bytes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static float ReadISingl(byte[] pBuffer, int iOffset, out int iBufLen)//IBM浮点
        {
            iBufLen = 4;
            float dT4;
            int i0 = pBuffer[iOffset];


            int i1 = pBuffer[1 + iOffset];
            int i2 = pBuffer[2 + iOffset];
            int i3 = pBuffer[3 + iOffset];
            float fSgn = 1.0f;
            int bSgn = 0;
            // A set top bit means negative; clearing it leaves the 7-bit exponent in i0.
            if (i0 / 128 == 1)
            {
                fSgn = -1.0f;
                i0 = i0 - 128;
                bSgn = 1;
            }

            int fe = i0;

            // The 24-bit fraction, used here only in the all-zero test.
            int Mn = i1 * 256 * 256 + i2 * 256 + i3;

            // An all-zero word returns 0 directly. Otherwise the three terms below add up to Mn *
            // 2^(4*fe - 280), that is fraction/2^24 times 16^(fe-64). Bytes 41 10 00 00 give fe 65
            // and Mn 2^20, so 2^20 * 2^(260-280) = 1.0. Results beyond float range become infinity
            // on the cast.
            if (fe == 0 && bSgn == 0 && Mn == 0)
                dT4 = 0;
            else
                dT4 = (float)(fSgn * (i1 * System.Math.Pow(2, (4.0 * fe + 16.0 - 24.0 - 256.0)) + i2 * System.Math.Pow(2, (4.0 * fe + 8.0 - 24.0 - 256.0)) + i3 * System.Math.Pow(2, (4.0 * fe - 24.0 - 256.0))));
            return dT4;
        }

        /// <summary>
        /// Decodes a 4-byte float stored as two little-endian 16-bit halves; the first half holds
        /// the sign, the 8-bit exponent and the high fraction bits.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static float ReadVSingl(byte[] pBuffer, int iOffset, out int iBufLen)
        {
            iBufLen = 4;
            float flt;

            byte[] abData = new byte[4];
            int i2 = pBuffer[1 + iOffset];

            int i1 = pBuffer[iOffset];
            // Clears the sign bit of byte 1; its remaining 7 bits are the high exponent bits.
            if (i2 / 128 == 1)
            {
                i2 = i2 - 128;
            }
            int nExp;
            // The top bit of byte 0 is the lowest exponent bit, so nExp is the whole 8-bit
            // exponent field: byte 1 of 0x40 and byte 0 of 0x80 give 64*2+1 = 129.
            if (i1 / 128 == 1)
            {
                nExp = i2 * 2 + 1;
                i1 = i1 - 128;
            }
            else
                nExp = i2 * 2;
            // An exponent field of 0 returns 0 whatever the fraction bits are.
            if (nExp > 0)
            {

                // Rearranges into IEEE little-endian order: the second 16-bit half (bytes 2 and 3)
                // first, then bytes 0 and 1.
                abData[0] = pBuffer[2 + iOffset];
                abData[1] = pBuffer[3 + iOffset];
                abData[2] = pBuffer[iOffset];
                // Subtracting 1 from the byte with the sign and high exponent bits lowers the
                // exponent by 2 when those bits are non-zero, so the result is a quarter of the
                // rearranged IEEE value. Bytes 80 40 00 00 become 00 00 80 3F and read as 1.0.
                abData[3] = (byte)(pBuffer[1 + iOffset] - 1);

                MemoryStream ms = new MemoryStream(abData);
                BinaryReader br = new BinaryReader(ms);
                flt = br.ReadSingle();
            }
            else
                flt = 0;
            return flt;
        }

        /// <summary>
        /// Reads a big-endian IEEE double: all eight bytes are reversed before the little-endian
        /// read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double ReadFDoubl(byte[] pBuffer, int iOffset, out int iBufLen)
        {
            iBufLen = 8;
            byte[] abData = new byte[8];
            for (int i = 0; i < 8; i++)
            {
                abData[i] = pBuffer[7 - i + iOffset];
            }
            MemoryStream ms = new MemoryStream(abData);
            BinaryReader br = new BinaryReader(ms);
            double dT8 = br.ReadDouble();

            return dT8;
        }

        /// <summary>
        /// Reads two consecutive big-endian doubles, each one reversed within its own 8 bytes; 16
        /// bytes consumed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double[] ReadFDoub1(byte[] pBuffer, int iOffset, out int iBufLen)
        {
            iBufLen = 16;
            double[] abRet = new double[2];
            byte[] abData = new byte[16];
            for (int i = 0; i < 8; i++)
            {
                abData[i] = pBuffer[7 - i + iOffset];
                abData[i + 8] = pBuffer[7 - i + 8 + iOffset];

            }
            MemoryStream ms = new MemoryStream(abData);
            BinaryReader br = new BinaryReader(ms);
            abRet[0] = br.ReadDouble();
            abRet[1] = br.ReadDouble();
            return abRet;
        }

        /// <summary>
        /// Reads three big-endian doubles, each reversed within its own 8 bytes; 24 bytes consumed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double[] ReadFDoub2(byte[] pBuffer, int iOffset, out int iBufLen)
        {
            iBufLen = 24;
            double[] abRet = new double[3];
            byte[] abData = new byte[24];
            for (int i = 0; i < 8; i++)
            {
                abData[i] = pBuffer[7 - i + iOffset];
                abData[i + 8] = pBuffer[7 - i + 8 + iOffset];
                abData[i + 16] = pBuffer[7 - i + 16 + iOffset];

            }
            MemoryStream ms = new MemoryStream(abData);
            BinaryReader br = new BinaryReader(ms);
            abRet[0] = br.ReadDouble();
            abRet[1] = br.ReadDouble();
            abRet[2] = br.ReadDouble();
            return abRet;
        }

        /// <summary>
        /// Same decoding as ReadFSing1: two big-endian singles, the first going into abRet[0].
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static float[] ReadCSingl(byte[] pBuffer, int iOffset, out int iBufLen)
        {
            iBufLen = 8;
            float[] abRet = new float[2];
            byte[] abData = new byte[8];

            for (int i = 0; i < 4; i++)
            {
                abData[i] = pBuffer[3 - i + iOffset];
                abData[i + 4] = pBuffer[3 - i + 4 + iOffset];
            }
            MemoryStream ms = new MemoryStream(abData);
            BinaryReader br = new BinaryReader(ms);
            abRet[0] = br.ReadSingle();
            abRet[1] = br.ReadSingle();
            return abRet;
        }

        /// <summary>
        /// Same decoding as ReadFDoub1: two big-endian doubles in 16 bytes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double[] ReadCDoubl(byte[] pBuffer, int iOffset, out int iBufLen)
        {
            iBufLen = 16;
            double[] abRet = new double[2];
            byte[] abData = new byte[16];
            for (int i = 0; i < 8; i++)
            {
                abData[i] = pBuffer[7 - i + iOffset];
                abData[i + 8] = pBuffer[7 - i + 8 + iOffset];

            }
            MemoryStream ms = new MemoryStream(abData);
            BinaryReader br = new BinaryReader(ms);
            abRet[0] = br.ReadDouble();
            abRet[1] = br.ReadDouble();
            return abRet;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int ReadSShort(byte[] pBuffer, int iOffset, out int iBufLen)
        {
            // One byte read as two's complement, so 200 gives 200-256 = -56.
            iBufLen = 1;
            int iValue = pBuffer[iOffset];

            if (iValue > 127)
                iValue = iValue - 256;

            return iValue;
        }



        /// <summary>
        /// Reads a big-endian signed 16-bit value: swapping the two bytes lets ReadInt16 read it,
        /// so FF FE gives -2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int ReadSNorm(byte[] pBuffer, int iOffset, out int iBufLen)
        {
            iBufLen = 2;
            byte[] abData = new byte[2];

            abData[0] = pBuffer[1 + iOffset];
            abData[1] = pBuffer[iOffset];
            MemoryStream ms = new MemoryStream(abData);
            BinaryReader br = new BinaryReader(ms);
            int iValue = br.ReadInt16();
            return iValue;
        }

        /// <summary>
        /// Reads a big-endian signed 32-bit value, with the bytes reversed for the little-endian
        /// reader.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int ReadSLong(byte[] pBuffer, int iOffset, out int iBufLen)//有符号整型
        {
            iBufLen = 4;
            byte[] abData = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                abData[i] = pBuffer[3 - i + iOffset];
            }
            MemoryStream ms = new MemoryStream(abData);
            BinaryReader br = new BinaryReader(ms);
            int iValue = br.ReadInt32();
            return iValue;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int ReadUShort(byte[] pBuffer, int iOffset, out int iBufLen)
        {
            // One unsigned byte, 0..255.
            iBufLen = 1;

            int iValue = pBuffer[iOffset];

            return iValue;
        }

        /// <summary>
        /// Reads a big-endian unsigned 16-bit value, 0..65535; bytes 01 00 give 256.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int ReadUNorm(byte[] pBuffer, int iOffset, out int iBufLen)
        {
            iBufLen = 2;

            byte[] abData = new byte[2];

            abData[0] = pBuffer[1 + iOffset];
            abData[1] = pBuffer[iOffset];

            MemoryStream ms = new MemoryStream(abData);
            BinaryReader br = new BinaryReader(ms);

            int iValue = br.ReadUInt16();

            return iValue;
        }

        /// <summary>
        /// Reads a big-endian unsigned 32-bit value and returns it as long, so values up to
        /// 4294967295 stay positive.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static long ReadULong(byte[] pBuffer, int iOffset, out int iBufLen)//无符号整型
        {
            iBufLen = 4;

            byte[] abData = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                abData[i] = pBuffer[3 - i + iOffset];
            }

            MemoryStream ms = new MemoryStream(abData);
            BinaryReader br = new BinaryReader(ms);

            long iValue = br.ReadUInt32();

            return iValue;
        }

        /// <summary>
        /// Reads a variable-length unsigned integer whose size is set by the top bits of its first
        /// byte.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int ReadUVari(byte[] pBuffer, int iOffset, out int iBufLen)//动态压缩整数
        {
            int iLen = 1;
            int ret;
            int i1 = pBuffer[iOffset];
            // Top bit clear: one byte holding 0..127.
            if (i1 < 128)
            {
                iLen = 1;
                ret = i1;
            }
            else if (i1 - 128 < 64)
            {
                // Top bits 10: two bytes holding a 14-bit value, so 81 02 gives 1*256+2 = 258.
                iLen = 2;
                int i2 = pBuffer[iOffset + 1];
                ret = (i1 - 128) * 256 + i2;
            }
            else
            {
                // Top bits 11: four bytes holding a 30-bit value, so C0 00 01 00 gives 256.
                iLen = 4;
                int i2 = pBuffer[iOffset + 1];
                int i3 = pBuffer[iOffset + 2];
                int i4 = pBuffer[iOffset + 3];
                ret = (((i1 - 128 - 64) * 256 + i2) * 256 + i3) * 256 + i4;
            }
            // Callers add this length to their offset, as ReadAscii and ReadUnits do.
            iBufLen = iLen;
            return ret;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ReadIdent(byte[] pBuffer, int iOffset, out int iBufLen)//一个字节以内的字符串
        {

            // A single length byte limits the text to 255 characters; a length of 0 gives an empty
            // string and consumes 1 byte.
            int iLen = pBuffer[iOffset];

            string pszOneByte = "";

            for (int i = 0; i < iLen; i++)
                pszOneByte += ((char)pBuffer[iOffset + 1 + i]).ToString();

            iBufLen = 1 + iLen;

            return pszOneByte;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ReadAscii(byte[] pBuffer, int iOffset, out int iBufLen)//两个字节以内的字符串
        {
            int iLen1;
            // The length prefix is a ReadUVari value, so the text can be longer than 255 bytes and
            // the prefix takes 1, 2 or 4 bytes.
            int iLen = Tools.ReadUVari(pBuffer, iOffset, out iLen1);

            string pszTwoByte = "";
            for (int i = 0; i < iLen; i++)
                pszTwoByte += ((char)pBuffer[iOffset + iLen1 + i]).ToString();

            // Bytes consumed are the prefix size plus the text length.
            iBufLen = iLen1 + iLen;
            return pszTwoByte;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ReadDTime(byte[] pBuffer, int iOffset, out int iBufLen)//日期和时间
        {
            // Always reports 8 bytes, whatever the content.
            iBufLen = 8;
            int nYear = pBuffer[iOffset] + 1900;
            int n = pBuffer[iOffset + 1];
            // The second byte packs the time zone in its high nibble and the month in its low
            // nibble.
            int nTimeZone = n / 16;
            int nMonth = n % 16;

            int nDay = pBuffer[iOffset + 2];
            int nHour = pBuffer[iOffset + 3];
            int nMinute = pBuffer[iOffset + 4];
            int nSecond = pBuffer[iOffset + 5];

            // Milliseconds are stored big-endian in 16 bits.
            int nMilliSecond = pBuffer[iOffset + 6] * 256 + pBuffer[iOffset + 7];

            string pszMajorTime = "";


            // The date is packed as yyyymmdd digits: bytes 100, 3, 7 give 2000*10000 + 3*100 + 7 =
            // 20000307.
            Int64 lMajorTime = nYear * 10000 + nMonth * 100 + nDay;
            pszMajorTime = lMajorTime.ToString();

            string pszMinorTime = "";

            Int64 lMinorTime = nHour * 10000 + nMinute * 100 + nSecond;
            pszMinorTime = lMajorTime.ToString();

            // The returned text holds the date digits only.
            string pszTime = pszMajorTime;

            return pszTime;
        }

        /// <summary>
        /// Reads a units block and returns it as text;index;exponent, for example m;5;0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ReadUnits(byte[] pBuffer, int iOffset, out int iBufLen, out int DataUnitsIndex, out int DataUnitsExponent)//单位
        {

            int nUnitsBufLen;

            // Layout: a ReadUVari index, one exponent byte, one length byte, then the unit text.
            DataUnitsIndex = Tools.ReadUVari(pBuffer, iOffset, out nUnitsBufLen);
            // The exponent is read as an unsigned byte, 0..255.
            DataUnitsExponent = pBuffer[iOffset + nUnitsBufLen];

            int nLen = pBuffer[iOffset + nUnitsBufLen + 1];

            string pszUnits = "";
            for (int i = 0; i < nLen; i++)
                pszUnits += ((char)pBuffer[iOffset + nUnitsBufLen + 2 + i]).ToString();



            // With a 1-byte index and the text "m", the block takes 1+2+1 = 4 bytes.
            iBufLen = nUnitsBufLen + 2 + nLen;
            pszUnits += ";" + DataUnitsIndex.ToString() + ";" + DataUnitsExponent.ToString();
            return pszUnits;
        }


        /// <summary>
        /// Reads a name block (one length byte, then its text) followed by a units block.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ReadNameAndUnits(byte[] pBuffer, int iOffset, out int iBufLen, out int DataUnitsIndex, out int DataUnitsExponent)//单位名称 + 单位
        {

            int nLen = pBuffer[iOffset];

            string pszName = "";
            for (int i = 0; i < nLen; i++)
                pszName += ((char)pBuffer[iOffset + 1 + i]).ToString();

            int r1;
            // Moves past the name to the units block that follows it.
            iOffset += 1 + nLen;

            string pszUnits = ReadUnits(pBuffer, iOffset, out r1, out DataUnitsIndex, out DataUnitsExponent);

            // The total is the name block plus whatever ReadUnits consumed.
            iBufLen = 1 + nLen + r1;
            // ReadUnits already ends with ;index;exponent, so the result has the form
            // name;units;index;exponent;index;exponent.
            return pszName + ";" + pszUnits + ";" + DataUnitsIndex.ToString() + ";" + DataUnitsExponent.ToString();
        }

        /// <summary>
        /// Reads a name block, a units block and then a synonym block with its own length byte.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ReadNameUnitsAndSynonym(byte[] pBuffer, int iOffset, out int iBufLen, out int DataUnitsIndex, out int DataUnitsExponent)//单位和单位名称
        {

            int nLen = pBuffer[iOffset];

            string pszName = "";
            for (int i = 0; i < nLen; i++)
                pszName += ((char)pBuffer[iOffset + 1 + i]).ToString();

            // iOffset now points at the units block, and the synonym lookup below counts from it.
            iOffset += 1 + nLen;


            int r1;
            string pszUnits = ReadUnits(pBuffer, iOffset, out r1, out DataUnitsIndex, out DataUnitsExponent);

            // The synonym's length byte sits right after the units block, at the adjusted offset
            // plus r1.
            int nLen1 = pBuffer[iOffset + r1];

            string pszSynonym = "";
            for (int i = 0; i < nLen1; i++)
                pszSynonym += ((char)pBuffer[iOffset + r1 + 1 + i]).ToString();




            // Name block, units block, then one length byte and the synonym text.
            iBufLen = 1 + nLen + r1 + 1 + nLen1;
            // As in ReadNameAndUnits, the index and exponent appear twice, and the synonym comes
            // last.
            return pszName + ";" + pszUnits + ";" + DataUnitsIndex.ToString() + ";" + DataUnitsExponent.ToString() + ";" + pszSynonym;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int ReadStatus(byte[] pBuffer, int iOffset, out int nBufLen)
        {
            // The status is one unsigned byte.
            nBufLen = 1;

            int iValue = pBuffer[iOffset];

            return iValue;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ReadString(byte[] pBuffer, int iOffset, out int nBufLen)//字符串
        {
            // Same layout as ReadIdent: one length byte, then bytes cast to char.
            int nLen = pBuffer[iOffset];

            string pszString = "";
            for (int i = 0; i < nLen; i++)
                pszString += ((char)pBuffer[iOffset + 1 + i]).ToString();

            nBufLen = 1 + nLen;

            return pszString;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetValueTypeSize(int iDataValueType)//数据值类型所占字节数
        {
            // The table is indexed from 1: iDataValueType must be 1..27, and 0 or any value above
            // 27 throws IndexOutOfRangeException. Some codes map to 0.
            int[] nByteCount = new int[] { 2, 4, 8, 12, 4, 4, 8, 16, 24, 8, 16, 1, 2, 4, 1, 2, 4, 0, 0, 0, 8, 0, 0, 0, 0, 1, 0 };

            return nByteCount[iDataValueType - 1];
        }

        /// <summary>
        /// The factor to metres. Matches either the Chinese name or the abbreviation, exactly and
        /// case-sensitively. Any other text, including "m", gives 1.0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double GetLengthUnitFactor(string strUnit)//长度单位
        {
            double pT = 1.0;
            // Each if stands alone and the keys are distinct, so at most one assignment runs; a
            // null string matches nothing.
            if (strUnit == "英尺" || strUnit == "ft")
                pT = 0.3048;
            if (strUnit == "英寸" || strUnit == "in")
                pT = 0.0254;
            if (strUnit == "码" || strUnit == "yd")
                pT = 0.9144;
            if (strUnit == "埃" || strUnit == "A")
                pT = 1e-10;
            if (strUnit == "分米" || strUnit == "dm")
                pT = 0.1;
            if (strUnit == "厘米" || strUnit == "cm")
                pT = 0.01;
            return pT;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double GetVolumeUnitFactor(string strUnit)//体积单位
        {
            double pT = 1;
            // Cubic metres and any unmatched text both give 1; only litres scale, by 0.001.
            if (strUnit == "立方米" || strUnit == "m3")
                pT = 1;

            if (strUnit == "升" || strUnit == "L")
                pT = 0.001;

            return pT;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetDisplayFormatLength(int nDisplayFormat)//得到数值数据格式所占字节数
        {
            // Unlisted codes give 1. Sizes here differ from GetDataTypeLength for the same codes:
            // code 3 gives 6 bytes here but 1 there, and code 8 gives 1 here but 8 there.
            int nDisplayFormatLen = 1;

            if (nDisplayFormat == 2)
                nDisplayFormatLen = 2;
            if (nDisplayFormat == 3)
                nDisplayFormatLen = 6;
            if (nDisplayFormat == 4)
                nDisplayFormatLen = 4;
            if (nDisplayFormat == 7)
                nDisplayFormatLen = 6;
            if (nDisplayFormat == 9)
                nDisplayFormatLen = 7;
            if (nDisplayFormat == 10)
                nDisplayFormatLen = 3;
            if (nDisplayFormat == 11)
                nDisplayFormatLen = 8;
            return nDisplayFormatLen;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetDataTypeLength(int nDisplayFormat)//得到数据类型所占字节数，数据类型不是数值时等于1    
        {
            // The default of 1 covers every unlisted code. The listed codes match the cases in
            // ReadValue: 2 and 9 take 2 bytes, 4, 10 and 11 take 4, 8 takes 8, and 3 and 7 take 1.
            int nDataLen = 1;
            switch (nDisplayFormat)
            {
                case 2:
                    nDataLen = 2;
                    break;
                case 3:
                    nDataLen = 1;
                    break;
                case 4:
                    nDataLen = 4;
                    break;
                case 7:
                    nDataLen = 1;
                    break;
                case 8:
                    nDataLen = 8;
                    break;
                case 9:
                    nDataLen = 2;
                    break;
                case 10:
                    nDataLen = 4;
                    break;
                case 11:
                    nDataLen = 4;
                    break;
            }
            return nDataLen;
        }

        //Intel转NON-INTEL系数短整数
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int ReadUInt16WithOrder(byte[] pBytes, int RecordByteOrder, int nDataByteOrder)
        {
            // Only pBytes[0] and pBytes[1] are used. When the orders differ the pair is swapped;
            // when they match it is read as stored, as a little-endian value.
            byte[] abData = new byte[2];
            if (RecordByteOrder != nDataByteOrder)
            {
                abData[0] = pBytes[1];
                abData[1] = pBytes[0];
            }
            else
            {
                abData[0] = pBytes[0];//0
                abData[1] = pBytes[1];//1
            }
            MemoryStream stream = new MemoryStream(abData);
            BinaryReader reader = new BinaryReader(stream);
            int tempValue = reader.ReadUInt16();

            return tempValue;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int ReadUInt32WithOrder(byte[] pBytes, int RecordByteOrder, int nDataByteOrder)//无符号整数
        {
            byte[] abData = new byte[4];
            // Reverses the first four bytes on a mismatch, otherwise copies them unchanged.
            if (RecordByteOrder != nDataByteOrder)
            {
                for (int i = 0; i < 4; i++)
                    abData[i] = pBytes[3 - i];
            }
            else
            {

                for (int i = 0; i < 4; i++)
                    abData[i] = pBytes[i];
            }

            MemoryStream stream = new MemoryStream(abData);
            BinaryReader reader = new BinaryReader(stream);
            // The unsigned value is cast to int, so in the default unchecked context values from
            // 2^31 upward come back negative.
            int tempValue = (int)reader.ReadUInt32();

            return tempValue;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static float ReadSingleWithOrder(byte[] pBytes, int RecordByteOrder, int nDataByteOrder)//单精度浮点
        {

            byte[] abData = new byte[4];
            // Same mismatch rule as ReadUInt32WithOrder, followed by a little-endian single read.
            if (RecordByteOrder != nDataByteOrder)
            {
                for (int i = 0; i < 4; i++)
                    abData[i] = pBytes[3 - i];
            }
            else
            {

                for (int i = 0; i < 4; i++)
                    abData[i] = pBytes[i];
            }

            MemoryStream stream = new MemoryStream(abData);
            BinaryReader reader = new BinaryReader(stream);

            float dValue = reader.ReadSingle();

            return dValue;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SwapDataByteOrder(ref byte[] pMemoryBuffer, int nLen, int nDataType, int nRecordByteOrder, int nDataByteOrder)
        {

            // The element size comes from the second code family, so nDataType must be a
            // GetDataTypeLength code.
            int nDataLen = GetDataTypeLength(nDataType);
            // Only whole elements are swapped; leftover bytes at the end stay unchanged.
            int nLen2 = nLen / nDataLen;

            if (nRecordByteOrder != nDataByteOrder)
            {
                for (int n = 0; n < nLen2; n++)
                {
                    // Swaps from both ends toward the middle, in place. A 1-byte element gives
                    // nDataLen/2 = 0 and stays as it is. Four bytes 01 02 03 04 become 04 03 02 01
                    // after two swaps.
                    for (int i = 0; i < nDataLen / 2; i++)
                    {
                        byte tmp = pMemoryBuffer[i + n * nDataLen];
                        pMemoryBuffer[i + n * nDataLen] = pMemoryBuffer[(nDataLen - 1 - i) + n * nDataLen];
                        pMemoryBuffer[(nDataLen - 1 - i) + n * nDataLen] = tmp;

                    }


                }

            }
        }

        /// <summary>
        /// Reads one value, by a GetDataTypeLength code, from the start of pBuffer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static float ReadValue(byte[] pBuffer, int iDataType, int nRecordByteOrder, int nDataByteOrder)
        {
            int nDataLen = GetDataTypeLength(iDataType);
            // The swap works on the caller's array in place, so when the orders differ the
            // caller's bytes stay reversed after this call.
            SwapDataByteOrder(ref pBuffer, nDataLen, iDataType, nRecordByteOrder, nDataByteOrder);
            MemoryStream ms = new MemoryStream(pBuffer);
            BinaryReader br = new BinaryReader(ms);

            float dValue = 0;
            switch (iDataType)
            {
                case 2:
                    dValue = br.ReadInt16();
                    break;
                case 3:
                    // Codes 3 and 7 take the first byte as unsigned without using the reader.
                    dValue = (float)pBuffer[0];
                    break;
                case 4:
                    dValue = br.ReadSingle();
                    break;
                case 7:
                    dValue = (float)pBuffer[0];
                    break;
                case 8:
                    dValue = (float)br.ReadDouble();
                    break;
                case 9:
                    dValue = br.ReadUInt16();
                    break;
                case 10:
                    dValue = br.ReadInt32();
                    break;
                case 11:
                    dValue = br.ReadUInt32();
                    break;
                default:
                    // Unknown codes also fall back to the first byte.
                    dValue = pBuffer[0];
                    break;
            }
            return dValue;
        }

        /// <summary>
        /// Reads the first 4 bytes as a little-endian single; a buffer shorter than 4 bytes throws
        /// EndOfStreamException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static float ReadSingle(byte[] pBuffer)
        {
            MemoryStream stream = new MemoryStream(pBuffer);
            BinaryReader reader = new BinaryReader(stream);

            float tempValue = reader.ReadSingle();
            stream.Close();
            reader.Close();
            return tempValue;
        }

        /// <summary>
        /// Little-endian signed 16-bit value from the first two bytes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int ReadInt16(byte[] pBuffer)
        {
            MemoryStream stream = new MemoryStream(pBuffer);
            BinaryReader reader = new BinaryReader(stream);

            int iTempValue = reader.ReadInt16();
            stream.Close();
            reader.Close();
            return iTempValue;
        }

        /// <summary>
        /// Little-endian signed 32-bit value from the first four bytes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int ReadInt32(byte[] pBuffer)
        {
            MemoryStream stream = new MemoryStream(pBuffer);
            BinaryReader reader = new BinaryReader(stream);

            int iTempValue = reader.ReadInt32();
            stream.Close();
            reader.Close();
            return iTempValue;
        }

        /// <summary>
        /// Little-endian unsigned 16-bit value from the first two bytes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int ReadUInt16(byte[] pBuffer)
        {
            MemoryStream stream = new MemoryStream(pBuffer);
            BinaryReader reader = new BinaryReader(stream);

            int iTempValue = reader.ReadUInt16();
            stream.Close();
            reader.Close();
            return iTempValue;
        }

        /// <summary>
        /// Little-endian unsigned 32-bit value, returned as long so values above int range stay
        /// positive.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static long ReadUInt32(byte[] pBuffer)
        {
            MemoryStream stream = new MemoryStream(pBuffer);
            BinaryReader reader = new BinaryReader(stream);

            long iTempValue = reader.ReadUInt32();
            stream.Close();
            reader.Close();
            return iTempValue;
        }

        /// <summary>
        /// Reverses the first four bytes; unlike ReadFSingl it takes no offset and reports no
        /// length.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static float ReadSingleBigEndian(byte[] pBuffer)//单精度浮点
        {
            byte[] abData = new byte[4];
            for (int i = 0; i < 4; i++)
                abData[i] = pBuffer[3 - i];

            MemoryStream ms = new MemoryStream(abData);
            BinaryReader br = new BinaryReader(ms);

            float dValue = br.ReadSingle();

            return dValue;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int ReadInt16BigEndian(byte[] pBuffer)
        {
            // Swaps the first two bytes so the little-endian reader sees a big-endian field.
            byte[] abData = new byte[2];
            abData[0] = pBuffer[1];
            abData[1] = pBuffer[0];
            MemoryStream stream = new MemoryStream(abData);
            BinaryReader reader = new BinaryReader(stream);

            int tempValue = reader.ReadInt16();
            stream.Close();
            reader.Close();
            return tempValue;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int ReadInt32BigEndian(byte[] pBuffer)
        {
            // Reverses the first four bytes so that a big-endian signed 32-bit value reads
            // correctly.
            byte[] abData = new byte[4];
            for (int i = 0; i < 4; i++)
                abData[i] = pBuffer[3 - i];

            MemoryStream stream = new MemoryStream(abData);
            BinaryReader reader = new BinaryReader(stream);

            int tempValue = reader.ReadInt32();
            stream.Close();
            reader.Close();
            return tempValue;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int ReadUInt16BigEndian(byte[] pBuffer)
        {
            // Swaps the first two bytes; the result is 0..65535.
            byte[] abData = new byte[2];
            abData[0] = pBuffer[1];
            abData[1] = pBuffer[0];

            MemoryStream stream = new MemoryStream(abData);
            BinaryReader reader = new BinaryReader(stream);

            int tempValue = reader.ReadUInt16();
            stream.Close();
            reader.Close();
            return tempValue;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static long ReadUInt32BigEndian(byte[] pBuffer)
        {
            // Reverses the first four bytes and returns the unsigned value as long.
            byte[] abData = new byte[4];
            for (int i = 0; i < 4; i++)
                abData[i] = pBuffer[3 - i];

            MemoryStream stream = new MemoryStream(abData);
            BinaryReader reader = new BinaryReader(stream);

            long tempValue = reader.ReadUInt32();
            stream.Close();
            reader.Close();
            return tempValue;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static float ReadIbmSingle(byte[] pBuffer)
        {
            float dT4;

            // Same decoding as ReadISingl at offset 0: the sign in the top bit of byte 0, the
            // exponent in its low 7 bits, the fraction in bytes 1 to 3.
            int fe = pBuffer[0];


            int i1 = pBuffer[1];
            int i2 = pBuffer[2];
            int i3 = pBuffer[3];
            float fSgn = 1;
            int bSgn = 0;
            if (fe / 128 == 1)
            {
                fSgn = -1.0f;
                fe = fe - 128;
                bSgn = 1;
            }
            
            int Mn = i1 * 256 * 256 + i2 * 256 + i3;

            // An all-zero word returns 0 directly; otherwise the value is Mn * 2^(4*fe - 280), so
            // 41 10 00 00 gives 1.0 and C1 10 00 00 gives -1.0.
            if (fe == 0 && bSgn == 0 && Mn == 0)
                dT4 = 0;
            else
                dT4 = (float)(fSgn * (i1 * System.Math.Pow(2, (4.0 * fe + 16.0 - 24.0 - 256.0)) + i2 * System.Math.Pow(2, (4.0 * fe + 8.0 - 24.0 - 256.0)) + i3 * System.Math.Pow(2, (4.0 * fe - 24.0 - 256.0))));

            return dT4;
        }


    }

}
