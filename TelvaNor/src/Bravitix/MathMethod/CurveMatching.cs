/*
 * Resamples depth-indexed well-log curves onto other depth grids. Evenly sampled curves are
 * described by top depth, bottom depth and a sample count or spacing. GetValue evaluates each
 * target depth by interpolating linearly between the two neighbouring samples. Irregular curves
 * carry an explicit ascending depth array and go through GetMatchValueOfNowDep instead.
 * Multi-column (2D) data is stored row-major with one row per depth and is matched to the nearest
 * row through GetLastIndex. A target depth outside the source range yields the null value given to
 * the constructor.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Bravitix.MathMethod
{
    /// <summary>
    /// 曲线匹配算法
    /// </summary>
    public class CurveMatching
    {
        /// <summary>
        /// Marker written for depths the source curve does not cover; the constructor always
        /// overwrites this default.
        /// </summary>
        float _nullvalue=-9999.0f;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CurveMatching(float nullvalue)
        {
            _nullvalue = nullvalue;
        }

        /// <summary>
        /// 对一条曲线进行深度匹配
        /// </summary>
        /// <param name="standardCurveValues"></param>
        /// <param name="standardCurveTopdep"></param>
        /// <param name="standardCurveBotdep"></param>
        /// <param name="curveValues"></param>
        /// <param name="curveTopdep"></param>
        /// <param name="curveBotdep"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float[] DepthMatching(float[] standardCurveValues,float standardCurveTopdep,float standardCurveBotdep,float []curveValues,float curveTopdep,float curveBotdep)
        {
            // The output has one entry per standard-curve sample, so only the standard curve's
            // length, top and bottom matter, not its values.
            float[] depthMatchingValue = new float[standardCurveValues.Length];
            //计算nowspacing
            float standardCurveNowspacing = (standardCurveBotdep - standardCurveTopdep) / (standardCurveValues.Length - 1);
            float curveNowspacing = (curveBotdep-curveTopdep)/(curveValues.Length-1);

            for (int i=0;i< depthMatchingValue.Length;i++)
            {
                float nowdep = standardCurveTopdep+i* standardCurveNowspacing;
                // The source spacing is computed once above and passed in, so GetValue does not
                // recompute it for every depth.
                depthMatchingValue[i] = GetValue(curveValues, curveTopdep, curveBotdep, curveNowspacing, nowdep);
            }

            return depthMatchingValue;

        }

        /// <summary>
        /// 二维匹配
        /// </summary>
        /// <param name="standardtopdep"></param>
        /// <param name="standardbotdep"></param>
        /// <param name="standarddepnum"></param>
        /// <param name="curvevalues"></param>
        /// <param name="curvetopdep"></param>
        /// <param name="curvebotdep"></param>
        /// <param name="samples"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float[] DepthMathing2D(float standardtopdep, float standardbotdep, int standarddepnum, float[] curvevalues, float curvetopdep, float curvebotdep, int samples)
        {
            // Same spacing rule as DepthMatching, applied to a grid given only by its sample
            // count.
            float standardCurveNowspacing = (standardbotdep - standardtopdep) / (standarddepnum - 1);

            // The result is row-major: standarddepnum rows of samples values each, with row i
            // holding the values for depth standardtopdep + i*spacing.
            float[] res = new float[standarddepnum*samples];
            for (int i=0;i< standarddepnum; i++)
            {
                // A fresh row prefilled with the null value, so a depth with no matching source
                // row comes out as a full row of nulls.
                float[] nowvalues = new float[samples];
                for (int j=0;j< nowvalues.Length;j++)
                {
                    nowvalues[j] = _nullvalue;
                }

                float nowdep = standardtopdep + i * standardCurveNowspacing;

                // curvevalues holds Length/samples source rows; GetLastIndex picks the nearest
                // one, or returns -1.
                int index = GetLastIndex(nowdep, curvetopdep, curvebotdep, curvevalues.Length/samples);
                // The upper bound check is needed because a depth exactly half a spacing past the
                // bottom makes GetLastIndex return depnum itself.
                if (index >= 0 && index < curvevalues.Length / samples)
                {
                    Array.Copy(curvevalues, index * samples, nowvalues, 0, samples);
                }

                Array.Copy(nowvalues, 0, res, i * samples, samples);

            }

            return res;
        }

        /// <summary>
        /// 获取单点索引的值
        /// </summary>
        /// <param name="nowdep"></param>
        /// <param name="topdep"></param>
        /// <param name="botdep"></param>
        /// <param name="depnum"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetLastIndex(float nowdep, float topdep, float botdep, int depnum)
        {
            float spacing = (botdep - topdep) / (depnum - 1);
            // Nearest-sample index. The accepted range is widened by half a spacing on each side,
            // and adding spacing/2 before truncating rounds to the closest sample. With top 0,
            // bottom 10 and 11 samples (spacing 1), depth 3.4 gives 3, depth 3.6 gives 4 and depth
            // -0.5 gives 0.
            if (nowdep >= (topdep - spacing / 2) && nowdep <= (botdep + spacing / 2))
            {
                return (int)((nowdep + spacing / 2 - topdep) / spacing);
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// 获取深度匹配单点的值
        /// </summary>
        /// <param name="curveValues"></param>
        /// <param name="curveTopdep"></param>
        /// <param name="curveBotdep"></param>
        /// <param name="curveNowspacing"></param>
        /// <param name="nowdep"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private float GetValue(float[] curveValues, float curveTopdep, float curveBotdep, float curveNowspacing, float nowdep)
        {
            // Truncates the depth toward zero to four decimal places, so 12.34567 becomes 12.3456,
            // before the range and endpoint tests.
            nowdep = (int)(nowdep * 10000) / 10000f;
            if (nowdep > curveBotdep || nowdep < curveTopdep)
            {
                return _nullvalue;
            }
            // Depths within 1e-6 of either end return the end sample directly and skip
            // interpolation.
            if (Math.Abs(nowdep - curveTopdep) <= 0.000001)
            {
                return curveValues.First();
            }
            if (Math.Abs(nowdep - curveBotdep) <= 0.000001)
            {
                return curveValues.Last();
            }

            // Index of the sample at or above nowdep; the segment used runs from this sample to
            // the next one.
            int lastIndex = (int)((nowdep - curveTopdep) / curveNowspacing);
            int startid = lastIndex;
            int endid = lastIndex + 1;
            // If the depth lands on the final sample, the segment moves back one so endid stays
            // inside the array.
            if (lastIndex == curveValues.Length - 1)
            {
                endid = lastIndex;
                startid = lastIndex - 1;
            }
            if (lastIndex == 0)
            {
                endid = lastIndex + 1;
                startid = lastIndex;
            }
            // The value comes from the straight line through (startdep, start value) and (enddep,
            // end value): rate is its slope and cha its intercept at depth 0. With top 100,
            // spacing 0.5 and values 2, 4, 8, depth 100.25 uses samples 0 and 1, giving rate 4 and
            // cha -398, and so returns 3.
            float startdep = curveTopdep + startid * curveNowspacing;
            float enddep = curveTopdep + endid * curveNowspacing;
            float rate = (curveValues[endid] - curveValues[startid]) / (enddep - startdep);
            float cha = curveValues[startid] - startdep * rate;
            return nowdep * rate + cha;
        }


        /// <summary>
        /// 动态深度匹配
        /// </summary>
        /// <param name="data"></param>
        /// <param name="topDep"></param>
        /// <param name="botDep"></param>
        /// <param name="rawspacing"></param>
        /// <param name="nowspacing"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float[] ReSpacing(float[] data,float topDep,float botDep,float rawspacing, float nowspacing)
        {
            // The point count is (bot-top)/nowspacing + 1, rounded to nearest by adding 1.5
            // spacings before truncating: top 0, bottom 10 and spacing 0.5 give 21 points from 0
            // to 10.
            int arrnum = (int)((botDep-topDep+nowspacing*3/2)/ nowspacing);
            float[] nowCurve = new float[arrnum];
            for (int i=0;i< arrnum;i++)
            {
                // GetValue locates segments with rawspacing, so it has to be the spacing of data
                // over topDep..botDep.
                nowCurve[i] = GetValue(data, topDep, botDep, rawspacing, topDep + i * nowspacing);
            }
            return nowCurve;
        }


        //动态深度匹配
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float[] ReSpacing(float[] data, float[] rawdep, float[] nowdep)
        {
            float[] res = new float[nowdep.Length];
            for (int i=0;i< res.Length;i++)
            {
                float nowdepvalue = nowdep[i];
                // rawdep is read as ascending: its first and last entries bound the covered range.
                if (nowdepvalue> rawdep.Last()||nowdepvalue<rawdep.First())
                {
                    res[i] = _nullvalue;
                }
                else
                {
                    //内插处理
                    res[i] = GetMatchValueOfNowDep(data, rawdep, nowdepvalue);
                }
            }
            return res;
        }

        /// <summary>
        /// 内插出nowdep下对应的曲线值
        /// </summary>
        /// <param name="data"></param>
        /// <param name="rawdep"></param>
        /// <param name="nowdep"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private float GetMatchValueOfNowDep(float[] data, float[] rawdep, float nowdep)
        {
            // The result stays the null value if no sample or bracketing interval matches, for
            // example when rawdep is not ascending.
            float res = _nullvalue;
            // Scans intervals in order and stops at the first one whose end matches within 1e-5 or
            // that strictly contains nowdep. The loop runs over data.Length, so rawdep needs at
            // least as many entries.
            for (int i=1;i< data.Length;i++)
            {
                if (Math.Abs(rawdep[i]-nowdep)<0.00001)//此点在曲线中已经有现成的
                {
                    res = data[i];
                    break;
                }
                else if (Math.Abs(rawdep[i-1] - nowdep) < 0.00001)//此点在曲线中已经有现成的
                {
                    res = data[i - 1];
                    break;
                }
                else if(nowdep>rawdep[i-1]&&nowdep<rawdep[i])//在这两个曲线之间
                {
                    // Linear interpolation: a depth halfway between samples with values 10 and 20
                    // gives 15.
                    res = data[i - 1] + (nowdep - rawdep[i - 1]) / (rawdep[i] - rawdep[i - 1]) * (data[i] - data[i - 1]);
                    break;
                }

            }
            return res;
        }

        /// <summary>
        /// 抽取子曲线
        /// </summary>
        /// <param name="rawdata"></param>
        /// <param name="topdep"></param>
        /// <param name="botdep"></param>
        /// <param name="rawspacing"></param>
        /// <param name="nowtopdep"></param>
        /// <param name="nowbotdep"></param>
        /// <param name="nowspacing"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float[] GetSubCurve(float[] rawdata,float topdep,float botdep,float rawspacing,
            float nowtopdep,float nowbotdep,float nowspacing)
        {
            // Same point-count rounding as ReSpacing, but over the window nowtopdep..nowbotdep;
            // points outside topdep..botdep become the null value.
            int arrnum = (int)((nowbotdep - nowtopdep + nowspacing * 3 / 2) / nowspacing);
            float[] nowCurve = new float[arrnum];
            for (int i = 0; i < arrnum; i++)
            {
                float nowdep = nowtopdep+i*nowspacing;
                nowCurve[i] = GetValue(rawdata, topdep, botdep, rawspacing, nowdep);
            }
            return nowCurve;
        }

    }
}
