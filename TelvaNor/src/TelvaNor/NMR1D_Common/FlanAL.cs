/*
 * Turns per-depth NMR T2 distributions into per-level volumes, log-mean T2 values, apparent T1,
 * phase fractions and viscosity. Each distribution is stored flat, with bin K of level L at index
 * K + L*NoC. GetBasicPara must run first: it builds the bin grid T2S, copies NoC, wait times, echo
 * spacings and option codes, and downgrades options whose input distribution is flagged absent.
 * Each processing method then walks levels 0..NumLevProc-1, calls GetLevelParam to load that
 * layer's parameters into shared fields, and writes output arrays this class never allocates.
 * GetTwoPhaseFluidAppT1T2AndPorisity must precede FlanTDAProacess, and GetAppaT2int must precede
 * FlanDiFanProacess, because each later method reads arrays the earlier one fills.
 */
using System;

using System.Windows.Forms;

namespace TelvaNor.NMR1D_Common
{
    public class FlanAL
    {
		#region Поля и свойства
		public FlanFacePar flanFacePar;		   
		public SpectFacePar spectFacePar;  		//Параметры комплекса = Параметры интерпретации
		public Bravitix.LoggingDataIO.StandEchoCurve standEchoPar;	// Параметры спада для поверочного образца

		/// <summary>
		/// Stored or returned wherever a T1, T2 or viscosity cannot be derived, for example when
		/// the summed amplitude is at or below a threshold. Callers can only tell it from a real
		/// result by this value.
		/// </summary>
		static float ERR_SINGL = 0.01f;

		/// <summary>
		/// Sets the length of the arrays allocated here. Every caller-supplied output array must
		/// hold at least this many entries, and each distribution at least NumLevProc*NoC entries.
		/// </summary>
		public int NumLevProc; // Общее количество точек по глубине для интерпретации
        /// <summary>
        /// A nonzero flag means the matching DIST array is present. GetBasicPara uses the F and C
        /// flags to downgrade options, and GetDistributatesApps skips the sums for absent arrays.
        /// </summary>
        public int IExstDistA;
        public int IExstDistB;
		public int IExstDistC;
		public int IExstDistF;
		public int IExstT2C;

		// Входные распределения по T2 для интерпретации
		public float[] DISTA;
		public float[] DISTB;
		public float[] DISTC;
		public float[] DISTF;
		public float[] T2CV;

		// Объем и доля (%) жидкости выше граничного T2 по точкам глубины
        public float[] POC;
        public float[] SOC;

		// Граничное и среднелогарифмические значения T2
		public float[] T2HWLC;
		public float[] T2LMCO;
		public float[] T2LMCW;
		public float[] T2LMCE;

		// Значения T1, T2 для разложений по фазам
		public float[] T1A;
		public float[] T1AX;
		public float[] T1AY;
		public float[] T2A;
		public float[] T2AX;
		public float[] T2AY;

		/// <summary>
		/// Per-level amplitude sums over three T2 windows: A is [T2CC, last bin), X and Y are the
		/// layer's windows. OGW comes from DISTA and Dif from DISTF.
		/// GetTwoPhaseFluidAppT1T2AndPorisity allocates and fills them, and FlanTDAProacess reads
		/// them.
		/// </summary>
		float[] zA_PorOGW;
        float[] zX_PorOGW;
        float[] zY_PorOGW;
        float[] zA_PorDif;
        float[] zX_PorDif;
        float[] zY_PorDif;

		// Результаты расчетов по Двухфазному двухкомпонентному флюиду
		public float[] PWTDA;
        public float[] POTDA;
        public float[] PGTDA;

        public float[] SWTDA;
        public float[] SOTDA;
        public float[] SGTDA;
		public float[] T2INT;

		// Средние T2 и объемы по спектрам с короткой и длинной TE
		float[] T2LmShortTe;
		float[] T2LmLongTe;
		float[] PorShortTe;
		float[] PorLongTe;

		// Результаты расчетов по методике Дифференциального ФАНа
		public float[] PWFAN;
        public float[] POFAN;
        public float[] PGFAN;

        public float[] SWFAN;
        public float[] SOFAN;
        public float[] SGFAN;

		// Выходные данные - вязкость пласт. жидкости
		public float[] VISC;

		// Рабочие параметры
        int ICCUT, ICDTW, ICDTE, ICVIS;
        int LevSmooth;
        int NoC;

        /// <summary>
        /// Holds the T2 value of each bin. Its capacity is fixed at 200 in the constructor, so NoC
        /// must not exceed 200.
        /// </summary>
        float[] T2S;

        float TW21;
        float TW22;
        float TE1;
        float TE2;

        /// <summary>
        /// Written by GetDistributatesApps and read by its caller right after the call, so a second
        /// call overwrites the previous window's sums.
        /// </summary>
        float GSwc01;
        float GSRC01;
        float GSYC01;
        float GSXC1;
        float GSZC01;

        float PMEMn;
        float PMDIFMn;
        float VolErr;
        float HIWater;
        float HIOil;
        float HIGas;
        float T2CC;
        float GSWA;
        float GSWAH;
        float VisA;
        float VisB;
        int IdFluid;

        // Параметры интерпретации текущего пласта
        float T2HWL;
        float T2HyMn;
        float T2HyMx;
        float T2XMn;
        float T2XMx;
        float T2YMn;
        float T2YMx;
        float T1Water;
        float T1Oil;
        float T1Gas;
        float T2Water;
        float T2Oil;
        float T2Gas;
        float T2STeMn;
        float T2STeMx;
        float T2LTeMn;
        float T2LTeMx;
        float T2IntW;
        float VisWater;
        float VisOil;

        /// <summary>
        /// Set only inside FindSplitT2Volume, as the T2 of the chosen minimum bin.
        /// </summary>
        float T2Cut;
        #endregion

		#region КОНСТРУКТОР
		public FlanAL()
		{

			flanFacePar = new FlanFacePar();
			spectFacePar = new SpectFacePar();
			standEchoPar = new Bravitix.LoggingDataIO.StandEchoCurve();

			NumLevProc = 0;
			IExstDistA = 0;
			IExstDistB = 0;
			IExstDistC = 0;
			IExstDistF = 0;
		    IExstT2C = 0;

			T2S = new float[200];  // Массив значений Т2

        }
        #endregion

		#region ОбщиеМетодыИСтандартныеПрацедуры

		/// <summary>
		/// Must be called before any processing method, after the IExst flags and the parameter
		/// objects are filled, because the downgrade checks below read those flags.
		/// </summary>
		public void GetBasicPara()
		{
			GetT2Array();  // Формируем массив Т2S[]

			NoC = spectFacePar.NoC;

			// Времена ожидания и межэховые интервалы
			TW21 = standEchoPar.Tw[0];
			TW22 = standEchoPar.Tw[1];

		    TE1 = standEchoPar.Te[0];
			// TE2 comes from whichever of entries 1 and 2 has the literal name. Entry 2 wins if
			// both match. If neither matches, TE2 keeps its previous value, which is 0 on a new
			// instance.
			if (standEchoPar.Name[1] == "Вод") TE2 = standEchoPar.Te[1];
			if (standEchoPar.Name[2] == "Вод") TE2 = standEchoPar.Te[2];
            ICCUT = flanFacePar.ICCUT;
            ICDTW = flanFacePar.ICDTW;
            ICDTE = flanFacePar.ICDTE;
            ICVIS = flanFacePar.ICVIS;

			// Если нет ДИФФУЗИИ то запретим использовать эту величину
			// и соответствующую проицедуру
			if (IExstDistF == 0)
			{
				if (ICCUT == 2) ICCUT = 1;
				if (ICDTW == 2) ICDTW = 1;
				if (ICVIS == 2) ICVIS = 1;
			}

			// Если нет Капиллярного компонента запретим эту процедуру
			if (IExstDistC == 0)
			{
				if (ICCUT == 3) ICCUT = 0;
				if (ICVIS == 3) ICVIS = 1;
				if (ICDTE == 1) ICDTE = 0;
			}

			// Written back so the caller sees the options that will actually be applied.
			flanFacePar.ICCUT = ICCUT; 
			flanFacePar.ICDTW = ICDTW;
			flanFacePar.ICDTE = ICDTE; 
			flanFacePar.ICVIS = ICVIS;

			IdFluid = flanFacePar.IdFluid;
            T2CC = flanFacePar.T2CC;
            HIWater = flanFacePar.HIWater;
            HIOil = flanFacePar.HIOil;
            HIGas = flanFacePar.HIGas;
            VisA = flanFacePar.VisA;
            VisB = flanFacePar.VisB;
            PMEMn = flanFacePar.PMEMn;
            PMDIFMn = flanFacePar.PMDIFMn;
            LevSmooth = flanFacePar.LevSmooth;
		}

		/// <summary>
		/// For each level, measures the volume above the layer's T2HWL and log-mean T2 values over
		/// three ranges bounded by T2CC, T2HWL and the last bin. It then smooths every result
		/// column except T2HWLC.
		/// </summary>
		public void FlanLightOilCutProacess()
		{
			// Массив распределения по временам для обработки
			float T2A = 0;
			float T2AH = 0;

			// Reused across levels. If ICCUT is not 1, 2 or 3, it is never filled and stays all
			// zero, so POC and SOC become 0 and the log means become ERR_SINGL.
			float[] distin = new float[NoC];

			float  XS, Eror, LMO, LMW, LME, KVIS;
			int Lev;

			for (int L = 0; L < NumLevProc; L++)
			{
				Lev = L;  GetLevelParam(Lev);

				if (ICCUT == 1)
				{
					for (int K = 0; K < NoC; K++) distin[K] = DISTA[K + (L * NoC)];
				}

				if (ICCUT == 2)
				{
					for (int K = 0; K < NoC; K++) distin[K] = DISTF[K + (L * NoC)];
				}

				if (ICCUT == 3)
				{
					for (int K = 0; K < NoC; K++) distin[K] = DISTC[K + (L * NoC)];
				}

				T2A = T2HWL;
				// GetRangeVolume includes this upper bin, but GetLogMeanT2 uses a half-open range,
				// so the log means below exclude the last bin.
				T2AH = T2S[NoC - 1];

				GetRangeVolume(distin, T2A, T2AH, out XS, out Eror);

				POC[L] = XS;  // Объем в интервале T2
				SOC[L] = Eror; // Доля в процентах

				LMO = GetLogMeanT2(distin, T2A, T2AH);

				T2A = T2CC;
				T2AH = T2HWL;
				LMW = GetLogMeanT2(distin, T2A, T2AH);

				T2A = T2CC;
				T2AH = T2S[NoC - 1];
				LME = GetLogMeanT2(distin, T2A, T2AH);

				// The stored cutoff is the layer's T2HWL as loaded by GetLevelParam, not a value
				// derived from the distribution.
				KVIS = T2HWL;

				T2HWLC[L] = KVIS;  // Граничное значение T2 для пласта

				T2LMCO[L] = LMO;  // Среднелогарифмическое Т2 выше граничного
				T2LMCW[L] = LMW;  // Среднелогарифмическое Т2 между T2CC и граничным
				T2LMCE[L] = LME;  // Среднелогарифмическое Т2 выше T2CC
			}

			// Smoothing runs only after all levels are filled, because each smoothed value
			// averages neighboring levels.
			SmoothColumn(ref POC, LevSmooth, NumLevProc);
			SmoothColumn(ref SOC, LevSmooth, NumLevProc);
			SmoothColumn(ref T2LMCO, LevSmooth, NumLevProc);
			SmoothColumn(ref T2LMCE, LevSmooth, NumLevProc);
			SmoothColumn(ref T2LMCW, LevSmooth, NumLevProc);
		}

		/// <summary>
		/// For each level, sums DISTA and DISTF over three T2 windows and derives apparent T1 from
		/// their ratio and log-mean T2 from the selected distribution. The sums go to the z arrays
		/// that FlanTDAProacess needs.
		/// </summary>
		public void GetTwoPhaseFluidAppT1T2AndPorisity()
		{
			float T2Lo, T2Hi;
			float[] distin = new float[NoC];

			// Reallocated on every call, so results from an earlier run are discarded.
			zA_PorOGW = new float[NumLevProc];
			zX_PorOGW = new float[NumLevProc];
			zY_PorOGW = new float[NumLevProc];
			zA_PorDif = new float[NumLevProc];
			zX_PorDif = new float[NumLevProc];
			zY_PorDif = new float[NumLevProc];

			for (int L = 0; L < NumLevProc; L++)
			{
                GetLevelParam(L);

				// Defaults stay in place wherever a window lacks enough signal, or wherever ICDTW
				// disables the T1 estimate.
				T1A[L] = ERR_SINGL;
				T1AX[L] = ERR_SINGL;
				T1AY[L] = ERR_SINGL;
				T2A[L] = ERR_SINGL;
				T2AX[L] = ERR_SINGL;
				T2AY[L] = ERR_SINGL;

				// If ICDTW is neither 1 nor 2, distin stays all zero and every T2 value below
				// becomes ERR_SINGL.
				if (ICDTW == 1)
				{
					for (int K = 0; K < NoC; K++) distin[K] = DISTA[K + (L * NoC)];
				}
				if (ICDTW == 2)
				{
					for (int K = 0; K < NoC; K++) distin[K] = DISTF[K + (L * NoC)];
				}

				T2Lo = T2CC;
				T2Hi = T2S[NoC - 1];

				// The window sums read DISTA and DISTF directly, whatever ICDTW is. Only the
				// log-mean T2 uses distin.
				GetDistributatesApps(L, T2Lo, T2Hi);

				zA_PorOGW[L] = GSwc01;
				zA_PorDif[L] = GSZC01;

				// T1 comes from the DISTA-to-DISTF amplitude ratio in this window. It is computed
				// only in mode 1, where DISTA is the T2 source.
				if (ICDTW == 1) T1A[L] = GetAppT1(GSwc01, GSZC01);

				T2A[L] = GetLogMeanT2(distin, T2Lo, T2Hi);

				T2Lo = T2XMn;
				T2Hi = T2XMx;

				GetDistributatesApps(L, T2Lo, T2Hi);

				zX_PorOGW[L] = GSwc01;
				zX_PorDif[L] = GSZC01;

				if (ICDTW == 1) T1AX[L] = GetAppT1(GSwc01, GSZC01);

				T2AX[L] = GetLogMeanT2(distin, T2Lo, T2Hi);

				T2Lo = T2YMn;
				T2Hi = T2YMx;

				GetDistributatesApps(L, T2Lo, T2Hi);

				zY_PorOGW[L] = GSwc01;
				zY_PorDif[L] = GSZC01;

				if (ICDTW == 1) T1AY[L] = GetAppT1(GSwc01, GSZC01);

				T2AY[L] = GetLogMeanT2(distin, T2Lo, T2Hi);
			}
		}

// Обработка данных ЯМР по вычислению состава объемов по двухфазному флюиду
		public void FlanTDAProacess()
		{
			// Splits each level's volume above T2CC into water, oil and gas. The volumes go to
			// PW/PO/PGTDA and the percentages to SW/SO/SGTDA, and all six columns are then
			// smoothed.
			float GWA, GG1, GG2, GG3;

			// These fractions are declared outside the loop, so when ICDTW is neither 1 nor 2 a
			// level reuses the fractions left by the previous level.
			float GSWATDA = 0;
			float GSOATDA = 0;
			float GSGATDA = 0;

			for (int L = 0; L < NumLevProc; L++)
			{
                GetLevelParam(L);

				if (ICDTW == 1)
				{
					GWA = zA_PorOGW[L];
					float T2AH = T2A[L];
                    // The first split places the apparent T2 between the two end-member T2 values
                    // of the chosen fluid pair. Its fractions are then replaced by the T1-based
                    // ratios below, which reuse the split volumes.
                    SplitTwoPhaseByT2(GWA, T2AH, out GG1, out GG2, out GG3, ref GSWATDA, ref GSOATDA, ref GSGATDA);

                    CorrectByT1Polarization(GG2, GG3, GG1, ref GSWATDA, ref GSOATDA, ref GSGATDA);
				}

				if (ICDTW == 2)
				{
					// Mode 2 splits the DISTF sum by T2 alone, with no T1 correction.
					GWA = zA_PorDif[L];
					float T2AH = T2A[L];
                    SplitTwoPhaseByT2(GWA, T2AH, out GG1, out GG2, out GG3, ref GSWATDA, ref GSOATDA, ref GSGATDA);
				}

				// The volumes are always built from the DISTA sum, even when the fractions came
				// from DISTF.
				GWA = zA_PorOGW[L];
                GetPhaseVolumes(GWA, out GG1, out GG2, out GG3, ref GSWATDA, ref GSOATDA, ref GSGATDA);


				PWTDA[L] = GG1;
                POTDA[L] = GG2;
                PGTDA[L] = GG3;

                SWTDA[L] = GSWATDA;
                SOTDA[L] = GSOATDA;
                SGTDA[L] = GSGATDA;
			}

			SmoothColumn(ref PWTDA, LevSmooth, NumLevProc);
			SmoothColumn(ref POTDA, LevSmooth, NumLevProc);
			SmoothColumn(ref PGTDA, LevSmooth, NumLevProc);

			SmoothColumn(ref SWTDA, LevSmooth, NumLevProc);
			SmoothColumn(ref SOTDA, LevSmooth, NumLevProc);
			SmoothColumn(ref SGTDA, LevSmooth, NumLevProc);
		}

		/// <summary>
		/// Takes water saturation from the normalized intrinsic T2 when the echo-spacing option is
		/// on, otherwise treats the level as all water. It scales the DISTA volume at and above
		/// T2CC into phase volumes, and leaves the results unsmoothed.
		/// </summary>
		public void FlanDiFanProacess()
		{
			float GWA, GG1, GG2, GG3;

			float GSWATDA = 0;
			float GSOATDA = 0;
			float GSGATDA = 0;

			for (int L = 0; L < NumLevProc; L++)
			{
                GetLevelParam(L);

				if (ICDTE != 0)
				{
					// T2INT must already hold values from GetAppaT2int. For example, T2INT 80 with
					// T2IntW 1000 gives 80/40 = 2.
					float T2IntNorm = T2INT[L] / (0.04F * T2IntW);
					GSWATDA = GetWaterSatByT2Int(T2IntNorm, VisWater, VisOil);
					GSOATDA = 1 - GSWATDA;
					GSGATDA = 0;
				}
				else
				{
					GSWATDA = 1;
					GSOATDA = 0;
					GSGATDA = 0;
				}

				GWA = 0;

				// Same threshold as the other volume sums: bins with T2 at or above T2CC count.
				for (int LH = 0; LH < NoC; LH++)
				{
                    if (T2S[LH] >= T2CC) GWA = GWA + DISTA[LH + (L * NoC)];
				}

                GetPhaseVolumes(GWA, out GG1, out GG2, out GG3, ref GSWATDA, ref GSOATDA, ref GSGATDA);


				PWFAN[L] = GG1;
                POFAN[L] = GG2;
                PGFAN[L] = GG3;

                SWFAN[L] = GSWATDA;
                SOFAN[L] = GSOATDA;
                SGFAN[L] = GSGATDA;
			}
		}

		/// <summary>
		/// Derives viscosity from a log-mean T2 through a power law, with ERR_SINGL for T2 at or
		/// below 0.1 and a cap of 10000.
		/// </summary>
		public void FlanVisProacess()
		{
			float[] distin = new float[NoC];

			float[] T2VIS = new float[NumLevProc];

			for (int L = 0; L < NumLevProc; L++)
			{
                GetLevelParam(L);

				if (ICVIS == 1)
				{
					for (int K = 0; K < NoC; K++) distin[K] = DISTA[K + (L * NoC)];
				}

				if (ICVIS == 2)
				{
					for (int K = 0; K < NoC; K++) distin[K] = DISTF[K + (L * NoC)];
				}

				// Log-mean over [T2HyMn, T2HyMx). If ICVIS is not 1 or 2, distin stays zero and
				// this yields ERR_SINGL.
				T2VIS[L] = GetLogMeanT2(distin, T2HyMn, T2HyMx);
			}

			// Mode 3 discards the loop results and uses the intrinsic T2 instead. GetAppaT2int
			// reallocates T2INT, and T2VIS then refers to that same array.
			if (ICVIS == 3)
			{
				GetAppaT2int();
				T2VIS = T2INT;
			}


			for (int L = 0; L < NumLevProc; L++)
			{
				if (T2VIS[L] > 0.1F)
				{
					// Equals 10^VisB * T2^VisA. For example, VisA = -1, VisB = 3 and T2 = 100 give
					// 10^(-2 + 3) = 10.
					VISC[L] = (float)Math.Pow(10.0, (VisA * Math.Log10(T2VIS[L])) + VisB);
				}
				else VISC[L] = ERR_SINGL;

				if (VISC[L] > 10000) VISC[L] = 10000;
			}
		}

		// Создание опорного массива Т2
		private void GetT2Array()
		{
			// Для логарифмической шкалы времени Т2
			if (spectFacePar.ModeT2 == 0)
			{				
				// Spaces NoC bins evenly in log10 from T2Min to T2Max. For example, 0.1 to 1000
				// with 5 bins gives a step of 1 and bins 0.1, 1, 10, 100, 1000.
				float wks1 = (float)Math.Log10(spectFacePar.T2Max / spectFacePar.T2Min) / (spectFacePar.NoC - 1);

				for (int i = 0; i < spectFacePar.NoC; i++)
				{
					T2S[i] = (float)(spectFacePar.T2Min * Math.Pow(10.0, i * wks1));
				}
			}
			// Для степенной  шкалы
			else
			{
				for (int n = 0; n < spectFacePar.NoC; n++)
				{
					// The other grid mode uses powers of two: bin n has exponent T2BinMin +
					// n*T2binStep. Both modes read NoC from spectFacePar, not from the field.
					T2S[n] = 
						(float)Math.Pow(2, spectFacePar.T2BinMin + (spectFacePar.T2binStep * n));
				}
			}
		}

		// Получение параметров интерпретации
		private void GetLevelParam(int LProc)
		{
			// Maps a level index to a depth and copies that layer's parameters into the shared
			// fields. For example, TopDepProc 1000, RlevWell 0.1 and LProc 25 give depth 1002.5.
			int IP = flanFacePar.TopDepSeg.Count;
            float DepV = flanFacePar.TopDepProc + (LProc * flanFacePar.RlevWell);

			// Определяем номер пласта
			int L = 0;
			// A segment covers top inclusive to bottom exclusive, and the first match wins. A
			// depth outside every segment silently uses segment 0.
			for (int i = 0; i < IP; i++)
			{
				if ((DepV >= flanFacePar.TopDepSeg[i]) && 
					(DepV < flanFacePar.BotDepSeg[i]))
				{
					L = i;
					break;
				}
			}
			// Извлекаем параметры для данного пласта
			T2HWL = flanFacePar.T2HWL[L];
            T2HyMn = flanFacePar.T2HyMn[L];
            T2HyMx = flanFacePar.T2HyMx[L];

            T2XMn = flanFacePar.T2XMn[L];
			T2XMx = flanFacePar.T2XMx[L];

			T2YMn = flanFacePar.T2YMn[L];
			T2YMx = flanFacePar.T2YMx[L];

            T1Water = flanFacePar.T1Water[L];
            T1Oil = flanFacePar.T1Oil[L];
            T1Gas = flanFacePar.T1Gas[L];

            T2Water = flanFacePar.T2Water[L];
            T2Oil = flanFacePar.T2Oil[L];
            T2Gas = flanFacePar.T2Gas[L];

            T2STeMn = flanFacePar.T2STeMn[L];
            T2STeMx = flanFacePar.T2STeMx[L];
            T2LTeMn = flanFacePar.T2LTeMn[L];
            T2LTeMx = flanFacePar.T2LTeMx[L];


            T2IntW = flanFacePar.T2IntW[L];
            VisWater = flanFacePar.VisWater[L];
            VisOil = flanFacePar.VisOil[L];
		}

        // Объем в интервале T2 и его доля (%) от объема выше T2CC
        private void GetRangeVolume(float[] Rdist, float RT2A, float RT2AH, out float Vol, out float Percent)
        {
            // Vol sums bins inside [RT2A, RT2AH], with both ends included. The reference total
            // sums every bin at or above T2CC.
            Vol = 0;
            Percent = 0;
            float aSum = 0;

            for (int K = 0; K < NoC; K++)
            {
                if ((T2S[K] >= RT2A) && (T2S[K] <= RT2AH)) Vol = Vol + Rdist[K];
                if (T2S[K] >= T2CC) aSum += Rdist[K];
            }

            // If the reference total is below PMEMn, both results are zeroed rather than divided
            // by a tiny sum.
            if (aSum < PMEMn)
            {
                Vol = 0;
                Percent = 0;
            }
            else Percent = Vol / aSum * 100;
        }

        // Поиск граничного T2 по минимуму распределения и объема выше него
        private void FindSplitT2Volume(float[] Vdist, ref float Vol, ref float Percent)
        {
            // Side effects: this overwrites T2HWL with T2HyMn and sets VolErr, GSWA, GSWAH and
            // T2Cut. Anything that later reads these fields sees the new values until
            // GetLevelParam reloads them.
            VolErr = PMDIFMn;
            T2HWL = T2HyMn;

            GSWA = T2HyMn;
            GSWAH = T2HyMx;
            // T2Cut starts at the geometric middle of the window and is kept only if no candidate
            // bin is found. For example, 10 and 1000 give 100.
            T2Cut = (float)Math.Sqrt(GSWA * GSWAH);

            int IA = 0;
            int IEnd = NoC - 1;
            int I = 0;
            int[] A;
            float MinAmp, SumAll;

            for (int K = 0; K < NoC; K++)
            {
                if ((T2S[K] >= GSWA) && (T2S[K] <= GSWAH) && (Vdist[K] > 0.01))
                {
                    IA = K + 1; break;
                }
            }

            for (int K = 0; K < NoC; K++)
            {
                if ((T2S[K] >= GSWA) && (T2S[K] <= GSWAH) && (Vdist[NoC - K - 1] > 0.01))
                {
                    IEnd = NoC - K - 2; break;
                }
            }

            A = new int[200];

            // Collects candidate bins where the slope coming in is negative or near zero and the
            // slope going out is positive or near zero, that is, minima and flat stretches. Each
            // test that holds appends the bin again, so one bin can appear more than once.
            for (int K = IA; K <= IEnd; K++)
            {
                float EL = Vdist[K] - Vdist[K - 1];
                float EL2 = Vdist[K + 1] - Vdist[K];

                if ((EL < 0) && (EL2 > 0))
                {
                    A[I] = K; I++;
                }

                if ((EL < 0) && (EL2 < 0.000001F))
                {
                    A[I] = K; I++;
                }

                if ((EL < 0.000001F) && (EL2 > 0.000001F))
                {
                    A[I] = K; I++;
                }

                if ((EL < 0.000001F) && (EL2 < 0.000001F))
                {
                    A[I] = K; I++;
                }
            }

            // Picks the lowest-amplitude candidate. Because the comparison is strict, the earliest
            // bin wins on ties.
            MinAmp = 9999;

            for (int J = 0; J < I; J++)
            {
                if (Vdist[A[J]] < MinAmp)
                {
                    MinAmp = Vdist[A[J]];
                    T2Cut = T2S[A[J]];
                }
            }

            // Vol is recomputed from the new cutoff only if the incoming value exceeds PMDIFMn.
            // Otherwise the caller's value is returned unchanged.
            if (Vol > VolErr)
            {
                Vol = 0;

                for (int K = 0; K < NoC; K++)
                {
                    if (T2S[K] >= T2Cut) Vol = Vol + Vdist[K];
                }
            }

            SumAll = 0;

            for (int K = 0; K < NoC; K++)
            {
                if (T2S[K] >= T2CC) SumAll += Vdist[K];
            }

            // Percent keeps the caller's value when the total at or above T2CC does not exceed
            // PMEMn.
            if (SumAll > PMEMn) Percent = Vol / SumAll * 100;
        }

        /// <summary>
        /// Sums each present distribution over the half-open window [GG1, GG2) for level L: DISTA
        /// into GSwc01, DISTB into GSRC01, DISTC into GSYC01 and DISTF into GSZC01. GSXC1 copies
        /// the DISTA sum. Absent distributions leave 0.
        /// </summary>
        private void GetDistributatesApps(int L, float GG1, float GG2)
        {
            GSwc01 = 0;
            GSRC01 = 0;
            GSYC01 = 0;
            GSZC01 = 0;
            GSXC1 = 0;

            if (IExstDistA != 0)
            {
                for (int K = 0; K < NoC; K++)
                {
                    if ((T2S[K] >= GG1) && (T2S[K] < GG2)) GSwc01 += DISTA[K + (L * NoC)];
                }
            }

            GSXC1 = GSwc01;

            if (IExstDistB != 0)
            {
                for (int K = 0; K < NoC; K++)
                {
                    if ((T2S[K] >= GG1) && (T2S[K] < GG2)) GSRC01 += DISTB[K + (L * NoC)];
                }
            }

            if (IExstDistC != 0)
            {
                for (int K = 0; K < NoC; K++)
                {
                    if ((T2S[K] >= GG1) && (T2S[K] < GG2)) GSYC01 += DISTC[K + (L * NoC)];
                }
            }

            if (IExstDistF != 0)
            {
                for (int K = 0; K < NoC; K++)
                {
                    if ((T2S[K] >= GG1) && (T2S[K] < GG2)) GSZC01 += DISTF[K + (L * NoC)];
                }
            }
        }


        /// <summary>
        /// Apparent T1 from two amplitudes, computed as TW22 / ln(GG1/GG2). It returns ERR_SINGL
        /// when GG2 is below PMDIFMn or the ratio is under 1.001, which also covers GG1 &lt;= GG2
        /// and avoids a zero or negative logarithm.
        /// </summary>
        private float GetAppT1(float GG1, float GG2)
        {
            float AtDif = 0;

            if (GG2 < PMDIFMn)
            {
                AtDif = ERR_SINGL;
                return AtDif;
            }

            if (GG1 / GG2 < 1.001)
            {
                AtDif = ERR_SINGL;
                return AtDif;
            }

            // Example: GG1 = 2, GG2 = 1 and TW22 = 1000 give 1000 / 0.693, about 1443.
            AtDif = TW22 / (float)Math.Log(GG1 / GG2);
            return AtDif;
        }

        
// Среднелогарифмическое T2 в заданном интервале
        private float GetLogMeanT2(float[] Rdist, float RT2A, float RT2AH)
        {
            // Amplitude-weighted geometric mean T2, exp(sum(d*ln T2) / sum d), over the half-open
            // range [RT2A, RT2AH).
            float AtDif, aSum, aLogElement;

            aSum = 0;
            aLogElement = 0;
            AtDif = ERR_SINGL;

            for (int K = 0; K < NoC; K++)
            {
                if ((T2S[K] >= RT2A) && (T2S[K] < RT2AH))
                {
                    aSum = aSum + Rdist[K];
                    aLogElement = aLogElement + Rdist[K] * (float)Math.Log(T2S[K]);
                }
            }

            // If the summed amplitude is at or below PMEMn, it returns ERR_SINGL instead of a mean
            // dominated by noise.
            if (aSum <= PMEMn) return AtDif;
            // Example: equal amplitudes at T2 = 10 and 100 give exp((ln 10 + ln 100) / 2) =
            // sqrt(1000), about 31.6.
            AtDif = (float)Math.Exp(aLogElement / aSum);

            return AtDif;
        }


        /// <summary>
        /// Splits Vol between two phases by where RT2A lies on a log scale between their T2 values.
        /// It defaults to all water, which is kept when Vol is at or below PMEMn or RT2A is at or
        /// below T2CC.
        /// </summary>
        private void SplitTwoPhaseByT2(float Vol, float RT2A, out float WaterVol, out float OilVol, out float GasVol, ref float WaterPart, ref float OilPart, ref float GasPart)
        {
			GasVol = 0;
			OilVol = 0; 
			WaterVol = Vol;
			WaterPart = 1;
			OilPart = 0;
			GasPart = 0;

			if ((Vol > PMEMn) && (RT2A > T2CC))
            {
                float GGs = RT2A;
                float GGq = T2Oil;
                float GGw = T2Water;

				// GGw is the end member that receives fraction AV and GGq the one that receives 1
				// - AV. For IdFluid 1, oil takes the AV role and gas the other.
				if (IdFluid == 0)
                {
                    GGq = T2Oil; GGw = T2Water;
                }
                else if (IdFluid == 1)
                {
                    GGq = T2Gas; GGw = T2Oil;
                }
                else if (IdFluid == 2)
                {
                    GGq = T2Gas; GGw = T2Water;
                }
                // Example: GGq = 10, GGw = 1000 and RT2A = 100 give AV = ln 10 / ln 100 = 0.5. A
                // T2 beyond either end member is clamped to 0 or 1.
                float AV = (float)(Math.Log(GGs / GGq) / Math.Log(GGw / GGq)); // Положение T2 между значениями для двух фаз

				if (AV > 1)
                {
                    AV = 1;
                }

				if (AV < 0)
                {
                    AV = 0;
                }

				if (IdFluid == 0) // Вода и нефть
				{
					WaterVol = Vol * AV;
                    OilVol = Vol - WaterVol;
	                  
					GasVol = 0;
										  
					WaterPart = AV;
					OilPart = 1 - AV;

					GasPart = 0; 
				}
                else if (IdFluid == 1) // Нефть и газ
				{
					OilVol = Vol * AV;
					GasVol = Vol - OilVol;

					WaterVol = 0;

					WaterPart = 0;
					OilPart = AV;

					GasPart = 1 - AV; 
				}
                else if (IdFluid == 2) // Вода и газ
				{
					WaterVol = Vol * AV;
                    GasVol = Vol - WaterVol;

					OilVol = 0;

					WaterPart = AV;
					OilPart = 0;

					GasPart = 1 - AV; 
				}
                else if (IdFluid == 3) // Нефть
				{
					// The single-fluid codes 3 to 5 change only the fractions. The volumes keep
					// their defaults, with all of Vol as water.
					WaterPart = 0;
					OilPart = 1;

					GasPart = 0;
                }
                else if (IdFluid == 4) // Газ
				{
					WaterPart = 0;
					OilPart = 0;

					GasPart = 1;
                }
                else if (IdFluid == 5) // Вода
				{
					WaterPart = 1;
					OilPart = 0;

					GasPart = 0;
				}
			}
		}



        /// <summary>
        /// Divides each phase volume by the change in its polarization term between the two wait
        /// times, using that phase's T1. It then normalizes the three results into fractions, or
        /// falls back to all water if their sum is at or below PMEMn.
        /// </summary>
        private void CorrectByT1Polarization(float OilVol, float GasVol, float WaterVol, ref float WaterPart, ref float OilPart, ref float GasPart)
        {
            WaterVol /= (float)(Math.Exp(-TW22 / T1Water) - Math.Exp(-TW21 / T1Water));
			OilVol /= (float)(Math.Exp(-TW22 / T1Oil) - Math.Exp(-TW21 / T1Oil));
            GasVol /= (float)(Math.Exp(-TW22 / T1Gas) - Math.Exp(-TW21 / T1Gas));

            float IJ = WaterVol + OilVol + GasVol;
            if (IJ > PMEMn)
            {
                WaterPart = WaterVol / IJ;
                OilPart = OilVol / IJ;
                GasPart = GasVol / IJ;
            }
            else
            {
                WaterPart = 1.0F;
                OilPart = 0;
                GasPart = 0;
            }
        }


        /// <summary>
        /// Divides each phase's share of Vol by its HI factor and rescales the fractions to
        /// percentages of the corrected total. When Vol is at or below PMEMn, it reports Vol as
        /// 100% water.
        /// </summary>
        private void GetPhaseVolumes(float Vol, out float WaterVol, out float OilVol, out float GasVol, ref float WaterPart, ref float OilPart, ref float GasPart)
        {
            if (Vol > PMEMn)
            {
                WaterVol = Vol * WaterPart / HIWater;
                OilVol = Vol * OilPart / HIOil;
                GasVol = Vol * GasPart / HIGas;

                float IJ = OilVol + GasVol + WaterVol;

                // Example: Vol 10, fractions 0.5/0.5/0, HIWater 1 and HIOil 0.5 give volumes 5 and
                // 10. The total is 15, so the percentages are 33.3 and 66.7.
                WaterPart = WaterVol / IJ * 100.0F;
                OilPart = OilVol / IJ * 100.0F;
                GasPart = GasVol / IJ * 100.0F;
            }
            else
            {
                WaterVol = Vol; OilVol = 0; GasVol = 0;
                WaterPart = 100; OilPart = 0; GasPart = 0;
            }
		}




        /// <summary>
        /// Determinant of the 2x2 matrix with rows (W1, W2) and (W3, W4).
        /// </summary>
        private float Det2(float W1, float W2, float W3, float W4)
        {
            float rsDet  = W1 * W4 - W2 * W3;
            return rsDet;
        }


        /// <summary>
        /// Solves T1C0*RC1 + T1C3*RC2 = Wcf1 and T2C0*RC1 + T2C3*RC2 = Wcf2 by Cramer's rule. Here
        /// Wcf1 and Wcf2 are signals at wait times TW21 and TW22, and H1 and H2 are the two
        /// components' T1 values.
        /// </summary>
        private void SolveTwoWaitTimes(float Wcf1, float Wcf2, float H1, float H2, ref float RC1, ref float RC2)
        {
		
		float T1C0, T2C0, T1C3, T2C3;
		
		// A wait time over 20 T1 is treated as full polarization, 1, rather than evaluating an
		// exponential that is already within float rounding of 1.
		if (TW21 / H1 > 20.0F) 
			T1C0 = 1; 
		else
			T1C0 = 1 - (float)Math.Exp(-TW21 / H1); 

        if (TW21 / H2 > 20.0F) 
			T1C3 = 1; 
		else
			T1C3 = 1 - (float)Math.Exp(-TW21 / H2);

        if (TW22 / H1 > 20.0F)
			T2C0 = 1;
		else
			T2C0 = 1 - (float)Math.Exp(-TW22 / H1);

        if (TW22 / H2 > 20.0F) 
			T2C3 = 1;
		else
			T2C3 = 1 - (float)Math.Exp(-TW22 / H2);

        

            float RsDet = Det2(T1C0, T2C0, T1C3, T2C3);
            
                // A singular system gives all of Wcf1 to the first component.
                if (RsDet == 0) 
				{
					RC1 = Wcf1;
					RC2 = 0;
				} 
				else
				{
					RC1 = Det2(Wcf1, Wcf2, T1C3, T2C3) / RsDet;
					RC2 = Det2(T1C0, T2C0, Wcf1, Wcf2) / RsDet;
				}

		// A negative amplitude is clamped to 0 and the other component receives all of Wcf1.
		if (RC1 < 0) 
		{	
			RC1 = 0; 
			RC2 = Wcf1; 
		}
		if (RC2 < 0) 
		{
			RC2 = 0; 
			RC1 = Wcf1;
		}
		}


        /// <summary>
        /// Sums DISTA, DISTB and DISTF over the combined [T2XMn, T2YMx] window and over the X and Y
        /// windows, and splits the total into bound (T2 &lt;= T2CC) and free parts. It then derives
        /// apparent T1 and T2 and solves the two-wait-time system for the light phases, leaving
        /// water as the remainder.
        /// </summary>
        private void GetThreePhaseParams(float[] DistA, float[] DistB, float[] DistF, ref float T1All, ref float T1X,
            ref float T1Y, ref float T2All, ref float T2X, ref float T2Y, ref float VolTotal, ref float VolBound,
            ref float VolBoundW)
        {
            float WaterVol;
            float OilVol = 0;
            float GasVol = 0;

            float T2Lo = T2XMn;
            float T2Hi = T2YMx;

            float SumA = 0;
            float SumB = 0;
            float SumF = 0;
            float SumAX = 0;
            float SumFX = 0;
            float SumAY = 0;
            float SumFY = 0;
            float SumBound = 0;
            float SumFree = 0;

            VolTotal = 0;
            VolBoundW = 0;

            for (int K = 0; K < NoC; K++)      
            {
                if ((T2S[K] >= T2Lo) && (T2S[K] <= T2Hi))
                {
                    SumA += DistA[K];
                    SumB += DistB[K];
                    SumF += DistF[K];
                }
                if ((T2S[K] >= T2XMn) && (T2S[K] <= T2XMx))
                {
                    SumAX += DistA[K];
                    SumFX += DistF[K];
                }

                if ((T2S[K] >= T2YMn) && (T2S[K] <= T2YMx))
                {
                    SumAY += DistA[K];
                    SumFY += DistF[K];
                }

                if (T2S[K] <= T2CC) SumBound += DistA[K];
                else SumFree += DistA[K];

                if (T2S[K] <= T2CC)
                {
                    VolBoundW = VolBoundW + DistA[K];
                }

                VolTotal = VolTotal + DistA[K];
            }

            VolBound = SumBound;

            T1All = ERR_SINGL;
            T1X = ERR_SINGL;
            T1Y = ERR_SINGL;
            T2All = ERR_SINGL;
            T2X = ERR_SINGL;
            T2Y = ERR_SINGL;

            // Returns early with ERR_SINGL times when the DISTF sum is not below the DISTA sum.
            // VolTotal, VolBound and VolBoundW are still set then, but not divided by HIWater.
            if (SumF >= SumA) return;

            // All three sums must clear their thresholds. Otherwise OilVol and GasVol stay 0 and
            // the level is treated as water plus bound volume.
            if ((SumF > PMDIFMn) && (SumA > PMEMn) && (SumFree > PMDIFMn))
            {
                T1All = GetAppT1(SumA, SumF);
                T1X = GetAppT1(SumAX, SumFX);
                T1Y = GetAppT1(SumAY, SumFY);

                T2All = GetLogMeanT2(DistF, T2Lo, T2Hi);
                T2X = GetLogMeanT2(DistF, T2XMn, T2XMx);
                T2Y = GetLogMeanT2(DistF, T2YMn, T2YMx);

                float Amp1 = 0;
                float Amp2 = 0;

                // Amp1 belongs to the first T1 passed, so it is oil for code 0 and gas for codes 1
                // and 2. The DISTA sum is shared in proportion to the solved amplitudes.
                if (IdFluid == 0)
                {
                    SolveTwoWaitTimes(SumA, SumB, T1Oil, T1Water, ref Amp1, ref Amp2);
                    OilVol = Amp1 * SumA / (Amp1 + Amp2);
                    GasVol = 0;
                }
                else if (IdFluid == 1)
                {
                    SolveTwoWaitTimes(SumA, SumB, T1Gas, T1Water, ref Amp1, ref Amp2);
                    OilVol = 0;
                    GasVol = Amp1 * SumA / (Amp1 + Amp2);
                }
                else if (IdFluid == 2)
                {
                    SolveTwoWaitTimes(SumA, SumB, T1Gas, T1Oil, ref Amp1, ref Amp2);
                    OilVol = Amp2 * SumA / (Amp1 + Amp2);
                    GasVol = Amp1 * SumA / (Amp1 + Amp2);
                }
            }

            // Each phase is recomputed as what remains after the others and the bound part,
            // clamped at zero, so the free phases cannot exceed VolTotal minus the bound volume.
            WaterVol = VolTotal - GasVol - OilVol - SumBound;
            if (WaterVol <= 0) WaterVol = 0;

            OilVol = VolTotal - GasVol - WaterVol - SumBound;
            if (OilVol <= 0) OilVol = 0;

            GasVol = VolTotal - OilVol - WaterVol - SumBound;
            if (GasVol <= 0) GasVol = 0;

            GasVol /= HIGas;
            OilVol /= HIOil;
            WaterVol /= HIWater;

            // The bound water used is the smaller of VolBound and the unassigned remainder.
            float Rest = VolTotal - GasVol * HIGas - OilVol * HIOil - WaterVol * HIWater;

            if (Rest > VolBound)
            {
                SumBound = VolBound / HIWater;
            }
            else
            {
                SumBound = Rest / HIWater;
            }

            VolBoundW = VolBoundW / HIWater;

            // If the bound-water split would go negative, a fixed 0.2 is assigned to the free part
            // and VolBoundW is reduced, clamped at zero. Only VolBoundW reaches the caller from
            // this step.
            float FreeBound = SumBound - VolBoundW;

            if (FreeBound < 0)
            {
                FreeBound = 0.2F;
                VolBoundW = SumBound - FreeBound;

                if (VolBoundW < 0) VolBoundW = 0;
            }
		}

        //************************************************************************
        // Расчет интегрального T2int по спектрам с короткой и длинной TE

        public void GetAppaT2int()
        {
            // Reallocates all its arrays, T2INT included, and rebuilds T2S. Levels where neither
            // ICDTE is 1 nor ICVIS is 3 keep ERR_SINGL in T2INT.
            PorShortTe = new float[NumLevProc];
            PorLongTe = new float[NumLevProc];
            T2LmShortTe = new float[NumLevProc];
            T2LmLongTe = new float[NumLevProc];
            T2INT = new float[NumLevProc];

            GetT2Array();

            float[] ZvDist = new float[NoC];

            for (int L = 0; L < NumLevProc; L++)
            {
                GetLevelParam(L);

                T2INT[L] = ERR_SINGL;  // базовое состояние

                // The short-echo window reads DISTA and the long-echo window reads DISTC, so this
                // path needs DISTC present.
                if ((ICDTE == 1) || (ICVIS == 3))
                {
                    PorShortTe[L] = 0;

                    for (int K = 0; K < NoC; K++)
                    {
                        if ((T2S[K] >= T2STeMn) && (T2S[K] < T2STeMx))
                            PorShortTe[L] = PorShortTe[L] + DISTA[K + (L * NoC)];
                    }

                    PorLongTe[L] = 0;

                    for (int K = 0; K < NoC; K++)
                    {
                        if ((T2S[K] >= T2LTeMn) && (T2S[K] < T2LTeMx))
                            PorLongTe[L] = PorLongTe[L] + DISTC[K + (L * NoC)];
                    }

                    for (int K = 0; K < NoC; K++) ZvDist[K] = DISTA[K + (L * NoC)];

                    // Получить информацию о среднем T2
                    T2LmShortTe[L] = GetLogMeanT2(ZvDist, T2STeMn, T2STeMx);

                    for (int K = 0; K < NoC; K++)
                        ZvDist[K] = DISTC[K + (L * NoC)];
                    T2LmLongTe[L] = GetLogMeanT2(ZvDist, T2LTeMn, T2LTeMx);


                    // The DISTA mean is passed as the value measured at TE1 and the DISTC mean as
                    // the value at TE2.
                    T2INT[L] = GetT2Int(T2LmShortTe[L], T2LmLongTe[L]);
                }
            }
        }
        //***************************************************************************

        //***************************************************************************
        // Расчет интегрального T2int по средним T2 для двух межэховых интервалов


        private float GetT2Int(float RRst, float RSy)
        {
            // Solves 1/T2 = 1/T2int + c*TE^2 at the two echo spacings and eliminates c, so RRst
            // must be measured at TE1 and RSy at TE2. Equal spacings make GOZ_ApR zero.
            float TwiWE, RInv;
            float GOZ_ApR = TE2 * TE2 - TE1 * TE1;

            // Example: TE1 = 1, TE2 = 2, RRst = 100 and RSy = 50 give RInv = 4/300 - 1/150 =
            // 1/150, so T2int is 150. Then c = 1/300 reproduces both inputs.
            RInv = TE2 * TE2 / (GOZ_ApR * RRst) - TE1 * TE1 / (GOZ_ApR * RSy);

            TwiWE = 1 / RInv;
            return TwiWE;
        }





        //***************************************************************************
        //***************************************************************************

        private float GetWaterSatByT2Int(float T2IntNorm, float VisW, float VisO)
        {
            // Water saturation is 36.5 / T2IntNorm + 1.46 * VisW / VisO - 0.46, clamped to [0, 1].
            float CoefA = 36.5F;
            float CoefB = 1.46F;
            float CoefC = -0.46F;
            float Res = 1.0F;

            // Example: T2IntNorm 73 and VisW/VisO 0.5 give 0.5 + 0.73 - 0.46 = 0.77.
            Res = CoefA / T2IntNorm + (VisW / VisO) * CoefB + CoefC;

            if (Res < 0) Res = 0;
            if (Res > 1) Res = 1;

            return Res;

        }
        //***************************************************************************
        //***************************************************************************
        //  Расчет оценок для отделения светлых жидкостей(газа и свободного конденсата)
        //      для случая контакта газа, нефти и воды

        private float GetLightFluidFraction(float T2Bulk, float T2Short, float T2Long, float HIRatio)
        {
            // Each difference equals 1/T2 minus 1/T2Bulk, the part of the relaxation rate beyond
            // the bulk value, at the short and long echo spacing.
            float DifShort = (T2Bulk - T2Short) / (T2Bulk * T2Short);
            float DifLong = (T2Bulk - T2Long) / (T2Bulk * T2Long);
            float Numer = DifShort * HIOil * TE2 * TE2 - DifLong * HIOil * TE1 * TE1;
            float Denom = (DifShort * TE2 * TE2 - DifLong * TE1 * TE1) * (HIOil - HIWater * HIRatio);
            float Res = 1.0F;

            // A denominator below 1e-40, negative values included, gives 1 rather than a division.
            // Every result is finally clamped to [0, 1].
            if (Denom < 1e-40F)
            {
                Res = 1.0F;
            }
            else
            {
                Res = Numer / Denom;
            }

            if (Res < 0) Res = 0;
            if (Res > 1) Res = 1;

            return Res;
        }
        //***************************************************************************
        /// <summary>
        /// Монотонное сглаживание колонки
        /// </summary>
        //***************************************************************************
        private void SmoothColumn(ref float[] SRvR, int LSmoothIn, int LevProc)
        {
            // Centered moving average of LSmoothIn points, clamped to 1..15, with indices clamped
            // at both ends so edge levels repeat.
            if (LSmoothIn < 1) LSmoothIn = 1;
            if (LSmoothIn > 15) LSmoothIn = 15;

            float[] Prst = new float[LevProc];
            int LSm2 = LSmoothIn / 2;

            for (int L = 0; L < LevProc; L++)
            {
                Prst[L] = 0;

                for (int LS = 0; LS < LSmoothIn; LS++)
                {
                    // Example: window 3 at L = 0 reads indices 0, 0 and 1, giving (2*a0 + a1) / 3.
                    int J1 = L - LSm2 + LS;
                    if (J1 < 0) J1 = 0;
                    if (J1 > LevProc - 1) J1 = LevProc - 1;
                    Prst[L] = Prst[L] + SRvR[J1] / LSmoothIn;
                }
            }


            // Results go to a separate buffer first, so every average uses unsmoothed neighbors.
            // The copy back writes into the caller's array.
            for (int L = 0; L < LevProc; L++)
            {
                SRvR[L] = Prst[L];
            }
        }
		#endregion
    }
}
