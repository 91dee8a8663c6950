using System;
using System.Runtime.CompilerServices;

namespace Bravitix.MathMethod
{
    /// <summary>
    /// 两点间线性插值: y at x on the line through (x1, y1) and (x2, y2). When x1 and x2 lie closer
    /// than eps the line is undefined and y1 is returned.
    /// </summary>
    public class Interpolater
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float getFEMiddleData(float x1, float y1, float x2, float y2, float x, float eps)
        {
            if (Math.Abs(x2 - x1) < eps)
            {
                return y1;
            }
            return y1 + (x - x1) * (y2 - y1) / (x2 - x1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double getDEMiddleData(double x1, double y1, double x2, double y2, double x, double eps)
        {
            if (Math.Abs(x2 - x1) < eps)
            {
                return y1;
            }
            return y1 + (x - x1) * (y2 - y1) / (x2 - x1);
        }
    }
}
