/*
 * Cuts a depth window out of a curve's values, fills depths outside the curve with a given null
 * value, and stores the depths actually covered in TrueTopdep and TrueBotdep. Those two values
 * change only when GetSegmentValue runs, so they must be read after that call on the same
 * instance. ReSpacing resamples a value array to a new step by calling InterpolateAt, which
 * interpolates linearly between neighbouring samples.
 */
using System;
using System.Linq;

namespace Bravitix.LoggingDataIO
{
    public class CurveUtil
    {
        private float ztopdep;
        private float zbotdep;

        public float TrueBotdep
        {
            get { return zbotdep; }
        }
        public float TrueTopdep
        {
            get { return ztopdep; }
        }

        public float[] GetSegmentValue(ICurve curve, float topdep, float botdep, float nullvalue)
        { return GetSegmentValue(curve, topdep, botdep, curve.spacing, nullvalue); }

        public float[] GetSegmentValue(ICurve curve, float topdep, float botdep, float spacing, float nullvalue)
        {
            // Works on a copy so the curve's own values array is never changed here.
            float[] readdata = new float[curve.values.Length];
            Array.Copy(curve.values, readdata, readdata.Length);
            if (System.Math.Abs(curve.spacing - spacing) > 0.00001f)
            {
                System.Console.WriteLine(curve.name + "深度采样值不为原始间距进行插值处理");
                readdata = this.ReSpacing(readdata, curve.topdep, curve.botdep, curve.spacing, spacing);
                throw new Exception("记录点采样间距不为原始间距已经按照原始间距进行了插值处理");
            }
            // Counts both end levels, with half a step added against float rounding; for example,
            // depths 100 to 101 at step 0.1 give (1 + 0.05) / 0.1 + 1 = 11.5, which truncates to
            // 11.
            int newcout = (int)((botdep - topdep + spacing / 2) / spacing + 1);
            float[] outdata = new float[newcout];

            // The curve index nearest to topdep, which can be negative; for a curve starting at
            // 99.0 with step 0.1, topdep 100.0 gives floor(10.5) = 10.
            int targetindex = (int)System.Math.Floor((topdep - curve.topdep + spacing / 2) / spacing);
            for (int i = 0, j = targetindex; i < newcout; i++, j++)
            {
                // Indices before or past the curve data get nullvalue instead.
                if (j >= 0 && j < readdata.Length)
                    outdata[i] = readdata[j];
                else
                    outdata[i] = nullvalue;
            }
            // The window snapped to the curve's grid; in the example above this gives 10 * 0.1 +
            // 99 = 100 and 100 + 10 * 0.1 = 101.
            this.ztopdep = targetindex * curve.spacing + curve.topdep;
            this.zbotdep = (newcout - 1) * curve.spacing + this.ztopdep;

            return outdata;
        }

        public float[] ReSpacing(float[] data, float topDep, float botDep, float rawspacing, float nowspacing)
        {
            // Point count with 1.5 steps added before truncation; for example, 0 to 1 at step 0.5
            // gives 1.75 / 0.5 = 3.5, so 3 points.
            int maxnum = (int)((botDep - topDep + nowspacing * 3 / 2) / nowspacing);
            float[] outdata = new float[maxnum];
            for (int j = 0; j < outdata.Length; j++)
            {
                outdata[j] = InterpolateAt(data, topDep, botDep, rawspacing, topDep + j * nowspacing);
            }
            return outdata;
        }

        private float InterpolateAt(float[] data, float topdep, float botdep, float spacing, float dep)
        {
            // Truncates the depth to 4 decimals so float noise does not push it past the range
            // checks below.
            dep = (int)(dep * 10000) / 10000f;
            // Depths outside the data return -9999, not a null value chosen by the caller.
            if (dep > botdep || dep < topdep)
                return -9999;
            else if (System.Math.Abs(dep - topdep) <= 0.000001f)
            {
                return data.First();
            }
            else if (System.Math.Abs(dep - botdep) <= 0.000001f)
            {
                return data.Last();
            }
            else
            {
                int fromindex = (int)((dep - topdep) / spacing);
                int s1index = fromindex;
                int s2index = fromindex + 1;
                // At the last sample there is no right neighbour, so the last two samples are used
                // instead.
                if (fromindex == data.Length - 1)
                {
                    s2index = fromindex;
                    s1index = fromindex - 1;
                }
                if (fromindex == 0)
                {
                    s2index = fromindex + 1;
                    s1index = fromindex;
                }
                float s1dep = topdep + (s1index) * spacing;
                float s2dep = topdep + (s2index) * spacing;
                // Evaluates the straight line through the two samples; for example, 10 at 0.2 and
                // 14 at 0.3 give a slope of 40 and c = 2, so depth 0.25 gives 12.
                float slopvalue = (data[s2index] - data[s1index]) / (s2dep - s1dep);
                float c = data[s1index] - s1dep * slopvalue;
                return dep * slopvalue + c;
            }
        }

        /// <summary>
        /// Returns the name unchanged.
        /// </summary>
        public static string GetCurveDes(string curvename)
        {
            return curvename;
        }

    }
}
