/*
 * Turns one set of formation and tool inputs into per-phase NMR properties (hydrogen index,
 * diffusion, T1, bulk and diffusion T2) and then into acquisition suggestions. Caculate checks
 * each phase flag, fills the matching Result fields through the Get/Compute helpers, and finally
 * lets BuildSuggestion read those fields to fill Result.SuggestionResult for the chosen ModeType.
 * The helpers first bring temperature to kelvin and pressure to bar through ToKelvin and ToBar.
 * Gas density and hydrogen index come either from user values or from pressure curves interpolated
 * in temperature. Every T2 adds a bulk term and a gradient-diffusion term as reciprocal rates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NMRPreJob
{ 
    public class ComputeAl
    {

        //计算
        public static Result Caculate(Facepar facepar)
        {
            // Each phase block runs only when its flag equals 1; any other value leaves that
            // phase's fields as the Result constructor left them, and BuildSuggestion still reads
            // them afterwards.
            Result result = new Result();

            if (facepar.FLOL == 1)
            {
                result.HIO = 1;
                result.DOIL = GetOilDiffusion(facepar);
                result.T1OL = GetOilT1(facepar);
                ComputeOilT2(facepar, ref result);
            }
            if (facepar.FLGS == 1)
            {
                result.HIG = GetGasHydrogenIndex(facepar);
                result.DGAS = GetGasDiffusion(facepar);
                result.T1GS = GetGasT1(facepar);
                ComputeGasT2(facepar, ref result);
            }
            if (facepar.FLWT == 1.0f)
            {
                result.HIW = 1;
                result.DWT = GetWaterDiffusion(facepar);
                ComputeWaterT2(facepar, ref result);
                result.T1WT = GetWaterT1(facepar);
            }
            if (facepar.FLMF == 1)
            {
                result.HIMF = 1;
                result.DMF = GetFiltrateDiffusion(facepar);
                result.T1MF = GetWaterT1(facepar);
                ComputeFiltrateT2(facepar, ref result);
            }
            // BuildSuggestion has to run last because it reads the T1 and T2 fields set in the
            // blocks above.
            BuildSuggestion(result, facepar);
            return result;
        }

        //开尔文
        static float ToKelvin(Facepar a)
        {
            // TUF picks the input unit: 0 Fahrenheit, 1 Celsius, and 2 or any other code is taken
            // as kelvin already; e.g. 212 °F gives (212 + 459.67) / 1.8 = 373.15 K.
            switch (a.TUF)
            {
                case 0:
                    // 华氏度
                    return (a.TEMP + 459.67f) / 1.8f;
                case 1:
                    //摄氏度
                    return a.TEMP + 273.15f;
                case 2:
                    //开
                    return a.TEMP;
                default:
                    return a.TEMP;
            }
        }

        //巴
        static float ToBar(Facepar a)
        {

            // PUPS picks the input unit: 0 psi, 1 Pa, 2 kPa; unknown codes fall back to psi, so
            // 1451 psi gives 100 bar either way.
            switch (a.PUPS)
            {
                case 0:
                    //psi
                    return a.PRES / 14.51f;
                case 1:
                    //Pa
                    return a.PRES / 100000f;
                case 2:
                    //kPa
                    return a.PRES / 100f;
                       
                default:
                    return a.PRES / 14.51f;
            }
        }

        static float GetGasDensity(Facepar a)
        {
            float d;
            // DGFG 0 takes the entered density DG; any other value derives it from the methane
            // correlation at the converted temperature and pressure.
            if (a.DGFG == 0)
            {
                d = a.DG;
            }
            else
            {
                d = DENgas_TP(ToKelvin(a), ToBar(a));
            }
            return d;
        }


        //甲烷的HI 
        static float GetGasHydrogenIndex(Facepar a)
        {
            float d = GetGasDensity(a);
            // HIGF picks the source: 0 or an unknown code returns the entered HIG, 1 scales the
            // density by 2.25, and 2 interpolates the methane HI curves; the density is computed
            // up front even when the branch ignores it.
            switch (a.HIGF)
            {
                case 0:
                    return a.HIG;
                case 1:
                    return 2.25f * d;
                case 2:
                    return HIgas_TP(ToKelvin(a), ToBar(a));
                default:
                    return a.HIG;
            }
        }

        //甲烷的扩散系数
        static float GetGasDiffusion(Facepar a)
        {
            float diffusionFactor = a.DFCT;
            float temp = ToKelvin(a);
            float DENgas = GetGasDensity(a);

            // Rises with temperature as T^0.88 and falls inversely with density, so a zero density
            // gives an infinite diffusion value.
            return (float)(diffusionFactor* 0.0969 * Math.Pow(temp, 0.88) / DENgas);
        }

        //纵向松弛时间
        static float GetGasT1(Facepar a)
        {
            float density = GetGasDensity(a);
            float temp = ToKelvin(a);
            // Density over T^1.1726 times a fixed constant, using the same density source as
            // GetGasDiffusion.
            return (float)(24664000 * density / Math.Pow(temp, 1.1726));
        }

        //天然气的 t2
        static void ComputeGasT2(Facepar a, ref Result result)
        {
            float DFCT = a.DFCT;
            float temp = ToKelvin(a);
            float DENgas = GetGasDensity(a);

            float G = a.G;
            float TE = a.TE;
            float GFCT = a.GFCT;
            float GM = a.GM;


            // These two lines repeat the formulas of GetGasT1 and GetGasDiffusion inline, so a
            // change to either helper has to be mirrored here.
            float T1GS = (float)(24664000 * DENgas / Math.Pow(temp, 1.1726));
            float DGAS = (float)(DFCT * 0.0969 * Math.Pow(temp, 0.88) / DENgas);
            // Diffusion T2 is 1000 divided by D·1e-5·(GM·2π·G·GFCT·TE/1000)²/12; the same
            // expression recurs for oil, water and filtrate, and a zero gradient or echo spacing
            // makes it infinite.
            float T2DGS = (float)(1000 / (DGAS * 1e-5f * Math.Pow((GM * 2 * Math.PI * G * GFCT * TE / 1000), 2) / 12));

            // Adds relaxation rates: 1000/(1000/T1 + 1000/T2D) equals T1·T2D/(T1 + T2D), so T1
            // 1000 and T2DGS 1000 give 500; the bulk T2 stored next is set equal to T1.
            result.T2GS = (float)(1000 / (1000 / T1GS + 1000 / T2DGS));
            result.T2BGS = T1GS;
            result.T2DGS = T2DGS;
        }

        //油相的扩散系数
        static float GetOilDiffusion(Facepar a)
        {
            // FLDO 0 returns the entered D0OI; otherwise diffusion scales with T/YOIL against
            // 298.15 K, e.g. DFCT 1, 298.15 K and YOIL 1 give 1.3, and doubling YOIL halves it.
            if (a.FLDO == 0)
            {
                return a.D0OI;
            }
            else
            {
                float temp = ToKelvin(a);
                float viscosity = a.YOIL;
                float D0OI = a.DFCT;
                return (float)(D0OI * 1.3 * temp / (298.15 * viscosity));
            }      
        }

        //纵向松弛时间
        static float GetOilT1(Facepar a)
        {

            // FLTO 0 returns the entered T1OI; otherwise T1 is 1200·T/(298.15·YOIL), so 298.15 K
            // with YOIL 1 gives 1200 and YOIL 10 gives 120.
            if (a.FLTO== 0)
            {
                return a.T1OI;
            }
            else
            {
                float temp = ToKelvin(a);
                float viscosity = a.YOIL;
                return (float)(1200 * temp / (298.15 * viscosity));
            }  
        }

        //油相的 t2
        static void ComputeOilT2(Facepar a, ref Result result)
        {
            
            float temp = ToKelvin(a);
            float viscosity = a.YOIL;
  
            float D0OI = a.DFCT;
            float G = a.G;
            float TE = a.TE;
            float GFCT = a.GFCT;
            float GM = a.GM;

            // This bulk term always comes from the viscosity formula, independent of FLTO, while
            // DOIL still follows the FLDO switch through GetOilDiffusion.
            float T1OI = (float)(1200 * temp / (298.15 * viscosity));
            float DOIL = GetOilDiffusion(a); 

            float T2DOL = (float)(1000 / (DOIL * 1e-5f * Math.Pow((GM * 2 * Math.PI * G * GFCT * TE / 1000), 2) / 12));
            result.T2OL = (float)(1000 / (1000 / T1OI + 1000 / T2DOL));
            result.T2BOL = T1OI;
            result.T2DOL = T2DOL;
        }

        //水相的扩散系数
        static float GetWaterDiffusion(Facepar a)
        {
            float diffusionFactor = a.DFCT;
            float temp = ToKelvin(a);
            float press = ToBar(a);

            // Square root of T times an exponential in pressure and T; e.g. 373.15 K and 100 bar
            // give an exponent near −3.31 and a result near 8.8·DFCT, and the inner fraction
            // diverges as T nears 95 + 0.0261·P.
            return (float)(diffusionFactor * 12.5 * Math.Sqrt(temp) * Math.Pow(Math.E, -0.000522 * press - 925 * Math.Pow(Math.E, -0.00029 * press) / (temp - (95 + 0.0261 * press))));
        }

        //水相的 t2
        static void ComputeWaterT2(Facepar a, ref Result result)
        {
            // FS is a 1-based index into T2BV and PERM, so it must lie between 1 and their lengths
            // or the array reads below throw.
            float DWT = GetWaterDiffusion(a);
            float RT12 = a.RT12;

            //目前是一个饱和岩石，获取饱和岩心中含有水的标志。于标志对应的T2
            float T2BWT = a.T2BV[(int)a.FS - 1];

            float G = a.G;
            float TE = a.TE;
            float GFCT = a.GFCT;
            float GM = a.GM;


            float A5  = 2500 * GetWaterDiffusion(a);
            //纵向松弛时间
            float T1WT = A5;
            float T2DWT = (float)(1000 / (DWT * 1e-5f * Math.Pow((GM * 2 * Math.PI * GFCT * G * TE / 1000), 2) / 12));

            float permeabilityTerm = (float)(Math.Pow((a.CC / a.PPHI), 2) * Math.Sqrt(a.PERM[(int)a.FS - 1]));
            // T2BV[FS−1]/25 times 3000/DWT, divided by RT12 here and multiplied back by it on the
            // next line, so bulkT2 matches GetWaterT1 up to rounding; an RT12 of zero turns it
            // into NaN.
            float bulkT1 = 3000 / DWT * a.T2BV[(int)a.FS - 1] / 25 / a.RT12;
            float bulkT2 = bulkT1 * RT12;


            float bulkWaterT2 = bulkT2;
            // Same reciprocal sum as the other phases, e.g. bulk 6818 and T2DWT 2000 give about
            // 1546.
            result.T2WT = (float)(1000 / (1000 / bulkWaterT2 + 1000 / T2DWT));
            result.T2BWT = bulkWaterT2;
            result.T2DWT = T2DWT;
        }

        //获取含水状态下的 T1
        static float GetWaterT1(Facepar a)
        {
            float diffusion = GetWaterDiffusion(a);
            float T2BWT = a.T2BV[(int)a.FS-1];

            // 3000/D times T2BV/25, e.g. D 8.8 and T2BV 500 give about 340.9 × 20 ≈ 6818; Caculate
            // and ComputeFiltrateT2 also use this value as the filtrate T1.
            float T1WT = (float)(3000 / diffusion * (T2BWT / 25));
            return T1WT;
        }

        //饱和岩心的扩散系数
        static float GetFiltrateDiffusion(Facepar a)
        {
            float diffusion = GetWaterDiffusion(a);

            // GetWaterDiffusion already multiplies by DFCT, so DFCT enters this result twice.
            return a.DFCT * diffusion;
        }

        //饱和岩心的 T2
        static void ComputeFiltrateT2(Facepar a,ref Result result)
        {
            float DMF = GetFiltrateDiffusion(a);
            float T1MF = GetWaterT1(a);

            float G = a.G;
            float TE = a.TE;
            float GFCT = a.GFCT;
            float GM = a.GM;


            float T2DMF = (float)(1000 / (DMF * 1e-5 * Math.Pow((GM * 2 * Math.PI * G * GFCT * TE / 1000), 2) / 12));
            // The bulk term is the water-style T1 from GetWaterT1, which is also stored as T2BMF
            // below.
            result.T2MF = (float)(1000 / (1000 / T1MF + 1000 / T2DMF));

            result.T2BMF = T1MF;
            result.T2DMF = T2DMF;
        }


        //内置建议函数

        internal static string BuildSuggestion(Result Result, Facepar model)
        {
            // ln(1/(1 − Tdecay/100)) turns a decay percentage into a multiple of T2, e.g. a
            // floating-point Tdecay of 95 gives ln 20 ≈ 3.0.
            float decayFactor = (float)Math.Log(1 / (1 - model.Tdecay / 100));
            StringBuilder builder = new StringBuilder(model.ModeType.ToString() + Environment.NewLine);
            switch (model.ModeType)
            {
                case ModeTpype.Standard_T2_Logging:
                    // Wait time is 3.3 times the largest T1 over all four phases, read whether or
                    // not each flag was set; a largest T1 of 2000 gives 6600.
                    float waitTime = MaxOf(new float[] { Result.T1GS, Result.T1MF, Result.T1OL, Result.T1WT }) * 3.3f;
                    float decayTime = MaxOf(new float[] { Result.T2GS, Result.T2MF, Result.T2OL, Result.T2WT }) * decayFactor;
                    // Fits decayTime into spacing TE and truncates toward zero, so decayTime 1500
                    // with TE 0.5 gives 3000.
                    int echoCount = (int)(decayTime / model.TE);
                    builder.Append("【标准 T2-Logging 模式】建议等待时间设置为：" + waitTime + " 毫秒" + Environment.NewLine);
                    builder.Append("【标准 T2-Logging 模式】建议回波间隔设置为：" + echoCount + " 毫秒" + Environment.NewLine);
                    Result.SuggestionResult.StandardT2_TW = waitTime;
                    Result.SuggestionResult.StandardT2_TE = model.TE;
                    Result.SuggestionResult.StandardT2_NoEcho = echoCount;

                    break;
                case ModeTpype.Double_TW:
                    // Without oil or gas the method returns a short message before touching
                    // SuggestionResult, so the Double_TW fields keep whatever they held.
                    if(model.FLOL == 0 && model.FLGS == 0)
                    {
                        return "【双等待时间模式】无油气组分。";
                    }
                    // The long wait time uses water T1 alone, scaled by 3.3.
                    float longWaitTime = MaxOf(new float[] { Result.T1WT }) * 3.3f;

                    List<float> values = new List<float>();
                    if (model.FLGS == 1) values.Add(Result.T1GS);
                    if (model.FLOL == 1) values.Add(Result.T1OL);
                    // Upper bound of the short wait is 3.3 times the smallest T1 among enabled
                    // hydrocarbon phases; the list cannot be empty because the check above needs
                    // gas or oil.
                    float shortWaitTimeMax = MinOf(values) * 3.3f;

                    // Lower bound takes the larger of T1GS and T1OL, both read regardless of their
                    // flags.
                    float shortWaitTimeMin = MaxOf(new float[] { Result.T1GS, Result.T1OL }) * 3.3f;

                    // The list is reused for enabled hydrocarbon T2 values; the echo count is
                    // their maximum times decayFactor over TE, truncated.
                    values.Clear();
                    if (model.FLGS == 1) values.Add(Result.T2GS);
                    if (model.FLOL == 1) values.Add(Result.T2OL);
                    //n-echoes count.
                    int doubleTWEchoCount = (int)(MaxOf(values) * decayFactor / model.TE);
                    builder.Append("【双等待时间模式】长等待时间设置为：" + longWaitTime + " 毫秒，集成的短等待时间的最大值设置为：" + shortWaitTimeMax + " 毫秒" + Environment.NewLine);
                    builder.Append("【双等待时间模式】集成的短等待时间的最小值设置为：" + shortWaitTimeMin + " 毫秒" + Environment.NewLine);
                    builder.Append("【双等待时间模式】回波间隔的设置为：" + doubleTWEchoCount + " 毫秒" + Environment.NewLine);
                    Result.SuggestionResult.DoubleTW_TE = model.TE;
                    Result.SuggestionResult.DoubleTW_TWSmin = shortWaitTimeMin;
                    Result.SuggestionResult.DoubleTW_TWSmax = shortWaitTimeMax;
                    Result.SuggestionResult.DoubleTW_TWL = longWaitTime;
                    Result.SuggestionResult.DoubleTW_NoEcho = doubleTWEchoCount;
                    break;
                case ModeTpype.Double_TE:
                    // Same early return as Double_TW when neither oil nor gas is enabled.
                    if (model.FLOL == 0 && model.FLGS == 0)
                    {
                        return "【双回波间隔模式】无油气组分。";
                    }

                    //短回波间隔
                    float shortTE = model.TE;
                    float doubleTE = shortTE * 2;

                    float fiveTE = shortTE * 5;

                    float longTE = 0;

                    // Long spacing follows viscosity YOIL: up to 1 gives 2·TE, above 1 to 5 gives
                    // 3·TE, above 5 to 50 gives 4·TE and above 50 gives 5·TE, e.g. TE 0.2 and YOIL
                    // 10 give 0.8; the ranges do not overlap, so check order does not matter, and
                    // longTE stays 0 only for a NaN YOIL.
                    if(model.YOIL <= 1)
                    {
                        longTE = shortTE * 2;
                    }
                    if (model.YOIL > 50)
                    {
                        longTE = shortTE * 5;
                    }
                    if (model.YOIL > 1 && model.YOIL <= 5)
                    {
                        longTE = shortTE * 3;
                    }
                    if (model.YOIL > 5 && model.YOIL <= 50)
                    {
                        longTE = shortTE * 4;
                    }

                    List<float> relaxTimes = new List<float>();
                    if (model.FLGS == 1) relaxTimes.Add(Result.T1GS);
                    if (model.FLOL == 1) relaxTimes.Add(Result.T1OL);
                    if (model.FLWT == 1) relaxTimes.Add(Result.T1WT);
                    if (model.FLMF == 1) relaxTimes.Add(Result.T1MF);

                    // The wait time covers every enabled phase, water and filtrate included.
                    float doubleTEWaitTime = MaxOf(relaxTimes) * 3.3f;

                    relaxTimes.Clear();
                    if (model.FLGS == 1) relaxTimes.Add(Result.T2GS);
                    if (model.FLOL == 1) relaxTimes.Add(Result.T2OL);
                    if (model.FLWT == 1) relaxTimes.Add(Result.T2WT);
                    if (model.FLMF == 1) relaxTimes.Add(Result.T2MF);

                    // Both counts share the largest enabled T2 times decayFactor, divided by each
                    // spacing and truncated, e.g. 500 × ln 20 ≈ 1497.9 gives about 7489 at 0.2 and
                    // 1872 at 0.8.
                    int shortEchoCount = (int)(MaxOf(relaxTimes) * decayFactor / shortTE);
                    int longEchoCount = (int)(MaxOf(relaxTimes) * decayFactor / longTE);

                    builder.Append("【双回波间隔模式】等待时间设置为：" + doubleTEWaitTime + " 毫秒" + Environment.NewLine);
                    builder.Append("【双回波间隔模式】 TE 长回波间隔设置为：" + shortTE + " 毫秒" + Environment.NewLine);
                    builder.Append("【双回波间隔模式】 DOIL <=1 cp  TE 短回波间隔设置为：" + longTE + " 毫秒" + Environment.NewLine);
                    builder.Append("【双回波间隔模式】 短回波个数设置为：" + shortEchoCount + " 毫秒" + Environment.NewLine);
                    builder.Append("【双回波间隔模式】 长回波个数设置为：" + longEchoCount + " 毫秒" + Environment.NewLine);
                    Result.SuggestionResult.DoubleTE_TES = shortTE;
                    Result.SuggestionResult.DoubleTE_TEL = longTE;
                    Result.SuggestionResult.DoubleTE_TW = doubleTEWaitTime;
                    Result.SuggestionResult.DoubleTE_NoEchoS = shortEchoCount;
                    Result.SuggestionResult.DoubleTE_NoEchoL = longEchoCount;
                    break;

            }

            // The text always starts with the ModeType name line; modes outside the three cases
            // return only that line.
            return builder.ToString();
        }

        /// <summary>
        /// 甲烷的密度
        /// </summary>
        public static float DENgas_TP(float temp,float pres)
        {
            // 0.333333 is returned only if no segment matches, which after the clamping below
            // happens only for a NaN temperature; e.g. 373.15 K becomes 212 °F and 100 bar becomes
            // 1.45 thousand psi.
            float c = 0.333333f;
            //转换为华氏度
            temp = temp * 1.8f - 459.67f;
            //转换为千 psi
            pres = 14.5f * pres / 1000;

            // Temperature is clamped to the 100–350 °F table range, so values outside it reuse the
            // edge curve instead of extrapolating.
            if (temp >= 350)
                temp = 350;
            if (temp < 100)
                temp = 100;
            float[] tempPoint = new float[] { 100, 150, 200, 250, 300, 350 };

            PressureCurve[] fucnlist = new PressureCurve[] { GasDensity100F,

            GasDensity150F,

            GasDensity200F,

            GasDensity250F,
            
            GasDensity300F,
            
            GasDensity350F};

            // The loop has no break, so a temperature exactly on an inner node such as 150 matches
            // two segments; Interpolate returns that node's curve value for both, so the result is
            // unchanged. 212 °F falls between the 200 and 250 curves.
            for (int i = 0; i < tempPoint.Length-1; i++)
            {

                if (temp >= tempPoint[i] && temp <= tempPoint[i + 1])
                {
                    float a = tempPoint[i];
                    float b = tempPoint[i + 1];
                    float fa = fucnlist[i](pres); ;
                    float fb = fucnlist[i+1](pres);

                    //计算c点的函数值
                    c = Interpolate(a,fa,b,fb, temp);
                }

            }

            return c;
        }

        /// <summary>
        /// 甲烷的 HI
        /// </summary>
        public static float HIgas_TP(float temp,float pres)
        {
            // Same scheme as DENgas_TP, clamped to 100–400 °F with four curves 100 °F apart.
            float c = 0.333333f;
            temp = temp * 1.8f - 459.67f;
            pres = 14.5f * pres / 1000;
            if (temp >= 400)
                temp = 400;
            if (temp < 100)
                temp = 100;
            float[] tempPoint = new float[] { 100, 200, 300, 400 };
            PressureCurve[] fucnlist = new PressureCurve[4] { GasHI100F,
            GasHI200F,
            GasHI300F,
            GasHI400F};

            for (int i = 0; i < tempPoint.Length-1; i++)
            {

                if (temp >= tempPoint[i] && temp <= tempPoint[i + 1])
                {
                    float a = tempPoint[i];
                    float b = tempPoint[i + 1];
                    float fa = fucnlist[i](pres); ;
                    float fb = fucnlist[i + 1](pres);

                    //计算c点的函数值
                    c = Interpolate(a, fa, b, fb, temp);
                }

            }
            return c;
        }


        /// <summary>
        /// Each curve maps pressure in thousands of psi, as the callers convert it, and is paired
        /// by array position with one tempPoint entry.
        /// </summary>
        delegate float PressureCurve(float P);

        /// <summary>
        /// Density curves are quadratics in pressure; their order in fucnlist must match tempPoint
        /// in DENgas_TP.
        /// </summary>
        static float GasDensity100F(float a)
        {
            return (float)(-0.0025 * a * a + 0.0534 * a + 0.0309);
        }

        static float GasDensity150F(float a)
        {
            return (float)(-0.0021 * a * a + 0.0483 * a + 0.0226);
        }

        static float GasDensity200F(float a)
        {
            return (float)(-0.0017 * a * a + 0.0436 * a + 0.0178);
        }

        static float GasDensity250F(float a)
        {
            return (float)(-0.0014 * a * a + 0.0392 * a + 0.0161);
        }

        static float GasDensity300F(float a)
        {
            return (float)(-0.0012 * a * a + 0.0361 * a + 0.0115);
        }

        static float GasDensity350F(float a)
        {
            return (float)(-0.001 * a * a + 0.0332 * a + 0.01);
        }

        /// <summary>
        /// HI curves follow the same rule against the tempPoint array in HIgas_TP.
        /// </summary>
        static float GasHI100F(float a)
        {
            return (float)(-0.0082 * a * a + 0.1688 * a + 0.0032);
        }

        static float GasHI200F(float a)
        {
            return (float)(-0.0054 * a * a + 0.1311 * a - 0.0022);
        }

        static float GasHI300F(float a)
        {
            return (float)(-0.0037 * a * a + 0.1071 * a - 0.0014);
        }
        static float GasHI400F(float a)
        {
            return (float)(-0.0027 * a * a + 0.0898 * a - 0.0032);
        }



        static float Interpolate(float a, float fa, float b, float fb, float n)
        {
            // Returns a node value directly within 1e-6 of either end, which also avoids dividing
            // by zero when a equals b; otherwise it evaluates the line through both points, e.g. a
            // 200, b 250, n 212 gives fa + 0.24·(fb − fa).
            if (Math.Abs(a - n) <= 0.000001)
                return fa;
            if (Math.Abs(b - n) <= 0.000001)
                return fb;
            // 计算直线斜率
            float k = (fa - fb) / (a - b);
            // 计算直线截距
            float l = fa - k * a;
            // 根据直线方程计算对应n的数值
            float c = k * n + l;
            return c;
        }

        /// <summary>
        /// 返回数组最大值
        /// </summary>
        static float MaxOf(float[] a)
        {
            // Empty input yields 0 rather than throwing; the scan starts again at index 0, which
            // only re-compares the seed.
            if (a.Length == 0)
                return 0;
            float max = a[0];
            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] >= max)
                    max = a[i];
            }

            return max;
        }

        /// <summary>
        /// 返回数组最小值
        /// </summary>
        static float MinOf(float[] a)
        {
            // Same rules as MaxOf: empty input returns 0, and otherwise the smallest element is
            // kept.
            if (a.Length == 0)
                return 0;
            float min = a[0];
            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] <= min)
                    min = a[i];
            }
            return min;
        }



        /// <summary>
        /// 返回数组最大值
        /// </summary>
        static float MaxOf(List<float> data)
        {
            // List overload with the same behaviour as the array version; Double_TW and Double_TE
            // pass lists built from enabled phases.
            if (data.Count <=0)
                return 0;
            float max = data[0];
            for (int i = 0; i < data.Count; i++)
            {
                if (data[i] >= max)
                    max = data[i];
            }

            return max;
        }

        /// <summary>
        /// 返回数组最小值
        /// </summary>
        static float MinOf(List<float> data)
        {
            // List overload of MinOf; an empty list returns 0, which would make the short wait
            // bound 0.
            if (data.Count <= 0)
                return 0;
            float min = data[0];
            for (int i = 0; i < data.Count; i++)
            {
                if (data[i] <= min)
                    min = data[i];
            }
            return min;
        }
    }

    
}
