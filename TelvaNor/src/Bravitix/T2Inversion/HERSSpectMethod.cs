/*
 * Fits a multi-exponential decay to one echo train and returns a non-negative T2 distribution.
 * Inversion builds a T2 grid of RealNoC points and a weighted exponential kernel. It then solves a
 * regularized non-negative least-squares problem twice: first with a fixed smoothing factor, then
 * with one derived from that first fit's residual and signal level. The shared matrices are filled
 * by BuildEchoWeights and BuildKernel and read by SolveDistribution, so they must run in that
 * order. SolveNonNegative uses Pivot to sweep variables into and out of an augmented normal
 * matrix.
 */
using System;
using Bravitix.MathMethod;

namespace Bravitix.T2Inversion
{
	public class HERSSpectMethod
	{
		/// <summary>
		/// Number of T2 grid points used by the kernel and solver; 24 by default. It must stay
		/// below 200, because SolveDistribution uses index RealNoC as the extra row and column of
		/// its 200-by-200 matrices.
		/// </summary>
		public int RealNoC;

		private static int MaxT2Count;

		private static int MaxEchoCount;

		/// <summary>
		/// Weighted normal matrix, the transpose of the kernel times the echo weights times the
		/// kernel, RealNoC by RealNoC.
		/// </summary>
		private float[,] normalMatrix;

		private float[,] kernelMatrix;

		/// <summary>
		/// Like kernelMatrix, but it also has rows for echoes before the fitted range.
		/// SolveDistribution uses it to build the fitted curve for every echo.
		/// </summary>
		private float[,] fullKernelMatrix;

		private int[] echoIndex;

		private float[] echoWeights;

		public float[] DIST;

		public float[] FECHO;

		public float CHI;

		public float[] ECHOTime;

		public float[] T2Time;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Inversion(float[] ECHO, float Tw, float Te, float T2min, float T2max, int T2C, float ALFA)
		{
			this.T2Time = T2Util.GetT2TimeArray(T2min, T2max, this.RealNoC);
			this.ECHOTime = EchoUtil.GetEchoTime(ECHO, Te, Te);
			this.BuildEchoWeights(ECHO.Length);
			this.BuildKernel(1, ECHO.Length, Te);
			float num = ALFA;
			// An ALFA of exactly 1 is raised to 5, and anything below 0.001 is raised to 0.001, so
			// the first solve always has a positive diagonal load.
			if (ALFA == 1f)
			{
				num = ALFA * 5f;
			}
			if ((double)num < 0.001)
			{
				num = 0.001f;
			}
			this.DIST = new float[this.RealNoC];
			this.FECHO = new float[ECHO.Length];
			this.SolveDistribution(ECHO, 1, ECHO.Length, num, ref this.CHI, ref this.DIST, ref this.FECHO);
			// The second solve uses a factor scaled by the first fit's noise estimate CHI and its
			// fitted curve.
			num = this.ComputeSmoothingFactor(ALFA, ECHO.Length, this.CHI, this.FECHO);
			this.SolveDistribution(ECHO, 1, ECHO.Length, num, ref this.CHI, ref this.DIST, ref this.FECHO);
			CurveMatching curveMatching = new CurveMatching(-99999f);
			// The spacing argument maps the RealNoC grid onto T2C points; for example, 24 and 47
			// give 23/46 = 0.5.
			this.DIST = curveMatching.ReSpacing(this.DIST, 1f, (float)this.DIST.Length, 1f, ((float)this.RealNoC - 1f) / ((float)T2C - 1f));
			for (int i = 0; i < this.DIST.Length; i++)
			{
				// Scaling by RealNoC/T2C, for example 24/47, adjusts amplitudes for the change in
				// point count.
				this.DIST[i] = this.DIST[i] * (float)this.RealNoC / (float)T2C;
			}
			this.T2Time = T2Util.GetT2TimeArray(T2min, T2max, T2C);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void BuildEchoWeights(int count)
		{
			for (int i = 0; i < count; i++)
			{
				// Weights fall linearly from 5 on the first echo to 1 on the last; for example, 5
				// echoes get 5, 4, 3, 2, 1.
				this.echoWeights[i] = 5f - 4f * (float)i / (float)(count - 1);
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private float ComputeSmoothingFactor(float alpha, int echoCount, float chi, float[] fitted)
		{
			float num = 0.01f;
			float num2 = 50f;
			int num3 = 3;
			double num4 = (double)echoCount;
			if (num4 > 500.0)
			{
				num4 = 500.0;
			}
			double num5 = (double)(alpha * 5f);
			if (num5 > 6.0)
			{
				num5 = 6.0;
			}
			// The result is sqrt(min(echoCount, 500)) times 10^(min(5·alpha, 6) − 3), divided by
			// the signal-to-noise ratio. For example, alpha 0.6 and 100 echoes with an SNR of 20
			// give 10·1/20 = 0.5, which is then clamped to the range [0.01, 50].
			float num6 = (float)(Math.Sqrt(num4) * Math.Pow(10.0, num5 - 3.0)) / this.ComputeSignalToNoise(chi, fitted, num3);
			if (num6 < num)
			{
				num6 = num;
			}
			if (num6 > num2)
			{
				num6 = num2;
			}
			return num6;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void BuildKernel(int first, int last, float echoSpacing)
		{
			// The local time buffers hold 5000 entries, so the echo range must not exceed that.
			float[] array = new float[5000];
			float[] array2 = new float[5000];
			int realNoC = this.RealNoC;
			int num = first - 1;
			int num2 = last - num;
			for (int i = 0; i < num2; i++)
			{
				this.echoIndex[i] = i + num;
				array[i] = echoSpacing * (float)(this.echoIndex[i] + 1);
				array2[i + num] = array[i];
			}
			for (int j = 0; j < num; j++)
			{
				array2[j] = echoSpacing * (float)(j + 1);
			}
			for (int k = 0; k < num; k++)
			{
				for (int l = 0; l < realNoC; l++)
				{
					// Exponents below −20 are stored as exactly 0 rather than a tiny exp value.
					double num3 = (double)(-(double)array2[k] / this.T2Time[l]);
					if (num3 < -20.0)
					{
						this.fullKernelMatrix[k, l] = 0f;
					}
					else
					{
						this.fullKernelMatrix[k, l] = (float)Math.Exp(num3);
					}
				}
			}
			for (int m = 0; m < num2; m++)
			{
				for (int n = 0; n < realNoC; n++)
				{
					double num4 = (double)(-(double)array[m] / this.T2Time[n]);
					if (num4 < -20.0)
					{
						this.kernelMatrix[m, n] = 0f;
					}
					else
					{
						this.kernelMatrix[m, n] = (float)Math.Exp(num4);
					}
					this.fullKernelMatrix[num + m, n] = this.kernelMatrix[m, n];
				}
			}
			for (int num5 = 0; num5 < realNoC; num5++)
			{
				for (int num6 = 0; num6 < realNoC; num6++)
				{
					this.normalMatrix[num5, num6] = 0f;
					for (int num7 = 0; num7 < num2; num7++)
					{
						// Each echo weight enters once per product, so this entry sums w·K·K over
						// echoes.
						this.normalMatrix[num5, num6] = this.normalMatrix[num5, num6] + this.kernelMatrix[num7, num5] * this.kernelMatrix[num7, num6] * this.echoWeights[num7];
					}
				}
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SolveDistribution(float[] echo, int first, int last, float alpha, ref float chi, ref float[] dist, ref float[] fitted)
		{
			float[] array = new float[5000];
			float[] array2 = new float[200];
			float[,] array3 = new float[200, 200];
			float[,] array4 = new float[200, 200];
			int n = 200;
			int realNoC = this.RealNoC;
			int num = first - 1;
			int num2 = last - num;
			for (int i = 0; i < num2; i++)
			{
				// The data are multiplied by the same weights, so the right-hand side computed
				// below is Kᵀ·W·y, matching normalMatrix.
				array[i] = echo[this.echoIndex[i]] * this.echoWeights[i];
			}
			for (int j = 0; j < realNoC; j++)
			{
				array3[j, realNoC] = 0f;
				for (int k = 0; k < num2; k++)
				{
					array3[j, realNoC] = array3[j, realNoC] + this.kernelMatrix[k, j] * array[k];
				}
			}
			for (int num3 = 0; num3 < realNoC; num3++)
			{
				array3[realNoC, num3] = array3[num3, realNoC];
			}
			// The corner holds the sum of squared weighted data, completing the augmented
			// (RealNoC+1)-square matrix.
			array3[realNoC, realNoC] = 0f;
			for (int num4 = 0; num4 < num2; num4++)
			{
				array3[realNoC, realNoC] = array3[realNoC, realNoC] + array[num4] * array[num4];
			}
			for (int num5 = 0; num5 < realNoC; num5++)
			{
				for (int num6 = 0; num6 < realNoC; num6++)
				{
					array3[num5, num6] = this.normalMatrix[num5, num6];
				}
			}
			for (int num7 = 0; num7 < realNoC; num7++)
			{
				// Adding alpha to the diagonal damps the solution; a larger alpha gives a
				// smoother, smaller distribution.
				array3[num7, num7] = array3[num7, num7] + alpha;
			}
			this.SolveNonNegative(array3, array4, n, realNoC, array2);
			for (int num8 = 0; num8 < realNoC; num8++)
			{
				// After the sweep, the last column holds each coefficient, and any value still
				// negative is set to 0.
				dist[num8] = array4[num8, realNoC];
				if (dist[num8] < 0f)
				{
					dist[num8] = 0f;
				}
			}
			for (int num9 = 0; num9 < last; num9++)
			{
				fitted[num9] = 0f;
				for (int l = 0; l < realNoC; l++)
				{
					fitted[num9] = fitted[num9] + dist[l] * this.fullKernelMatrix[num9, l];
				}
			}
			chi = 0f;
			for (int m = num; m < last; m++)
			{
				chi = chi + (echo[m] - fitted[m]) * (echo[m] - fitted[m]);
			}
			// CHI is the root of the squared residuals over the fitted range divided by count−1;
			// for example, 3 residuals of 1 give sqrt(3/2).
			chi = (float)Math.Sqrt((double)(chi / (float)(last - num - 1)));
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private float ComputeSignalToNoise(float noise, float[] ar, int numE)
		{
			float num = 0f;
			for (int i = 0; i < numE; i++)
			{
				// The signal level is the mean of the first numE fitted values; a noise below 0.01
				// yields the maximum ratio of 100.
				num += ar[i] / (float)numE;
			}
			float num2;
			if ((double)noise < 0.01)
			{
				num2 = 100f;
			}
			else
			{
				num2 = num / noise;
			}
			if ((double)num2 < 0.01)
			{
				num2 = 0.01f;
			}
			if (num2 > 100f)
			{
				num2 = 100f;
			}
			return num2;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SolveNonNegative(float[,] source, float[,] work, int size, int count, float[] buffer)
		{
			int i = 0;
			float num = -1f;
			for (int i2 = 0; i2 < count + 1; i2++)
			{
				for (int j = 0; j < count + 1; j++)
				{
					work[i2, j] = source[i2, j];
				}
			}
			// Every variable is swept in with sign −1, from the last to the first, which leaves a
			// negative diagonal and the unconstrained coefficients in column count.
			for (int k = 0; k < count; k++)
			{
				int num3 = count - k - 1;
				this.Pivot(work, size, count + 1, num3, num, buffer);
			}
			while (true)
			{
				float num2 = 0f;
				int num3 = -1;
				for (int i2 = 0; i2 < count; i2++)
				{
					// Among variables still in the model (negative diagonal), the one with the
					// most negative coefficient is chosen. It is swept out with sign +1, with at
					// most count−1 removals.
					if (work[i2, count] < num2 && work[i2, i2] < 0f)
					{
						num2 = work[i2, count];
						num3 = i2;
					}
				}
				if (num3 == -1)
				{
					break;
				}
				if (++i > count - 1)
				{
					break;
				}
				num = 1f;
				this.Pivot(work, size, count + 1, num3, num, buffer);
			}
			for (int i2 = 0; i2 < count; i2++)
			{
				// A positive diagonal marks a removed variable, whose coefficient is forced to 0.
				if (work[i2, i2] > 0f)
				{
					work[i2, count] = 0f;
				}
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Pivot(float[,] matrix, int size, int order, int pivot, float sign, float[] buffer)
		{
			// Pivot sweeps one variable using the upper-triangle row and column. For example, with
			// pivot 2, cross term 4 and sign −1, the diagonal becomes −0.5 and the column entry
			// becomes 4/2 = 2.
			float num = matrix[pivot, pivot];
			for (int i = 0; i <= pivot; i++)
			{
				buffer[i] = matrix[i, pivot];
				matrix[i, pivot] = 0f;
			}
			for (int i = pivot; i < order; i++)
			{
				buffer[i] = matrix[pivot, i];
				matrix[pivot, i] = 0f;
			}
			buffer[pivot] = sign;
			for (int i = 0; i < order; i++)
			{
				for (int j = 0; j < order; j++)
				{
					matrix[i, j] = matrix[i, j] - buffer[i] * buffer[j] / num;
				}
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public HERSSpectMethod()
		{
			this.RealNoC = 24;
			this.normalMatrix = new float[HERSSpectMethod.MaxT2Count, HERSSpectMethod.MaxT2Count];
			this.kernelMatrix = new float[HERSSpectMethod.MaxEchoCount, HERSSpectMethod.MaxT2Count];
			this.fullKernelMatrix = new float[HERSSpectMethod.MaxEchoCount, HERSSpectMethod.MaxT2Count];
			this.echoIndex = new int[HERSSpectMethod.MaxEchoCount];
			this.echoWeights = new float[HERSSpectMethod.MaxEchoCount];
			this.T2Time = new float[HERSSpectMethod.MaxT2Count];
		}

		/// <summary>
		/// Runs before any instance is built, so the constructor sizes its arrays at 210 T2 points
		/// and 6000 echoes.
		/// </summary>
		static HERSSpectMethod()
		{
			HERSSpectMethod.MaxT2Count = 210;
			HERSSpectMethod.MaxEchoCount = 6000;
		}
	}
}
