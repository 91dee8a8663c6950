/*
 * Resamples echo-train data onto an evenly spaced depth grid and sets up echo groups for a T2
 * distribution run. GetStandEchoCurvePara derives the groups from the raw curves, and
 * EchoDifference subtracts two depth-aligned echo arrays. The depth pass must run
 * GetStandEchoCurveDepth, then GetEqualSpaceDepthIp, then EchoCurveT2D. The first clamps the range
 * and sets Direction and the level count. The second fills gaps in the depth samples and stores,
 * in mrilcT2DIndexNow, each output level's nearest original sample. The third uses that map to
 * average, scale and smooth the echoes, which are flat level-major arrays with NoE values per
 * level.
 */
using Bravitix.LoggingDataIO;

/*-----------------------------------------------
 * MRILC T2 distribution program
 * -----------------------------------------------*/

namespace TelvaNor.NMR1D_MRILC
{
    /// <summary>
    /// Holds the parameter, raw, standard, depth and TMP curve objects; the methods below share
    /// state only through these fields and update them in place.
    /// </summary>
    public class MRILCT2D
    {
        /// <summary>
        /// Index into UtilAL.DefalutValues that selects the fill value EchoDifference writes for
        /// rows that fail the status check.
        /// </summary>
        public int NoDefalutValueNow;
        public MRILCT2DFacePara mrilcT2DFacePar;
        public MRILCRawEchoCurve mrilcRawEchoCurve;
        public StandEchoCurve standEchoCurve;
        public TMPCurve tmpCurve;
        public DEPTHCurve depthCurve;

        /// <summary>
        /// Maps each output level to an original depth-curve sample index; PeiBian fills it and
        /// EchoCurveT2D reads it, so the standard curve may have at most 100000 levels.
        /// </summary>
        private int[] mrilcT2DIndexNow = new int[100000];

        public MRILCT2D()
        {
            NoDefalutValueNow = 0;
            mrilcT2DFacePar = new MRILCT2DFacePara();
            mrilcRawEchoCurve = new MRILCRawEchoCurve();
            standEchoCurve = new StandEchoCurve();
            tmpCurve = new TMPCurve();
            depthCurve = new DEPTHCurve();
        }

        /// <summary>
        /// Group 0 is always "All", copied from raw slot 0. If raw slot 1 is present, there are
        /// three groups: Long comes from slot 1, and Short's wait time is slot 0's minus slot 1's.
        /// Slot 2 is checked afterwards, so when present it sets NoG to 2 and rewrites group 1 as
        /// Total, even if slot 1 was also present.
        /// </summary>
        public void GetStandEchoCurvePara()
        {
            standEchoCurve.NoG = 1;
            standEchoCurve.Name[0] = "All";
            standEchoCurve.NoE[0] = mrilcRawEchoCurve.NoE[0];
            standEchoCurve.Tw[0] = mrilcRawEchoCurve.Tw[0];
            standEchoCurve.Te[0] = mrilcRawEchoCurve.Te[0];
            standEchoCurve.IoClay = 0;
            standEchoCurve.IoDiff = 0;

            if (mrilcRawEchoCurve.IsExistRawCurve[1] == 1 || mrilcRawEchoCurve.IsExistEcho[1] == 1)
            {
                standEchoCurve.NoG = 3;
                standEchoCurve.Name[1] = "Long";
                standEchoCurve.Name[2] = "Short";
                standEchoCurve.NoE[1] = mrilcRawEchoCurve.NoE[1];
                standEchoCurve.NoE[2] = mrilcRawEchoCurve.NoE[0];
                standEchoCurve.Tw[1] = mrilcRawEchoCurve.Tw[1];
                standEchoCurve.Te[1] = mrilcRawEchoCurve.Te[1];
                standEchoCurve.Tw[2] = mrilcRawEchoCurve.Tw[0] - mrilcRawEchoCurve.Tw[1];
                standEchoCurve.Te[2] = mrilcRawEchoCurve.Te[1];
                standEchoCurve.IoDiff = 3;
            }
            if (mrilcRawEchoCurve.IsExistRawCurve[2] == 1 || mrilcRawEchoCurve.IsExistEcho[2] == 1)
            {
                standEchoCurve.NoG = 2;
                standEchoCurve.Name[1] = "Total";
                standEchoCurve.NoE[1] = mrilcRawEchoCurve.NoE[2];
                standEchoCurve.Tw[1] = mrilcRawEchoCurve.Tw[2];
                standEchoCurve.Te[1] = mrilcRawEchoCurve.Te[2];
            }
        }

        /// <summary>
        /// Writes ECHOA minus ECHOB into ECHOF over the depth span both inputs cover, and records
        /// that span's top, bottom, spacing and level count in raw slot 2. Both inputs are read
        /// with spacing rLev[0], and the one that starts shallower is skipped forward by the
        /// difference in levels.
        /// </summary>
        public void EchoDifference
            (
            float[] ECHOA,
            float[] ECHOB,
            int NoE,
            ref float[] ECHOF
            )
        {
            int i, k1;
            int IoffsetA, IoffsetB;
            float valA, valB;

            IoffsetA = 0; IoffsetB = 0;
            // Offset in levels, with 0.04 absorbing float error: tops 100.0 and 99.8476 with rLev
            // 0.0762 give 2.0 + 0.04, truncated to 2, so ECHOB is read from its third row.
            if (mrilcRawEchoCurve.topDep[0] > mrilcRawEchoCurve.topDep[1])
                IoffsetB = (int)((mrilcRawEchoCurve.topDep[0] - mrilcRawEchoCurve.topDep[1]) / mrilcRawEchoCurve.rLev[0] + 0.04f);
            else
                IoffsetA = (int)((mrilcRawEchoCurve.topDep[1] - mrilcRawEchoCurve.topDep[0]) / mrilcRawEchoCurve.rLev[0] + 0.04f);

            // The shared length is the smaller of the two level counts left after each offset.
            mrilcRawEchoCurve.NumLev[2] = mrilcRawEchoCurve.NumLev[0] - IoffsetA;
            if (mrilcRawEchoCurve.NumLev[0] - IoffsetA > mrilcRawEchoCurve.NumLev[1] - IoffsetB)
                mrilcRawEchoCurve.NumLev[2] = mrilcRawEchoCurve.NumLev[1] - IoffsetB;

            // The grid starts at the deeper top; when IoffsetB is zero, including equal tops, slot
            // 1's top and spacing are used.
            if (IoffsetB > 0)
            {
                mrilcRawEchoCurve.topDep[2] = mrilcRawEchoCurve.topDep[0];
                mrilcRawEchoCurve.rLev[2] = mrilcRawEchoCurve.rLev[0];
                mrilcRawEchoCurve.botDep[2] = mrilcRawEchoCurve.topDep[2] + mrilcRawEchoCurve.rLev[2] * (mrilcRawEchoCurve.NumLev[2] - 1);
            }
            else
            {
                mrilcRawEchoCurve.topDep[2] = mrilcRawEchoCurve.topDep[1];
                mrilcRawEchoCurve.rLev[2] = mrilcRawEchoCurve.rLev[1];
                mrilcRawEchoCurve.botDep[2] = mrilcRawEchoCurve.topDep[2] + mrilcRawEchoCurve.rLev[2] * (mrilcRawEchoCurve.NumLev[2] - 1);
            }

            for (i = 0; i < mrilcRawEchoCurve.NumLev[2]; ++i)
            {
                // Only the first echo of each row is tested; when UtilAL.DetectTwoValueStatus
                // returns a positive value the whole row is subtracted, otherwise every echo of
                // the row gets the selected default value.
                valA = ECHOA[((i + IoffsetA) * NoE)];
                valB = ECHOB[((i + IoffsetB) * NoE)];
                int ioo = UtilAL.DetectTwoValueStatus(valA, valB);
                if (ioo > 0)
                {
                    for (k1 = 0; k1 < NoE; k1++)
                        ECHOF[k1 + i * NoE] = ECHOA[k1 + (i + IoffsetA) * NoE] - ECHOB[k1 + (i + IoffsetB) * NoE];
                }
                else
                {
                    for (k1 = 0; k1 < NoE; k1++)
                        ECHOF[k1 + i * NoE] = UtilAL.DefalutValues[NoDefalutValueNow];
                }
            }
        }

        /// <summary>
        /// Must run before GetEqualSpaceDepthIp and EchoCurveT2D, which read the Direction and
        /// level count set here. Direction becomes 1 when the last depth value exceeds the first,
        /// and -1 otherwise, including equal ends.
        /// </summary>
        public void GetStandEchoCurveDepth()
        {
            float topLimitDepth = depthCurve.Value[(depthCurve.NumLev - 1)];
            float botLimitDepth = depthCurve.Value[0];
            depthCurve.Direction = -1;
            if (botLimitDepth < topLimitDepth)
            {
                topLimitDepth = depthCurve.Value[0];
                botLimitDepth = depthCurve.Value[(depthCurve.NumLev - 1)];
                depthCurve.Direction = 1;
            }

            // Clamps the requested range into the depth curve's span, changing mrilcT2DFacePar
            // itself.
            if (mrilcT2DFacePar.topDep < topLimitDepth)
                mrilcT2DFacePar.topDep = topLimitDepth;

            if (mrilcT2DFacePar.botDep > botLimitDepth)
                mrilcT2DFacePar.botDep = botLimitDepth;
            // DepthOffset shifts only the reported top and bottom; the level count and the grid
            // PeiBian builds use the unshifted range. For 1000 to 1010 at 0.0762, 131.23 + 0.1
            // truncates to 131, giving 132 levels.
            standEchoCurve.topDep = mrilcT2DFacePar.topDep + mrilcT2DFacePar.DepthOffset;
            standEchoCurve.botDep = mrilcT2DFacePar.botDep + mrilcT2DFacePar.DepthOffset;
            standEchoCurve.rLev = mrilcT2DFacePar.rLev;
            standEchoCurve.NumLev = (int)((mrilcT2DFacePar.botDep - mrilcT2DFacePar.topDep) / mrilcT2DFacePar.rLev + 0.1f) + 1;
        }

        /// <summary>
        /// Copies the depth samples with their original indices, reversed when Direction is -1,
        /// repairs gaps in the copy with GaoXingData, then has PeiBian map the standard grid onto
        /// it.
        /// </summary>
        public void GetEqualSpaceDepthIp()
        {
            int k, NoLevOriDep, NumLevDep;
            int okD;
            float resLevOri, topDepOri;
            NoLevOriDep = depthCurve.NumLev;
            float[] resLevDepth = new float[NoLevOriDep];
            int[] ioOriDepIndexNow = new int[NoLevOriDep];

            for (k = 0; k < NoLevOriDep; ++k)
            {
                okD = k;
                if (depthCurve.Direction == -1)
                    okD = NoLevOriDep - 1 - k;
                resLevDepth[k] = depthCurve.Value[okD];
                ioOriDepIndexNow[k] = okD;
            }

            GaoXingData(ref resLevDepth, NoLevOriDep);

            NumLevDep = standEchoCurve.NumLev;
            topDepOri = mrilcT2DFacePar.topDep;
            resLevOri = mrilcT2DFacePar.rLev;

            PeiBian(NumLevDep, topDepOri, resLevOri, resLevDepth, NoLevOriDep, ioOriDepIndexNow);
        }

        /// <summary>
        /// For each grid depth topDepOri + k*resLevOri, stores the original index of the nearest
        /// depth sample; depths beyond either end take that end's sample. Each search resumes one
        /// sample before the last bracket found, so it relies on rising sample depths and a rising
        /// grid.
        /// </summary>
        void PeiBian(int NumLevDep, float topDepOri, float resLevOri, float[] resLevDepth, int NoLevOriDep, int[] ioOriDepIndexNow)
        {
            int k, k1;
            int ioOriDepIndex;
            int i;
            float topLevelNow;

            ioOriDepIndex = 0;
            k1 = 0;

            for (k = 0; k < NumLevDep; ++k)
            {
                topLevelNow = topDepOri + k * resLevOri;
                if (topLevelNow < resLevDepth[0])
                {
                    mrilcT2DIndexNow[k] = ioOriDepIndexNow[0];
                }
                else
                {
                    if (topLevelNow > resLevDepth[NoLevOriDep - 1])
                        mrilcT2DIndexNow[k] = ioOriDepIndexNow[NoLevOriDep - 1];
                    else
                    {
                        for (i = k1; i < NoLevOriDep - 1; ++i)
                        {
                            if (topLevelNow >= resLevDepth[i] && topLevelNow < resLevDepth[i + 1])
                            {
                                ioOriDepIndex = i;
                                break;
                            }
                        }

                        k1 = ioOriDepIndex - 1;
                        if (k1 < 0) k1 = 0;

                        // Picks the closer of the two bracketing samples: with samples 100.0 and
                        // 100.1 and grid depth 100.07, 0.07 exceeds 0.03 so the upper sample is
                        // chosen; a tie keeps the lower one.
                        if (topLevelNow - resLevDepth[ioOriDepIndex] > resLevDepth[ioOriDepIndex + 1] - topLevelNow)
                            ioOriDepIndex = ioOriDepIndex + 1;

                        mrilcT2DIndexNow[k] = ioOriDepIndexNow[ioOriDepIndex];
                    }
                }
            }
        }

        /// <summary>
        /// For each standard level, averages NoSmooth rows of EchoTime around the mapped row, each
        /// scaled by tmpF, then applies SmoothEcho. EchoTime holds NumLevTime rows starting at
        /// depth topIndexTime on the depth curve's spacing, so offsetIndex turns a depth-curve
        /// sample index into an EchoTime row.
        /// </summary>
        public void EchoCurveT2D(float[] EchoTime, int NoE, int NumLevTime, float topIndexTime, ref float[] EchoDep, ref int NumLev)
        {
            NumLev = standEchoCurve.NumLev;
            int offsetIndex = (int)((topIndexTime - depthCurve.TopDep) / depthCurve.Rlev + 0.01f);
            int NoSmooth = mrilcT2DFacePar.NoEchoSmoothLevel;
            for (int i = 0; i < NumLev; ++i)
            {
                int intF = mrilcT2DIndexNow[i] - offsetIndex;
                int numLevNow = 0;
                for (int k = 0; k < NoE; ++k)
                    EchoDep[k + i * NoE] = 0;
                float timeFoff = tmpF(i);

                // With the default NoSmooth of 4 the window covers rows intF-2 to intF+1; rows
                // beyond either end are clamped, so an edge row can be counted more than once.
                intF = intF - NoSmooth / 2;
                for (int ii = 0; ii < NoSmooth; ++ii)
                {
                    int iL = intF + ii;
                    if (iL < 0) iL = 0;
                    if (iL > NumLevTime - 1) iL = NumLevTime - 1;
                    float valA = EchoTime[iL * NoE];
                    float valB = EchoTime[1 + iL * NoE];
                    int ioo = UtilAL.DetectTwoValueStatus(valA, valB);
                    if (ioo > 0)
                    {
                        numLevNow++;
                        for (int k = 0; k < NoE; k++)
                            EchoDep[k + i * NoE] += EchoTime[k + iL * NoE] * timeFoff;
                    }
                }

                if (numLevNow > 0)
                {
                    for (int k = 0; k < NoE; ++k)
                        EchoDep[k + i * NoE] = EchoDep[k + i * NoE] / numLevNow;
                }
            }
            // The second pass uses an odd window: 4 becomes 5, 3 stays 3.
            int NosS = NoSmooth / 2 * 2 + 1;
            SmoothEcho(ref EchoDep, NoE, NumLev, NosS);
        }

        /// <summary>
        /// Centred moving average over NoQiuP levels, written back into Echo as the loop advances,
        /// so rows above i in the window already hold smoothed values. Rows count only when their
        /// first two echoes pass the status check, and a level with no counted row keeps its
        /// values.
        /// </summary>
        void SmoothEcho(ref float[] Echo, int NoE, int NumLev, int NoQiuP)
        {
            float[] EchoLev = new float[NoE];
            for (int i = 0; i < NumLev; ++i)
            {
                int numLevNow = 0;
                for (int k = 0; k < NoE; ++k)
                    EchoLev[k] = 0;

                for (int ii = 0; ii < NoQiuP; ++ii)
                {
                    int iL = i + ii - NoQiuP / 2;
                    if (iL < 0) iL = 0;
                    if (iL > NumLev - 1) iL = NumLev - 1;

                    float valA = Echo[iL * NoE];
                    float valB = Echo[1 + iL * NoE];

                    int ioo = UtilAL.DetectTwoValueStatus(valA, valB);
                    if (ioo > 0)
                    {
                        numLevNow++;
                        for (int k = 0; k < NoE; k++)
                            EchoLev[k] += Echo[k + iL * NoE];
                    }
                }
                if (numLevNow > 0)
                {
                    for (int k = 0; k < NoE; ++k)
                        Echo[k + i * NoE] = EchoLev[k] / numLevNow;
                }
            }
        }

        /// <summary>
        /// Repairs gaps in a depth series. Entries before the first positive value and after the
        /// last one are extrapolated linearly from the two nearest positive values at that end, and
        /// negative entries in between are interpolated.
        /// </summary>
        void GaoXingData(ref float[] data, int NoLev)
        {
            int okG1, okG2, okG3, okG4;
            int k, k1, k2;
            okG3 = 0;
            okG4 = 0;
            okG1 = 0;
            for (k = 0; k < NoLev; ++k)
            {
                if (data[k] > 0)
                {
                    okG1 = k;
                    break;
                }
            }
            okG2 = 0;
            for (k = 0; k < NoLev; ++k)
            {
                int k11 = NoLev - 1 - k;
                if (data[k11] > 0)
                {
                    okG2 = k11;
                    break;
                }
            }
            for (k = okG1 + 1; k < okG2; ++k)
            {
                if (data[k] > 0)
                {
                    okG3 = k;
                    break;
                }
            }
            for (k = 0; k < okG1; ++k)
            {
                // With data starting -1, 100.0, 100.1, okG1 is 1 and okG3 is 2, so entry 0 becomes
                // 100.0 + 1*(-0.1)/1 = 99.9.
                data[k] = data[okG1] + (okG1 - k) * (data[okG1] - data[okG3]) / (okG3 - okG1);
            }

            for (k = okG2 - 1; k >= okG1; --k)
            {
                if (data[k] > 0)
                {
                    okG4 = k;
                    break;
                }
            }
            for (k = okG2 + 1; k < NoLev; ++k)
            {
                data[k] = data[okG2] + (k - okG2) * (data[okG2] - data[okG4]) / (okG2 - okG4);
            }

            // Only negative interior entries are filled, so an interior zero stays. Each fill
            // steps from the already filled left neighbour toward the next positive entry: 100.0,
            // -1, -1, 100.3 becomes 100.0, 100.1, 100.2, 100.3.
            k2 = 0;
            for (k = okG1 + 1; k < okG2; ++k)
            {
                if (data[k] < 0)
                {
                    for (k1 = k + 1; k1 < okG2 + 1; ++k1)
                    {
                        if (data[k1] > 0)
                        {
                            k2 = k1;
                            break;
                        }
                    }
                    data[k] = data[k - 1] + (data[k2] - data[k - 1]) / (k2 - k + 1);
                }
            }
        }

        /// <summary>
        /// Returns the TMP curve value at standard level iL as a scale factor, or 1 when the curve
        /// is absent or the value is negative. The depth includes DepthOffset, and the index is
        /// truncated with a 0.01 tolerance and clamped into the curve.
        /// </summary>
        float tmpF(int iL)
        {
            float ok = 1.0f;
            if (tmpCurve.IsExist != 0)
            {
                float depf = standEchoCurve.topDep + iL * standEchoCurve.rLev;
                int NumL = (int)((depf - tmpCurve.TopDep) / tmpCurve.Rlev + 0.01f);
                if (NumL < 0) NumL = 0;
                if (NumL >= tmpCurve.NumLev) NumL = tmpCurve.NumLev - 1;
                ok = tmpCurve.Value[NumL];
                if (ok < 0) ok = 1.0f;
            }
            return ok;
        }
    }

    /// <summary>
    /// User settings for the depth pass; the bottom default of 10000 is cut down to the depth
    /// curve's end by GetStandEchoCurveDepth.
    /// </summary>
    public class MRILCT2DFacePara
    {
        public int IEchoSource;
        public float topDep;
        public float botDep;
        public float rLev;
        public float DepthOffset;
        public int NoEchoSmoothLevel;
        public MRILCT2DFacePara()
        {
            IEchoSource = 0;
            topDep = 0.0f;
            botDep = 10000f;
            rLev = 0.0762f;
            DepthOffset = 0f;
            NoEchoSmoothLevel = 4;
        }
    }
    /// <summary>
    /// Optional curve read by tmpF; while IsExist is 0 tmpF returns 1, and the constructor leaves
    /// Value unallocated.
    /// </summary>
    public class TMPCurve
    {
        public int IsExist;
        public float TopDep;
        public float BotDep;
        public float Rlev;
        public int NumLev;
        public float[] Value;
        public TMPCurve()
        {
            IsExist = 0;
        }
    }
    /// <summary>
    /// Depth samples of the original levels. Value feeds the range clamp and the nearest-sample
    /// mapping, while TopDep and Rlev give the row offset in EchoCurveT2D. Direction stays 1 until
    /// GetStandEchoCurveDepth sets it.
    /// </summary>
    public class DEPTHCurve
    {
        public int IsExist;
        public int Direction;
        public float TopDep;
        public float BotDep;
        public float Rlev;
        public int NumLev;
        public float[] Value;
        public DEPTHCurve()
        {
            IsExist = 0;
            Direction = 1;
        }
    }
}
