/*
 * Decodes a binary PNN log file into named depth curves. GetCurveDic reads the bottom depth from a
 * 256-byte header, where the first UInt16 is in tenths, and then reads each following 256-byte
 * block. HandleBlock unpacks one block into a PNNBlockInfo, and CreateCurves joins the blocks into
 * ten BaseCurve objects keyed by name. GetCurveDic writes the depth fields and CreateCurves reads
 * them, so CreateCurves depends on being called from there. The public Offset fields must be set
 * before decoding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Bravitix.LoggingDataIO.PNN
{
    /// <summary>
    /// PNNIO解码补充方法所用到的变量，参数。解码补充方法都用这里声明的成员变量，
    /// 但是只有PNNDecoder类公用这些成员
    /// </summary>
    public class PNNDecoderMethod
    {
        /// <summary>
        /// There is one block per depth level, levels are 0.1 apart, and every block, the header
        /// included, is 256 bytes.
        /// </summary>
        public const float spacing = 0.1f;
        public const int blocklength = 256;

        //你可以定义一些系统参数，用来人工调整管柱整体偏差，请不要在函数体中
        //随便声明无要紧的变量，而是在这里声明，这样一个小的解码补充方法包就编好了，需要到以后
        //交给一线技术员使用，他们看不到我的代码
        public float OffsetCCL;            //CCL通道的整体偏移值
        /// <summary>
        /// OffsetGR shifts every scalar curve except CCL, not only GR. OffsetLSN and OffsetSSN
        /// shift the two 60-value curves.
        /// </summary>
        public float OffsetGR;
        public float OffsetLSN;
        public float OffsetSSN;

        private float nBottomDepth;       //极板到最下探伤仪器底部的长度
        private int iNumBlock;            //BLock数
        /// <summary>
        /// The 1000 starting value is overwritten by GetCurveDic before CreateCurves reads it.
        /// </summary>
        private float nStartDepth = 1000f;        //电缆上提的长度

        /// <summary>
        /// Opens the file with FileShare.ReadWrite, so a file that another process still holds open
        /// for writing can be read.
        /// </summary>
        public Dictionary<string, BaseCurve> GetCurveDic(string FileName)
        {
            Dictionary<string, BaseCurve> resultDictionaryCurve = new Dictionary<string, BaseCurve>();

            FileStream fsRead = File.Open(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            BinaryReader binReader = new BinaryReader(fsRead);
            binReader.BaseStream.Position = 0;//从0开始

            // Example: a 2560-byte file with header value 12345 gives a bottom of 1234.5 and 2560
            // / 256 - 1 = 9 blocks. The start is 1234.5 - 0.9 + 0.1 = 1233.7, so the nine levels
            // run from 1233.7 to 1234.5.
            nBottomDepth = binReader.ReadUInt16() / 10f;
            // The header block is subtracted from the count, and integer division drops a trailing
            // partial block.
            iNumBlock = (int)(binReader.BaseStream.Length / blocklength-1);
            nStartDepth = nBottomDepth - iNumBlock * spacing+spacing;

            byte[] arrByte;
            List<PNNBlockInfo> pnnList = new List<PNNBlockInfo>();
            // Blocks are read from the last one in the file back to the first, with block i at (i
            // + 1) * 256, so pnnList begins with the file's final block.
            for (int i = iNumBlock - 1; i >= 0; i--)
            {
                binReader.BaseStream.Position = i * blocklength+blocklength;
                arrByte = binReader.ReadBytes(blocklength);
                pnnList.Add(HandleBlock(arrByte));
            }

            // The reader and the stream are closed here on the normal path, so later calls do not
            // hold the file open.
            binReader.Close();
            fsRead.Close();

            resultDictionaryCurve = CreateCurves(pnnList);
            return resultDictionaryCurve;
        }

        /// <summary>
        /// 处理仪器的block
        /// </summary>
        /// <param name="ba">block的byte数组</param>
        /// <returns>面向对象的block</returns>
        private PNNBlockInfo HandleBlock(byte[] ba)
        {
            // Block layout in bytes: 0-119 hold 60 SNN values, then GR at 120, RATIO at 122, TOUT
            // at 124 and TIN at 126. Bytes 128-247 hold 60 LNN values, then CCL at 248, NOFIRE at
            // 250, ENCCN at 252 and TIME at 254. Every value is an unsigned 16-bit integer in the
            // machine's byte order.
            PNNBlockInfo block = new PNNBlockInfo();

            for (int i = 0; i < 60; i++)
            {
                block.SNN[i] = BitConverter.ToUInt16(ba, i * 2);
            }
            block.GR = BitConverter.ToUInt16(ba, 120);
            block.RATIO = BitConverter.ToUInt16(ba, 122);
            block.TOUT = BitConverter.ToUInt16(ba, 124);
            block.TIN = BitConverter.ToUInt16(ba, 126);

            for (int i = 0; i < 60; i++)
            {
                block.LNN[i] = BitConverter.ToUInt16(ba, 128 + i * 2);
            }
            block.CCL = BitConverter.ToUInt16(ba, 248);
            block.NOFIRE = BitConverter.ToUInt16(ba, 250);
            block.ENCCN = BitConverter.ToUInt16(ba, 252);
            block.TIME = BitConverter.ToUInt16(ba, 254);

            return block;
        }

        /// <summary>
        /// Builds the curves in list order from the values GetCurveDic left in nStartDepth,
        /// nBottomDepth and iNumBlock. SSN and LSN get 60 values per level, so nine blocks give 540
        /// values laid out level after level. Each scalar curve holds one value per block.
        /// </summary>
        private Dictionary<string, BaseCurve> CreateCurves(List<PNNBlockInfo> bi)
        {
            Dictionary<string, BaseCurve> reCur = new Dictionary<string, BaseCurve>();

            // Each curve's start and bottom depth move by the same offset, so its length stays
            // fixed. The two per-level arrays pass 60 and the other curves pass 1.
            IWave curveSSN = new BaseCurve("SSN", "", nStartDepth + OffsetSSN, nBottomDepth + OffsetSSN, spacing, iNumBlock, 60, new float[0]);
            IWave curveLSN = new BaseCurve("LSN", "", nStartDepth + OffsetLSN, nBottomDepth + OffsetLSN, spacing, iNumBlock, 60, new float[0]);
            ICurve curveGR = new BaseCurve("GR", "", nStartDepth + OffsetGR, nBottomDepth + OffsetGR, spacing, iNumBlock, 1, new float[0]);
            ICurve curveCGR = new BaseCurve("CGR", "", nStartDepth + OffsetGR, nBottomDepth + OffsetGR, spacing, iNumBlock, 1, new float[0]);
            ICurve curveRATIO = new BaseCurve("RATIO", "", nStartDepth + OffsetGR, nBottomDepth + OffsetGR, spacing, iNumBlock, 1, new float[0]);
            ICurve curveTOUT = new BaseCurve("TOUT", "", nStartDepth + OffsetGR, nBottomDepth + OffsetGR, spacing, iNumBlock, 1, new float[0]);
            ICurve cueveCCL = new BaseCurve("CCL", "", nStartDepth + OffsetCCL, nBottomDepth + OffsetCCL, spacing, iNumBlock, 1, new float[0]);
            ICurve curveNOFIRE = new BaseCurve("NOFIRE", "", nStartDepth + OffsetGR, nBottomDepth + OffsetGR, spacing, iNumBlock, 1, new float[0]);
            ICurve curveENCCN = new BaseCurve("ENCCN", "", nStartDepth + OffsetGR, nBottomDepth + OffsetGR, spacing, iNumBlock, 1, new float[0]);
            ICurve curveTIME = new BaseCurve("TIME", "", nStartDepth + OffsetGR, nBottomDepth + OffsetGR, spacing, iNumBlock, 1, new float[0]);

            List<float> SNN = new List<float>();
            List<float> LNN = new List<float>();
            List<float> GR = new List<float>();
            List<float> CGR = new List<float>();
            List<float> TIN = new List<float>();
            List<float> TOUT = new List<float>();
            List<float> CCL = new List<float>();
            List<float> NOFIRE = new List<float>();
            List<float> ENCCN = new List<float>();
            List<float> TIME = new List<float>();

            for (int i = 0; i < bi.Count; i++)
            {
                SNN.AddRange(bi[i].SNN);
                LNN.AddRange(bi[i].LNN);
                GR.Add(bi[i].GR);
                CGR.Add(bi[i].RATIO);
                TOUT.Add(bi[i].TOUT);
                TIN.Add(bi[i].TIN);
                CCL.Add(bi[i].CCL);
                NOFIRE.Add(bi[i].NOFIRE);
                ENCCN.Add(bi[i].ENCCN);
                TIME.Add(bi[i].TIME);
            }

            // Keys are taken from each curve's name, so the ten names must stay distinct or Add
            // throws.
            curveSSN.values = SNN.ToArray();
            reCur.Add(curveSSN.name, curveSSN as BaseCurve);
            curveLSN.values = LNN.ToArray();
            reCur.Add(curveLSN.name, curveLSN as BaseCurve);
            curveGR.values = GR.ToArray();
            reCur.Add(curveGR.name, curveGR as BaseCurve);
            curveRATIO.values = TOUT.ToArray();
            reCur.Add(curveRATIO.name, curveRATIO as BaseCurve);
            curveTOUT.values = TIN.ToArray();
            reCur.Add(curveTOUT.name, curveTOUT as BaseCurve);
            curveCGR.values = CGR.ToArray();
            reCur.Add(curveCGR.name, curveCGR as BaseCurve);
            cueveCCL.values = CCL.ToArray();
            reCur.Add(cueveCCL.name, cueveCCL as BaseCurve);
            curveNOFIRE.values = NOFIRE.ToArray();
            reCur.Add(curveNOFIRE.name, curveNOFIRE as BaseCurve);
            curveENCCN.values = ENCCN.ToArray();
            reCur.Add(curveENCCN.name, curveENCCN as BaseCurve);
            curveTIME.values = TIME.ToArray();
            reCur.Add(curveTIME.name, curveTIME as BaseCurve);
            return reCur;
        }
    }

    /// <summary>
    /// PNN单个block的数据
    /// </summary>
    public class PNNBlockInfo
    {
        public float GR;            //自然伽马对数
        public float CCL;           //磁性标记
        public float RATIO;         //井径伽马
        public float TIN;           //探伤仪器内部温度
        public float TOUT;          //探伤仪器外部温度
        public float NOFIRE;        //炮失败次数
        public float ENCCN;         //加载计数
        public float TIME;          //记录时间

        public float[] SNN;         //短极板空间伽马对数
        public float[] LNN;         //极板空间伽马对数

        /// <summary>
        /// -9999 marks a value that has not been read yet, and it is one of the null values
        /// PNNIO.isTrueZero recognises. HandleBlock overwrites every field.
        /// </summary>
        public PNNBlockInfo()
        {
            GR = -9999;
            CCL = -9999;
            RATIO = -9999;
            TIN = -9999;
            TOUT = -9999;
            NOFIRE = -9999;
            ENCCN = -9999;
            TIME = -9999;

            SNN = new float[60];
            LNN = new float[60];
        }
    }
}
