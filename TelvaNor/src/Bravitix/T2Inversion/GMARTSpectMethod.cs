using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Bravitix.MathMethod;

namespace Bravitix.T2Inversion;

/// <summary>
/// Inverts one echo train onto T2C log-spaced bins from T2min to T2max. The kernel is
/// exp(-t/T2) with echo i at (i+1)·Te, as in HERSSpectMethod and EchoStructure; Tw does not
/// enter it. With weighting on, echo weights fall linearly from the given first-echo weight to 1
/// on the last echo. Every method sets DIST (T2C amplitudes), FECHO (the fitted train), CHI (RMS
/// misfit over n-1), EchoTime and T2time.
/// </summary>
public class GMARTSpectMethod
{
	public float CHI;

	public float[] DIST;

	public float[] FECHO;

	public float[] EchoTime;

	public float[] T2time;

	private float[,] kernel;

	private float[] weights;

	/// <summary>
	/// Least squares regularised by alfa times the squared second differences of the
	/// distribution: the SVD of the stack [W^½·K; √alfa·L] gives the solution, the generalised
	/// SVD of the pair (K, L). Amplitudes may come out negative.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Inversion_GSVD(float[] ECHO, float Tw, float Te, float T2min, float T2max, int T2C, float ALFA, int FirstWeight, bool IsWeight)
	{
		BuildKernel(ECHO, Te, T2min, T2max, T2C, FirstWeight, IsWeight);
		SVD_Float svd = SolveStacked(ECHO, ALFA, out float[] rhs);
		float[] dist = new float[T2C];
		float limit = svd.S[0] * 1E-06f;
		for (int k = 0; k < T2C; k++)
		{
			if (svd.S[k] <= limit)
			{
				continue;
			}
			float coef = 0f;
			for (int i = 0; i < rhs.Length; i++)
			{
				coef += svd.U[i, k] * rhs[i];
			}
			coef /= svd.S[k];
			for (int j = 0; j < T2C; j++)
			{
				dist[j] += coef * svd.V[j, k];
			}
		}
		Finish(ECHO, dist);
	}

	/// <summary>
	/// The GSVD problem with every amplitude kept at zero or above. The stack's SVD reduces it to
	/// T2C rows (diag(S)·Vᵀ and Uᵀ·rhs), on which Lawson-Hanson active sets are solved.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Inversion_GMPH(float[] ECHO, float Tw, float Te, float T2min, float T2max, int T2C, float ALFA, int FirstWeight, bool IsWeight)
	{
		BuildKernel(ECHO, Te, T2min, T2max, T2C, FirstWeight, IsWeight);
		SVD_Float svd = SolveStacked(ECHO, ALFA, out float[] rhs);
		float[,] a = new float[T2C, T2C];
		float[] b = new float[T2C];
		for (int k = 0; k < T2C; k++)
		{
			for (int j = 0; j < T2C; j++)
			{
				a[k, j] = svd.S[k] * svd.V[j, k];
			}
			for (int i = 0; i < rhs.Length; i++)
			{
				b[k] += svd.U[i, k] * rhs[i];
			}
		}
		Finish(ECHO, SolveNonNegative(a, b));
	}

	/// <summary>
	/// Truncated, damped SVD of W^½·K: components with a singular value under S[0]/SNR are
	/// dropped, the rest are damped by S²/(S²+alfa).
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Inversion_SVD(float[] ECHO, float Tw, float Te, float T2min, float T2max, int T2C, float ALFA, float SNR, int FirstWeight, bool IsWeight)
	{
		BuildKernel(ECHO, Te, T2min, T2max, T2C, FirstWeight, IsWeight);
		int m = ECHO.Length;
		float[,] a = new float[m, T2C];
		float[] rhs = new float[m];
		for (int i = 0; i < m; i++)
		{
			float w = (float)Math.Sqrt(weights[i]);
			rhs[i] = w * ECHO[i];
			for (int j = 0; j < T2C; j++)
			{
				a[i, j] = w * kernel[i, j];
			}
		}
		SVD_Float svd = new SVD_Float();
		svd.SVD(a, 1E-06f);
		float[] dist = new float[T2C];
		int count = Math.Min(m, T2C);
		for (int k = 0; k < count; k++)
		{
			float s = svd.S[k];
			if (s <= 0f || s < svd.S[0] / SNR)
			{
				break;
			}
			float coef = 0f;
			for (int i = 0; i < m; i++)
			{
				coef += svd.U[i, k] * rhs[i];
			}
			coef = coef * s / (s * s + ALFA);
			for (int j = 0; j < T2C; j++)
			{
				dist[j] += coef * svd.V[j, k];
			}
		}
		Finish(ECHO, dist);
	}

	/// <summary>
	/// Simultaneous iterative reconstruction from zero: x += C·Kᵀ·R·(echo - K·x) with R and C the
	/// inverse row and column sums of K, amplitudes clipped at zero after each step. Stops after
	/// MaxIter steps, or when the misfit norm changes by less than Tol of itself.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Inversion_SIRT(float[] ECHO, float Tw, float Te, float T2min, float T2max, int T2C, int MaxIter, float Tol, bool IsWeight)
	{
		BuildKernel(ECHO, Te, T2min, T2max, T2C, 5, IsWeight);
		int m = ECHO.Length;
		double[] rowSum = new double[m];
		double[] colSum = new double[T2C];
		for (int i = 0; i < m; i++)
		{
			for (int j = 0; j < T2C; j++)
			{
				double v = weights[i] * kernel[i, j];
				rowSum[i] += v;
				colSum[j] += v;
			}
		}
		double[] x = new double[T2C];
		double[] r = new double[m];
		double[] step = new double[T2C];
		double last = double.MaxValue;
		for (int it = 0; it < MaxIter; it++)
		{
			double norm = 0.0;
			for (int i = 0; i < m; i++)
			{
				double f = 0.0;
				for (int j = 0; j < T2C; j++)
				{
					f += kernel[i, j] * x[j];
				}
				r[i] = ECHO[i] - f;
				norm += weights[i] * r[i] * r[i];
			}
			norm = Math.Sqrt(norm);
			if (Math.Abs(last - norm) <= Tol * norm)
			{
				break;
			}
			last = norm;
			Array.Clear(step, 0, T2C);
			for (int i = 0; i < m; i++)
			{
				if (rowSum[i] <= 0.0)
				{
					continue;
				}
				double ri = weights[i] * r[i] / rowSum[i];
				for (int j = 0; j < T2C; j++)
				{
					step[j] += weights[i] * kernel[i, j] * ri;
				}
			}
			for (int j = 0; j < T2C; j++)
			{
				if (colSum[j] > 0.0)
				{
					x[j] = Math.Max(0.0, x[j] + step[j] / colSum[j]);
				}
			}
		}
		float[] dist = new float[T2C];
		for (int j = 0; j < T2C; j++)
		{
			dist[j] = (float)x[j];
		}
		Finish(ECHO, dist);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void BuildKernel(float[] ECHO, float Te, float T2min, float T2max, int T2C, float FirstWeight, bool IsWeight)
	{
		int m = ECHO.Length;
		EchoTime = EchoUtil.GetEchoTime(ECHO, Te, Te);
		T2time = T2Util.GetT2TimeArray(T2min, T2max, T2C);
		kernel = new float[m, T2C];
		weights = new float[m];
		for (int i = 0; i < m; i++)
		{
			weights[i] = 1f;
			if (IsWeight && m > 1)
			{
				weights[i] = FirstWeight - (FirstWeight - 1f) * (float)i / (float)(m - 1);
			}
			for (int j = 0; j < T2C; j++)
			{
				kernel[i, j] = (float)Math.Exp(-EchoTime[i] / T2time[j]);
			}
		}
	}

	/// <summary>
	/// SVD of [W^½·K; √alfa·L], L the (T2C-2)×T2C second-difference operator; rhs is [W^½·echo; 0].
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private SVD_Float SolveStacked(float[] ECHO, float ALFA, out float[] rhs)
	{
		int m = ECHO.Length;
		int n = T2time.Length;
		int rows = m + Math.Max(n - 2, 0);
		float[,] a = new float[rows, n];
		rhs = new float[rows];
		for (int i = 0; i < m; i++)
		{
			float w = (float)Math.Sqrt(weights[i]);
			rhs[i] = w * ECHO[i];
			for (int j = 0; j < n; j++)
			{
				a[i, j] = w * kernel[i, j];
			}
		}
		float root = (float)Math.Sqrt(Math.Max(ALFA, 0f));
		for (int i = 0; i < n - 2; i++)
		{
			a[m + i, i] = root;
			a[m + i, i + 1] = -2f * root;
			a[m + i, i + 2] = root;
		}
		SVD_Float svd = new SVD_Float();
		svd.SVD(a, 1E-06f);
		return svd;
	}

	/// <summary>
	/// Lawson-Hanson: min |a·x - b| with x ≥ 0, each passive set solved through SVD_Float.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static float[] SolveNonNegative(float[,] a, float[] b)
	{
		int m = a.GetLength(0);
		int n = a.GetLength(1);
		float[] x = new float[n];
		bool[] passive = new bool[n];
		float[] w = Gradient(a, b, x);
		float tol = 0f;
		for (int j = 0; j < n; j++)
		{
			tol = Math.Max(tol, Math.Abs(w[j]));
		}
		tol *= 1E-05f;
		for (int outer = 0; outer < 3 * n; outer++)
		{
			int best = -1;
			for (int j = 0; j < n; j++)
			{
				if (!passive[j] && w[j] > tol && (best < 0 || w[j] > w[best]))
				{
					best = j;
				}
			}
			if (best < 0)
			{
				break;
			}
			passive[best] = true;
			while (true)
			{
				float[] z = SolvePassive(a, b, passive);
				float step = 1f;
				bool feasible = true;
				for (int j = 0; j < n; j++)
				{
					if (passive[j] && z[j] <= 0f)
					{
						feasible = false;
						float t = x[j] / (x[j] - z[j]);
						if (t < step)
						{
							step = t;
						}
					}
				}
				if (feasible)
				{
					x = z;
					break;
				}
				bool any = false;
				for (int j = 0; j < n; j++)
				{
					x[j] += step * (z[j] - x[j]);
					if (passive[j] && x[j] <= 1E-12f)
					{
						passive[j] = false;
						x[j] = 0f;
						any = true;
					}
				}
				if (!any)
				{
					break;
				}
			}
			w = Gradient(a, b, x);
		}
		return x;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static float[] Gradient(float[,] a, float[] b, float[] x)
	{
		int m = a.GetLength(0);
		int n = a.GetLength(1);
		float[] r = new float[m];
		for (int i = 0; i < m; i++)
		{
			r[i] = b[i];
			for (int j = 0; j < n; j++)
			{
				r[i] -= a[i, j] * x[j];
			}
		}
		float[] w = new float[n];
		for (int j = 0; j < n; j++)
		{
			for (int i = 0; i < m; i++)
			{
				w[j] += a[i, j] * r[i];
			}
		}
		return w;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static float[] SolvePassive(float[,] a, float[] b, bool[] passive)
	{
		int m = a.GetLength(0);
		int n = a.GetLength(1);
		List<int> cols = new List<int>();
		for (int j = 0; j < n; j++)
		{
			if (passive[j])
			{
				cols.Add(j);
			}
		}
		float[,] sub = new float[m, cols.Count];
		for (int i = 0; i < m; i++)
		{
			for (int k = 0; k < cols.Count; k++)
			{
				sub[i, k] = a[i, cols[k]];
			}
		}
		SVD_Float svd = new SVD_Float();
		svd.SVD(sub, 1E-06f);
		float[] z = new float[n];
		float limit = svd.S[0] * 1E-06f;
		for (int k = 0; k < svd.S.Length; k++)
		{
			if (svd.S[k] <= limit)
			{
				continue;
			}
			float coef = 0f;
			for (int i = 0; i < m; i++)
			{
				coef += svd.U[i, k] * b[i];
			}
			coef /= svd.S[k];
			for (int c = 0; c < cols.Count; c++)
			{
				z[cols[c]] += coef * svd.V[c, k];
			}
		}
		return z;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Finish(float[] ECHO, float[] dist)
	{
		int m = ECHO.Length;
		DIST = dist;
		FECHO = new float[m];
		double chi = 0.0;
		for (int i = 0; i < m; i++)
		{
			float f = 0f;
			for (int j = 0; j < dist.Length; j++)
			{
				f += dist[j] * kernel[i, j];
			}
			FECHO[i] = f;
			chi += (ECHO[i] - f) * (ECHO[i] - f);
		}
		CHI = (float)Math.Sqrt(chi / (m - 1));
	}
}
