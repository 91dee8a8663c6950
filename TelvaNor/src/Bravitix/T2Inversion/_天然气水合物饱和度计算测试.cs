using System;

namespace Bravitix.T2Inversion
{
    public class _天然气水合物饱和度计算测试
    {
        /// <summary>
        /// 已知地层电阻率计算含水饱和度
        /// </summary>
        /// <param name="Rt"></param>
        /// <param name="Rxo"></param>
        /// <param name="eps"></param>
        /// <returns></returns>
        public float CaculateSw(float Rt, float Rxo, float eps)
        {
            // Scans sw upward from 0 in steps of eps and returns the first sw whose residual is
            // within eps, or the first past the root: the residual falls as sw grows, so it turns
            // negative there. eps must be positive or sw never advances. At sw = 0 the power -0.85
            // is infinite, so 0 is never returned.
            float rate = Rt / Rxo;
            float sw = 0f;
            while (sw < 1)
            {
                double b = 2.2 * ((1 - Math.Pow(sw, 6.8)) * Math.Pow(sw, -0.85)) + 1 - rate;
                if (Math.Abs(b) < eps || b < 0)
                    return sw;
                sw = sw + eps;
            }
            // -99999 marks that no sw below 1 met the tolerance.
            return -99999f;
        }
        /// <summary>
        /// 已知核磁孔隙度计算含水饱和度
        /// </summary>
        /// <param name="Rt"></param>
        /// <param name="POR"></param>
        /// <param name="eps"></param>
        /// <param name="step"></param>
        /// <returns></returns>
        public float CaculateSw(float Rt, float POR, float eps, float step)
        {
            // Example: Rt = 10 and POR = 0.1 give 10 * 0.01 * 4 = 0.4.
            float rate = Rt * POR * POR * 4;
            float sw1 = 0f;
            float sw2 = 1f;
            float v1= (float)(2.2 * ((1 - Math.Pow(sw1, 6.8)) * Math.Pow(sw1, -0.85)) + 1 - rate);
            float v2 = (float)(2.2 * ((1 - Math.Pow(sw2, 6.8)) * Math.Pow(sw2, -0.85)) + 1 - rate);
            
            while (Math.Abs(v1 - v2) > eps)
            {
                if (Math.Abs(v2) < Math.Abs(v1))
                {
                    float sw = sw1 + (sw2 - sw1) * step;
                    if (sw == sw1) break;
                    sw1 = sw;
                    v1 = (float)(2.2 * ((1 - Math.Pow(sw1, 6.8)) * Math.Pow(sw1, -0.85)) + 1 - rate);
                }
                else
                {
                    float sw = sw2 - (sw2 - sw1) * step;
                    if (sw == sw2) break;
                    sw2 = sw;
                    v2 = (float)(2.2 * ((1 - Math.Pow(sw2, 6.8)) * Math.Pow(sw2, -0.85)) + 1 - rate);
                }
            }
            return Math.Abs(v1) > Math.Abs(v2) ? sw2 : sw1;
        }
        public int abc = 0;
        public void test()
        {
            CaculateSw(2, 2, 2);
        }
    }
}
