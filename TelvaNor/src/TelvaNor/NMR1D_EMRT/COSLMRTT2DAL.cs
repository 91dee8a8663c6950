/*
 * Resamples per-group echo data from the sampling of its own channel onto an evenly spaced depth
 * grid, then merges chosen groups into combined curves. ReviseAndScaleDepthCurve must run first:
 * it fills gaps in the depth samples, scales them, sets their direction and narrows the requested
 * window through SearchEchoMaxMin. SetStandEchoCurvePara then fixes the grid and output groups and
 * sizes the pack buffer, and GetEqualSpaceDepthIp maps each grid level to a depth sample.
 * EchoCurveT2D runs once per raw pack with NoPackNow set to that pack, and CombineStandGroupEcho
 * reads the filled buffer last.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using Bravitix.LoggingDataIO;

namespace TelvaNor.NMR1D_EMRT
{
    public class COSLMRTT2DAL
    {

        /// <summary>
        /// Depth Starting From 1
        /// </summary>
        public Int32 NoDefalutValueNow;

        /// <summary>
        /// Pack Starting From 0
        /// </summary>
        public Int32 NoPackNow;

        public COSLMRTT2DFacePara pelletoMRTT2DFacePar;

        public RawEchoCurve rawEchoCurve;

        public StandEchoCurve standEchoCurve;

        /// <summary>
        /// One block per raw pack, each holding NoE values for every grid level in level-major
        /// order; echoAndPackRel gives each block's start offset by 0-based pack number.
        /// </summary>
        private Single[] standEchoCurveExt;

        private Int32[] echoAndPackRel;

        /// <summary>
        /// Maps each output group of standEchoCurve to the slot of listEchoCombinePara it came
        /// from, since empty slots are skipped.
        /// </summary>
        private Int32[] echoAndCombine;

        public COSLMRTDEPTHCurve depthCurve;

        public Int32 NumEchoCoGroup;            //回波合并组数
        /// <summary>
        /// Six combination slots whose IdGroup entries are 1-based raw group numbers; slot 5 holds
        /// the difference of slots 0 and 1.
        /// </summary>
        public EchoCombinePara[] listEchoCombinePara;


        /// <summary>
        /// Clamps the requested window to the smallest and largest positive depth, ignoring
        /// non-positive samples. With depths 100 to 900 and the default window 0 to 10000, the
        /// window becomes 100 to 900.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void SearchEchoMaxMin()
        {
            Single MinDegree = 1.0E+9f;
            Single MaxDegree = -1.0E+9f;
            for (Int32 i = 0; i < depthCurve.NumLev; i++)
            {
                if ((MinDegree > depthCurve.Value[i]) && (depthCurve.Value[i] > 0))
                {
                    MinDegree = depthCurve.Value[i];
                }
                if ((MaxDegree < depthCurve.Value[i]) && (depthCurve.Value[i] > 0))
                {
                    MaxDegree = depthCurve.Value[i];
                }
            }

            // 去掉不合理的参数值
            if (pelletoMRTT2DFacePar.topDep < MinDegree)
            {
                pelletoMRTT2DFacePar.topDep = MinDegree;
            }
            if (pelletoMRTT2DFacePar.botDep > MaxDegree)
            {
                pelletoMRTT2DFacePar.botDep = MaxDegree;
            }

            // A window wholly outside the data is reset to the full range. With no positive depth
            // at all, the sentinels 1.0E+9 and -1.0E+9 become the window.
            if ((pelletoMRTT2DFacePar.topDep > MaxDegree) || (pelletoMRTT2DFacePar.botDep < MinDegree))
            {
                pelletoMRTT2DFacePar.topDep = MinDegree;
                pelletoMRTT2DFacePar.botDep = MaxDegree;
            }
        }

        /// <summary>
        /// Chooses the combination slots from the raw group table of echo counts, Tw and Te only.
        /// Slot 0 is the largest echo count with its largest Tw, slot 1 the same count with its
        /// smallest Tw, slot 2 the largest Te near slot 0's Tw, slot 3 slot 0's Te at a far Tw,
        /// slot 4 the smallest echo count near the smallest Te and Tw, and slot 5 the difference of
        /// slots 0 and 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public void AutoSearchEchoCombinePara()
        {
            Int32[] nE = new Int32[rawEchoCurve.NoG];
            Int32[] nE1 = new Int32[rawEchoCurve.NoG];
            Single[] en = new Single[rawEchoCurve.NoG];
            Single[] tn = new Single[rawEchoCurve.NoG];
            Int32 NoGroup = 0;
            for (Int32 i = 0; i < rawEchoCurve.NoG; i++)
            {
                nE[NoGroup] = i + 1;
                nE1[NoGroup] = rawEchoCurve.NoE[i];
                en[NoGroup] = rawEchoCurve.Tw[i];
                tn[NoGroup] = rawEchoCurve.Te[i];
                NoGroup++;
            }

            Int32[] nEc = new Int32[5];
            Single[] twc = new Single[5];
            Single[] tec = new Single[5];

            // Te values within 0.05 count as equal, Tw values within 150 count as equal, and slot
            // 4 needs Tw within 15 of the smallest Tw.
            Single tec60 = 0.05f;
            Single twc60 = 150f;
            Single Fc60 = 15f;

            for (Int32 i = 0; i < 5; i++)
            {
                nEc[i] = 0;
                twc[i] = 0;
                tec[i] = 0;
            }

            Single MinTw = 1000000, MaxTw = 0, MinTe = 1000000, MaxTe = 0;
            Int32 MinNe = 100000, MaxNe = 0;

            for (Int32 i = 0; i < NoGroup; i++)
            {
                if (nE1[i] < MinNe)
                {
                    MinNe = nE1[i];
                }
                if (en[i] < MinTw)
                {
                    MinTw = en[i];
                }
                if (tn[i] < MinTe)
                {
                    MinTe = tn[i];
                }
                if (nE1[i] > MaxNe)
                {
                    MaxNe = nE1[i];
                }
                if (en[i] > MaxTw)
                {
                    MaxTw = en[i];
                }
                if (tn[i] > MaxTe)
                {
                    MaxTe = tn[i];
                }
            }

            // Among groups with the largest echo count, y1 is the smallest Te, y2 the largest Tw
            // and y3 the smallest Tw.
            Single y1 = 100000, y2 = 0, y3 = 100000;

            for (Int32 i = 0; i < NoGroup; i++)
            {
                if (nE1[i] == MaxNe)
                {
                    if (tn[i] < y1)
                    {
                        y1 = tn[i];
                    }
                    if (en[i] > y2)
                    {
                        y2 = en[i];
                    }
                    if (en[i] < y3)
                    {
                        y3 = en[i];
                    }
                }
            }

            nEc[0] = MaxNe;
            twc[0] = y2;
            tec[0] = y1;

            // If those groups span less than 150 in Tw, slot 1 gets echo count 0 and so later
            // matches no group unless one reports zero echoes. With Tw 1000 and 12000 the span is
            // 11000, so slot 1 keeps the largest echo count at Tw 1000.
            if (Math.Abs(y2 - y3) < twc60)
            {
                nEc[1] = 0;
                twc[1] = y3;
                tec[1] = y1;
            }
            else
            {
                nEc[1] = MaxNe;
                twc[1] = y3;
                tec[1] = y1;
            }

            // Each qualifying group with a larger Te than the last replaces it, so slot 2 ends
            // with the largest Te above 0.001 among groups near y2 in Tw but away from y1 in Te.
            Single tx = 0.001f;
            for (Int32 i = 0; i < NoGroup; i++)
            {
                if ((Math.Abs(en[i] - y2) < twc60) && (Math.Abs(tn[i] - y1) > tec60) && (tn[i] > tx))
                {
                    tx = tn[i];
                    nEc[2] = nE1[i];
                    twc[2] = en[i];
                    tec[2] = tn[i];
                }
            }

            for (Int32 i = 0; i < NoGroup; i++)
            {
                // The reference is slot 0's Tw and Te. The last match wins.
                if ((Math.Abs(en[i] - y2) > twc60) && (Math.Abs(tn[i] - y1) < tec60))
                {
                    nEc[3] = nE1[i];
                    twc[3] = en[i];
                    tec[3] = tn[i];
                }
            }

            // Slot 4 stays empty when the smallest echo count equals slot 0's; if several groups
            // qualify, the last one wins.
            for (Int32 i = 0; i < NoGroup; i++)
            {
                if ((nE1[i] == MinNe) && (Math.Abs(tn[i] - MinTe) < tec60) && ((Math.Abs(en[i] - MinTw)) < Fc60) && (nE1[i] != nEc[0]))
                {
                    nEc[4] = nE1[i];
                    twc[4] = en[i];
                    tec[4] = tn[i];
                }
            }

            for (Int32 i = 0; i < 5; i++)
            {
                // Echo Combine Para
                listEchoCombinePara[i] = new EchoCombinePara();
                listEchoCombinePara[i].NoE = nEc[i];
                listEchoCombinePara[i].Tw = twc[i];
                listEchoCombinePara[i].Te = tec[i];
                listEchoCombinePara[i].NumCoGrp = 0;
                // Every raw group with the slot's echo count and Te and Tw inside the tolerances
                // is added with weight 1, so one slot can gather several raw groups.
                for (Int32 m = 0; m < NoGroup; m++)
                {
                    if ((nEc[i] == nE1[m]) && (Math.Abs(tec[i] - tn[m]) < tec60) && (Math.Abs(twc[i] - en[m]) < twc60))
                    {
                        listEchoCombinePara[i].IdGroup[listEchoCombinePara[i].NumCoGrp] = nE[m];
                        listEchoCombinePara[i].Weight[listEchoCombinePara[i].NumCoGrp] = 1;
                        listEchoCombinePara[i].NumCoGrp += 1;
                    }
                }
            }
            listEchoCombinePara[5] = new EchoCombinePara();
            // Slot 5 is filled only when slots 0 and 1 both found groups. Its weights average slot
            // 0 and subtract the average of slot 1: two groups in slot 0 and one in slot 1 give
            // 0.5, 0.5 and -1, and its Tw is the Tw difference.
            if ((listEchoCombinePara[0].NumCoGrp > 0) && (listEchoCombinePara[1].NumCoGrp > 0))
            {
                listEchoCombinePara[5].NoE = nEc[0];
                listEchoCombinePara[5].Tw = twc[0] - twc[1];
                listEchoCombinePara[5].Te = tec[0];
                listEchoCombinePara[5].NumCoGrp = listEchoCombinePara[0].NumCoGrp + listEchoCombinePara[1].NumCoGrp;

                for (Int32 m = 0; m < listEchoCombinePara[0].NumCoGrp; m++)
                {
                    listEchoCombinePara[5].IdGroup[m] = listEchoCombinePara[0].IdGroup[m];
                    listEchoCombinePara[5].Weight[m] = listEchoCombinePara[0].Weight[m] / listEchoCombinePara[0].NumCoGrp;
                }
                for (Int32 m = 0; m < listEchoCombinePara[1].NumCoGrp; m++)
                {
                    listEchoCombinePara[5].IdGroup[m + listEchoCombinePara[0].NumCoGrp] = listEchoCombinePara[1].IdGroup[m];
                    listEchoCombinePara[5].Weight[m + listEchoCombinePara[0].NumCoGrp] = -listEchoCombinePara[1].Weight[m] / listEchoCombinePara[1].NumCoGrp;
                }
            }
        }

        /// <summary>
        /// Builds the grid from the window plus DepthOffset and turns every non-empty slot into an
        /// output group in slot order. listEchoCombinePara must already hold NumEchoCoGroup filled
        /// entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public void SetStandEchoCurvePara()
        {
            standEchoCurve.topDep = pelletoMRTT2DFacePar.topDep + pelletoMRTT2DFacePar.DepthOffset;
            standEchoCurve.botDep = pelletoMRTT2DFacePar.botDep + pelletoMRTT2DFacePar.DepthOffset;
            standEchoCurve.rLev = pelletoMRTT2DFacePar.rLev;
            // The 0.1 absorbs float error before truncation: window 1000 to 1010 at step 0.1 can
            // divide to just under 100, plus 0.1 truncates to 100, giving 101 levels that cover
            // both ends.
            standEchoCurve.NumLev = (Int32)((pelletoMRTT2DFacePar.botDep - pelletoMRTT2DFacePar.topDep) / (pelletoMRTT2DFacePar.rLev) + 0.1f) + 1;

            standEchoCurve.NoG = 0;
            for (Int32 i = 0; i < NumEchoCoGroup; i++)
            {
                if (listEchoCombinePara[i].NumCoGrp > 0)
                {
                    standEchoCurve.NoE[standEchoCurve.NoG] = listEchoCombinePara[i].NoE;
                    standEchoCurve.Tw[standEchoCurve.NoG] = listEchoCombinePara[i].Tw;
                    standEchoCurve.Te[standEchoCurve.NoG] = listEchoCombinePara[i].Te;
                    standEchoCurve.NoG = standEchoCurve.NoG + 1;
                    // IoClay and IoDiff take the 1-based output position of slots 4 and 5; this
                    // method leaves them unchanged when those slots are empty.
                    if (i == 4)
                    {
                        standEchoCurve.IoClay = standEchoCurve.NoG;
                    }
                    if (i == 5)
                    {
                        standEchoCurve.IoDiff = standEchoCurve.NoG;
                    }

                    if (i == 0)
                    {
                        standEchoCurve.Name[standEchoCurve.NoG - 1] = "前回波";
                    }
                    if (i == 1)
                    {
                        standEchoCurve.Name[standEchoCurve.NoG - 1] = "后回波";
                    }
                    if (i == 2)
                    {
                        standEchoCurve.Name[standEchoCurve.NoG - 1] = "长回波";
                    }
                    if (i == 3)
                    {
                        standEchoCurve.Name[standEchoCurve.NoG - 1] = "滤波回波";
                    }
                    if (i == 4)
                    {
                        standEchoCurve.Name[standEchoCurve.NoG - 1] = "粘土孔隙";
                    }
                    if (i == 5)
                    {
                        standEchoCurve.Name[standEchoCurve.NoG - 1] = "有效孔隙";
                    }
                    echoAndCombine[standEchoCurve.NoG - 1] = i;
                }
            }

            // Runs after NumLev is set, because block sizes depend on it.
            ReCalcStandEchoSizeAndOffset();
        }

        /// <summary>
        /// Raw depth-sample index for each grid level; its fixed 100000 entries cap the grid, and a
        /// larger NumLev throws IndexOutOfRangeException.
        /// </summary>
        private Int32[] depCodeScale;

        /// <summary>
        /// Makes an ascending copy of the depth samples, reversed when Direction is -1, keeping
        /// each sample's raw index in tempDepIp1. It uses the window without DepthOffset, so
        /// ReviseAndScaleDepthCurve and SetStandEchoCurvePara must have run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public void GetEqualSpaceDepthIp()
        {
            Int32 NumLev = depthCurve.NumLev;
            Single[] tempDepIp = new Single[NumLev];
            Int32[] tempDepIp1 = new Int32[NumLev];
            for (Int32 i = 0; i < NumLev; i++)
            {
                Int32 IP = i;
                if (depthCurve.Direction == -1)
                {
                    IP = NumLev - i - 1;
                }
                tempDepIp[i] = depthCurve.Value[IP];
                tempDepIp1[i] = IP;
            }


            Int32 NewNumLev;
            Single TopDepth, SampleRate;
            NewNumLev = standEchoCurve.NumLev;
            TopDepth = pelletoMRTT2DFacePar.topDep;
            SampleRate = pelletoMRTT2DFacePar.rLev;
            GetEqualSpaceDepthIp(NewNumLev, TopDepth, SampleRate, tempDepIp, NumLev, tempDepIp1);
        }

        /// <summary>
        /// Nearest-sample lookup per grid depth; depths beyond the samples take the first or last
        /// one. The grid and tempDepIp must both ascend, because each search resumes just before
        /// the previous bracket.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void GetEqualSpaceDepthIp(Int32 NewNumLev, Single TopDepth, Single SampleRate, Single[] tempDepIp, Int32 OldNumLev, Int32[] tempDepIp1)
        {
            Int32 lastpoint = 0;
            Int32 lastpoint1 = 0;

            for (Int32 i1 = 0; i1 < NewNumLev; i1++)
            {
                Single depth0 = TopDepth + i1 * SampleRate;
                if (depth0 < tempDepIp[0])
                {
                    depCodeScale[i1] = tempDepIp1[0];
                    continue;
                }

                if (depth0 > tempDepIp[OldNumLev - 1])
                {
                    depCodeScale[i1] = tempDepIp1[OldNumLev - 1];
                    continue;
                }

                // Searches for m with tempDepIp[m] <= depth0 < tempDepIp[m+1]. When none is found,
                // as when depth0 equals the last sample exactly, lastpoint keeps the previous
                // level's value.
                Int32 m = lastpoint1;
                while (m <= OldNumLev - 2)
                {

                    if (depth0 >= tempDepIp[m] && depth0 < tempDepIp[m + 1])
                    {
                        lastpoint = m;
                        break;
                    }
                    m = m + 1;
                }

                // A carried-over lastpoint can be OldNumLev-1 after the previous level's
                // nearest-sample step, so it is pulled back to keep lastpoint+1 in range.
                if (lastpoint == OldNumLev - 1)
                    lastpoint = OldNumLev - 2;

                lastpoint1 = lastpoint - 1;
                if (lastpoint1 < 0)
                    lastpoint1 = 0;

                // Takes the nearer neighbour, ties going low: samples 100.0 and 100.2 around
                // 100.15 leave gaps 0.15 and 0.05, so m+1 wins.
                if (depth0 - tempDepIp[lastpoint] > tempDepIp[lastpoint + 1] - depth0)
                    lastpoint = lastpoint + 1;
                depCodeScale[i1] = tempDepIp1[lastpoint];

            }
        }

        /// <summary>
        /// Resamples one raw pack: EchoTime holds NumLevTime rows of NoE values starting at depth
        /// topIndexTime, and EchoDep must hold NumLev*NoE values. Each row needs at least two
        /// values for the status test.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public void EchoCurveT2D(Single[] EchoTime, Int32 NoE, Int32 NumLevTime, Single topIndexTime, ref Single[] EchoDep, ref Int32 NumLev)
        {
            NumLev = standEchoCurve.NumLev;
            // Converts the pack's top into a row count on the depth channel so depCodeScale
            // indices become rows of this pack; a pack starting 10 steps below the depth top gives
            // 10.
            Int32 Offset2 = (Int32)((topIndexTime - depthCurve.TopDep) / (depthCurve.Rlev) + 0.01f);

            Int32 NoEchoSmoothLevel = pelletoMRTT2DFacePar.NoEchoSmoothLevel;
            Single sum;

            for (Int32 i = 0; i < NumLev; i++)
            {
                Int32 IP = depCodeScale[i] - Offset2;
                Int32 NoSum = 0;
                for (Int32 j = 0; j < NoE; j++)
                    EchoDep[j + i * NoE] = 0;

                sum = 1;
                // The window starts half its width earlier, so width 4 around row 50 covers rows
                // 48 to 51; rows past either end are clamped, and only rows
                // UtilAL.DetectTwoValueStatus rates positive from their first two values are
                // averaged, leaving a level with none at zero.
                IP = IP - NoEchoSmoothLevel / 2;
                for (Int32 j = 0; j < NoEchoSmoothLevel; j++)
                {
                    Int32 IP1 = IP + j;
                    if (IP1 < 0)
                    {
                        IP1 = 0;
                    }
                    if (IP1 > NumLevTime - 1)
                    {
                        IP1 = NumLevTime - 1;
                    }

                    Single v1 = EchoTime[IP1 * NoE];
                    Single v2 = EchoTime[1 + IP1 * NoE];
                    Int32 v3 = UtilAL.DetectTwoValueStatus(v1, v2);
                	if (v3 > 0)
                	{
                        NoSum++;
                		for (Int32 k = 0; k < NoE; k++)
                            EchoDep[k + i * NoE] += EchoTime[k + IP1 * NoE] * sum;
                	}
                }
                if (NoSum > 0)
                {
                    for (Int32 j = 0; j < NoE; j++)
                        EchoDep[j + i * NoE] /= NoSum;

                }
            }

            Int32 NoEchoSmoothLevel1 = 3;
            ArrayAverage(ref EchoDep, NoE, NumLev, NoEchoSmoothLevel1);          //野值噪声太大，先用平均值去掉一批野值

            MakeStandEchoCurveAndGroup(EchoDep, NoE, NumLev);
        }

        /// <summary>
        /// In-place moving average of avenum rows centred on each row, with the same clamping and
        /// status test. Because results overwrite a as it goes, row i's window already sees the
        /// averaged row i-1; a row whose window accepts nothing keeps its values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void ArrayAverage(ref Single[] a, Int32 m, Int32 n, Int32 avenum)
        {
            Single[] vtemp = new Single[m];
            for (Int32 i = 0; i < n; i++)
            {
                Int32 ssum = 0;
                for (Int32 j = 0; j < m; j++)
                {
                    vtemp[j] = 0;
                }

                for (Int32 j = 0; j < avenum; j++)
                {
                    Int32 IP = i + j - avenum / 2;

                    if (IP < 0)
                    {
                        IP = 0;
                    }

                    if (IP > (n - 1))
                    {
                        IP = n - 1;
                    }

                    Single pos = a[IP * m];
                    Single pos1 = a[1 + IP * m];
                    Int32 bStauts = UtilAL.DetectTwoValueStatus(pos, pos1);

                    if (bStauts > 0)
                    {
                        ssum++;
                        for (Int32 k = 0; k < m; k++)
                            vtemp[k] = vtemp[k] + a[k + IP * m];

                    }
                }
                if (ssum > 0)
                {
                    for (Int32 j = 0; j < m; j++)
                        a[j + i * m] = vtemp[j] / ssum;
                }
            }
        }

        /// <summary>
        /// Treats non-positive samples as gaps: leading and trailing gaps are extrapolated from the
        /// two nearest positives, inner gaps interpolated, then all values scaled. Needs at least
        /// four samples for the direction test.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public void ReviseAndScaleDepthCurve()
        {
            Int32 NumLev = depthCurve.NumLev;
            Single ScaleFactor = depthCurve.ScaleFactor;
            Single[] Value = depthCurve.Value;


            Int32 jjj = 0;
            Int32 i1 = 0;
            Int32 j1 = 0;
            Int32 j2 = 0;
            Int32 k;

            // 从开头去0
            for (Int32 i = 0; i < NumLev; i++)
            {
                if (Value[i] > 0)
                {
                    jjj = i;
                    break;
                }
            }
            // 从尾部去0
            for (Int32 i = 0; i < NumLev; i++)
            {
                if (Value[NumLev - 1 - i] > 0)
                {
                    j1 = NumLev - 1 - i;
                    break;
                }
            }
            // 找次前点
            for (Int32 i = jjj + 1; i < j1; i++)
            {
                if (Value[i] > 0)
                {
                    i1 = i; break;
                }
            }
            //  从jjj到i补充数据
            for (Int32 i = 0; i < jjj; i++)
            {
                // With Value[2]=100.2 and Value[3]=100.4 as the first positives, Value[0] becomes
                // 100.2 + 2*(100.2-100.4)/1 = 99.8.
                Value[i] = Value[jjj] + (jjj - i) * (Value[jjj] - Value[i1]) / (i1 - jjj);
            }
            //从后向前找点
            for (Int32 i = j1 - 1; i >= jjj; i--)
            {
                if (Value[i] > 0)
                {
                    j2 = i; break;
                }
            }
            // 补充最后数据
            for (Int32 i = j1 + 1; i < NumLev; i++)
            {
                Value[i] = Value[j1] + (i - j1) * (Value[j1] - Value[j2]) / (j1 - j2);
            }
            // 补充中间数据
            k = 0;
            for (Int32 i = jjj + 1; i < j1; i++)
            {
                // Only values that are not positive are filled here. Each one steps linearly from
                // the already-filled previous value toward the next positive value.
                if (Value[i] <= 0)
                {
                    for (Int32 j = i + 1; j < j1 + 1; j++)
                    {
                        if (Value[j] > 0)
                        {
                            k = j; break;
                        }
                    }
                    // Dividing by k-i+1 spreads the remaining step evenly: 10, 0, 0, 16 becomes
                    // 10, 12, 14, 16, since 10 + 6/3 = 12 and 12 + 4/2 = 14.
                    Value[i] = Value[i - 1] + (Value[k] - Value[i - 1]) / (k - i + 1);
                }

            }

            // Scale Depth
            for (Int32 i = 0; i < NumLev; i++)
                Value[i] = Value[i] * ScaleFactor;

            // Get Direction
            depthCurve.Direction = 1;
            // Only samples 2 and 3 decide the direction.
            if (Value[2] > Value[3])
                depthCurve.Direction = -1;
            // Update
            depthCurve.Value = Value;
            SearchEchoMaxMin();
        }

        /// <summary>
        /// Places pack blocks of NoE[i]*NumLev values one after another: echo counts 500 and 100
        /// with 101 levels give offsets 0 and 50500 and a 60600-value buffer. Reallocation drops
        /// earlier data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private void ReCalcStandEchoSizeAndOffset()
        {
            Int32 sum = 0;
            echoAndPackRel = new Int32[rawEchoCurve.NoG];
            for (Int32 i = 0; i < rawEchoCurve.NoG; i++)
            {
                echoAndPackRel[i] += sum;
                sum += rawEchoCurve.NoE[i] * standEchoCurve.NumLev;
            }
            standEchoCurveExt = new Single[sum];
        }

        [MethodImpl(MethodImplOptions.NoInlining)] private void MakeStandEchoCurveAndGroup(Single[] a, Int32 NoE, Int32 NumLev)
        {
            for (Int32 i = 0; i < NumLev * NoE; i++)
            {
                standEchoCurveExt[i + echoAndPackRel[NoPackNow]] = a[i];
            }
        }

        /// <summary>
        /// Builds one output group as the weighted sum of the pack blocks its slot lists, divided
        /// by the weight total; the first pack starts the result and the rest are added, reading
        /// only NoE*NumLev values per block.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public void CombineStandGroupEcho(Int32 NoGroup, out Single[] StandGroupEcho)
        {
            // Get Weight
            Single Weight = 0;
            for (Int32 i = 0; i < listEchoCombinePara[echoAndCombine[NoGroup]].NumCoGrp; i++)
            {
                Weight = Weight + listEchoCombinePara[echoAndCombine[NoGroup]].Weight[i];
            }
            // A total below 0.0001, as in slot 5 where 0.5+0.5-1 = 0, falls back to 1 so the
            // difference survives; n unit weights give divisor n and a plain mean.
            if (Weight < 0.0001)
            {
                Weight = 1.0f;
            }

            Int32 PackNo = listEchoCombinePara[echoAndCombine[NoGroup]].IdGroup[0] - 1;
            Int32 NumEchoCurve = standEchoCurve.NoE[NoGroup] * standEchoCurve.NumLev;
            StandGroupEcho = new Single[NumEchoCurve];
            for (Int32 i = 0; i < NumEchoCurve; i++)
            {
                StandGroupEcho[i] = standEchoCurveExt[i + echoAndPackRel[PackNo]] * listEchoCombinePara[echoAndCombine[NoGroup]].Weight[0] / Weight;
            }

            for (Int32 i = 1; i < listEchoCombinePara[echoAndCombine[NoGroup]].NumCoGrp; i++)
            {
                PackNo = listEchoCombinePara[echoAndCombine[NoGroup]].IdGroup[i] - 1;
                for (Int32 j = 0; j < NumEchoCurve; j++)
                {
                    StandGroupEcho[j] = StandGroupEcho[j] + standEchoCurveExt[j + echoAndPackRel[PackNo]] * listEchoCombinePara[echoAndCombine[NoGroup]].Weight[i] / Weight;
                }
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)] public COSLMRTT2DAL()
        {
            NoDefalutValueNow = 1;
            pelletoMRTT2DFacePar = new COSLMRTT2DFacePara();
            rawEchoCurve = new RawEchoCurve();
            standEchoCurve = new StandEchoCurve();
            depthCurve = new COSLMRTDEPTHCurve();

            NumEchoCoGroup = 6;
            listEchoCombinePara = new EchoCombinePara[NumEchoCoGroup];

            depCodeScale = new Int32[100000];
            echoAndCombine = new Int32[NumEchoCoGroup];
        }


    }
}
