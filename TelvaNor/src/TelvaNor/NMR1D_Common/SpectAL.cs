/*
 * Turns echo decay trains into amplitude distributions over a grid of T2 times, one level at a
 * time, fitting each train as a sum of exp(-t/T2) terms with a regularized nonnegative
 * least-squares solve or with the GMARTSpectMethod inversions. Shared fields have to be filled in
 * a fixed order: BuildT2Bins sets the grid, BuildEchoWeights the per-echo weights, and BuildKernel
 * the kernels and the weighted normal matrix; only then can InvertEchoes solve any train of that
 * length. SpectCoGroup either blends two earlier distributions across a T2 zone or re-inverts
 * echoes corrected by one of them. FastSpect repeats the chain on local arrays and scales its
 * regularization by measured noise. The nonnegative solve sweeps an augmented matrix and drops
 * bins whose coefficients turn negative.
 */
using System;
using Bravitix.T2Inversion;


namespace TelvaNor.NMR1D_Common
{
    public class SpectAL
    {
        /// <summary>
        /// Weighted normal matrix K^T W K over the fitted echoes. BuildKernel rebuilds it, and each
        /// InvertEchoes call copies it into its system before adding alfa to the diagonal.
        /// </summary>
        private float[,] normalMatrix;

        /// <summary>
        /// Kernel rows for the fitted echoes only: row m is echo echoIndex[m], column n is bin
        /// t2Bins[n], and the value is exp(-t/T2), or 0 once the exponent falls below -20.
        /// </summary>
        private float[,] fitKernel;
        /// <summary>
        /// Same kernel for every echo from the first one on, skipped leading echoes included, so
        /// fits can be predicted over the whole train.
        /// </summary>
        private float[,] fullKernel;

        /// <summary>
        /// Read by every build and inversion step. BuildEchoWeights and the MethodSpect 0 paths
        /// also write WeighFactor back into it, so the change persists for later calls.
        /// </summary>
        public SpectFacePar facePar;

        /// <summary>
        /// Zero-based echo index of each fitted row; with NoEStart 3 it holds 2, 3, 4, and so on.
        /// </summary>
        private int[] echoIndex;

        /// <summary>
        /// Buffer sizes for the fields. Local arrays in BuildKernel and InvertEchoes hold 5000
        /// echoes and a 200-square system, so NoC must stay below 200 and the fitted echoes at or
        /// below 5000.
        /// </summary>
        private static int maxBins = 210;
        private static int maxEchoes = 6000;

        /// <summary>
        /// T2 value of each bin, written by BuildT2Bins and read when building kernels and zone
        /// weights.
        /// </summary>
        private float[] t2Bins;
        /// <summary>
        /// Per-bin complement of weightP, so the two always sum to 1.
        /// </summary>
        private float[] weightA;
        /// <summary>
        /// Weight of each fitted echo by its position in the fitted window, applied once in the
        /// normal matrix and once to the echoes in InvertEchoes.
        /// </summary>
        private float[] echoWeight;

        /// <summary>
        /// Share of each bin given to DISTP in SpectCoGroup: 1 below the zone start, 0 at or above
        /// its end.
        /// </summary>
        private float[] weightP;

        public SpectAL()
        {
            // Buffers are allocated once at the maximum size and reused by every call; nothing is
            // resized to NoC or the echo count.
            normalMatrix = new float[maxBins, maxBins];
            fitKernel = new float[maxEchoes, maxBins];
            fullKernel = new float[maxEchoes, maxBins];

            facePar = new SpectFacePar();

            echoIndex = new int[maxEchoes];
            t2Bins = new float[maxBins];
            weightA = new float[maxBins];
            echoWeight = new float[maxEchoes];
            weightP = new float[maxBins];
        }

        /// <summary>
        /// Gives each bin a weight that falls linearly in log T2 across the zone. With start 3, end
        /// 8 and a bin at T2 = 5: log10(5/3)/log10(8/3) = 0.2218/0.4260 ≈ 0.521, so weightP ≈ 0.479
        /// and weightA ≈ 0.521. When end is not above start the ramp branch never runs and every
        /// bin is 1 or 0.
        /// </summary>
        private void BuildZoneWeights(float t2Start, float t2End)
        {
            for (int i = 0; i < facePar.NoC; i++)
            {
                if (t2Bins[i] < t2Start) weightP[i] = 1f;
                else if (t2Bins[i] >= t2End) weightP[i] = 0f;
                else
                    weightP[i] = 1f -
                                 (float)
                                 (Math.Log10((double) (t2Bins[i]/t2Start))/
                                  Math.Log10((double) (t2End/t2Start)));
                weightA[i] = 1f - weightP[i];
            }
        }

        /// <summary>
        /// ECHOS holds NumLev trains of NoE echoes back to back. The caller sizes DISTS to NoC per
        /// level, FECHOS to NoE per level and CHIS to one value per level; level lev is written at
        /// offset lev*NoC or lev*NoE.
        /// </summary>
        public void SpectSingleGroup(float[] ECHOS, int NumLev, int NoE, float Tw, float Te, float ALFA, ref float[] DISTS, ref float[] FECHOS, ref float[] CHIS)
        {
            /*
             * 提供了4种计算方法：
             * facePar.MethodSpect < 2: 加权的正则化非负最小二乘方法（facePar.MethodSpect == 0 时不加权）
             * facePar.MethodSpect == 2: GSVD方法
             * facePar.MethodSpect == 3: 正则的SVD方法
             * facePar.MethodSpect == 4: 类似SIRT方法
             */


            BuildT2Bins();
            // Forces every echo weight to 1 (WeighFactor 1 makes the linear ramp flat), and the
            // value stays in facePar.
            if (facePar.MethodSpect == 0) facePar.WeighFactor = 1f;
            BuildEchoWeights(NoE);
            // Echo numbers are one-based; clamping to 1 keeps the skipped count at zero or more.
            int firstEcho = facePar.NoEStart;
            if (firstEcho < 1) firstEcho = 1;
            int lastEcho = NoE;
            // The kernel and normal matrix depend only on grid, weights, echo count and Te, so
            // they are built once and reused for every level.
            BuildKernel(firstEcho, lastEcho, Te);
            float[] echo = new float[NoE];
            GMARTSpectMethod inversion = new GMARTSpectMethod();
            for (int lev = 0; lev < NumLev; lev++)
            {
                for (int n = 0; n < NoE; n++) echo[n] = ECHOS[n + lev*NoE];
                float alfa = ALFA;
                // ModeAlfa 1 uses a fixed alfa of five times ALFA. Otherwise this first pass uses
                // ALFA as given and AutoAlfa replaces it below. The 0.001 floor keeps some
                // regularization on the diagonal.
                if (facePar.ModeAlfa == 1) alfa = ALFA*5f;
                if ((double) alfa < 0.001) alfa = 0.001f;
                float chi = 0f;
                float[] dist = new float[facePar.NoC];
                float[] fitEcho = new float[NoE];
                if (facePar.MethodSpect < 2)
                {
                    InvertEchoes(echo, firstEcho, NoE, alfa, ref chi, ref dist, ref fitEcho);
                }
                else if (facePar.MethodSpect == 2)
                {
                    // Methods 2 to 4 build their own grid from T2Min/T2Max inside
                    // GMARTSpectMethod, and the results are read back from its CHI, DIST and
                    // FECHO. A MethodSpect above 4 matches no branch, so the level is stored as
                    // zeros with chi 0.
                    inversion.Inversion_GSVD(echo, Tw, Te, facePar.T2Min, facePar.T2Max, facePar.NoC, facePar.WeighFactor, 5,true);
                    chi = inversion.CHI;
                    dist = inversion.DIST;
                    fitEcho = inversion.FECHO;
                }
                else if (facePar.MethodSpect == 3)
                {
                    inversion.Inversion_SVD(echo, Tw, Te, facePar.T2Min, facePar.T2Max, facePar.NoC, facePar.WeighFactor, 20f, 5,true);
                    chi = inversion.CHI;
                    dist = inversion.DIST;
                    fitEcho = inversion.FECHO;
                }
                else if (facePar.MethodSpect == 4)
                {
                    inversion.Inversion_SIRT(echo, Tw, Te, facePar.T2Min, facePar.T2Max, facePar.NoC, 5000, 0.001f, false);
                    chi = inversion.CHI;
                    dist = inversion.DIST;
                    fitEcho = inversion.FECHO;
                }
                // Only the built-in solver gets the automatic alfa: chi and fit echoes from the
                // first pass give an SNR estimate, and the same train is inverted again with the
                // new value.
                if (facePar.ModeAlfa == 0 && facePar.MethodSpect < 2)
                {
                    alfa = AutoAlfa(ALFA, NoE, chi, fitEcho);
                    InvertEchoes(echo, firstEcho, NoE, alfa, ref chi, ref dist, ref fitEcho);
                }
                for (int i = 0; i < NoE; i++)
                {
                    FECHOS[i + lev*NoE] = fitEcho[i];
                }
                for (int j = 0; j < facePar.NoC; j++)
                {
                    DISTS[j + lev*facePar.NoC] = dist[j];
                }
                CHIS[lev] = chi;
                // Progress runs from 20 toward 60 across the levels, e.g. 20 + 40*1/4 = 30 at
                // level 1 of 4.
                GlobalParameters.UpdateProcess("", 20f + 40f*lev / NumLev);
            }
        }

        /// <summary>
        /// DISTP and DISTA are two earlier distributions, laid out like DISTS. MethodCoDist 0 and 1
        /// only blend them and return without touching FECHOS or CHIS. Values of 2 and above
        /// re-invert the echoes.
        /// </summary>
        public void SpectCoGroup(float[] DISTP, float[] DISTA, float[] ECHOS, int NumLev, int NoE, float Tw, float Te, float ALFA, ref float[] DISTS, ref float[] FECHOS, ref float[] CHIS)
        {
            int NoC = facePar.NoC;
            float[] DISTOP = new float[NoC];
            BuildT2Bins();
            float T2_start = facePar.T2ZoneStart;
            float T2_end = facePar.T2ZoneEnd;
            // Start and end coincide, so every bin is wholly P below T2ZoneStart and wholly A at
            // or above it.
            if (facePar.MethodCoDist == 0) T2_end = facePar.T2ZoneStart;
            if (facePar.MethodCoDist >= 2)
            {
                T2_start = facePar.T2FeatP;
                T2_end = facePar.T2FeatA;
            }
            BuildZoneWeights(T2_start, T2_end);
            // Blend per bin: DISTS = weightP*DISTP + weightA*DISTA. Inside the ramp, both inputs
            // contribute.
            if (facePar.MethodCoDist == 0 || facePar.MethodCoDist == 1)
            {
                for (int lev = 0; lev < NumLev; lev++)
                {
                    for (int n = 0; n < NoC; n++)
                    {
                        DISTS[n + lev*NoC] = weightP[n]*DISTP[n + lev*NoC] + weightA[n]*DISTA[n + lev*NoC];
                    }
                }
                return;
            }
            // Same preparation as SpectSingleGroup, but NoEStart is used unclamped here, so it
            // must be at least 1 for echoIndex to start at 0.
            if (facePar.MethodSpect == 0) facePar.WeighFactor = 1f;
            BuildEchoWeights(NoE);
            int NoEStart = facePar.NoEStart;
            int NoEEnd = NoE;
            BuildKernel(NoEStart, NoEEnd, Te);
            float[] XV = new float[NoE];
            if (facePar.MethodCoDist == 2)
            {
                for (int lev = 0; lev < NumLev; lev++)
                {
                    for (int i = 0; i < NoE; i++)
                    {
                        XV[i] = ECHOS[i + lev*NoE];
                        // Because weightA = 1 - weightP, both terms use weightP, and XV becomes
                        // the echoes plus the kernel image of weightP*(DISTP - DISTA).
                        for (int j = 0; j < NoC; j++) XV[i] += weightP[j]*DISTP[j + lev*NoC]*fullKernel[i, j] - (1f - weightA[j])*DISTA[j + lev*NoC]*fullKernel[i, j];
                    }
                    // The ALFA argument is replaced by the mean of AlfaA and AlfaP, which is 0.45
                    // with the defaults.
                    ALFA = 0.5f*(facePar.AlfaA + facePar.AlfaP);
                    float alfa = ALFA;
                    if (facePar.ModeAlfa == 1) alfa = ALFA;
                    if ((double) alfa < 0.001) alfa = 0.001f;
                    float chi = 0f;
                    float[] dist = new float[facePar.NoC];
                    float[] fitEcho = new float[NoE];
                    InvertEchoes(XV, NoEStart, NoEEnd, alfa, ref chi, ref dist, ref fitEcho);
                    if (facePar.ModeAlfa == 0)
                    {
                        alfa = AutoAlfa(ALFA, NoE, chi, fitEcho);
                        InvertEchoes(XV, NoEStart, NoEEnd, alfa, ref chi, ref dist, ref fitEcho);
                    }
                    for (int i = 0; i < NoE; i++)
                    {
                        FECHOS[i + lev*NoE] = fitEcho[i];
                    }
                    for (int j = 0; j < facePar.NoC; j++)
                    {
                        DISTS[j + lev*facePar.NoC] = dist[j];
                    }
                    CHIS[lev] = chi;
                }
                return;
            }
            // MethodCoDist 3 and above work in two stages. First a short-T2 part is found from the
            // raw echoes corrected toward DISTP. That part is then held fixed while the remainder
            // is inverted.
            for (int lev = 0; lev < NumLev; lev++)
            {
                for (int n = 0; n < NoE; n++)
                {
                    XV[n] = ECHOS[n + lev*NoE];
                }
                // The first pass inverts the raw echoes with AlfaP, floored at 0.01.
                float alfa = facePar.AlfaP;
                if ((double) alfa < 0.01) alfa = 0.01f;
                float chi = 0f;
                float[] dist = new float[facePar.NoC];
                float[] fitEcho = new float[NoE];
                InvertEchoes(XV, NoEStart, NoEEnd, alfa, ref chi, ref dist, ref fitEcho);
                // As in method 2, 1 - weightA equals weightP, so XV = y + K*(weightP*(DISTP -
                // dist)): the first pass's low-bin part is swapped for DISTP's.
                for (int i = 0; i < NoE; i++)
                {
                    XV[i] = ECHOS[i + lev*NoE];
                    for (int j = 0; j < NoC; j++)
                        XV[i] += weightP[j]*DISTP[j + lev*NoC]*fullKernel[i, j] -
                                 (1f - weightA[j])*dist[j]*fullKernel[i, j];
                }
                // Only ModeAlfa 0 inverts the corrected XV. Under ModeAlfa 1, dist stays the
                // raw-echo result.
                if (facePar.ModeAlfa == 0)
                {
                    ALFA = facePar.AlfaP;
                    alfa = AutoAlfa(ALFA, NoE, chi, fitEcho);
                    InvertEchoes(XV, NoEStart, NoEEnd, alfa, ref chi, ref dist, ref fitEcho);
                }
                // DISTOP keeps the weightP share of dist as the fixed short-T2 part. Its echoes
                // are then subtracted from XV, so the next inversion fits only what remains.
                for (int j = 0; j < NoC; j++)
                {
                    DISTOP[j] = weightP[j]*dist[j];
                }
                for (int i = 0; i < NoE; i++)
                {
                    for (int j = 0; j < NoC; j++) XV[i] -= DISTOP[j]*fullKernel[i, j];
                }
                alfa = facePar.AlfaA;
                if ((double) alfa < 0.01) alfa = 0.01f;
                // chi is zeroed before AutoAlfa, so its SNR estimate takes the chi < 0.01 branch
                // and returns 100. With AlfaA 0.5 and NoE 400 that gives sqrt(400)*10^(2.5-3)/100
                // ≈ 0.063.
                chi = 0f;
                if (facePar.ModeAlfa == 1) InvertEchoes(XV, NoEStart, NoEEnd, alfa, ref chi, ref dist, ref fitEcho);
                else
                {
                    ALFA = facePar.AlfaA;
                    alfa = AutoAlfa(ALFA, NoE, chi, fitEcho);
                    InvertEchoes(XV, NoEStart, NoEEnd, alfa, ref chi, ref dist, ref fitEcho);
                }
                for (int i = 0; i < NoE; i++)
                {
                    // DISTOP's echoes are added back so FECHOS and DISTS describe the sum of both
                    // stages. CHIS keeps the last inversion's error against the residual XV.
                    for (int j = 0; j < NoC; j++) fitEcho[i] += DISTOP[j]*fullKernel[i, j];
                    FECHOS[i + lev*NoE] = fitEcho[i];
                }
                for (int j = 0; j < facePar.NoC; j++)
                {
                    DISTS[j + lev*facePar.NoC] = dist[j] + DISTOP[j];
                }
                CHIS[lev] = chi;
            }
        }

        /// <summary>
        /// ModeT2 0 spaces NoC bins evenly in log10 from T2Min to T2Max: with the defaults 0.3,
        /// 3000 and 30 bins, the step is 4/29 ≈ 0.138 and the ends are exactly 0.3 and 3000. Any
        /// other mode gives powers of 2, e.g. 0.25, 0.354, 0.5, and so on for BinMin -2 and step
        /// 0.5.
        /// </summary>
        private void BuildT2Bins()
        {
            if (facePar.ModeT2 == 0)
            {
                float logStep = (float) Math.Log10((double) (facePar.T2Max/facePar.T2Min))/(facePar.NoC - 1);
                for (int i = 0; i < facePar.NoC; i++)
                    t2Bins[i] = (float)(facePar.T2Min * Math.Pow(10.0, i * logStep));
                return;
            }
            for (int j = 0; j < facePar.NoC; j++)
            {
                t2Bins[j] = (float) Math.Pow(2.0, (double) (facePar.T2BinMin + facePar.T2binStep*j));
            }
        }

        /// <summary>
        /// Clamps WeighFactor into 1..10 in facePar, then falls linearly from WeighFactor at the
        /// first position to 1 at the last. For factor 5 over 5 echoes the weights are 5, 4, 3, 2,
        /// 1.
        /// </summary>
        private void BuildEchoWeights(int echoCount)
        {
            if (facePar.WeighFactor < 1f) facePar.WeighFactor = 1f;
            if (facePar.WeighFactor > 10f) facePar.WeighFactor = 10f;
            for (int i = 0; i < echoCount; i++)
            {
                echoWeight[i] = facePar.WeighFactor - (facePar.WeighFactor - 1f)*(float) i/(float) (echoCount - 1);
            }
        }

        /// <summary>
        /// firstEcho is one-based, and echo i sits at time te*(i+1). For firstEcho 3 and lastEcho
        /// 10: skipped = 2, fitCount = 8, echoIndex = 2..9, and fitTimes run from 3te to 10te. It
        /// needs t2Bins and echoWeight filled first.
        /// </summary>
        private void BuildKernel(int firstEcho, int lastEcho, float te)
        {
            float[] fitTimes = new float[5000];
            float[] allTimes = new float[5000];
            int noC = facePar.NoC;
            int skipped = firstEcho - 1;
            int fitCount = lastEcho - skipped;
            for (int i = 0; i < fitCount; i++)
            {
                echoIndex[i] = i + skipped;
                fitTimes[i] = te*(float) (echoIndex[i] + 1);
                allTimes[i + skipped] = fitTimes[i];
            }
            for (int j = 0; j < skipped; j++)
            {
                allTimes[j] = te*(float) (j + 1);
            }
            for (int k = 0; k < skipped; k++)
            {
                for (int l = 0; l < noC; l++)
                {
                    double exponent = -allTimes[k]/t2Bins[l];
                    // exp(-20) is about 2e-9, so kernel entries below it are stored as exactly
                    // zero.
                    if (exponent < -20.0) fullKernel[k, l] = 0f;
                    else fullKernel[k, l] = (float) Math.Exp(exponent);
                }
            }
            for (int m = 0; m < fitCount; m++)
            {
                for (int n = 0; n < noC; n++)
                {
                    double exponent = -fitTimes[m]/t2Bins[n];
                    if (exponent < -20.0) fitKernel[m, n] = 0f;
                    else fitKernel[m, n] = (float) Math.Exp(exponent);
                    fullKernel[skipped + m, n] = fitKernel[m, n];
                }
            }
            // Each product is weighted once by echoWeight. Paired with the K^T(w*y) right side in
            // InvertEchoes, these form the normal equations of least squares with weight w per
            // echo.
            for (int row = 0; row < noC; row++)
            {
                for (int col = 0; col < noC; col++)
                {
                    normalMatrix[row, col] = 0f;
                    for (int k = 0; k < fitCount; k++)
                        normalMatrix[row, col] = normalMatrix[row, col] +
                                                 fitKernel[k, row]*fitKernel[k, col]*
                                                 echoWeight[k];
                }
            }
        }

        /// <summary>
        /// Builds a (noC+1)-square augmented system: the regularized normal matrix at top left, K^T
        /// W y in the last column and its copy in the last row, and the weighted sum of squares in
        /// the corner. It then solves it nonnegatively. BuildKernel must have run with the same
        /// firstEcho and lastEcho.
        /// </summary>
        private void InvertEchoes(float[] echoes, int firstEcho, int lastEcho, float alfa, ref float chi, ref float[] dist, ref float[] fitEcho)
        {
            float[] weighted = new float[5000];
            float[] work = new float[200];
            float[,] system = new float[200, 200];
            float[,] solution = new float[200, 200];
            int capacity = 200;
            int noC = facePar.NoC;
            int skipped = firstEcho - 1;
            int fitCount = lastEcho - skipped;
            for (int i = 0; i < fitCount; i++)
            {
                // Weights go by position in the fitted window, matching the weights used in
                // normalMatrix.
                weighted[i] = echoes[echoIndex[i]]*echoWeight[i];
            }
            for (int j = 0; j < noC; j++)
            {
                system[j, noC] = 0f;
                for (int k = 0; k < fitCount; k++)
                    system[j, noC] = system[j, noC] + fitKernel[k, j]*weighted[k];
            }
            for (int l = 0; l < noC; l++)
            {
                system[noC, l] = system[l, noC];
            }
            // The corner is carried through the sweeps, but only the last column is read
            // afterwards.
            system[noC, noC] = 0f;
            for (int m = 0; m < fitCount; m++)
            {
                system[noC, noC] = system[noC, noC] + weighted[m]*weighted[m];
            }
            for (int j = 0; j < noC; j++)
            {
                for (int l = 0; l < noC; l++)
                    system[j, l] = normalMatrix[j, l];
            }
            for (int j = 0; j < noC; j++)
            {
                // Adding alfa to the diagonal makes the system (K^T W K + alfa I) f = K^T W y. A
                // larger alfa gives smoother, smaller amplitudes.
                system[j, j] = system[j, j] + alfa;
            }
            SolveNonNegative(system, solution, capacity, noC, work);
            for (int j = 0; j < noC; j++)
            {
                // The solver zeros the bins it dropped; any remaining negative value is clamped to
                // 0.
                dist[j] = solution[j, noC];
                if ((double) dist[j] < 0.0) dist[j] = 0f;
            }
            // Fit echoes cover the whole train, skipped echoes included, because fullKernel has
            // rows for them.
            for (int i = 0; i < lastEcho; i++)
            {
                fitEcho[i] = 0f;
                for (int k = 0; k < noC; k++) fitEcho[i] = fitEcho[i] + dist[k]*fullKernel[i, k];
            }
            chi = 0f;
            for (int i = skipped; i < lastEcho; i++)
            {
                chi = chi + (echoes[i] - fitEcho[i])*(echoes[i] - fitEcho[i]);
            }
            // RMS misfit over the fitted echoes with a count-1 divisor, e.g. squared residuals
            // summing to 9 over 10 echoes give sqrt(9/9) = 1. A single fitted echo divides by
            // zero.
            chi = (float) Math.Sqrt((double) (chi/(float) (lastEcho - skipped - 1)));
        }

        /// <summary>
        /// SNR is the mean of the first count fit echoes divided by chi, clamped to 0.01..100. A
        /// chi below 0.01 counts as 100. A mean of 20 and chi 0.5 give 40.
        /// </summary>
        private float EstimateSignalToNoise(float chi, float[] fitEcho, int count)
        {
            float result;
            float mean = 0f;
            for (int i = 0; i < count; i++)
            {
                mean += fitEcho[i]/(float) count;
            }
            if ((double) chi < 0.01) result = 100f;
            else result = mean/chi;
            if ((double) result < 0.01) result = 0.01f;
            if ((double) result > 100.0) result = 100f;
            return result;
        }

        /// <summary>
        /// Signal is the first echo alone, and noise is the sample standard deviation of count
        /// noise values. The ratio is clamped to 0.01..50, and near-zero noise (below 0.001)
        /// returns 50. A first echo of 30 with noise deviation 2 gives 15.
        /// </summary>
        private float MeasureSignalToNoise(float[] echoes, float[] noise, int count)
        {
            float signal = 0f;
            float noiseMean = 0f;
            float noiseDeviation = 0f;
            int signalCount = 1;
            for (int i = 0; i < signalCount; i++)
            {
                signal += echoes[i];
            }
            for (int j = 0; j < count; j++)
            {
                noiseMean += noise[j];
            }
            signal /= (float) signalCount;
            noiseMean /= (float) count;
            for (int k = 0; k < count; k++)
            {
                noiseDeviation += (noise[k] - noiseMean)*(noise[k] - noiseMean);
            }
            noiseDeviation = (float) Math.Sqrt((double) (noiseDeviation/(float) (count - 1)));
            float result;
            if ((double) Math.Abs(noiseDeviation) < 0.001) result = 50f;
            else
            {
                result = signal/noiseDeviation;
                if ((double) result > 50.0) result = 50f;
                if ((double) result < 0.01) result = 0.01f;
            }
            return result;
        }

        /// <summary>
        /// Sweeps a symmetric matrix on one pivot with diagonal d. Other entries become a_kl -
        /// a_kp*a_pl/d and the pivot becomes -1/d. With pivotValue -1 the pivot column becomes
        /// a_kp/d; with +1 it becomes -a_kp/d, which exactly undoes an earlier sweep on that pivot.
        /// Only the column above and the row right of the pivot are read. Example: [[4,8],[8,c]]
        /// swept on 0 gives -0.25 at the pivot and 8/4 = 2 in the last column.
        /// </summary>
        private void SweepPivot(float[,] matrix, int capacity, int size, int pivot, float pivotValue, float[] work)
        {
            float diagonal = matrix[pivot, pivot];
            for (int i = 0; i <= pivot; i++)
            {
                work[i] = matrix[i, pivot];
                matrix[i, pivot] = 0f;
            }
            for (int j = pivot; j < size; j++)
            {
                work[j] = matrix[pivot, j];
                matrix[pivot, j] = 0f;
            }
            work[pivot] = pivotValue;
            for (int k = 0; k < size; k++)
            {
                for (int l = 0; l < size; l++)
                {
                    matrix[k, l] = matrix[k, l] - work[k]*work[l]/diagonal;
                }
            }
        }

        /// <summary>
        /// Copies the augmented system and sweeps every bin in, leaving the regularized
        /// unconstrained solution in the last column. While any swept bin has a negative
        /// coefficient, it un-sweeps the most negative one, so dropped bins never come back. With a
        /// positive definite matrix, a negative diagonal marks a bin that is still in the solve.
        /// </summary>
        private void SolveNonNegative(float[,] source, float[,] result, int capacity, int count, float[] work)
        {
            int maxIterations = count - 1;
            float pivotValue = -1f;
            for (int i = 0; i < count + 1; i++)
            {
                for (int j = 0; j < count + 1; j++)
                {
                    result[i, j] = source[i, j];
                }
            }
            // Forward sweeps (pivotValue -1) run from the last bin to the first.
            for (int k = 0; k < count; k++)
            {
                int pivot = count - k - 1;
                SweepPivot(result, capacity, count + 1, pivot, pivotValue, work);
            }
            int iterations = 0;
            while (true)
            {
                float minValue = 0f;
                int minIndex = -1;
                for (int i = 0; i < count; i++)
                {
                    // Only bins still in the solve (negative diagonal) whose coefficient is below
                    // zero are candidates.
                    if (result[i, count] < minValue && result[i, i] < 0f)
                    {
                        minValue = result[i, count];
                        minIndex = i;
                    }
                }
                if (minIndex == -1)
                {
                    break;
                }
                iterations++;
                // At most count-1 bins can be dropped, so at least one stays in.
                if (iterations > maxIterations)
                {
                    break;
                }
                pivotValue = 1f;
                SweepPivot(result, capacity, count + 1, minIndex, pivotValue, work);
            }
            // Dropped bins end with a positive diagonal; their last-column values are not
            // coefficients, so they are zeroed.
            for (int i = 0; i < count; i++)
                if (result[i, i] > 0f) result[i, count] = 0f;
        }

        /// <summary>
        /// Self-contained variant: writes the log-spaced grid into T2, uses unweighted kernels in
        /// local arrays and does not touch facePar or the shared fields. ECHON supplies NoE noise
        /// samples. The local sizes limit NoC to 99 and NoE to 3000.
        /// </summary>
        public void FastSpect(float[] ECHOS, float[] ECHON, int NoE, float Te, int NoEStart, float ALFA, int NoC, float T2Min, float T2Max, ref float[] T2, ref float CHI, ref float[] DIST, ref float[] FECHO)
        {
            float logStep = (float)Math.Log10((double)(T2Max / T2Min)) / (float)(NoC - 1);
            for (int i = 0; i < NoC; i++)
            {
                T2[i] = (float)(T2Min * Math.Pow(10.0, i * logStep));
            }
            float[,] kernelProduct = new float[100, 100];
            float[,] fitMatrix = new float[3000, 100];
            float[,] fullMatrix = new float[3000, 100];
            int[] indices = new int[3000];
            float[] fitTimes = new float[5000];
            float[] allTimes = new float[5000];
            int bins = NoC;
            int skipped = NoEStart - 1;
            int fitCount = NoE - skipped;
            for (int j = 0; j < fitCount; j++)
            {
                indices[j] = j + skipped;
                fitTimes[j] = Te * (float)(indices[j] + 1);
                allTimes[j + skipped] = fitTimes[j];
            }
            for (int j = 0; j < skipped; j++)
            {
                allTimes[j] = Te * (float)(j + 1);
            }
            for (int j = 0; j < skipped; j++)
            {
                for (int k = 0; k < bins; k++)
                {
                    float exponent = -allTimes[j] / T2[k];
                    if (exponent < -20.0)
                    {
                        fullMatrix[j, k] = 0f;
                    }
                    else
                    {
                        fullMatrix[j, k] = (float)Math.Exp((double)exponent);
                    }
                }
            }
            for (int j = 0; j < fitCount; j++)
            {
                for (int k = 0; k < bins; k++)
                {
                    float exponent = -fitTimes[j] / T2[k];
                    if (exponent < -20.0)
                    {
                        fitMatrix[j, k] = 0f;
                    }
                    else
                    {
                        fitMatrix[j, k] = (float)Math.Exp((double)exponent);
                    }
                    fullMatrix[skipped + j, k] = fitMatrix[j, k];
                }
            }
            for (int j = 0; j < bins; j++)
            {
                for (int l = 0; l < bins; l++)
                {
                    kernelProduct[j, l] = 0f;
                    for (int k = 0; k < fitCount; k++)
                    {
                        kernelProduct[j, l] = kernelProduct[j, l] + fitMatrix[k, j] * fitMatrix[k, l];
                    }
                }
            }
            float snr = this.MeasureSignalToNoise(ECHOS, ECHON, NoE);
            // Regularization grows with the echo count and shrinks with SNR: ALFA 1, NoE 100 and
            // SNR 20 give 1/20*10 = 0.5.
            ALFA = (float)(ALFA / snr * Math.Sqrt(NoE));
            float[] fitEchoes = new float[5000];
            float[] work = new float[100];
            float[,] system = new float[100, 100];
            float[,] solution = new float[100, 100];
            int capacity = 100;
            bins = NoC;
            skipped = NoEStart - 1;
            fitCount = NoE - skipped;
            for (int j = 0; j < fitCount; j++)
            {
                fitEchoes[j] = ECHOS[indices[j]];
            }
            for (int j = 0; j < bins; j++)
            {
                system[j, bins] = 0f;
                for (int k = 0; k < fitCount; k++)
                {
                    system[j, bins] = system[j, bins] + fitMatrix[k, j] * fitEchoes[k];
                }
            }
            for (int k = 0; k < bins; k++)
            {
                system[bins, k] = system[k, bins];
            }
            system[bins, bins] = 0f;
            for (int k = 0; k < fitCount; k++)
            {
                system[bins, bins] = system[bins, bins] + fitEchoes[k] * fitEchoes[k];
            }
            for (int j = 0; j < bins; j++)
            {
                for (int k = 0; k < bins; k++)
                {
                    system[j, k] = kernelProduct[j, k];
                }
            }
            for (int j = 0; j < bins; j++)
            {
                system[j, j] = system[j, j] + ALFA;
            }
            // The same augmented layout as InvertEchoes, without echo weights, solved the same
            // way.
            this.SolveNonNegative(system, solution, capacity, bins, work);
            for (int j = 0; j < bins; j++)
            {
                DIST[j] = solution[j, bins];
                if ((double)DIST[j] < 0.0)
                {
                    DIST[j] = 0f;
                }
            }
            CHI = 0f;
            for (int j = 0; j < NoE; j++)
            {
                FECHO[j] = 0f;
                for (int k = 0; k < bins; k++)
                {
                    FECHO[j] = FECHO[j] + DIST[k] * fullMatrix[j, k];
                }
                if (j >= skipped) CHI = CHI + (ECHOS[j] - FECHO[j]) * (ECHOS[j] - FECHO[j]);
            }
            // RMS misfit over the fitted echoes only, divided by fitCount-1.
            CHI = (float)Math.Sqrt((double)(CHI / (float)(fitCount - 1)));
        }

        /// <summary>
        /// Maps the user alfa to an exponent min(5*alfa, 6) and the echo count to min(NoE, 500). It
        /// returns sqrt(count)*10^(exponent-3)/SNR, clamped to 0.01..50. With alfa 0.4, NoE 400 and
        /// SNR 40: 20*0.1/40 = 0.05.
        /// </summary>
        private float AutoAlfa(float alfa, int echoCount, float chi, float[] fitEcho)
        {
            float minAlfa = 0.01f;
            float maxAlfa = 50f;
            // SNR is estimated from the mean of the first three fitted echoes.
            int snrCount = 3;
            double count = (double)echoCount;
            if (count > 500.0)
            {
                count = 500.0;
            }
            double exponent = (double)(alfa * 5f);
            if (exponent > 6.0)
            {
                exponent = 6.0;
            }
            float result = (float)(Math.Sqrt(count) * Math.Pow(10.0, exponent - 3.0)) / this.EstimateSignalToNoise(chi, fitEcho, snrCount);
            if ((double)result < (double)minAlfa)
            {
                result = minAlfa;
            }
            if ((double)result > (double)maxAlfa)
            {
                result = maxAlfa;
            }
            return result;
        }
    }
}
