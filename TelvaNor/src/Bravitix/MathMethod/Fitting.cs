/*
 * Fits straight-line, exponential and logarithmic models by least squares and stores the results
 * in A (slope), B (intercept) and R, and separately estimates a mean and population variance. The
 * exponential and logarithmic fits transform y or x with a natural log, reuse
 * LinearFit_LeastSquares, then adjust B as needed. Results stay in the fields until the next call
 * overwrites them.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Bravitix.MathMethod
{
    /// <summary>
    /// 拟合
    /// </summary>
    public class Fitting
    {
        #region 属性

        /// <summary>
        /// 期望值
        /// </summary>   
        private double _Expectation;
        public double Expectation { [MethodImpl(MethodImplOptions.NoInlining)] get { return _Expectation; } }

        /// <summary>
        /// 方差
        /// </summary>
        private double _Variance;
        public double Variance { [MethodImpl(MethodImplOptions.NoInlining)] get { return _Variance; } }

        /// <summary>
        /// 记录非标准正交方程的常数项
        /// </summary>
        private double _b;
        public double B { [MethodImpl(MethodImplOptions.NoInlining)] get { return _b; } }

        /// <summary>
        /// 记录非标准正交方程的系数项
        /// </summary>
        private double _a;
        public double A { [MethodImpl(MethodImplOptions.NoInlining)] get { return _a; } }
        
        /// <summary>
        /// 记录拟合的线性度
        /// </summary>
        private double _r;
        public double R { [MethodImpl(MethodImplOptions.NoInlining)] get { return _r; } }
        #endregion



        /// <summary>
        /// 计算期望方差
        /// </summary>
        /// <param name="data"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EstimatesExpectationAndVariance(float[] data)
        {
            // Population variance, dividing by n: {1,2,3} gives mean 2 and variance 2/3.
            _Expectation = data.Average();
            _Variance = 0.0;
            int cont = data.Length;
            for (int i=0;i< data.Length;i++)
            {
                _Variance = _Variance + (data[i] - _Expectation) * (data[i] - _Expectation) / cont;
            }
        }

        /// <summary>
        /// 线性最小二乘值拟合
        /// </summary>
        /// <param name="ydata"></param>
        /// <param name="xdata"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LinearFit_LeastSquares(float[] ydata,float [] xdata)
        {
            //数据归一化
            float abmax1 = Math.Abs(ydata.Max());
            float abmax2 = Math.Abs(xdata.Max());
            float abmax = Math.Max(abmax1, abmax2);
            // Divides the caller's ydata and xdata in place by a common factor, so the arrays are
            // changed after the call. A common scale leaves the slope unchanged, and only the
            // intercept is multiplied back afterwards.
            for (int i=0;i< ydata.Length;i++)
            {
                ydata[i] = ydata[i] / abmax;
            }
            for (int i = 0; i < xdata.Length; i++)
            {
                xdata[i] = xdata[i] / abmax;
            }
            //
            double ybag = ydata.Average();
            double xbag = xdata.Average();
            int num = ydata.Length;
            double up = 0;
            double down = 0;
            for (int i = 0; i < num; i++)
            {
                up =up+ ydata[i] * xdata[i];
                down = down+ xdata[i] * xdata[i];
            }
            // Closed-form least squares: slope = (sum(xy) - n*xbar*ybar)/(sum(x*x) - n*xbar*xbar)
            // and intercept = ybar - slope*xbar. Identical x values make the denominator zero.
            _a = (up - num * xbag * ybag) / (down - num * xbag * xbag);
            _b =  ybag - _a * xbag;
            //还原为原值
            _b = _b * abmax;
            //
            _r = 0;
            // yy holds the fitted line evaluated at the x values. _r is the Pearson correlation
            // between ydata and yy, computed as in DataAnalysis.CalculateR but in double.
            float[] yy = new float[xdata.Length];
            for (int i = 0; i < xdata.Length; i++)
            {
                yy[i] = (float)(_a * xdata[i] + _b);
            }
            double yybag = ydata.Average();
            double yyybag = yy.Average();
            //
            double up1 = 0, down1 = 0, down2 = 0;
            for (int i = 0; i < xdata.Length; i++)
            {
                up1 =up1+ (ydata[i] - yybag) * (yy[i] - yyybag);
                down1 =down1+ Math.Pow(ydata[i] - yybag, 2);
                down2 =down2+ Math.Pow(yy[i] - yyybag, 2);
            }
            _r = up1 / Math.Pow(down1 * down2, 0.5);
        }


        /// <summary>
        /// 指数拟合
        /// </summary>
        /// <param name="ydata"></param>
        /// <param name="xdata"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExponentialFit_LeastSquares(float[] ydata, float[] xdata)
        {
            // Fits ln y = A*x + ln B, so the model becomes y = B*e^(A*x) once B is exponentiated.
            // Entries with y <= 0 are left at 0 in lnydata.
            float[] lnydata = new float[ydata.Length];
            for (int i=0;i< lnydata.Length;i++)
            {
                if (ydata[i] > 0)
                {
                    lnydata[i] = (float)Math.Log(ydata[i]);
                }
            }

            // xdata is passed straight through, so the linear fit scales the caller's x values in
            // place.
            LinearFit_LeastSquares(lnydata, xdata);

            _b = Math.Exp(_b);
        }

        /// <summary>
        /// 对数拟合
        /// </summary>
        /// <param name="ydata"></param>
        /// <param name="xdata"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LogarithmFit_LeastSquares(float[] ydata, float[] xdata)
        {
            // Fits y = A*ln x + B. An x of zero gives a -infinity logarithm and a negative x gives
            // NaN. lnxdata is sized from ydata, so xdata needs at least that many entries.
            float[] lnxdata = new float[ydata.Length];
            for (int i=0;i< lnxdata.Length;i++)
            {
                lnxdata[i] = (float)Math.Log(xdata[i]);
            }
            LinearFit_LeastSquares(ydata, lnxdata);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Fitting()
        {
            _Expectation = 0.0;
            _Variance = 0.0;
        }

    }
}
