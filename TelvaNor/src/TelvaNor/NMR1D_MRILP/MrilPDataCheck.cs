/*
 * Repairs raw CPMG echo-train data level by level. DataRevisePrecess reads the switches in a
 * DataCheckFacePar and runs up to three steps in order: it rewrites broken counter values in CACT,
 * then patches spikes in each level's block of RAMP echoes, then either checks the GRP group codes
 * against CACT and CECH or rebuilds GRP from a table indexed by CACT. If the check fails, GRP_Rev
 * reverses the codes in blocks of four and checks again. RAMP, CACT and GRP are changed in place,
 * and the order matters because both GRP paths read CACT. Text summaries of the changes are left
 * in RevCACTShow and RevGRPShow.
 */
using System;

namespace TelvaNor.NMR1D_MRILP
{
    public class ModePara    //求模式图的参数
    {
        //以下参数根据具体的求模式图文件而得
        public int NoG;     //实际用于求模式图的谱的数量         
        public int NoB;     //实际采样质子数 = NoG*NoE(I)，  I=1,NoG--NoB是总的质子数           
        /// <summary>
        /// NoE, Te and Tw have room for five groups, while IdBand and IdGrp have room for 40
        /// entries.
        /// </summary>
        public int[] NoE = new int[5]; //case I，组Ｉ中CPMG的回波数,laversion=3: NoE(i)=NoE1*nei(i)
        //在processmrilp中laversion=3的情况，NoE(I)为实际采样的回波串数 
        public float[] Te = new float[5];  //case I，组Ｉ中CPMG的回波间隔时间                   
        public float[] Tw = new float[5];  //case I，组Ｉ中CPMG的发射脉冲到接收之间的延迟  
        public int[] IdBand = new int[40]; //case I，组Ｉ中T2参数的个数 
        public int[] IdGrp = new int[40];  //block 3:grp
    }
    public class MaybeMode //可能的模式
    {
        public int IsModeOk;     //判断，0-模式错误，１－正常
        public int NumMaybeMode;
        /// <summary>
        /// Both arrays have room for five candidate modes.
        /// </summary>
        public string[] NameMaybeMode = new string[5];
        public int[] NoMaybeMode = new int[5];
        public float MRDepOffset;    //最优参数的结果，深度差
        public float GRDepOffset;
        public float MRGRDepOffset;
    }
    //CPMG串的获取改正模块
    public class MrilPDataCheck
    {
        /// <summary>
        /// Created with defaults in the constructor; it is public, so its switches can be set
        /// before DataRevisePrecess is called.
        /// </summary>
        public DataCheckFacePar facePar;
        /// <summary>
        /// Filled by CACT_Rev; it keeps its previous text when CACT_Rev returns early.
        /// </summary>
        public string RevCACTShow = "";
        public string RevGRPShow = "";
        public MrilPDataCheck()
        {
            facePar = new DataCheckFacePar();
        }
        /// <summary>
        /// RAMP holds NumLev consecutive blocks of NoE echoes, while CACT, GRP and CECH hold one
        /// value per level. Each step runs only when its facePar switch equals 1, and nothing is
        /// done to GRP unless IsGRP is 1.
        /// </summary>
        public void DataRevisePrecess(ref Single[] RAMP, int NoE, ref Single[] GRP, ref Single[] CACT, Single[] CECH, int NumLev)        //一次采集一个物理深度点
        {
            int IsGRPCorr;
            if (facePar.IsCACT == 1)
                CACT_Rev(ref CACT, NumLev);
            if (facePar.IsRAMP == 1)
                RAMP_Rev(ref RAMP, NoE, NumLev);
            if (facePar.IsGRP != 1)
                return;
            if (facePar.AutoGRP == 1)
            {
                IsGRPCorr = GRP_Rev(ref GRP, CACT, CECH, NumLev);
            }
            else
            {
                GRP_Rev_P(ref GRP, CACT, NumLev);
            }
        }
        //一次采集一个物理深度点
        void RAMP_Rev(ref Single[] RAMP, int NoE, int NumLev)
        {
            int j;
            // The threshold for each level comes from its first ten echoes, so NoE must be at
            // least 10: cut = 1.2·|mean| + 2.5·(n−1 sample deviation) + 2. For a mean of 10 and a
            // deviation of 4, cut = 12 + 10 + 2 = 24.
            for (int i = 0; i < NumLev; i++)
            {
                int nume = 10;
                float Ave = 0;
                float sig = 0;
                float cut = 0;
                int n = NoE * i;
                for (j = 0; j < nume; j++)
                {
                    Ave += RAMP[j + n];
                }
                Ave /= nume;
                for (j = 0; j < nume; j++)
                {
                    sig += (RAMP[j + n] - Ave) * (RAMP[j + n] - Ave);
                }
                sig = (float)Math.Sqrt(sig / (nume - 1));
                cut = (float)(1.2 * Math.Abs(Ave) + 2.5 * sig + 2);
                if (facePar.AutoRAMP == 0)
                    cut = facePar.CutRAMP;
                //以下常规改正
                float[] temp = new Single[NoE];
                // The block is copied out so that Spike_Correct can index it from zero, then
                // written back over the same NoE positions.
                for (j = 0; j < NoE; j++)
                    temp[j] = RAMP[j + n];
                Spike_Correct(ref temp, NoE, cut);
                for (j = 0; j < NoE; j++)
                    RAMP[j + n] = temp[j];
            }
        }
        /// <summary>
        /// Samples whose magnitude exceeds cut count as spikes; consecutive spikes form a run that
        /// is repaired once the next good sample is reached.
        /// </summary>
        void Spike_Correct(ref float[] a, int nume, float cut)
        {
            int numsp = 0;
            for (int j = 0; j < nume; j++)
            {
                if (Math.Abs(a[j]) > cut)
                {
                    numsp++;
                    continue;
                }
                else
                {
                    // A run of one to four samples inside the train is replaced by a straight line
                    // between the good samples on each side. A run starting at index 0 is instead
                    // extrapolated backwards from a[j] and a[j+1]. Longer runs are left as they
                    // are.
                    if (numsp > 0 && numsp < 5)
                        if (j == numsp)
                        {
                            for (int i = 0; i < numsp; i++)
                            {
                                a[i + j - numsp] = a[j] + (a[j] - a[j + 1]) * (numsp - i);
                            }
                        }
                        else
                        {
                            for (int i = 0; i < numsp; i++)
                            {
                                // Example: a[2]=10, spikes at 3 and 4, a[5]=40 gives a[3]=20 and
                                // a[4]=30. The multiplication is done before the division, so the
                                // fraction is not cut to an integer.
                                a[i + j - numsp] = a[j - numsp - 1] + (a[j] - a[j - numsp - 1]) * (i + 1) / (numsp + 1);
                            }
                        }
                    numsp = 0;
                }
            }
            // A run that reaches the end of the train is extrapolated forward from the last two
            // good samples; here runs of up to five samples are accepted.
            if (numsp > 0 && numsp <= 5)
            {
                for (int i = 0; i < numsp; i++)
                {
                    a[i + nume - numsp] = a[nume - numsp - 1] + (a[nume - numsp - 1] - a[nume - numsp - 2]) * (i + 1);
                }
            }
        }
        /// <summary>
        /// Expects CACT to rise by one per level and wrap to 0 after its largest value. Any level
        /// that breaks this sequence is overwritten with the expected count, and the number of
        /// levels changed is returned.
        /// </summary>
        int CACT_Rev(ref float[] CACT, int NumLev)//改正cact的多读
        {
            int IsRevC = 0;
            int i, value_cur;
            int num = 80;
            int Grnum = 0;
            int ds = 1;
            int nstart = 0;
            // The start is the first level whose value lies between -0.1 and 40 and whose
            // successor is larger by one after truncation; if there is no such level, nstart stays
            // 0.
            for (i = 0; i < NumLev - 1; i++)
            {
                if (CACT[i] > -0.1 && CACT[i] < 40 && (int)(CACT[i + 1] - CACT[i] + 0.1) == ds)
                {
                    nstart = i;
                    break;
                }
            }
            // With fewer than 80 levels from the start, CACT and RevCACTShow are left unchanged
            // and 0 is returned.
            if (NumLev - nstart < num)
                return IsRevC;
            // The wrap value Grnum is the largest rounded count below 40 among the 80 levels after
            // the start.
            for (i = nstart; i < num + nstart; i++)
            {
                if ((int)(CACT[i] + 0.5) > Grnum && (int)(CACT[i] + 0.5) < 40)
                    Grnum = (int)(CACT[i] + 0.5);
            }
            value_cur = (int)(CACT[nstart] + 0.5);
            // Setting value_cur to -1 at the wrap value makes the next expected count 0. With
            // Grnum 9, a level reading 3 right after a 9 is rewritten as 0.
            if (value_cur == Grnum)
                value_cur = -ds;
            RevCACTShow = "gCactRev:";
            RevCACTShow += "range = 40,";
            RevCACTShow += "result = ";
            RevCACTShow += "\r\n";

            for (i = nstart + 1; i < NumLev; i++)
            {
                int value = (int)(CACT[i] + 0.5);
                if (value != value_cur + ds)
                {
                    IsRevC += 1;
                    value = value_cur + ds;
                    // Each change is logged as count:index-old-new;.
                    RevCACTShow = RevCACTShow + IsRevC.ToString() + ":" + i.ToString() + "-" + CACT[i].ToString() + "-" + value.ToString() + ";";
                    CACT[i] = value;
                }
                // The corrected value, not the raw reading, becomes the reference for the next
                // level, so one bad reading does not spread to the levels after it.
                value_cur = value;
                if (value_cur == Grnum)
                    value_cur = -ds;
            }
            if (IsRevC == 0)
                RevCACTShow += "right";
            return IsRevC;
        }
        /// <summary>
        /// Returns 1 if the codes pass GRP_Num_Check either as read or after each block of four
        /// levels is reversed, and 0 otherwise. The reversal is kept even when the second check
        /// fails.
        /// </summary>
        int GRP_Rev(ref float[] GRP, float[] cac, float[] cec, int NumLev)
        {
            int Grpok;
            Grpok = GRP_Rev_2(GRP, cac, cec, NumLev);
            if (Grpok == 1)
            {
                RevGRPShow = "gCactRev:";
                RevGRPShow += "range0-1;";
                RevGRPShow += "result = ";
                return Grpok;
            }
            // Each full group of four [a,b,c,d] becomes [d,c,b,a]; levels past the last full group
            // keep their values.
            for (int i = 0; i < NumLev / 4; i++)
            {
                float tem = GRP[i * 4];
                float tem1 = GRP[i * 4 + 1];
                GRP[i * 4] = GRP[i * 4 + 3];
                GRP[i * 4 + 1] = GRP[i * 4 + 2];
                GRP[i * 4 + 2] = tem1;
                GRP[i * 4 + 3] = tem;
            }
            Grpok = GRP_Rev_2(GRP, cac, cec, NumLev);
            if (Grpok == 1)
            {
                RevGRPShow = "gCactRev:";
                RevGRPShow += "range2-3;";
                RevGRPShow += "result = ";
            }
            else
            {
                RevGRPShow = "gCactRev:";
                RevGRPShow += "range2-3 or 0-1;";
                RevGRPShow += "result err:range0-3";
                RevGRPShow += "result = ";
            }
            return Grpok;
        }
        /// <summary>
        /// Rebuilds GRP from the rounded CACT counter taken modulo facePar.NumGRP; for example, cac
        /// 23 with NumGRP 20 selects ValueGRP[3].
        /// </summary>
        void GRP_Rev_P(ref float[] GRP, float[] cac, int NumLev)
        {
            for (int i = 0; i < NumLev; i++)
            {
                int GRPcur = (int)(cac[i] + 0.5);
                GRPcur = GRPcur - GRPcur / facePar.NumGRP * facePar.NumGRP;
                GRP[i] = facePar.ValueGRP[GRPcur];
            }
        }
        /// <summary>
        /// Returns the result of GRP_Num_Check unchanged.
        /// </summary>
        int GRP_Rev_2(float[] GRP, float[] cac, float[] cec, int NumLev)
        {
            int isGRP_ok;
            isGRP_ok = GRP_Num_Check(GRP, cac, cec, NumLev);
            return isGRP_ok;

        }
        /// <summary>
        /// Reads GRP values as character codes counted from 'A' and returns 1 only if every test
        /// passes. The cycle must begin with 'A', and every level of a group must share one rounded
        /// CECH value. With more than two groups, the 'A'+2 code must also recur at even spacing.
        /// </summary>
        int GRP_Num_Check(float[] GRP, float[] cac, float[] cec, int NumLev)
        {
            int Checkok = 1;//1-right;0wrong
            int i;
            int curGrp = 0;
            int[] prolegrp = new int[5];
            int maxy;
            int maxcac;
            int maxcec;
            int numecho;
            int Grpcur;
            int[] Gecho = new int[100];
            maxy = 40;
            maxcac = 0;
            maxcec = 0;
            numecho = 0;
            // Over the first 40 levels, maxcac becomes the highest code, maxcec the last level
            // whose counter rounds to 0, and numecho the largest counter, so one cycle spans
            // numecho+1 levels.
            for (i = 0; i < maxy; i++)
            {
                if ((int)(GRP[i] + 0.5) > maxcac)
                    maxcac = (int)(GRP[i] + 0.5);
                if ((int)(cac[i] + 0.5) == 0)
                    maxcec = i;
                if ((int)(cac[i] + 0.5) > numecho)
                    numecho = (int)(cac[i] + 0.5);
            }
            // Taking the remainder by the cycle length gives the offset where a cycle starts; with
            // numecho 9 and the last zero at level 30, the offset is 0.
            maxcec = maxcec % (numecho + 1);
            curGrp = maxcac - 'A' + 1;
            if ((int)(GRP[maxcec] + 0.5) != 'A')
                Checkok = 0;
            // For each group code, prolegrp stores the CECH value where that code first appears
            // within one cycle from the offset; it has room for five groups.
            for (i = 0; i < curGrp; i++)
            {
                for (int j = maxcec; j < numecho + 1 + maxcec; j++)
                {
                    if ((int)(GRP[j] + 0.5) == 'A' + i)
                    {
                        prolegrp[i] = (int)(cec[j] + 0.5);
                        break;
                    }
                }
            }
            for (i = 0; i < numecho + 1; i++)
            {
                int num = (int)(GRP[i] + 0.5) - 'A';
                if ((int)(cec[i] + 0.5) != prolegrp[num])
                    Checkok = 0;
            }
            // Gecho collects the positions of the third group code over two cycles, and every gap
            // between them must equal the first gap.
            if (curGrp > 2)
            {
                Grpcur = 0;
                for (i = 0; i < numecho * 2 + 1; i++)
                {
                    if ((int)(GRP[i] + 0.5) == 'A' + 2)
                    {
                        Grpcur++;
                        Gecho[Grpcur - 1] = i;
                    }
                }
                for (i = 0; i < Grpcur - 1; i++)
                {
                    if (Gecho[1] - Gecho[0] != Gecho[i + 1] - Gecho[i])
                        Checkok = 0;
                }
            }
            return Checkok;
        }
    }
    /// <summary>
    /// Switches and thresholds read by MrilPDataCheck; a value of 1 enables a step or selects
    /// automatic mode.
    /// </summary>
    public class DataCheckFacePar
    {
        public int IsRAMP;
        public int AutoRAMP;
        public float CutRAMP;
        public int IsCACT;
        public int IsGRP;
        public int AutoGRP;
        public int NumGRP;
        /// <summary>
        /// Read by GRP_Rev_P with an index below NumGRP; the 20 entries repeat one 10-value pattern
        /// twice.
        /// </summary>
        public int[] ValueGRP = new int[]{65,65,66,66,67,68,68,69,69,67,
                        65,65,66,66,67,68,68,69,69,67};

        /// <summary>
        /// The defaults turn on CACT correction and RAMP correction with an automatic threshold,
        /// and leave GRP correction off. CutRAMP is only used when AutoRAMP is 0, and NumGRP 20
        /// matches the table length.
        /// </summary>
        public DataCheckFacePar()
        {
            IsRAMP = 1;
            AutoRAMP = 1;
            CutRAMP = 100;
            IsCACT = 1;
            IsGRP = 0;
            AutoGRP = 1;
            NumGRP = 20;
        }
    }
}
