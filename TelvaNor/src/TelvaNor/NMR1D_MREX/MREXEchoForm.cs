/*
 * Normalizes the echo trains of one MREX group, level by level: each train is stored at a stride
 * of NDimEle in EX and EY, and each result at a stride of NoE in ES and EN.
 * mrexSingleGroupEchoForm first repairs the input in place by despiking levels whose first sample
 * passes a status check and copying the nearest such level over the others. It then finds a
 * rotation phase per level from a centred window of levels. Finally it averages a second window,
 * rotates it by that phase and scales it. MREXSetSteakLevelPara must run first, because both
 * window sizes start at zero and zero windows yield default phases and all-zero output.
 */
using System;
using System.Runtime.CompilerServices;
using Bravitix.LoggingDataIO;

namespace TelvaNor.NMR1D_MREX
{
    /// <summary>
    /// MREX组波形标准化
    /// </summary>
    public class MREXEchoForm
    {
        #region 变量声明
        //全局变量声明
       public static double PAI = 3.141592502593994;
       /// <summary>
       /// Index into UtilAL.DefalutValues for the phase given to a level whose phase window holds
       /// no valid train.
       /// </summary>
       public int NoDefalutValueNow;

        //局部变量声明
       private int stackNum;
       private int phaseStackNum;

        //局部变量声明的默认值
       private static int StackBaseNum = 2; //MREX组波形平均基数
       private static int StackMaxNum = 16; //MREX组波形平均最大个数

       /// <summary>
       /// The phase window is PhaseBaseNum * 2^LevPha, capped at PhaseMaxNum: LevPha 1 gives 8, and
       /// 4 would give 64, which is cut to 32.
       /// </summary>
       private static int PhaseBaseNum = 4; //MREX组波形相位平均基数
       private static int PhaseMaxNum = 32; //MREX组波形相位平均最大个数


        //INPUT:
        public MREXEchoFormFacePar mrexEchoFormFacePar;
        public RawEchoCurve rawEchoCurve;

        //OUTPUT:

        //内部使用:
        private float echoScaleFactor;
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MREXEchoForm()
        {
            NoDefalutValueNow = 1;
            mrexEchoFormFacePar = new MREXEchoFormFacePar();
            rawEchoCurve = new RawEchoCurve();
        }

        /// <summary>
        /// 根据方案级数设置积累个数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MREXSetSteakLevelPara()
        {
            // The +0.1 keeps truncation from dropping a power of two that Math.Pow returns just
            // below the integer. A negative level can shrink the window: LevStk -1 gives 1, and -2
            // gives 0.
            stackNum = (int)(StackBaseNum * Math.Pow(2.0, mrexEchoFormFacePar.LevStk) + 0.1);
            phaseStackNum = (int)(PhaseBaseNum * Math.Pow(2.0, mrexEchoFormFacePar.LevPha) + 0.1);
            if (stackNum > StackMaxNum) stackNum = StackMaxNum;
            if (phaseStackNum > PhaseMaxNum) phaseStackNum = PhaseMaxNum;
        }

        /// <summary>
        /// MREX组波形标准化
        /// </summary>
        /// <param name="NoGroup">当前处理道[0|63]</param>
        /// <param name="EX">回波波列X[NDimEle][NoE]</param>
        /// <param name="EY">回波波列Y[NDimEle][NoE]</param>
        /// <param name="NoE">回波个数[0|NoE-1]</param>
        /// <param name="NDimEle">NMR数据层段波列[NZ|NZ|NZ|NZ|NZ]</param>
        /// <param name="NumLev">层段个数[0|NumLev-1]</param>
        /// <param name="PHAD">相位累加[0|511]</param>
        /// <param name="ES">波形标准化的回波X[NoE]</param>
        /// <param name="EN">波形标准化的回波Y[NoE]</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void mrexSingleGroupEchoForm(int NoGroup, float[] EX, float[] EY, int NoE, int NDimEle, 
            int NumLev, ref float[] PHAD, ref float[] ES, ref float[] EN)
        {
            // Depends on NoGroup being a valid index into rawEchoCurve.EchoScale.
            this.echoScaleFactor = mrexEchoFormFacePar.Conv * rawEchoCurve.EchoScale[NoGroup];

            int NoEsta=mrexEchoFormFacePar.NoEsta;
            int NoEend=mrexEchoFormFacePar.NoEend;
            // NoEsta and NoEend are 1-based and inclusive. Clamping them keeps ComputePhase's loop
            // over NoEsta-1..NoEend-1 inside the train; the defaults 2..20 sum indices 1..19.
            if (NoEsta < 1) NoEsta = 1;
            if (NoEend > NoE) NoEend = NoE;

            int PhaseChaStackNum = this.phaseStackNum; //相位积累给定的个数
            int StackChaStackNum = this.stackNum; //回波幅度积累给定的个数
            // Half the amplitude window, used as how far FillLostFrames searches for a
            // replacement; with stackNum 4 it looks up to 2 levels each way.
            int StackGiveHalfNum = StackChaStackNum / 2; //波形均衡化积累给定的个数的一半

            //-以下处理回波有丢帧时的回波数据:MREX特色，核心部分:
            FillLostFrames(ref EX, ref EY, NoE, NDimEle, NumLev, StackGiveHalfNum);

            //-以下计算回波串要旋转的相位:MREX特色，核心部分:
            if (rawEchoCurve.NamePrefix == "Res") //对于建立回波标样滤波器，不进行相位旋转矫正:
            {
                // With every phase at zero, the rotation in StackAndRotate has cos 1 and sin 0, so
                // the output is the plain scaled average.
                for (int IE = 0; IE < NumLev; IE++)
                    PHAD[IE] = 0;
            }
            else
            {
                ComputePhase(EX, EY, NoE, NDimEle, NumLev, NoEsta, NoEend, PhaseChaStackNum, ref PHAD);
            }

            // Uses the amplitude window, not the phase window, so the phase comes from a wider or
            // narrower set of levels than the one it rotates.
            StackAndRotate(EX, EY, NoE, NDimEle, NumLev, StackChaStackNum, PHAD, ref ES, ref EN);
        }
        //以下处理回波有丢帧时的回波数据:
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillLostFrames(ref float[] echoX, ref float[] echoY, int noE, int nDimEle, int numLev, int searchNum)
        {
            int prev, next;
            int source = 0;
            // Records which levels passed the first-sample check in the first pass; levels filled
            // in the second pass are not marked, so they never serve as a source.
            int[] valid = new int[numLev];
            float[] train = new float[noE];
            for (int lev = 0; lev < numLev; lev++)
            {
                valid[lev] = 0;
                float firstX = echoX[lev * nDimEle];
                float firstY = echoY[lev * nDimEle];
                // Only the first X and Y samples of the level decide whether it is usable.
                int status = UtilAL.DetectTwoValueStatus(firstX, firstY);
                if (status > 0)
                {
                    valid[lev] = 1;
                    for (int i = 0; i < noE; i++) train[i] = echoX[i + lev * nDimEle];
                    // X and Y are despiked separately, each getting its own threshold from its own
                    // first ten samples, and both share the scratch array train.
                    Despike(ref train, noE);
                    for (int i = 0; i < noE; i++) echoX[i + lev * nDimEle] = train[i];
                    for (int i = 0; i < noE; i++) train[i] = echoY[i + lev * nDimEle];
                    Despike(ref train, noE);
                    for (int i = 0; i < noE; i++) echoY[i + lev * nDimEle] = train[i];
                }
            }
            for (int lev = 0; lev < numLev; lev++)
            {
                if (valid[lev] == 0)
                {
                    prev = lev;
                    next = lev;
                    for (int k = 0; k < searchNum; k++)
                    {
                        // The index is clamped at 0, so near the top the search retries level 0
                        // instead of going out of range; if nothing valid is found, prev stays at
                        // lev.
                        int idx = lev - k - 1;
                        if (idx < 0) idx = 0;
                        if (valid[idx] == 1)
                        {
                            prev = idx;
                            break;
                        }
                    }
                    for (int k = 0; k < searchNum; k++)
                    {
                        int idx = lev + k + 1;
                        // Same clamping at the last level; next stays at lev when the forward
                        // search fails.
                        if (idx > numLev - 1) idx = numLev - 1;
                        if (valid[idx] == 1)
                        {
                            next = idx;
                            break;
                        }
                    }
                    // A level is copied only if at least one neighbour was found; otherwise it
                    // keeps its data.
                    if ((lev - prev != 0 || next - lev != 0))
                    {
                        if (lev - prev == 0) source = next;
                        if (next - lev == 0) source = prev;
                        if (lev - prev != 0 && next - lev != 0)
                        {
                            // The closer side wins and a tie goes to next: with lev 5, prev 4 and
                            // next 7, the distances 1 and 2 pick 4.
                            if (lev - prev < next - lev) source = prev;
                            else source = next;
                        }
                        // Copies only the noE samples of the level, not the rest of its NDimEle
                        // stride.
                        for (int i = 0; i < noE; i++)
                        {
                            echoX[i + lev * nDimEle] = echoX[i + source * nDimEle];
                            echoY[i + lev * nDimEle] = echoY[i + source * nDimEle];
                        }
                    }
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Despike(ref float[] train, int count)
        {
            int sampleNum = 10;
            float mean = 0.0f;
            float std = 0.0f;
            float threshold;
            float[] samples = new float[sampleNum];
            // Assumes the train holds at least ten samples; the statistics come only from its
            // start.
            for (int i = 0; i < sampleNum; i++) samples[i] = train[i];
            for (int i = 0; i < sampleNum; i++) mean = mean + samples[i];
            mean = mean / sampleNum;
            for (int i = 0; i < sampleNum; i++) std = std + (samples[i] - mean) * (samples[i] - mean);
            // Uses the sample standard deviation, dividing by n-1.
            std = (float)Math.Sqrt(std / (sampleNum - 1));
            // For a mean of 10 and a deviation of 2 the threshold is 12 + 5 + 2 = 19; samples
            // whose absolute value exceeds it count as spikes.
            threshold = (float)(1.2 * (Math.Abs(mean)) +2.5 * std + 2.0);
            InterpolateSpikes(ref train, count, threshold);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InterpolateSpikes(ref float[] train, int count, float threshold)
        {
            int spikeNum = 0;
            int n;
            for (n = 0; n < count; n++)
            {
                if (Math.Abs(train[n]) > threshold)
                {
                    // Counts a run of consecutive over-threshold samples; the run closes at the
                    // first sample n that is within the threshold.
                    spikeNum = spikeNum + 1;
                }
                else
                {
                    // Only runs of 1 to 4 samples are repaired; longer runs inside the train are
                    // left unchanged.
                    if (spikeNum > 0 && spikeNum < 5)
                    {
                        // A run that starts at index 0 has no left neighbour, so it is
                        // extrapolated backward from the slope of train[n] and train[n+1]. With a
                        // run of 2, train[2]=10 and train[3]=8, it sets train[0]=14 and
                        // train[1]=12. This needs n+1 to exist.
                        if (n == spikeNum)
                        {
                         for ( int u=0; u<spikeNum; u++)
                         train[u + n - spikeNum] = train[n] + (train[n] - train[n + 1]) * (spikeNum - u);
                        }
                        else
                        {
                            // Linear interpolation between the last good sample before the run and
                            // train[n]: left 4, right 10 and a run of 2 give 6 and 8.
                            for (int x = 0; x < spikeNum; x++)
                                train[x + n - spikeNum] = train[n - spikeNum - 1] + (train[n] - train[n - spikeNum - 1]) * (x + 1) /(spikeNum+ 1);
                        }
                    }
                    spikeNum = 0;
                }
            }
            // A run still open at the end, of 1 to 5 samples, is extrapolated forward from the
            // slope of the last two good samples: ...6, 8 becomes 10, 12.
            if (spikeNum > 0 && spikeNum <= 5)
            {
                for (int k = 0; k < spikeNum; k++) train[k + count - spikeNum] = train[count - spikeNum - 1] + (train[count - spikeNum - 1] - train[count - spikeNum - 2]) * (k + 1);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ComputePhase(float[] echoX, float[] echoY, int noE, int nDimEle, int numLev, int noEsta, int noEend, int stackCount, ref float[] phase)
        {
            float sumXAll;
            float sumYAll;
            float[] lastX = new float[noE];
            float[] lastY = new float[noE];
            float[] sumX = new float[noE];
            float[] sumY = new float[noE];
            int validNum;

            int lev = 0;
            while (lev < numLev)
            {
                for (int i = 0; i < noE; i++)
                {
                    lastX[i] = 0f;
                    lastY[i] = 0f;
                    sumX[i] = 0f;
                    sumY[i] = 0f;
                }
                validNum = 0;
                for (int k = 0; k < stackCount; k++)
                {
                    // The window is centred on lev and clamped, so edge levels repeat the edge
                    // train: a window of 8 at lev 0 reads levels 0,0,0,0,0,1,2,3.
                    int idx = lev - stackCount / 2 + k;
                    if (idx < 0) idx = 0;
                    if (idx > numLev - 1) idx = numLev - 1;
                    // This check takes the whole arrays and the level, unlike the first-sample
                    // check used elsewhere.
                    int status = UtilAL.DetectEchoTrainDataStatus(echoX, echoY, nDimEle, idx);
                    if (status > 0)
                    {
                        validNum = validNum + 1;
                        for (int i = 0; i < noE; i++)
                        {
                            sumX[i] = sumX[i] + echoX[i + idx * nDimEle];
                            sumY[i] = sumY[i] + echoY[i + idx * nDimEle];
                            lastX[i] = echoX[i + idx * nDimEle];
                            lastY[i] = echoY[i + idx * nDimEle];
                        }
                    }
                    else
                    {
                        for (int i = 0; i < noE; i++)
                        {
                            // An invalid entry adds the most recent valid train in the window, or
                            // zeros if none has appeared yet, because last is reset for each
                            // level.
                            sumX[i] = sumX[i] + lastX[i];
                            sumY[i] = sumY[i] + lastY[i];
                        }
                    }
                }
                sumXAll = 0f;
                sumYAll = 0f;
                for (int i = noEsta - 1; i < noEend; i++)
                {
                    sumYAll = sumYAll + sumY[i];
                    sumXAll = sumXAll + sumX[i];
                }
                if (validNum > 0)
                {
                    // The angle of the summed Y against the summed X over the chosen echoes, in
                    // degrees; negative angles are shifted into 0..360.
                    phase[lev] = (float)(Math.Atan2(sumYAll, sumXAll) * 180.0 / PAI);
                    if (phase[lev] < 0.0) phase[lev] = phase[lev] + 360.0f;
                }
                else
                {
                    // The fallback is taken when no train in the window passed the check.
                    phase[lev]= UtilAL.DefalutValues[NoDefalutValueNow];
                }
                lev = lev + 1;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StackAndRotate(float[] echoX, float[] echoY, int noE, int nDimEle, int numLev, int stackCount, float[] phase, ref float[] es, ref float[] en)
        {
            float[] sumX = new float[noE];
            float[] sumY = new float[noE];
            float[] lastX = new float[noE];
            float[] lastY = new float[noE];
            int validNum;

            for (int lev = 0; lev < numLev; lev++)
            {
                validNum = 0;
                for (int i = 0; i < noE; i++)
                {
                    sumX[i] = 0f;
                    sumY[i] = 0f;
                    lastX[i] = 0f;
                    lastY[i] = 0f;
                }

                // Preloads last with the first valid train in the window, so invalid entries
                // before it borrow that train rather than adding zeros.
                for (int k = 0; k < stackCount; k++)
                {
                    int idx = lev - stackCount / 2 + k;
                    if (idx < 0) idx = 0;
                    if (idx > numLev - 1) idx = numLev - 1;
                    float firstX = echoX[idx * nDimEle];
                    float firstY = echoY[idx * nDimEle];
                    int status = UtilAL.DetectTwoValueStatus(firstX, firstY);
                    if (status > 0)
                    {
                        for (int i = 0; i < noE; i++)
                        {
                            lastX[i] = echoX[i + idx * nDimEle];
                            lastY[i] = echoY[i + idx * nDimEle];
                        }
                        break;
                    }
                }
                for (int k = 0; k < stackCount; k++)
                {
                    int idx = lev - stackCount / 2 + k;
                    if (idx < 0) idx = 0;
                    if (idx > numLev - 1) idx = numLev - 1;
                    float firstX = echoX[idx * nDimEle];
                    float firstY = echoY[idx * nDimEle];
                    int status = UtilAL.DetectTwoValueStatus(firstX, firstY);
                    if (status > 0)
                    {
                        validNum = validNum + 1;
                        for (int i = 0; i < noE; i++)
                        {
                            sumX[i] = sumX[i] + echoX[i + idx * nDimEle];
                            sumY[i] = sumY[i] + echoY[i + idx * nDimEle];
                            lastX[i] = echoX[i + idx * nDimEle];
                            lastY[i] = echoY[i + idx * nDimEle];
                        }
                    }
                    else
                    {
                        for (int i = 0; i < noE; i++)
                        {
                            sumX[i] = sumX[i] + lastX[i];
                            sumY[i] = sumY[i] + lastY[i];
                        }
                    }
                }
                float dr = (float)(phase[lev] * PAI / 180.0);
                // The average is divided by the full window size, substituted trains included, so
                // the count from the loop above does not affect the result. A zero window takes
                // the else branch and zeroes the level.
                validNum = stackCount;
                if (validNum > 0)
                {
                    for (int i = 0; i < noE; i++)
                    {
                        // Rotates by minus the phase: with phase 90 and sums X=0, Y=5, vv becomes
                        // 5 and ww 0, before averaging and scaling, which moves the signal onto
                        // the X channel.
                        float vv = (float)(sumX[i] * Math.Cos(dr) + sumY[i] * Math.Sin(dr)) / validNum * echoScaleFactor;
                        float ww = (float)(-sumX[i] * Math.Sin(dr) + sumY[i] * Math.Cos(dr)) / validNum * echoScaleFactor;

                        // The output stride is noE, not the input stride nDimEle, so ES and EN
                        // need NumLev*NoE elements.
                        es[i+lev*noE] = vv;
                        en[i+lev*noE] = ww;
                    }
                }
                else
                {
                    for (int i = 0; i < noE; i++)
                    {
                        es[i+lev*noE] = 0f;
                        en[i+lev*noE] = 0f;
                    }
                }
            }
        }
    }//End of calss
    /// <summary>
    /// MREX组波形标准化参数
    /// </summary>
    public class MREXEchoFormFacePar
    {
        /// <summary>
        /// 1-based first echo of the range summed for the phase.
        /// </summary>
        public int NoEsta;//标准化积累 开始回波
        /// <summary>
        /// 1-based last echo of that range, inclusive, clamped to NoE.
        /// </summary>
        public int NoEend;//标准化积累 结束回波
        /// <summary>
        /// Exponent for the phase window size in MREXSetSteakLevelPara.
        /// </summary>
        public int LevPha;//相位累计方案级数
        /// <summary>
        /// Exponent for the amplitude window size in MREXSetSteakLevelPara.
        /// </summary>
        public int LevStk;//幅度积累方案级数
        /// <summary>
        /// Multiplied by the group's EchoScale to form the output scale.
        /// </summary>
        public float Conv;//回波刻度系数

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MREXEchoFormFacePar()
        {
            // With these defaults the amplitude window is 4 and the phase window is 8.
            NoEsta = 2;//标准化积累 开始回波
            NoEend = 20;//标准化积累 结束回波
            LevPha = 1;//相位累计方案级数
            LevStk = 1;//幅度积累方案级数
            Conv = 1;//回波刻度系数
        }
    }
}
