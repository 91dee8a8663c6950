/*
 * Resamples several echo groups from their own uneven depth frames onto one equally spaced depth
 * grid, and builds weighted combinations of those groups. AutoSearchEchoCombinePara, or
 * deserialized data, fills six combination slots from the usable raw groups. SetStandEchoCurvePara
 * then lists the non-empty slots in standEchoCurve, fixes the grid and sizes EchoDepPool. For each
 * raw group the caller sets NoPackNow and depthCurve, calls GetEqualSpaceDepthIp to map each grid
 * level to an echo level, then calls EchoCurveT2D to average, smooth and store that group's rows
 * in its pool slice. CombineStandGroupEcho finally reads the pool slices of a slot's groups and
 * returns their weighted average or difference.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Bravitix.LoggingDataIO;

namespace TelvaNor.NMR1D_MREX
{
    public class MREXT2D
    {
        //一些常用数值
        public int NoDefalutValueNow;
        /// <summary>
        /// Index of the raw group whose resampled rows SetEchoDepToPool writes; the caller sets it
        /// before each EchoCurveT2D call.
        /// </summary>
        public int NoPackNow;
        //外观参数
        public MREXT2DFacePara mrexT2DFacePar;
        //原始回波参数
        public RawEchoCurve rawEchoCurve;
        //回波重采样参数
        public StandEchoCurve standEchoCurve;
       
        //回波组合参数
        public int NumEchoCoGroup = 6;//一共6组组合。 5个单回波(大小各一个，可计算BVI，FFI和clay）、BFV、差分(小减大，体积弛豫和小孔隙信号）)
        /// <summary>
        /// Six slots in fixed order: slots 0 to 4 are filled by AutoSearchEchoCombinePara, and slot
        /// 5 holds the weighted difference of slots 0 and 1. The array holds nulls until that
        /// method or deserialization fills it.
        /// </summary>
        public EchoCombinePara[] listEchoCombinePara;
        //深度曲线
        public MREXDEPTHCurve depthCurve;
        
        private int[] EchoDepLevIndex;//回波深度采样点对应的等深度的点，进行了必要的omit处理
        //各回波组重采样结果
        private float[] EchoDepPool;
        /// <summary>
        /// Start offset in EchoDepPool for each raw group index; unusable groups keep offset 0.
        /// </summary>
        private int[] NoPacketOri_Start_Buffer_In_All_Parameter;
        /// <summary>
        /// Maps a position in standEchoCurve's compact group list back to its slot index in
        /// listEchoCombinePara.
        /// </summary>
        private int[] IdListLin2Sta;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetTopAndBotDepthForFacePara()
        {
            // The bounds start at opposite extremes so the first usable group sets both; with no
            // usable group, topDep stays 1e9 and botDep stays -1e9.
            float topTmp = 1e9f;
            float botTmp = -1e9f;
            for (int i = 0; i < rawEchoCurve.NoG; i++)
            {
                if (rawEchoCurve.IsPackOk[i] == 1 && rawEchoCurve.DepthMin[i] < topTmp) topTmp = rawEchoCurve.DepthMin[i];
                if (rawEchoCurve.IsPackOk[i] == 1 && rawEchoCurve.DepthMax[i] > botTmp) botTmp = rawEchoCurve.DepthMax[i];
            }
            mrexT2DFacePar.topDep = topTmp;
            mrexT2DFacePar.botDep = botTmp;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AutoSearchEchoCombinePara()
        {
            // Gathers the usable groups into compact arrays; idCorrs keeps each group's 1-based
            // raw index, which IdGroup later stores.
            int noTmp = rawEchoCurve.NoG;
            int[] idCorrs = new int[noTmp];
            int[] noEs = new int[noTmp];
            float[] tws = new float[noTmp];
            float[] tes = new float[noTmp];
            noTmp = 0;
            for (int i = 0; i < rawEchoCurve.NoG; i++)
            {
                if (rawEchoCurve.IsPackOk[i] == 1)
                {
                    idCorrs[noTmp] = i + 1;
                    noEs[noTmp] = rawEchoCurve.NoE[i];
                    tws[noTmp] = rawEchoCurve.Tw[i];
                    tes[noTmp] = rawEchoCurve.Te[i];
                    noTmp++;
                }
            }
            int[] oNoEs = new int[5];
            float[] oTws = new float[5];
            float[] oTes = new float[5];
            // twTol is applied to Te differences and whTol to Tw differences; thetaTol is used
            // only in slot 4's Tw test.
            float twTol = 0.05f;
            float whTol = 150.0f;
            float thetaTol = 15.0f;
            for (int i = 0; i < 5; i++)
            {
                oNoEs[i] = 0;
                oTws[i] = 0;
                oTes[i] = 0;
            }
            //找参数极值
            float noEOMin = 1e6f;
            float noEZMax = 0f;
            float tWMin = 1e6f;
            float tWMax = 0f;
            int noESMin = 100000;
            int noESMax = 0;
            for (int i = 0; i < noTmp; i++)
            {
                if (noEs[i] < noESMin) noESMin = noEs[i];
                if (tws[i] < noEOMin) noEOMin = tws[i];
                if (tes[i] < tWMin) tWMin = tes[i];

                if (noEs[i] > noESMax) noESMax = noEs[i];
                if (tws[i] > noEZMax) noEZMax = tws[i];
                if (tes[i] > tWMax) tWMax = tes[i];
            }
            #region Clay
            // Slot 0 takes the longest echo train count, plus the shortest Te and the longest Tw
            // among groups with that count.
            float tEClay = 100000;
            float tWClay = 0;//Clay参数，搜索右边界附近，最大的TE
            float tw_minClay = 100000;//Clay参数，搜索这右边界的最小TW
            {
                for (int i = 0; i < noTmp; i++)
                {
                    if (noEs[i] == noESMax)//以最大回波列作为搜索对象
                    {
                        if (tes[i] < tEClay) tEClay = tes[i];
                        if (tws[i] > tWClay) tWClay = tws[i];
                        if (tws[i] < tw_minClay) tw_minClay = tws[i];
                    }
                }
                oNoEs[0] = noESMax;
                oTws[0] = tWClay;
                oTes[0] = tEClay;

                // Slot 1 shares slot 0's Te and takes the shortest Tw. When the Tw spread is under
                // whTol its NoE is 0, so only a group with zero echoes could match it below;
                // otherwise slot 1 stays empty and slot 5 is not built.
                if (Math.Abs(tWClay - tw_minClay) < whTol)
                {
                    oNoEs[1] = 0;
                    oTws[1] = tw_minClay;
                    oTes[1] = tEClay;
                }
                else
                {
                    oNoEs[1] = noESMax;
                    oTws[1] = tw_minClay;
                    oTes[1] = tEClay;
                }
            }
            #endregion
            #region BVI
            // Slot 2 is the group whose Tw is near slot 0's and whose Te is the largest one
            // differing from slot 0's Te by more than twTol. TE_BVI starts at 0.001, so any larger
            // Te qualifies.
            float TE_BVI = 0.001f;//BVI参数，搜索右边界附近的TE的最大值
            {
                for (int i = 0; i < noTmp; i++)
                {
                    if (Math.Abs(tws[i] - tWClay) < whTol && Math.Abs(tes[i] - tEClay) > twTol && tes[i] > TE_BVI)
                    {
                        TE_BVI = tes[i];
                        oNoEs[2] = noEs[i];
                        oTws[2] = tws[i];
                        oTes[2] = tes[i];
                    }
                }
            }
            #endregion
            #region FFI
            //FFI参数
            {
                for (int i = 0; i < noTmp; i++)
                {
                    // The reference is slot 0's Tw and Te. The last match wins.
                    if (Math.Abs(tws[i] - tWClay) > whTol && Math.Abs(tes[i] - tEClay) < twTol)
                    {
                        oNoEs[3] = noEs[i];
                        oTws[3] = tws[i];
                        oTes[3] = tes[i];
                    }
                }
            }
            #endregion
            {
                //差分参数
                for (int i = 0; i < noTmp; i++)
                {
                    // Slot 4 takes the last group that has the shortest echo train, a Te within
                    // twTol of the smallest Te and a Tw within thetaTol of the smallest Tw.
                    if (noEs[i] == noESMin && Math.Abs(tes[i] - tWMin) < twTol && Math.Abs(tws[i] - noEOMin) < thetaTol)
                    {
                        oNoEs[4] = noEs[i];
                        oTws[4] = tws[i];
                        oTes[4] = tes[i];
                    }
                }
            }

            // Slots that found no candidate keep NoE, Tw and Te of 0. Each slot then gathers every
            // usable group that matches its NoE exactly and its Te and Tw within tolerance, all at
            // weight 1, so groups with equal parameters are averaged later.
            for (int j = 0; j < 5; j++)
            {
                this.listEchoCombinePara[j] = new EchoCombinePara();
                this.listEchoCombinePara[j].NoE = oNoEs[j];
                this.listEchoCombinePara[j].Tw = oTws[j];
                this.listEchoCombinePara[j].Te = oTes[j];
                this.listEchoCombinePara[j].NumCoGrp = 0;
                for (int i = 0; i < noTmp; i++)
                {
                    if (oNoEs[j] == noEs[i] && Math.Abs(oTes[j] - tes[i]) < twTol && Math.Abs(oTws[j] - tws[i]) < whTol)
                    {
                        this.listEchoCombinePara[j].IdGroup[this.listEchoCombinePara[j].NumCoGrp] = idCorrs[i];
                        this.listEchoCombinePara[j].Weight[this.listEchoCombinePara[j].NumCoGrp] = 1.0f;
                        this.listEchoCombinePara[j].NumCoGrp++;
                    }
                }
            }

            //生成差分结果
            this.listEchoCombinePara[5] = new EchoCombinePara();
            // Slot 5 is only filled when slots 0 and 1 both have groups. Its weights are +1/n0 for
            // slot 0's groups and -1/n1 for slot 1's, so they sum to zero. Example: n0 = 2 and n1
            // = 1 give 0.5, 0.5 and -1, so CombineStandGroupEcho yields the mean of slot 0 minus
            // slot 1.
            if (this.listEchoCombinePara[0].NumCoGrp > 0 && this.listEchoCombinePara[1].NumCoGrp > 0)
            {
                this.listEchoCombinePara[5].NoE = oNoEs[0];
                // Tw records the gap between the two waiting times, e.g. 1000 and 300 give 700.
                this.listEchoCombinePara[5].Tw = (oTws[0] - oTws[1]);
                this.listEchoCombinePara[5].Te = oTes[0];
                this.listEchoCombinePara[5].NumCoGrp = (this.listEchoCombinePara[0].NumCoGrp + this.listEchoCombinePara[1].NumCoGrp);
                for (int i = 0; i < this.listEchoCombinePara[0].NumCoGrp; i++)
                {
                    this.listEchoCombinePara[5].IdGroup[i] = this.listEchoCombinePara[0].IdGroup[i];
                    this.listEchoCombinePara[5].Weight[i] = this.listEchoCombinePara[0].Weight[i] / this.listEchoCombinePara[0].NumCoGrp;
                }
                for (int i = 0; i < this.listEchoCombinePara[1].NumCoGrp; i++)
                {
                    this.listEchoCombinePara[5].IdGroup[i + this.listEchoCombinePara[0].NumCoGrp] = this.listEchoCombinePara[1].IdGroup[i];
                    this.listEchoCombinePara[5].Weight[i + this.listEchoCombinePara[0].NumCoGrp] = -this.listEchoCombinePara[1].Weight[i] / this.listEchoCombinePara[1].NumCoGrp;
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetStandEchoCurvePara()
        {
            // DepthOffset shifts only the grid labels written out; NumLev and the depth mapping in
            // GetEqualSpaceDepthIp use the unshifted face depths.
            standEchoCurve.topDep = mrexT2DFacePar.topDep + mrexT2DFacePar.DepthOffset;
            standEchoCurve.botDep = mrexT2DFacePar.botDep + mrexT2DFacePar.DepthOffset;
            standEchoCurve.rLev = mrexT2DFacePar.rLev;
            // The +0.1 keeps a range that is an exact multiple of rLev from losing a level to
            // float rounding. Example: 1000 to 1010 at 0.0762 gives 131.23 + 0.1, truncated to
            // 131, plus 1 = 132 levels.
            standEchoCurve.NumLev = (int)((mrexT2DFacePar.botDep - mrexT2DFacePar.topDep) / mrexT2DFacePar.rLev + 0.1f) + 1;
            // The compact list is rebuilt from zero and keeps only slots with at least one group,
            // so its positions differ from slot indices whenever an earlier slot is empty.
            standEchoCurve.NoG = 0;
            for (int i = 0; i < NumEchoCoGroup; i++)
            {
                if (listEchoCombinePara[i].NumCoGrp > 0)
                {
                    standEchoCurve.NoE[standEchoCurve.NoG] = listEchoCombinePara[i].NoE;
                    standEchoCurve.Tw[standEchoCurve.NoG] = listEchoCombinePara[i].Tw;
                    standEchoCurve.Te[standEchoCurve.NoG] = listEchoCombinePara[i].Te;
                    standEchoCurve.NoG++;
                    // IoClay and IoDiff hold 1-based positions in the compact list, because they
                    // are taken after NoG is incremented.
                    if (i == 4) standEchoCurve.IoClay = standEchoCurve.NoG;
                    if (i == 5) standEchoCurve.IoDiff = standEchoCurve.NoG;
                    if (i == 0) standEchoCurve.Name[standEchoCurve.NoG - 1] = "Clay";
                    if (i == 1) standEchoCurve.Name[standEchoCurve.NoG - 1] = "BVI";
                    if (i == 2) standEchoCurve.Name[standEchoCurve.NoG - 1] = "FFI";
                    if (i == 3) standEchoCurve.Name[standEchoCurve.NoG - 1] = "BFV";
                    if (i == 4) standEchoCurve.Name[standEchoCurve.NoG - 1] = "Dsm";
                    if (i == 5) standEchoCurve.Name[standEchoCurve.NoG - 1] = "Dlg";
                    this.IdListLin2Sta[standEchoCurve.NoG - 1] = i;
                    // The pool layout depends only on the usable raw groups and NumLev, so
                    // repeated calls give the same layout. This must run before EchoCurveT2D
                    // writes into the pool.
                    this.AllocateEchoDepPool();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetEqualSpaceDepthIp()
        {
            // Copies the depth samples so they run in ascending order. For Direction -1 the curve
            // is read back to front, and Levels records each sample's original index so the
            // mapping returns indices into the stored curve.
            int NumLevs = depthCurve.NumLev;
            float[] Values = new float[NumLevs];
            int[] Levels = new int[NumLevs];
            for (int i = 0; i < NumLevs; i++)
            {
                int ig = i;
                if (depthCurve.Direction == -1) ig = NumLevs - i - 1;
                Values[i] = depthCurve.Value[ig];
                Levels[i] = ig;
            }
            float ScaleFactor = depthCurve.ScaleFactor;
            // Gap filling and scaling act on this copy; depthCurve.Value keeps its raw samples.
            this.FillEchoDepthGaps(ref Values, NumLevs, ScaleFactor);

            int NumLevNew = standEchoCurve.NumLev;
            // Needs standEchoCurve.NumLev from SetStandEchoCurvePara; the grid starts at the face
            // top without DepthOffset.
            float TopNew = mrexT2DFacePar.topDep;
            float RlevNew = mrexT2DFacePar.rLev;
            this.MapLinearDepthToEchoLevels(NumLevNew, TopNew, RlevNew, Values, NumLevs, Levels);
        }
        /// <summary>
        /// For each grid level, finds the echo level whose depth is nearest, clamping depths
        /// outside the echo range to the first or last level. EchoDepth must ascend, and because
        /// the grid ascends too, the search resumes one interval behind the previous hit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MapLinearDepthToEchoLevels(int NumLevLinearDep, float TopLinearDep, float RlevLinearDep, float[] EchoDepth,int NumLevEchoDepth, int[] oIndex)
        {
            int ils2 = 0;
            int ils1 = 0;

            float LinerShutdep = 0;
            for (int il = 0; il < NumLevLinearDep; il++)
            {
                LinerShutdep = TopLinearDep + il * RlevLinearDep;//实际采样深度点
                //插值，获得回波到线性深度采样点的映射
                if (LinerShutdep < EchoDepth[0])
                {
                    EchoDepLevIndex[il] = oIndex[0];
                }
                else if (LinerShutdep > EchoDepth[NumLevEchoDepth - 1])
                {
                    EchoDepLevIndex[il] = oIndex[NumLevEchoDepth - 1];
                }
                else
                {
                    // If no interval brackets the depth, ils1 keeps its value from the previous
                    // level.
                    for (int ijk = ils2; ijk < NumLevEchoDepth - 1; ijk++)
                    {
                        if (LinerShutdep >= EchoDepth[ijk] && LinerShutdep < EchoDepth[ijk + 1])
                        {
                            ils1 = ijk;
                            break;
                        }
                    }

                    ils2 = ils1 - 1;
                    if (ils2 < 0) ils2 = 0;
                    // Picks the nearer end of the interval; a tie keeps the lower one. Example:
                    // depths 100.0 and 100.2 with grid depth 100.15 give 0.15 > 0.05, so the upper
                    // level is used.
                    if ((LinerShutdep - EchoDepth[ils1]) > (EchoDepth[ils1 + 1] - LinerShutdep)) ils1 = ils1 + 1;
                    EchoDepLevIndex[il] = oIndex[ils1];
                }
            }
        }
        /// <summary>
        /// Builds one resampled row per grid level by averaging a window of echo rows around the
        /// mapped level, then smooths the matrix and stores it in NoPackNow's pool slice. EchoTime
        /// and EchoDep are level-major with NoE values per row, and NoE must be at least 2 because
        /// each row is screened on its first two echoes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EchoCurveT2D(float[] EchoTime, int NoE, int NumLevTime,float topIndexTime, ref float[] EchoDep,ref int NumLev)
        {
            NumLev = standEchoCurve.NumLev;
            // EchoDepLevIndex counts levels of the depth channel, so this shift converts them to
            // rows of the echo channel. Example: echo top 1000.5, depth top 1000 and Rlev 0.1 give
            // 5, so depth level 12 reads echo row 7.
            int deltalevel = (int)((topIndexTime - depthCurve.TopDep) / depthCurve.Rlev + 0.01f);
            int iFaceSmoothSize = mrexT2DFacePar.NoEchoSmoothLevel;
            for (int i = 0; i < NumLev; i++)
            {
                int jmin = EchoDepLevIndex[i] - deltalevel;
                int kout = 0;
                float factor = 1;
                for (int j = 0; j < NoE; j++) EchoDep[j + i * NoE] = 0;//在没有任何符合要求的回波资料时，给予缺省值，这些值往往是0.0
                // Centres the window on the mapped row: with the default size 4 it covers rows
                // jmin-2 to jmin+1.
                jmin -= iFaceSmoothSize / 2;
                for (int ikk = 0; ikk < iFaceSmoothSize; ikk++)
                {
                    int id = jmin + ikk;
                    // Clamping near either end lets the edge row be counted more than once in the
                    // average.
                    if (id < 0) id = 0; if (id > NumLevTime - 1) id = NumLevTime - 1;
                    float tet1 = EchoTime[id * NoE];
                    float tet2 = EchoTime[1 + id * NoE];
                    // Only rows for which DetectTwoValueStatus returns a positive value on the
                    // first two echoes join the average.
                    int tetInput = UtilAL.DetectTwoValueStatus(tet1, tet2);
                    if (tetInput > 0)
                    {
                        kout++;
                        for (int j = 0; j < NoE; j++) EchoDep[j + i * NoE] += EchoTime[j + id * NoE] * factor;
                    }
                }
                // With no accepted row, the output row stays all zero.
                if (kout > 0)
                {
                    for (int j = 0; j < NoE; j++) EchoDep[j + i * NoE] /= kout;
                }
            }
            int NumSmooth = 3;//再经过一次3个点的平滑滤波
            this.SmoothForFace(ref EchoDep, NoE, NumLev, NumSmooth);
            this.SetEchoDepToPool(EchoDep, NoE, NumLev);
        }

        /// <summary>
        /// Applies an NumSmooth-point moving average in place across levels, screened the same way
        /// as EchoCurveT2D. Row i is overwritten before row i+1 reads it, so each window already
        /// contains the smoothed previous row. Rows with no accepted neighbour are left unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SmoothForFace(ref float[] aa, int NoE, int NumLev, int NumSmooth)
        {
            float[] tmpEcho = new float[NoE];
            for (int i = 0; i < NumLev; i++)
            {
                int kout = 0;
                for (int j = 0; j < NoE; j++) tmpEcho[j] = 0;
                for (int l = 0; l < NumSmooth; l++)
                {
                    int id = i + l - NumSmooth / 2;
                    if (id < 0) id = 0;
                    if (id > NumLev - 1) id = NumLev - 1;
                    float tet1 = aa[id * NoE];
                    float tet2 = aa[1 + id * NoE];
                    int tetInput = UtilAL.DetectTwoValueStatus(tet1, tet2);
                    if (tetInput > 0)
                    {
                        kout++;
                        for (int j = 0; j < NoE; j++) tmpEcho[j] += aa[j + id * NoE];
                    }
                }
                if (kout > 0)
                {
                    for (int j = 0; j < NoE; j++) aa[j + i * NoE] = tmpEcho[j] / kout;
                }
            }
        }
        /// <summary>
        /// Fills non-positive depth samples, then scales them. Entries before the first positive
        /// value h1, and entries after the last positive value la2, are extrapolated along the
        /// slope of the two nearest positive samples. Between h1 and la2, only negative entries are
        /// filled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillEchoDepthGaps(ref float[] EchoValue, int NumLevs, float ScaleFactor)//采用间隙插值，ScaleFactor即为depthCurve.ScaleFactor
        {
            int h1 = 0;
            int h2 = 0;
            int la2 = 0;
            int h22 = 0;
            for (int jj = 0; jj < NumLevs; jj++)
            {
                if (EchoValue[jj] > 0.0f)
                {
                    h1 = jj;
                    break;
                }
            }
            for (int jj = 0; jj < NumLevs; jj++)
            {
                if (EchoValue[NumLevs - 1 - jj] > 0.0f)
                {
                    la2 = NumLevs - 1 - jj;
                    break;
                }
            }
            for (int jj = h1 + 1; jj < la2; jj++)
            {
                if (EchoValue[jj] > 0.0f)
                {
                    h2 = jj;
                    break;
                }
            }

            for (int jj = 0; jj < h1; jj++)
            {

                // Example: V[2]=100 and V[3]=100.2 (h1=2, h2=3) give V[0]=100+2*(-0.2)/1=99.6.
                EchoValue[jj] = EchoValue[h1] + (h1 - jj) * (EchoValue[h1] - EchoValue[h2]) / (h2 - h1);
            }

            // h22 is the last positive value before la2 and gives the slope for the trailing
            // extrapolation.
            for (int jj = la2 - 1; jj >= h1; jj--)
            {
                if (EchoValue[jj] > 0.0f)
                {
                    h22 = jj;
                    break;
                }
            }
            for (int jj = la2 + 1; jj < NumLevs; jj++)
            {
                EchoValue[jj] = EchoValue[la2] + (jj - la2) * (EchoValue[la2] - EchoValue[h22]) / (la2 - h22);
            }
            int h = 0;
            for (int jj = h1 + 1; jj < la2; jj++)
            {
                if (EchoValue[jj] < 0.0f)
                {
                    for (int jjj = jj + 1; jjj < la2 + 1; jjj++)
                    {
                        if (EchoValue[jjj] > 0.0f)
                        {
                            h = jjj;
                            break;
                        }
                    }

                    // Each step moves an equal share toward the next positive sample h, and since
                    // V[jj-1] was just filled, a run becomes a straight line. Example: V[4]=10,
                    // negative V[5] and V[6], and V[7]=13 give 11 then 12.
                    EchoValue[jj] = EchoValue[jj - 1] + (EchoValue[h] - EchoValue[jj - 1]) / (h - jj + 1);
                }
            }
            // Scaling comes last, so gap detection runs on the raw values.
            for (int jj = 0; jj < NumLevs; jj++) EchoValue[jj] *= ScaleFactor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AllocateEchoDepPool()
        {
            // Offsets are a running sum of NoE times NumLev over usable groups. Example: usable
            // groups with NoE 10 and 20 at 132 levels get offsets 0 and 1320 and a 3960-value
            // pool.
            int tmp = 0;
            NoPacketOri_Start_Buffer_In_All_Parameter = new int[rawEchoCurve.NoG];
            for (int i = 0; i < rawEchoCurve.NoG; i++)
            {
                if (rawEchoCurve.IsPackOk[i] == 1)
                {
                    NoPacketOri_Start_Buffer_In_All_Parameter[i] += tmp;
                    tmp += rawEchoCurve.NoE[i] * standEchoCurve.NumLev;
                }
            }
            EchoDepPool = new float[tmp];
        }

        /// <summary>
        /// Copies a resampled matrix into the current raw group's slice, which holds
        /// rawEchoCurve.NoE[NoPackNow] * NumLev values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetEchoDepToPool(float[] aa, int NoE, int NumLev)
        {
            for (int k = 0; k < NumLev * NoE; k++)
            {
                EchoDepPool[k + NoPacketOri_Start_Buffer_In_All_Parameter[NoPackNow]] = aa[k];
            }
        }

        /// <summary>
        /// Returns the weighted combination for position NoGroup of standEchoCurve's compact list.
        /// Weights are divided by their sum cNo, so slots 0 to 4, whose weights are all 1, give the
        /// mean of their groups. Slot 5's weights sum to zero, so cNo falls back to 1 and the
        /// result is the signed difference.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CombineStandGroupEcho(int NoGroup, out float[] StandGroupEcho)
        {
            float cNo = 0;
            for (int i = 0; i < this.listEchoCombinePara[this.IdListLin2Sta[NoGroup]].NumCoGrp; i++) cNo += this.listEchoCombinePara[this.IdListLin2Sta[NoGroup]].Weight[i];
            if (cNo < 1e-4) cNo = 1;
            // IdGroup is 1-based, hence the -1 to reach the raw group index used by the offset
            // table.
            int NoId = this.listEchoCombinePara[this.IdListLin2Sta[NoGroup]].IdGroup[0] - 1;
            // The length uses the standard group's NoE, so every member group's slice must hold at
            // least this many values.
            int NoL = standEchoCurve.NoE[NoGroup] * standEchoCurve.NumLev;
            StandGroupEcho = new float[NoL];
            for (int i = 0; i < NoL; i++) StandGroupEcho[i] = EchoDepPool[i + NoPacketOri_Start_Buffer_In_All_Parameter[NoId]] * listEchoCombinePara[this.IdListLin2Sta[NoGroup]].Weight[0] / cNo;
            for (int i = 1; i < this.listEchoCombinePara[this.IdListLin2Sta[NoGroup]].NumCoGrp; i++)
            {
                int NoId1 = this.listEchoCombinePara[this.IdListLin2Sta[NoGroup]].IdGroup[i] - 1;
                for (int j = 0; j < NoL; j++) StandGroupEcho[j] += EchoDepPool[j + NoPacketOri_Start_Buffer_In_All_Parameter[NoId1]] * listEchoCombinePara[this.IdListLin2Sta[NoGroup]].Weight[i] / cNo;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MREXT2D()
        {
            this.NoDefalutValueNow = 1;
            this.mrexT2DFacePar = new MREXT2DFacePara();
            this.rawEchoCurve = new RawEchoCurve();
            this.standEchoCurve = new StandEchoCurve();
            this.NumEchoCoGroup = 6;//一共6组组合。 5个单回波(大小各一个，可计算BVI，FFI和clay）、BFV、差分(小减大，体积弛豫和小孔隙信号）)
            this.listEchoCombinePara = new EchoCombinePara[6];
            this.depthCurve = new MREXDEPTHCurve();

            // The mapping table has a fixed capacity of 100000 grid levels, which bounds
            // standEchoCurve.NumLev.
            this.EchoDepLevIndex = new int[100000];//极大的值

            // One entry per combination slot, the most that SetStandEchoCurvePara can list.
            this.IdListLin2Sta = new int[6];
        }
    }
}
