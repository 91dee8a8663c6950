/*
 * Converts raw byte buffers from well-log data records into numbers and strings, and maps type
 * codes between several coding schemes. BinaryReader always reads little-endian. So the big-endian
 * readers ("Sun", IBM) first copy the bytes in reversed order into a scratch array and then read
 * that, while the "Pc" readers read the bytes as they stand. Size lookups (lbycls, LenOfXTFCode)
 * feed the in-place swap routines (bytetrsl, XTFBytesExchange), which run before a whole buffer is
 * decoded by GetfpFromDataStr or a single value by GetXtfFloatValueFromBytes. ReadSun methods that
 * take an offset IP report the bytes they consumed through LenBytes, so a caller can add that to
 * IP to reach the next field.
 */
using System;
using System.IO;

namespace Bravitix.LoggingDataIO
{
    /// <summary>
    /// Utility class for data exchange operations between different systems
    /// </summary>
    public static class NMRDataExchangeUtil
    {
        #region DATA BYTE CONVERTION



        /// <summary>
        ///  Gets lenght in bytes of universal data type (IRCD).
        /// </summary>
        /// <param name="ircd">Universal data type code</param>
        /// <returns>Number of bytes of the data type</returns>
        public static int lbycls(int ircd)
        {
            // A code that is not listed leaves result at 0. GetfpFromDataStr treats that 0 as an
            // unsupported type and returns early.
            int result = 0;

            // The four one-byte codes (897, 961, 1025, 1089) share one size, so the size alone
            // cannot tell them apart.
            switch (ircd)
            {
                // single
                case 1:
                    result = 4;
                    break;

                // double
                case 65:
                    result = 8;
                    break;

                // int32
                case 385:
                    result = 4;
                    break;

                // int16
                case 449:
                    result = 2;
                    break;

                // uint16
                case 833:
                    result = 2;
                    break;

                // uint8
                case 897:
                    result = 1;
                    break;
                // uint8
                case 961:
                    result = 1;
                    break;
                // uint8
                case 1025:
                    result = 1;
                    break;
                // uint8
                case 1089:
                    result = 1;
                    break;

            }

            return result;
        }
        /// <summary>
        /// Reverts the byte.
        /// </summary>
        /// <param name="buf">The buf.</param>
        /// <param name="lbuf">The lbuf.</param>
        /// <param name="lword">The lword.</param>
        /// <param name="idimach">The idimach.</param>
        /// <param name="idomach">The idomach.</param>
        public static void bytetrsl(ref byte[] buf, int lbuf, int lword, int idimach, int idomach)
        {
            // Scratch buffer holding one word in reversed order before it is copied back over the
            // original bytes.
            byte[] bw = new byte[lword];
            int ni;
            int li;

            // Only the inequality of the two machine codes matters. Any two different values cause
            // the same full reversal, and equal values leave buf untouched.
            if (!(idimach == idomach))
            {
                // Only whole words are reversed: lbuf 10 with lword 4 gives ni 2, so bytes 8 and 9
                // stay as they were. When the codes differ, lword must be nonzero, or this
                // division throws.
                ni = lbuf / lword;
                for (li = 0; li < ni; li++)
                {
                    for (int i2 = 0; i2 < lword; i2++)
                    {
                        int ibw = i2 + li * lword;
                        // Writes the word back to front: for lword 4, bytes at offsets 0,1,2,3 of
                        // word li land in bw[3],bw[2],bw[1],bw[0].
                        bw[lword - i2 - 1] = buf[ibw];
                    }
                    // Copies the reversed word over its own slot, so buf is changed in place and
                    // the array reference itself is never replaced.
                    for (int i2 = 0; i2 < lword; i2++)
                    {
                        buf[i2 + li * lword] = bw[i2];
                    }
                }
            }
        }

        /// <summary>
        /// Gets the host SDA.
        /// </summary>
        /// <param name="buff">The buff.</param>
        /// <param name="lbuf">The lbuf.</param>
        /// <param name="ircd">The ircd.</param>
        /// <param name="iwordalt">The iwordalt.</param>
        /// <param name="idimach">The idimach.</param>
        /// <param name="idomach">The idomach.</param>
        public static void GetHostDataStr(ref byte[] buff, int lbuf, int ircd, int iwordalt, int idimach, int idomach)
        {
            //reverts bytes in word order

            int v = lbycls(ircd);
            // Four- and eight-byte types are reversed one element at a time, and only when idimach
            // and idomach differ.
            if (v >= 4)
                bytetrsl(ref buff, lbuf, v, idimach, idomach);
            else
            {

                // For 1- and 2-byte types, and for unknown codes (where v is 0), iwordalt 1 passes
                // machine codes 1 and 0, which always differ. The buffer is then reversed in
                // 4-byte groups whatever the real codes are: two int16 values A1 A2 B1 B2 become
                // B2 B1 A2 A1. Otherwise the element size v is used. With v 0 and differing codes,
                // this branch reaches bytetrsl's division by zero.
                if ( iwordalt == 1)
                    bytetrsl(ref buff,lbuf, 4,1,0);
                else
                    bytetrsl(ref buff, lbuf, v, idimach, idomach);
            }
        }
        /// <summary>
        /// Gets the float data from data buffer
        /// </summary>
        /// <param name="buff">The buff.</param>
        /// <param name="lbuf">The lbuf.</param>
        /// <param name="fpvs">The FPVS.</param>
        /// <param name="nfp">The nfp.</param>
        /// <param name="ircd">The ircd.</param>
        public static int GetfpFromDataStr(byte[] buff, int lbuf, ref float[] fpvs, ref int nfp, int ircd)
        {
            // 1 means the code was decoded; 0 means lbycls did not know it.
            int jres=1; // normal input

            // The reader starts at byte 0 of buff and decodes little-endian. Multi-byte values
            // come out right only if buff is already in that order, as GetHostDataStr can arrange.
            MemoryStream ms = new MemoryStream(buff);
            BinaryReader r = new BinaryReader(ms);

            // SDA is a fortran data record in which 
            // the first and last 4 bytes are record (array length in bytes) indicator.
            // We don't check that here.

            int lword = lbycls(ircd);
            // An unknown code returns before nfp is written, so nfp keeps whatever the caller
            // passed in.
            if (lword == 0)
                return 0;
            // Counts whole elements: lbuf 10 with the double code (8 bytes) gives 1 value. fpvs is
            // not resized, so it must already hold nl entries or the indexing throws. buff must
            // hold nl × lword bytes, or BinaryReader throws at the end of the stream.
            int nl = lbuf / lword;
            nfp = nl;

            // Every branch stores a float, so doubles and large int32 values can round. For
            // example, int32 16777217 is stored as 16777216.
            switch (ircd)
            {
                case 1: // single
                    for (var i = 0; i < nfp; i++)
                        fpvs[i] = (float)r.ReadSingle();
                    break;
                case 65: // double
                    for (var i = 0; i < nfp; i++)
                        fpvs[i] = (float)r.ReadDouble();
                    break;
                case 385: // int32
                    for (var i = 0; i < nfp; i++)
                        fpvs[i] = r.ReadInt32();
                    break;
                case 449: // int16
                    for (var i = 0; i < nfp; i++)
                        fpvs[i] = r.ReadInt16();
                    break;
                case 833: // uint16
                    for (var i = 0; i < nfp; i++)
                        fpvs[i] = (float)r.ReadUInt16();
                    break;
                case 897: // uint8
                    for (var i = 0; i < nfp; i++)
                        fpvs[i] = (float)r.ReadByte();
                    break;
                case 961: // uint8
                    for (var i = 0; i < nfp; i++)
                        fpvs[i] = (float)r.ReadByte();
                    break;
                case 1025: // uint8
                    for (var i = 0; i < nfp; i++)
                        fpvs[i] = (float)r.ReadByte();
                    break;
                case 1089: // uint8
                    for (var i = 0; i < nfp; i++)
                        fpvs[i] = (float)r.ReadByte();
                    break;

                default:
                    jres = 0;
                    break;
            }

            return jres;

        }

        #endregion


        #region DLIS DATA CONVERTION



        /// <summary>
        /// String represention of CLS types.
        /// </summary>
        /// <param name="Code">Universal data type code</param>
        /// <returns></returns>
        public static string CLSTypeStr(int Code)    //Recognizes CLS type code and returns text type.
        {
            // The default branch overwrites "BYTE", so any unlisted code is reported as "SINGL".
            string tmp = "BYTE";

            switch (Code)
            {
                case 1:
                     tmp = "SINGL";
                    break;

                case 65:
                    tmp = "DOUBL";
                    break;

                case 385:
                    tmp = "INT32";
                    break;

                case 449:
                    tmp = "INT16";
                    break;

            case 833:
                    tmp = "UINT16";
                    break;

            case 897:
                    tmp = "UBYTE";
                    break;

            case 961:
                    tmp = "UBYTE";
                    break;

            case 1025:
                    tmp = "UBYTE";
                    break;

            case 1089:
                    tmp = "UBYTE";
                    break;

            default:
                    tmp = "SINGL";
                    break;
            }

                return tmp;
        }


        /// <summary>
        /// Maps a CLS type code to a Whole type code through separate equality tests. The codes are
        /// distinct, so at most one test matches, and an unlisted code keeps 1. All four byte codes
        /// collapse to 6, so this mapping cannot be reversed for them.
        /// </summary>
        public static int WisCodeFromCLS(int ClsCode)  //Преобразование кода типа CLS в код Whole
        {   
            int WholeCode = 1;

            if (ClsCode == 1) WholeCode = 4;  //32-bit float (SINGL)
            if (ClsCode == 65) WholeCode = 5; //64-bit double (DOUBL)
            if (ClsCode == 385) WholeCode = 3; //32-bit int = long (INT32)
            if (ClsCode == 449) WholeCode = 2; //16-bit int = short (INT16)
            if (ClsCode == 833) WholeCode = 7; //sint16 unsigned 16-bit int = ushort (UINT16)   
            if (ClsCode == 897) WholeCode = 6; //uint8 unsigned byte (SINT8)    //----------------------Byte
            if (ClsCode == 961) WholeCode = 6; //uint8 unsigned byte (UNIT8)     //--------------------Byte
            if (ClsCode == 1025) WholeCode = 6; //uint8 unsigned byte
            if (ClsCode == 1089) WholeCode = 6; //uint8 unsigned byte

            return WholeCode;
        }

        /// <summary>
        /// Decodes a 2-byte value whose top 12 bits are a signed mantissa and whose low 4 bits are
        /// an exponent: value = mantissa × 2^(exp − 11). Bytes 0x40 0x01 give mantissa 1024 and exp
        /// 1, so 1024 × 2^-10 = 1.0.
        /// </summary>
        public static float ReadSunFSHORT(byte[] BytesIn, int IP, out int LenBytes)
        {
            LenBytes = 2;
            float FSHORT = 0f;

            int Byte1 = BytesIn[IP];
            int Byte2 = BytesIn[IP + 1];

            int Int1 = 0;
            int exp = Byte2 % 16;

            // A first byte at or above 128 makes the mantissa negative by subtracting 256. Bytes
            // 0xFF 0xF0 give (−1)×16 + 15 = −1 with exp 0, so the value is −2^-11.
            if (Byte1 < 128)
                Int1 = Byte1 * 16 + Byte2 / 16;
            else
                Int1 = (Byte1 - 256) * 16 + Byte2 / 16;

            FSHORT = (float)(Int1 * Math.Pow(2, exp - 11));

            return FSHORT;
        }
    
        /// <summary>
        /// Reads one big-endian IEEE single at IP and consumes 4 bytes.
        /// </summary>
        public static float ReadSunFSINGL(byte[] BytesIn, int IP, out int LenBytes)
        {
            LenBytes = 4;

            byte[] FS = new byte[4];
            // FS[0] takes BytesIn[IP+3] and FS[3] takes BytesIn[IP], turning big-endian order into
            // the little-endian order that ReadSingle expects.
            for (int i = 0; i < 4; i++)
            {
                FS[i] = BytesIn[3 - i + IP];
            }
            MemoryStream stm = new MemoryStream(FS);
            BinaryReader r = new BinaryReader(stm);
            float FSINGL = r.ReadSingle();

            return FSINGL;
        }
    
        /// <summary>
        /// Reads two consecutive big-endian singles. Each is reversed within its own 4 bytes rather
        /// than across all 8, so the two values keep their order.
        /// </summary>
        public static float[] ReadSunFSING1(byte[] BytesIn, int IP, out int LenBytes)
        {
            LenBytes = 8;
            float[] vect = new float[2];

            byte[] C1 = new byte[8];
            for (int i = 0; i < 4; i++)
            {
                C1[i] = BytesIn[3 - i + IP];
                C1[i + 4] = BytesIn[3 - i + 4 + IP];
            }
            MemoryStream stm = new MemoryStream(C1);
            BinaryReader r = new BinaryReader(stm);
            vect[0] = r.ReadSingle();
            vect[1] = r.ReadSingle();

            return vect;
        }
      
        /// <summary>
        /// Same as ReadSunFSING1 but for three singles, 12 bytes in all.
        /// </summary>
        public static float[] ReadSunFSING2(byte[] BytesIn, int IP, out int LenBytes)
        {
            LenBytes = 12;
            float[] vect = new float[3];

            byte[] V2 = new byte[12];
            for (int i = 0; i < 4; i++)
            {
                V2[i] = BytesIn[3 - i + IP];
                V2[i + 4] = BytesIn[3 - i + 4 + IP];
                V2[i + 8] = BytesIn[3 - i + 8 + IP];
            }
            MemoryStream stm = new MemoryStream(V2);
            BinaryReader r = new BinaryReader(stm);
            vect[0] = r.ReadSingle();
            vect[1] = r.ReadSingle();
            vect[2] = r.ReadSingle();

            return vect;
        }
      
        /// <summary>
        /// Decodes a 4-byte value whose top bit is the sign, whose next 7 bits are E and whose last
        /// three bytes weight the mantissa. Bytes 0x41 0x10 0x00 0x00 give E 65 and Byte2 16, so 16
        /// × 2^(260+16−280) = 16 × 2^-4 = 1.0.
        /// </summary>
        public static float ReadSunISINGL(byte[] BytesIn, int IP, out int LenBytes)
        {
            LenBytes = 4;

            float ISINGL;
            int Byte1 = BytesIn[IP];
            int Byte2 = BytesIn[1 + IP];
            int Byte3 = BytesIn[2 + IP];
            int Byte4 = BytesIn[3 + IP];

            float sign = 1.0f;
            int Bo = 0;
            if (Byte1 / 128 == 1)
            {
                sign = -1.0f;
                Byte1 -= 128;
                Bo = 1;
            }
            int E = Byte1;
            int M = Byte2 * 256 * 256 + Byte3 * 256 + Byte4;
            // All-zero bytes short-circuit to 0. With only the sign bit set, the formula runs and
            // yields −0; M is used only in this test.
            if (E == 0 && Bo == 0 && M == 0)
                ISINGL = 0.0f;
            else
                ISINGL = (sign) * (float)(Byte2 * Math.Pow(2, 4 * E + 16 - 24 - 256) + Byte3 * Math.Pow(2, 4 * E + 8 - 24 - 256) + Byte4 * Math.Pow(2, 4 * E - 24 - 256));

            return ISINGL;
        }
  
       /// <summary>
       /// Splits E from the low 7 bits of the second byte shifted up one, plus the top bit of the
       /// first byte. A zero E returns 0 whatever the other bits hold.
       /// </summary>
       public static float ReadSunVSINGL(byte[] BytesIn, int IP, out int LenBytes)
        {
            LenBytes = 4;

            float VSINGL;
            byte[] BytesOut = new byte[4];

            int Byte2 = BytesIn[1 + IP];
            int Byte1 = BytesIn[IP];

            if (Byte2 / 128 == 1)
            {
                Byte2 = Byte2 - 128;    //shifting in second byte
            }

            int E;
            if (Byte1 / 128 == 1)
            {
                E = Byte2 * 2 + 1;
                Byte1 = Byte1 - 128;    //shifting in first byte
            }
            else
                E = Byte2 * 2;

            // Rebuilds an IEEE single whose little-endian bytes are input bytes 2, 3, 0 and 1.
            // Bytes 0x80 0x40 0x00 0x00 give E 129 and output 0x00 0x00 0x80 0x3F, which is 1.0.
            if (E > 0)
            {
                BytesOut[0] = BytesIn[2 + IP];
                BytesOut[1] = BytesIn[3 + IP];
                BytesOut[2] = BytesIn[IP];            //removing of first float bit of mantissa
                // The last little-endian byte holds the sign and the high exponent bits, so
                // subtracting 1 from it lowers the IEEE exponent by 2, which divides the value by
                // 4.
                BytesOut[3] = (byte)(BytesIn[1 + IP] - 1);       //removing of first bit of exponent
                MemoryStream stm = new MemoryStream(BytesOut);
                BinaryReader r = new BinaryReader(stm);
                VSINGL = r.ReadSingle();
            }
            else
                VSINGL = 0;

            return VSINGL;
        }
    
        /// <summary>
        /// Reads one big-endian IEEE double by reversing all 8 bytes at IP.
        /// </summary>
        public static double ReadSunFDOUBL(byte[] BytesIn, int IP, out int LenBytes)
        {
            LenBytes = 8;

            byte[] FD = new byte[8];
            for (int i = 0; i < 8; i++)
            {
                FD[i] = BytesIn[7 - i + IP];
            }
            MemoryStream stm = new MemoryStream(FD);
            BinaryReader r = new BinaryReader(stm);
            double FDOUBL = r.ReadDouble();
            return FDOUBL;
        }
  
        /// <summary>
        /// Two big-endian doubles, each reversed within its own 8 bytes so their order is kept.
        /// </summary>
        public static double[] ReadSunFDOUB1(byte[] BytesIn, int IP, out int LenBytes)
        {
            LenBytes = 16;
            double[] vect = new double[2];

            byte[] C1 = new byte[16];
            for (int i = 0; i < 8; i++)
            {
                C1[i] = BytesIn[7 - i + IP];
                C1[i + 8] = BytesIn[7 - i + 8 + IP];
            }
            MemoryStream stm = new MemoryStream(C1);
            BinaryReader r = new BinaryReader(stm);
            vect[0] = r.ReadDouble();
            vect[1] = r.ReadDouble();

            return vect;
        }

        /// <summary>
        /// Three big-endian doubles read the same way, 24 bytes in all.
        /// </summary>
        public static double[] ReadSunFDOUB2(byte[] BytesIn, int IP, out int LenBytes)
        {
            LenBytes = 24;
            double[] vect = new double[3];

            byte[] V2 = new byte[24];
            for (int i = 0; i < 8; i++)
            {
                V2[i] = BytesIn[7 - i + IP];
                V2[i + 8] = BytesIn[7 - i + 8 + IP];
                V2[i + 16] = BytesIn[7 - i + 16 + IP];
            }
            MemoryStream stm = new MemoryStream(V2);
            BinaryReader r = new BinaryReader(stm);
            vect[0] = r.ReadDouble();
            vect[1] = r.ReadDouble();
            vect[2] = r.ReadDouble();

            return vect;
        }

        /// <summary>
        /// A pair of big-endian singles returned as Z1[0] then Z1[1]. The byte handling is the same
        /// as in ReadSunFSING1.
        /// </summary>
        public static float[] ReadSunCSINGL(byte[] BytesIn, int IP, out int LenBytes)
        {
            LenBytes = 8;
            float[] Z1 = new float[2];

            byte[] Cpx = new byte[8];
            for (int i = 0; i < 4; i++)
            {
                Cpx[i] = BytesIn[3 - i + IP];
                Cpx[i + 4] = BytesIn[3 - i + 4 + IP];
            }
            MemoryStream stm = new MemoryStream(Cpx);
            BinaryReader r = new BinaryReader(stm);
            Z1[0] = r.ReadSingle();
            Z1[1] = r.ReadSingle();

            return Z1;
        }

        /// <summary>
        /// A pair of big-endian doubles, handled the same way as ReadSunFDOUB1.
        /// </summary>
        public static double[] ReadSunCDOUB2(byte[] BytesIn, int IP, out int LenBytes)
        {
            LenBytes = 16;
            double[] vect = new double[2];

            byte[] Cpx = new byte[16];
            for (int i = 0; i < 8; i++)
            {
                Cpx[i] = BytesIn[7 - i + IP];
                Cpx[i + 8] = BytesIn[7 - i + 8 + IP];
            }
            MemoryStream stm = new MemoryStream(Cpx);
            BinaryReader r = new BinaryReader(stm);
            vect[0] = r.ReadDouble();
            vect[1] = r.ReadDouble();

            return vect;
        }

        /// <summary>
        /// One byte read as signed: 200 becomes 200 − 256 = −56, and 127 stays 127.
        /// </summary>
        public static int ReadSunSSHORT(byte[] BytesIn, int IP, out int LenBytes)
        {
            LenBytes = 1;
            int SSHORT = BytesIn[IP];
            if (SSHORT > 127)
                SSHORT += -256;
            return SSHORT;
        }

        /// <summary>
        /// Two big-endian bytes as a signed 16-bit value: 0xFF 0xFE gives −2.
        /// </summary>
        public static int ReadSunSNORM(byte[] BytesIn, int IP, out int LenBytes)
        {
            LenBytes = 2;
            byte[] SB = new byte[2];
            SB[0] = BytesIn[1 + IP];
            SB[1] = BytesIn[IP];
            MemoryStream stm = new MemoryStream(SB);
            BinaryReader r = new BinaryReader(stm);
            int SNORM = r.ReadInt16();
            return SNORM;
        }

        /// <summary>
        /// Four big-endian bytes as a signed 32-bit value, with the same reversal as ReadSunFSINGL.
        /// </summary>
        public static int ReadSunSLONG(byte[] BytesIn, int IP, out int LenBytes)
        {
            LenBytes = 4;
            byte[] SL = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                SL[i] = BytesIn[3 - i + IP];
            }
            MemoryStream stm = new MemoryStream(SL);
            BinaryReader r = new BinaryReader(stm);
            int SLONG = r.ReadInt32();
            return SLONG;
        }

        /// <summary>
        /// One byte returned unchanged, 0 to 255.
        /// </summary>
        public static int ReadSunUSHORT(byte[] BytesIn, int IP, out int LenBytes)
        {
            LenBytes = 1;
            int USHORT = BytesIn[IP];
            return USHORT;
        }

        /// <summary>
        /// Two big-endian bytes unsigned: 0x01 0x00 gives 256, and 0xFF 0xFF gives 65535.
        /// </summary>
        public static int ReadSunUNORM(byte[] BytesIn, int IP, out int LenBytes)
        {
            LenBytes = 2;
            byte[] UB = new byte[2];
            UB[0] = BytesIn[1 + IP];
            UB[1] = BytesIn[IP];
            MemoryStream stm = new MemoryStream(UB);
            BinaryReader r = new BinaryReader(stm);
            int UNORM = r.ReadUInt16();
            return UNORM;
        }
      
        /// <summary>
        /// Returned as long, so values above int.MaxValue stay positive: 0xFFFFFFFF gives
        /// 4294967295.
        /// </summary>
        public static long ReadSunULONG(byte[] BytesIn, int IP, out int LenBytes)
        {
            LenBytes = 4;
            byte[] UL = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                UL[i] = BytesIn[3 - i + IP];
            }
            MemoryStream stm = new MemoryStream(UL);
            BinaryReader r = new BinaryReader(stm);
            long ULONG = r.ReadUInt32();
            return ULONG;
        }
    
        /// <summary>
        /// Variable-length unsigned integer whose length comes from the top bits of its first byte.
        /// </summary>
        public static int ReadSunUVARI(byte[] BytesIn, int IP, out int LenBytes)
        {
            int Length = 1;
            int UVARI;
            int Byte1 = BytesIn[IP];

            // Top bit clear: one byte holding 0 to 127.
            if (Byte1 < 128)
            {
                Length = 1;
                UVARI = Byte1;
            }
            else
                if (Byte1 - 128 < 64)
            {
                // Top bits 10: 14 bits over two bytes, so 0x81 0x2C gives 1×256 + 44 = 300.
                Length = 2;
                int Byte2 = BytesIn[IP + 1];
                UVARI = (Byte1 - 128) * 256 + Byte2;
            }
            else
            {
                // Top bits 11: those two bits are dropped and 30 bits span four bytes, so 0xC0
                // 0x00 0x40 0x00 gives 16384.
                Length = 4;
                int Byte2 = BytesIn[IP + 1];
                int Byte3 = BytesIn[IP + 2];
                int Byte4 = BytesIn[IP + 3];
                UVARI = (((Byte1 - 128 - 64) * 256 + Byte2) * 256 + Byte3) * 256 + Byte4;
            }
            LenBytes = Length;
            return UVARI;
        }
   
        public static string ReadSunIDENT(byte[] BytesIn, int IP, out int LenBytes)
        {
            // A one-byte length prefix, so at most 255 characters. A length of 0 gives "" and
            // consumes 1 byte.
            int Len = BytesIn[IP];
            string IDENT = "";
            for (int i = 0; i < Len; i++)
                IDENT = IDENT + Convert.ToChar(BytesIn[IP + 1 + i]);
            LenBytes = 1 + Len;
            return IDENT;
        }

        public static string ReadSunASCII(byte[] BytesIn, int IP, out int LenBytes)
        {
            int Length;
            // The character count is itself a UVARI, so the prefix takes 1, 2 or 4 bytes. LenBytes
            // is that prefix length plus the count.
            int UVARI = ReadSunUVARI(BytesIn, IP, out Length);
            string ASCII = "";
            for (int i = 0; i < UVARI; i++)
                ASCII = ASCII + Convert.ToChar(BytesIn[IP + Length + i]);
            LenBytes = Length + UVARI;
            return ASCII;
        }

      
        public static string ReadSunDTIME(byte[] BytesIn, int IP, out int LenBytes)
        {
            LenBytes = 8;

            // The first byte is added to 1900, giving years 1900 to 2155. The second byte packs TZ
            // in its high nibble and the month in its low nibble.
            int Year = BytesIn[IP] + 1900;
            int YM = BytesIn[IP + 1];
            int TZ = YM / 16;
            int Month = YM % 16;
            int Day = BytesIn[IP + 2];
            int Hour = BytesIn[IP + 3];
            int Minute = BytesIn[IP + 4];
            int Second = BytesIn[IP + 5];
            int MSec = BytesIn[IP + 6] * 256 + BytesIn[IP + 7];

            string WDATE = "";
            // The long cast keeps the arithmetic in 64 bits. The result is the digits of
            // Year×10000 + Month×100 + Day, and LenBytes stays 8 so the caller skips the whole
            // field.
            long iWDATE = (long)Year * 10000 + Month * 100 + Day;
            WDATE = iWDATE.ToString();

            return WDATE ;
        }

        public static string ReadSunOBNAME(byte[] BytesIn, int IP, out int LenBytes, out int OriginRef, out int CopyNo)
        {
            int Length;
            // Layout: a UVARI origin, one copy-number byte, then a length-prefixed identifier.
            // Bytes 0x02 0x00 0x03 'A' 'B' 'C' give "ABC_2_0" with LenBytes 6.
            OriginRef = ReadSunUVARI(BytesIn, IP, out Length);
            CopyNo = BytesIn[IP + Length];
            int Len1 = BytesIn[IP + Length + 1];
            string OBNAME = "";
            for (int i = 0; i < Len1; i++)
                OBNAME = OBNAME + Convert.ToChar(BytesIn[IP + Length + 2 + i]);
            LenBytes = Length + 2 + Len1;
            OBNAME = OBNAME + "_" + OriginRef.ToString() + "_" + CopyNo.ToString();
            return OBNAME;
        }

        public static string ReadSunOBJREF(byte[] BytesIn, int IP, out int LenBytes, out int OriginRef, out int CopyNo)
        {
            int Len1 = BytesIn[IP];
            string OBJREF = "";
            for (int i = 0; i < Len1; i++)
                OBJREF = OBJREF + Convert.ToChar(BytesIn[IP + 1 + i]);
            // IP is a by-value parameter, so moving it past the type identifier affects only the
            // OBNAME read below, not the caller.
            IP = IP + 1 + Len1;
            int Length;
            string OBNAME = ReadSunOBNAME(BytesIn, IP, out Length, out OriginRef, out CopyNo);
            LenBytes = 1 + Len1 + Length;
            // OBNAME already ends with origin and copy, so type "T" with the name above returns
            // "T_ABC_2_0_2_0".
            return OBJREF + "_" + OBNAME + "_" + OriginRef.ToString() + "_" + CopyNo.ToString();
        }

        public static string ReadSunATTREF(byte[] BytesIn, int IP, out int LenBytes, out int OriginRef, out int CopyNo)
        {
            int Len1 = BytesIn[IP];
            string ATTREF = "";
            for (int i = 0; i < Len1; i++)
                ATTREF = ATTREF + Convert.ToChar(BytesIn[IP + 1 + i]);
            IP = IP + 1 + Len1;
            int Length;
            string OBNAME = ReadSunOBNAME(BytesIn, IP, out Length, out OriginRef, out CopyNo);
            // IP was already advanced past the type identifier, so IP + Length points just after
            // the object name, at the attribute label's length byte.
            int Len2 = BytesIn[IP + Length];
            string AttributeName = "";
            for (int i = 0; i < Len2; i++)
                AttributeName = AttributeName + Convert.ToChar(BytesIn[IP + Length + 1 + i]);

            // The sum of the three parts: type identifier (1 + Len1), object name (Length) and
            // attribute label (1 + Len2).
            LenBytes = 1 + Len1 + Length + 1 + Len2;
            return ATTREF + "_" + OBNAME + "_" + OriginRef.ToString() + "_" + CopyNo.ToString() + "_" + AttributeName;
        }

        public static int ReadSunSTATUS(byte[] BytesIn, int IP, out int LenBytes)
        {
            LenBytes = 1;
            // A single byte returned as is.
            int STATUS = BytesIn[IP];
            return STATUS;
        }

        public static string ReadSunUNITS(byte[] BytesIn, int IP, out int LenBytes)
        {
            // Same layout as ReadSunIDENT: a one-byte length followed by that many characters.
            int Len = BytesIn[IP];
            string UNITS = "";
            for (int i = 0; i < Len; i++)
                UNITS = UNITS + Convert.ToChar(BytesIn[IP + 1 + i]);
            LenBytes = 1 + Len;
            return UNITS;
        }
        #endregion

        #region XTF DATA CONVERTION
        /// <summary>
        /// Looks up a fixed byte size for codes 1 to 27 at index RepCode − 1. Several codes map to
        /// 0, such as 18 and 22. Code 0 or anything above 27 throws IndexOutOfRangeException.
        /// </summary>
        public static int BytesOfDlisCode(int RepCode)
        {
            int[] LenRepCode = { 2, 4, 8, 12, 4, 4, 8, 16, 24, 8, 16, 1, 2, 4, 1, 2, 4, 0, 0, 0, 8, 0, 0, 0, 0, 1, 0 };
            return LenRepCode[RepCode - 1];
        }

        /// <summary>
        /// Returns the factor that converts a length in the given unit to meters. Matching is exact
        /// and case-sensitive, so "FT" or an unknown unit gives 1; 100 "ft" × 0.3048 = 30.48 m.
        /// </summary>
        public static double MeterUnitFactor(string units)
        {
            double mFactor = 1;
            if (units == "cm" || units == "centimeter") mFactor = 0.01;
            if (units == "in" || units == "inch") mFactor = 0.0254;
            if (units == "ft" || units == "foot") mFactor = 0.3048;
            if (units == "dm" || units == "decimetr") mFactor = 0.1;
            if (units == "dam" || units == "decametr") mFactor = 10;
            if (units == "mm" || units == "millimeter") mFactor = 0.001;
            return mFactor;
        }
     
        /// <summary>
        /// Factor to milliseconds: "s" or "seconds" gives 1000, and anything else, including "ms",
        /// gives 1.
        /// </summary>
        public static double msTimeUnitFactor(string units)
        {
            double mFactor = 1;
            if (units == "s" || units == "seconds") mFactor = 1000;
            if (units == "ms" || units == "msec") mFactor = 1;
            return mFactor;
        }

        /// <summary>
        /// Any code without a test, for example 5 or 6, keeps the default 1.
        /// </summary>
        public static int WisCodeFromXTF(int XtfCode)
        {   //Преобразование кода данных XTF в код Whole
            int WholeCode = 1;

            if (XtfCode == 2) WholeCode = 2; //16-bit signed (int16=short int)
            if (XtfCode == 3) WholeCode = 6; //8-bit signed char: неотрицательное целое=unsigned char
            if (XtfCode == 4) WholeCode = 4; //32-bit IEEE float
            if (XtfCode == 7) WholeCode = 6; //8-bit signed char: неотрицательное целое=unsigned char
            if (XtfCode == 8) WholeCode = 5; //64-bit IEEE double (DOUBL)
            if (XtfCode == 9) WholeCode = 7; //  с размером 2 байта
            if (XtfCode == 10) WholeCode = 3; // с размером 4 байта
            if (XtfCode == 11) WholeCode = 8; // с размером 4 байта

            return WholeCode;
        }
      
        /// <summary>
        /// Byte width of an XTF data type. Any unlisted type defaults to 1, which makes
        /// XTFBytesExchange leave its bytes alone.
        /// </summary>
        public static int LenOfXTFCode(int DataType)
        {   //Возвращает длину кодов в байтах.
            int LenOfCode = 1;
            switch (DataType)
            {
                case 2:
                    {
                        LenOfCode = 2;
                        break;
                    }
                case 3:
                    {
                        LenOfCode = 1;
                        break;
                    }

                case 4:
                    {
                        LenOfCode = 4;
                        break;
                    }
                case 7:
                    {
                        LenOfCode = 1;
                        break;
                    }

                case 8:
                    {
                        LenOfCode = 8;
                        break;
                    }
                case 9:
                    {
                        LenOfCode = 2;
                        break;
                    }
                case 10:
                    {
                        LenOfCode = 4;
                        break;
                    }
                case 11:
                    {
                        LenOfCode = 4;
                        break;
                    }
            }
            return LenOfCode;
        }

        #region TRANSFER VALUE BYTES TO VALUE DATA

      
        public static int ReadXTFUInt16(byte[] BytesIn, int CodeSystem, int CodeHost)
        {   //CodeSystem - способ хранения байтов данных в файле .xtf
            byte[] D2 = new byte[2];
            // Only BytesIn[0] and BytesIn[1] are used. For 0x01 0x02, differing codes read 0x0102
            // = 258 and equal codes read 0x0201 = 513.
            if (CodeSystem != CodeHost)
            {
                D2[0] = BytesIn[1];
                D2[1] = BytesIn[0];
            }
            else
            {
                D2[0] = BytesIn[0];
                D2[1] = BytesIn[1];
            }
            MemoryStream stm = new MemoryStream(D2);
            BinaryReader r = new BinaryReader(stm);
            int DataShort = r.ReadUInt16();

            return DataShort;
        }

        public static int ReadXTFUInt32(byte[] BytesIn, int CodeSystem, int CodeHost)
        {   //CodeSystem - способ хранения байтов данных в файле .xtf
            byte[] D4 = new byte[4];
            if (CodeSystem != CodeHost)
            {
                for (int i = 0; i < 4; i++) D4[i] = BytesIn[3 - i];
            }
            else
                for (int i = 0; i < 4; i++) D4[i] = BytesIn[i];
            MemoryStream stm = new MemoryStream(D4);
            BinaryReader r = new BinaryReader(stm);
            // The unsigned value is cast to int, so 0xFFFFFFFF comes back as −1.
            int DataInt32 = (int)r.ReadUInt32();

            return DataInt32;
        }

        public static float ReadXTFfloat(byte[] BytesIn, int CodeSystem, int CodeHost)
        {   //CodeSystem - способ хранения байтов данных в файле .xtf
            byte[] D4 = new byte[4];
            if (CodeSystem != CodeHost)
            {
                // Differing codes reverse the first four bytes; equal codes copy them as they are,
                // then ReadSingle decodes little-endian.
                for (int i = 0; i < 4; i++) D4[i] = BytesIn[3 - i];
            }
            else
                for (int i = 0; i < 4; i++) D4[i] = BytesIn[i];
            MemoryStream stm = new MemoryStream(D4);
            BinaryReader r = new BinaryReader(stm);
            float DataFloat = r.ReadSingle();

            return DataFloat;
        }
       
        public static void XTFBytesExchange(ref byte[] BytesBlock, int LenBlock, int DataType, int CodeSystem, int CodeHost)
        {   //CodeSystem - способ хранения байтов данных в файле .xtf
            // Len counts whole values, so trailing bytes that do not fill a value are left as they
            // are.
            int LenValue = LenOfXTFCode(DataType);
            int Len = LenBlock / LenValue;
            if (CodeSystem != CodeHost)
            {
                for (int i = 0; i < Len; i++)
                {
                    // Swaps byte j with its mirror, LenValue − 1 − j, within each value. One-byte
                    // types give LenValue/2 = 0, so nothing moves.
                    for (int j = 0; j < LenValue / 2; j++)
                    {
                        byte B = BytesBlock[j + i * LenValue];
                        BytesBlock[j + i * LenValue] = BytesBlock[LenValue - 1 - j + i * LenValue];
                        BytesBlock[LenValue - 1 - j + i * LenValue] = B;
                    }
                }
            }
        }
     
        public static float GetXtfFloatValueFromBytes(byte[] ValueBytes, int DataType, int CodeSystem, int CodeHost)
        {   //CodeSystem - способ хранения байтов данных в файле .xtf
            int SizeBytes = LenOfXTFCode(DataType);
            // The swap works on the caller's array, so a second call on the same bytes with
            // differing codes finds them already reversed and turns them back.
            XTFBytesExchange(ref ValueBytes, SizeBytes, DataType, CodeSystem, CodeHost);
            MemoryStream stm = new MemoryStream(ValueBytes);
            BinaryReader r = new BinaryReader(stm);
            float Value = 0;
            // Types 3 and 7, and any unknown type, take ValueBytes[0] as an unsigned 0–255 value.
            // Types 8 and 11 can round when widened or narrowed to float.
            switch (DataType)
            {
                case 2:
                    {
                        Value = r.ReadInt16();
                        break;
                    }
                case 3:
                    {
                        Value = ValueBytes[0];
                        break;
                    }

                case 4:
                    {
                        Value = r.ReadSingle();
                        break;
                    }
                case 7:
                    {
                        Value = ValueBytes[0];
                        break;
                    }

                case 8:
                    {
                        Value = (float)r.ReadDouble();
                        break;
                    }
                case 9:
                    {
                        Value = r.ReadUInt16();
                        break;
                    }
                case 10:
                    {
                        Value = r.ReadInt32();
                        break;
                    }
                case 11:
                    {
                        Value = r.ReadUInt32();
                        break;
                    }
                default:
                    {
                        Value = ValueBytes[0];
                        break;
                    }
            }
            return Value;
        }

        /// <summary>
        /// Reads the first four bytes in their stored little-endian order. Fewer than four throws
        /// EndOfStreamException, and extra bytes are ignored.
        /// </summary>
        public static float ReadPcSingle(byte[] BytesIn)
        {   //to begin from the lowest significant byte
            MemoryStream stm = new MemoryStream(BytesIn);
            BinaryReader r = new BinaryReader(stm);
            float float32 = r.ReadSingle();
            stm.Close();
            r.Close();
            return float32;
        }

        /// <summary>
        /// The first two bytes as a signed little-endian 16-bit value: 0xFE 0xFF gives −2.
        /// </summary>
        public static int ReadPcInt16(byte[] BytesIn)
        {   //to begin from the lowest significant byte
            MemoryStream stm = new MemoryStream(BytesIn);
            BinaryReader r = new BinaryReader(stm);
            int int16 = r.ReadInt16();
            stm.Close();
            r.Close();
            return int16;
        }

        /// <summary>
        /// The first four bytes as a signed little-endian 32-bit value.
        /// </summary>
        public static int ReadPcInt32(byte[] BytesIn)
        {   //to begin from the lowest significant byte
            MemoryStream stm = new MemoryStream(BytesIn);
            BinaryReader r = new BinaryReader(stm);
            int int32 = r.ReadInt32();
            stm.Close();
            r.Close();
            return int32;
        }

        /// <summary>
        /// The first two bytes as an unsigned little-endian value, 0 to 65535.
        /// </summary>
        public static int ReadPcUInt16(byte[] BytesIn)
        {   //to begin from the lowest significant byte
            MemoryStream stm = new MemoryStream(BytesIn);
            BinaryReader r = new BinaryReader(stm);
            int Uint16 = r.ReadUInt16();
            stm.Close();
            r.Close();
            return Uint16;
        }

        /// <summary>
        /// Kept as long so the full unsigned range stays positive.
        /// </summary>
        public static long ReadPcUInt32(byte[] BytesIn)
        {   //to begin from the lowest significant byte
            MemoryStream stm = new MemoryStream(BytesIn);
            BinaryReader r = new BinaryReader(stm);
            long Uint32 = r.ReadUInt32();
            stm.Close();
            r.Close();
            return Uint32;
        }

       


        /// <summary>
        /// Same reversal as ReadSunFSINGL but always from index 0, with no LenBytes.
        /// </summary>
        public static float ReadSunSingle(byte[] BytesIn)
        {   //to begin from the highest significant byte
            byte[] xtfBytes = new byte[4];
            for (int i = 0; i < 4; i++)
                xtfBytes[i] = BytesIn[3 - i];
            MemoryStream stm = new MemoryStream(xtfBytes);
            BinaryReader r = new BinaryReader(stm);
            float float32 = r.ReadSingle();
            return float32;
        }

        /// <summary>
        /// Swaps the first two bytes, so 0xFF 0xFE reads as −2.
        /// </summary>
        public static int ReadSunInt16(byte[] BytesIn)
        {   //to begin from the highest significant byte
            byte[] xtfBytes = new byte[2];
            xtfBytes[0] = BytesIn[1];
            xtfBytes[1] = BytesIn[0];
            MemoryStream stm = new MemoryStream(xtfBytes);
            BinaryReader r = new BinaryReader(stm);
            int int16 = r.ReadInt16();
            stm.Close();
            r.Close();
            return int16;
        }

        /// <summary>
        /// Reverses the first four bytes to read a big-endian signed 32-bit value.
        /// </summary>
        public static int ReadSunInt32(byte[] BytesIn)
        {   //to begin from the highest significant byte
            byte[] xtfBytes = new byte[4];
            for (int i = 0; i < 4; i++)
                xtfBytes[i] = BytesIn[3 - i];
            MemoryStream stm = new MemoryStream(xtfBytes);
            BinaryReader r = new BinaryReader(stm);
            int int32 = r.ReadInt32();
            stm.Close();
            r.Close();
            return int32;
        }

        /// <summary>
        /// Swapped as in ReadSunInt16 but read unsigned, so 0xFF 0xFE gives 65534.
        /// </summary>
        public static int ReadSunUInt16(byte[] BytesIn)
        {   //to begin from the highest significant byte
            byte[] xtfBytes = new byte[2];
            xtfBytes[0] = BytesIn[1];
            xtfBytes[1] = BytesIn[0];
            MemoryStream stm = new MemoryStream(xtfBytes);
            BinaryReader r = new BinaryReader(stm);
            int Uint16 = r.ReadUInt16();
            stm.Close();
            r.Close();
            return Uint16;
        }

        /// <summary>
        /// Big-endian unsigned 32-bit value returned as long so it stays non-negative.
        /// </summary>
        public static long ReadSunUInt32(byte[] BytesIn)
        {   //to begin from the highest significant byte
            byte[] xtfBytes = new byte[4];
            for (int i = 0; i < 4; i++)
                xtfBytes[i] = BytesIn[3 - i];
            MemoryStream stm = new MemoryStream(xtfBytes);
            BinaryReader r = new BinaryReader(stm);
            long Uint32 = r.ReadUInt32();
            stm.Close();
            r.Close();
            return Uint32;
        }
      
        /// <summary>
        /// Same formula as ReadSunISINGL, applied at index 0. Bytes 0xC2 0x76 0xA0 0x00 give sign
        /// −1 and E 66, so 118×2^0 + 160×2^-8 = 118.625, returned as −118.625.
        /// </summary>
        public static float ReadIbmSingle(byte[] BytesIn)
        {   //to begin from the highest significant byte
            float ISINGL;
            int Byte1 = BytesIn[0];
            int Byte2 = BytesIn[1];
            int Byte3 = BytesIn[2];
            int Byte4 = BytesIn[3];

            float sign = 1.0f;
            int Bo = 0;
            if (Byte1 / 128 == 1)
            {
                sign = -1.0f;
                Byte1 -= 128;
                Bo = 1;
            }
            int E = Byte1;
            int M = Byte2 * 256 * 256 + Byte3 * 256 + Byte4;
            if (E == 0 && Bo == 0 && M == 0)
                ISINGL = 0.0f;
            else
                ISINGL = (sign) * (float)(Byte2 * Math.Pow(2, 4 * E + 16 - 24 - 256) + Byte3 * Math.Pow(2, 4 * E + 8 - 24 - 256) + Byte4 * Math.Pow(2, 4 * E - 24 - 256));

            return ISINGL;
        }

        #endregion

      

        #endregion


      

    }
}
