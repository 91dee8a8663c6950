/*
 * Decodes a PNN binary file into per-level arrays and smooths them. The calls must go in order:
 * PNNWorkInit opens the stream, PNNDecodeBody sizes and fills the arrays, PNNFilter smooths them
 * in place using pnnDecodePara, and PNNWorkOver closes the stream. Scalar channels are smoothed
 * along depth by Spot147_exec. The 60-channel SNN and LNN arrays, stored with NumOfChannels values
 * per level, are averaged across levels by ICalm_exec and then across channels within each level
 * by TrueNum_exec. Both leave out levels whose first two channels are null.
 */
using System;
using System.IO;

namespace Bravitix.LoggingDataIO.PNN
{
    /// <summary>
    /// PNN解码原理上讲不应用做LoggingDataBaseOperater，它应该作为Decoder的一个类成员属性。
    /// 为了不对那些已经打好包的文件有所修改，于是有了PNNOperater，让两者组合成一个临时性的
    /// LoggingDataBaseOperater。
    /// </summary>
    public class PNNIO
    {
        private static int BLOCKLENGTH = 256;    //一个blcok256个字节长
        /// <summary>
        /// Holds the window length of the current filter pass; PNNFilter sets it again before each
        /// call.
        /// </summary>
        private int NumOfChannelsOfFilter = 3;  //滤波的窗口长度
        private FileStream fsRead;

        public float ChannelWidth = 30;    //仪器的极板距
        public int NumLev;                  //记录点数
        public int NumOfChannels = 60;      //一个BLOCK中的记录点数
        public PNNDecodePara pnnDecodePara = new PNNDecodePara();
        public float[] CCL;                 //一个BLOCK中的磁标记通道
        public float[] ENCCNT;              //一个BLOCK中的ENCCNT通道
        public float ENDEP;                 //最底层的深度
        public float[] GR;                  //一个BLOCK中的自然伽马通道
        public float[] LNN;                 //一个BLOCK中的长极板空间伽马
        public float[] NOFIRE;              //一个BLOCK中的放炮失败通道
        public float[] RATIO;               //一个BLOCK中的井径通道
        public float RLEV = 0.1f;                    //采样间隔
        public float[] SNN;                 //一个BLOCK中的短极板空间伽马
        public float STDEP;                 //最顶层的深度
        public float[] TIME;                //一个BLOCK中的时间戳
        public float[] TIN;                 //一个BLOCK中的内部温度
        public float[] TOUT;                //一个BLOCK中的外部温度

        public PNNIO()
        {
            NumOfChannels = 60;
            NumLev = 0;
        }

        private void Close()
        {
            if (fsRead != null)
            {
                fsRead.Close();
                fsRead = null;
            }
        }

        /// <summary>
        /// Returns false only when both values equal the same log null value (-9999, -999.25 or
        /// -999) to within 0.0001, which marks a level with no data. Any other pair returns true.
        /// </summary>
        private bool isTrueZero(float d1, float d2)
        {
            double MIN_NUM = 0.0001f;
            int ZERORNUM = 3;
            var tZERORNUM = new[] { -9999f, -999.25f, -999f };  //测井数据中存在的约定负值
            bool flag = true;
            for (var i = 0; i < ZERORNUM; i++)
            {
                if (Math.Abs(d1 - tZERORNUM[i]) < MIN_NUM && Math.Abs(d2 - tZERORNUM[i]) < MIN_NUM)
                {
                    flag = false;
                }
            }
            return flag;
        }

        /// <summary>
        /// If a stream is already open, it is kept and the new name is ignored.
        /// </summary>
        private void Open(string filename)
        {
            if (fsRead == null)
            {
                fsRead = new FileStream(filename, FileMode.Open, FileAccess.Read);
            }
        }

        /// <summary>
        /// PNNWorkInit must run first, since this reads fsRead. Example: a 2560-byte file whose
        /// first UInt16 is 12345 gives NumLev 9, ENDEP 1234.5 - 0.1 = 1234.4, and STDEP 1234.4 - 8
        /// * 0.1 = 1233.6.
        /// </summary>
        public void PNNDecodeBody()
        {
            //计算测井记录点数
            NumLev = (int)(fsRead.Length / BLOCKLENGTH) - 1;

            //初始化
            int iByteRead = NumOfChannels * NumLev;
            // LNN and SNN hold NumOfChannels values per level, for example 9 * 60 = 540.
            GR = new float[NumLev];
            CCL = new float[NumLev];
            RATIO = new float[NumLev];
            TOUT = new float[NumLev];
            TIN = new float[NumLev];
            NOFIRE = new float[NumLev];
            ENCCNT = new float[NumLev];
            TIME = new float[NumLev];
            LNN = new float[iByteRead];
            SNN = new float[iByteRead];

            //读数据
            var pnnreader = new BinaryReader(fsRead) { BaseStream = { Position = 0 } };
            pnnreader.BaseStream.Position = 0;

            //最深深度
            ENDEP = pnnreader.ReadUInt16() / 10f - RLEV;
            STDEP = ENDEP - (NumLev - 1) * RLEV;

            var RecordBytes = BLOCKLENGTH;
            // Layer 0, the block right after the header, is stored at index NumLev - 1 and the
            // file's last block at index 0, which reverses the file order.
            for (var layer = 0; layer < NumLev; ++layer)
            {
                //bottom --> up
                var iLayerUp = NumLev - 1 - layer;
                //文件指针读到每个block的开头
                pnnreader.BaseStream.Position = RecordBytes + layer * BLOCKLENGTH;
                for (var k = 0; k < NumOfChannels; k++)
                {
                    // The reads are sequential, so they must follow the block layout: 60 SNN, GR,
                    // RATIO, TOUT, TIN, 60 LNN, CCL, NOFIRE, ENCCNT and TIME, 256 bytes in all.
                    // SNN, LNN, TOUT and TIN are read as signed values and the rest as unsigned.
                    SNN[k + iLayerUp * NumOfChannels] = pnnreader.ReadInt16();
                }
                GR[iLayerUp] = (float)pnnreader.ReadUInt16();
                RATIO[iLayerUp] = (float)pnnreader.ReadUInt16();
                TOUT[iLayerUp] = (float)pnnreader.ReadInt16();
                TIN[iLayerUp] = (float)pnnreader.ReadInt16();
                for (var k = 0; k < NumOfChannels; k++)
                {
                    LNN[k + iLayerUp * NumOfChannels] = (float)pnnreader.ReadInt16();
                }
                CCL[iLayerUp] = (float)pnnreader.ReadUInt16();
                NOFIRE[iLayerUp] = pnnreader.ReadUInt16();
                ENCCNT[iLayerUp] = pnnreader.ReadUInt16();
                TIME[iLayerUp] = pnnreader.ReadUInt16();
            }
            return;
        }

        /// <summary>
        /// Each FilterLevel value sets both the number of passes and the window size. Level 2
        /// smooths GR twice with a 5-point window, and level 0, the CCL default, leaves the channel
        /// untouched. For SSN and LSN, each pass averages over 2L + 1 levels and then over 2L - 1
        /// channels. Level 2 uses 5 and 3; level 1 gives a 1-channel window that changes nothing.
        /// </summary>
        public void PNNFilter()
        {
            for (var i = 0; i < pnnDecodePara.FilterLevelGR; i++)
            {
                NumOfChannelsOfFilter = (2 * pnnDecodePara.FilterLevelGR + 1);
                Spot147_exec(ref GR, NumLev, NumOfChannelsOfFilter);
            }

            for (var i = 0; i < pnnDecodePara.FilterLevelCCL; i++)
            {
                NumOfChannelsOfFilter = (2 * pnnDecodePara.FilterLevelCCL + 1);
                Spot147_exec(ref CCL, NumLev, NumOfChannelsOfFilter);
            }

            for (var i = 0; i < pnnDecodePara.FilterLevelSSN; i++)
            {
                {
                    NumOfChannelsOfFilter = 2 * pnnDecodePara.FilterLevelSSN + 1;
                    ICalm_exec(ref SNN, NumOfChannels, NumLev, NumOfChannelsOfFilter);

                    NumOfChannelsOfFilter = 2 * pnnDecodePara.FilterLevelSSN - 1;
                    TrueNum_exec(ref SNN, NumOfChannels, NumLev, NumOfChannelsOfFilter);
                }
            }

            for (var i = 0; i < pnnDecodePara.FilterLevelLSN; i++)
            {
                NumOfChannelsOfFilter = 2 * pnnDecodePara.FilterLevelLSN + 1;
                ICalm_exec(ref LNN, NumOfChannels, NumLev, NumOfChannelsOfFilter);

                NumOfChannelsOfFilter = 2 * pnnDecodePara.FilterLevelLSN - 1;

                TrueNum_exec(ref LNN, NumOfChannels, NumLev, NumOfChannelsOfFilter);
            }
        }

        public void PNNWorkInit(string filename)
        {
            Open(filename);
        }

        public void PNNWorkOver()
        {
            Close();
        }

        //单中心点平滑
        private void Spot147_exec(ref float [] v, int num_of_row, int NumOfChannelsOfFilter)
        {
            // The window is clamped to the range 1..15.
            if (NumOfChannelsOfFilter < 1)
            {
                NumOfChannelsOfFilter = 1;
            }

            if (NumOfChannelsOfFilter > 15)
            {
                NumOfChannelsOfFilter = 15;
            }


            int k;
            int i;
            int r;
            var sum = new float[num_of_row];
            var half = NumOfChannelsOfFilter / 2;

            // Indexes past either end are clamped to the first or last row, so edge values repeat.
            // Example with window 5 at row 0: rows -2..2 become 0,0,0,1,2, giving (3*v[0] + v[1] +
            // v[2]) / 5. Results are written to sum first so every average uses unsmoothed values.
            for (i = 0; i < num_of_row; i++)
            {
                sum[i] = 0;
                for (k = 0; k < NumOfChannelsOfFilter; k++)
                {
                    r = i - half + k;

                    if (r < 0)
                    {
                        r = 0;
                    }

                    if (r > num_of_row - 1)
                    {
                        r = num_of_row - 1;
                    }

                    sum[i] += v[r] / NumOfChannelsOfFilter;
                }
            }

            for (i = 0; i < num_of_row; i++)
            {
                v[i] = sum[i];
            }
            return;
        }

        /// <summary>
        /// For each level whose first two channels are not both null, replaces each channel with
        /// the mean of a window centred on it within that level. Near either end the window shrinks
        /// so it stays symmetric. Example with window 3 on 60 channels: channel 0 keeps its value,
        /// channel 1 averages channels 0..2, and channel 59 keeps its value. Null levels are left
        /// unchanged.
        /// </summary>
        private void TrueNum_exec(ref float[] v, int NumOfChannels, int num_of_row, int NumOfChannelsOfFilter)
        {
            int i;

            for (var j = 0; j < num_of_row; j++)
            {
                // sum holds the new row so that each average reads only the original values of
                // that level.
                var sum = new float[NumOfChannels];
                if (isTrueZero(v[j * NumOfChannels], v[1 + j * NumOfChannels]))
                {
                    for (i = 0; i < NumOfChannels; i++)
                    {
                        sum[i] = 0;

                        var start = i - NumOfChannelsOfFilter / 2;
                        var end = NumOfChannelsOfFilter;
                        if (i < NumOfChannelsOfFilter / 2)
                        {
                            start = 0;
                            end = 2 * i + 1;
                        }

                        if (NumOfChannels - 1 - i < NumOfChannelsOfFilter / 2)
                        {
                            end = 2 * (NumOfChannels - 1 - i) + 1;
                            start = i - end / 2;
                        }
                        for (var k = start; k < start + end; k++)
                        {
                            sum[i] += v[k + j * NumOfChannels] / end;
                        }
                    }
                    for (i = 0; i < NumOfChannels; i++)
                    {
                        v[i + j * NumOfChannels] = sum[i];
                    }
                }
            }
        }

        /// <summary>
        /// Replaces each level with the mean of the non-null levels in a window of
        /// NumOfChannelsOfFilter levels centred on it. Indexes are clamped to the ends, so an edge
        /// level can be counted more than once. It reads from the copy src, so earlier results do
        /// not feed later ones. If every level in the window is null, i1 stays 0 and the level is
        /// kept, which avoids dividing by zero.
        /// </summary>
        private void ICalm_exec(ref float[] v, int NumOfChannels, int num_of_row, int NumOfChannelsOfFilter)
        {
            float[] sum = new float[NumOfChannels];
            float[] src = (float[])v.Clone();

            for (int j = 0; j < num_of_row; j++)
            {
                int i1 = 0;
                for (int i = 0; i < NumOfChannels; i++)
                {
                    sum[i] = 0;
                }
                for (int i = 0; i < NumOfChannelsOfFilter; i++)
                {
                    int i0 = j + i - NumOfChannelsOfFilter / 2;
                    if (i0 < 0)
                    {
                        i0 = 0;
                    }

                    if (i0 > num_of_row - 1)
                    {
                        i0 = num_of_row - 1;
                    }

                    float vtl = src[i0 * NumOfChannels];
                    float vtr = src[1 + i0 * NumOfChannels];
                    if (isTrueZero(vtl, vtr))
                    {
                        i1++;
                        for (int k = 0; k < NumOfChannels; k++)
                        {
                            sum[k] += src[k + i0 * NumOfChannels];
                        }
                    }
                }

                if (i1 > 0)
                {
                    for (int k = 0; k < NumOfChannels; k++)
                    {
                        v[k + j * NumOfChannels] = sum[k] / i1;
                    }
                }
            }
        }
    }

    /// <summary>
    /// By default GR, LSN and SSN are smoothed at level 2 and CCL is not filtered. PNNFilter reads
    /// only the FilterLevel fields.
    /// </summary>
    public class PNNDecodePara
    {
        public int FilterLevelCCL;
        public int FilterLevelGR;
        public int FilterLevelLSN;
        public int FilterLevelSSN;
        public float ShiftCCL;
        public float ShiftGR;
        public float ShiftLSN;
        public float ShiftSSN;

        public PNNDecodePara()
        {
            FilterLevelCCL = 0;
            FilterLevelGR = 2;
            FilterLevelLSN = 2;
            FilterLevelSSN = 2;
            ShiftCCL = -2.5f;
            ShiftGR = -2.0f;
            ShiftLSN = -0.15f;
            ShiftSSN = 0.0f;
        }
    }
}
