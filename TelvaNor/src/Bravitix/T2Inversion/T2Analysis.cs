/*
 * Derives summary values from a T2 distribution held as parallel arrays of times and amplitudes:
 * the half-cumulative T2, the weighted geometric mean T2, amplitude sums over T2 ranges, and
 * permeability. The range-sum methods all delegate to GetT2SubCount. The array-taking permeability
 * overloads combine those sums and T2GM, then call their scalar overloads. T2Time is treated as
 * ascending, with its first and last entries as the range ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Bravitix.T2Inversion;

public class T2Analysis
{
	/// <summary>
	/// Scans the running amplitude sum for the first pair of points whose cumulative values bracket
	/// half the total, then interpolates between their times with a 1E-06 tolerance. Example:
	/// amplitudes 1,2,3,4 give a half of 5; at i=1 the sum is 3 and adding 3 gives 6, so the result
	/// lies between T2Time[1] and T2Time[2]. Returns -99999 when no pair brackets the half, such as
	/// when the first amplitude alone exceeds it.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public float CaculateT2Middle(float[] T2Time, float[] T2Amp)
	{
		MathMethod.Interpolater p = new MathMethod.Interpolater();
		float halfSum = T2Amp.Sum() / 2f;
		float temp = 0f;
		for (int i = 0; i < T2Amp.Length - 1; i++)
		{
			temp += T2Amp[i];
			if (temp <= halfSum && temp + T2Amp[i + 1] >= halfSum)
			{
				return p.getFEMiddleData(temp, T2Time[i], temp + T2Amp[i + 1], T2Time[i + 1], halfSum, 1E-06f);
			}
		}
		return -99999f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public double CaculateT2Middle(double[] T2Time, double[] T2Amp)
	{
		MathMethod.Interpolater p = new MathMethod.Interpolater();
		double halfSum = T2Amp.Sum() / 2.0;
		double temp = 0.0;
		for (int i = 0; i < T2Amp.Length - 1; i++)
		{
			temp += T2Amp[i];
			if (temp <= halfSum && temp + T2Amp[i + 1] >= halfSum)
			{
				return p.getDEMiddleData(temp, T2Time[i], temp + T2Amp[i + 1], T2Time[i + 1], halfSum, 1E-06);
			}
		}
		return -99999.0;
	}

	/// <summary>
	/// Takes exp of the amplitude-weighted mean of ln T2 and clamps it into the T2Time range.
	/// Example: times 1 and 100 with equal amplitudes give exp((0 + 4.605)/2) = 10.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public float CaculateT2GM(float[] T2Time, float[] T2Amp)
	{
		float T2GM = -9999f;
		float temp = 0f;
		for (int i = 0; i < T2Amp.Length; i++)
		{
			temp += T2Amp[i] * (float)Math.Log(T2Time[i]);
		}
		T2GM = (float)Math.Exp(temp / T2Amp.Sum());
		if (T2GM < T2Time.First())
		{
			T2GM = T2Time.First();
		}
		if (T2GM > T2Time.Last())
		{
			T2GM = T2Time.Last();
		}
		return T2GM;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public double CaculateT2GM(double[] T2Time, double[] T2Amp)
	{
		double T2GM = -9999.0;
		double temp = 0.0;
		for (int i = 0; i < T2Amp.Length; i++)
		{
			temp += T2Amp[i] * Math.Log(T2Time[i]);
		}
		T2GM = Math.Exp(temp / T2Amp.Sum());
		if (T2GM < T2Time.First())
		{
			T2GM = T2Time.First();
		}
		if (T2GM > T2Time.Last())
		{
			T2GM = T2Time.Last();
		}
		return T2GM;
	}

	/// <summary>
	/// PORT, PORE and PORF sum from their cutoff up to the largest T2. PORB sums from the smallest
	/// T2 up to T2C, so PORF and PORB with the same T2C split the spectrum.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public float CaculatePORT(float[] T2Time, float[] T2Amp, float T2Min)
	{
		return GetT2SubCount(T2Time, T2Amp, T2Min, T2Time.Max());
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public float CaculatePORE(float[] T2Time, float[] T2Amp, float T2CC)
	{
		return GetT2SubCount(T2Time, T2Amp, T2CC, T2Time.Max());
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public float CaculatePORF(float[] T2Time, float[] T2Amp, float T2C)
	{
		return GetT2SubCount(T2Time, T2Amp, T2C, T2Time.Max());
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public float CaculatePORB(float[] T2Time, float[] T2Amp, float T2C)
	{
		return GetT2SubCount(T2Time, T2Amp, T2Time.Min(), T2C);
	}

	/// <summary>
	/// Returns one sum per interval between consecutive cutoffs plus the two outer intervals, so n
	/// ascending cutoffs give n+1 values; for example, cutoffs 3 and 33 give first..3, 3..33 and
	/// 33..last.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public float[] CaculatePORBin(float[] T2Time, float[] T2Amp, float[] T2CBin)
	{
		float[] BinRet = new float[T2CBin.Length + 1];
		BinRet[0] = GetT2SubCount(T2Time, T2Amp, T2Time.First(), T2CBin.First());
		BinRet[T2CBin.Length] = GetT2SubCount(T2Time, T2Amp, T2CBin.Last(), T2Time.Last());
		for (int i = 1; i < T2CBin.Length; i++)
		{
			BinRet[i] = GetT2SubCount(T2Time, T2Amp, T2CBin[i - 1], T2CBin[i]);
		}
		return BinRet;
	}

	/// <summary>
	/// Every entry starts at the first T2 and ends at each cutoff in turn, then at the last T2; for
	/// example, cutoffs 3 and 33 give first..3, first..33 and first..last.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public float[] CaculatePORBin_MinAdd(float[] T2Time, float[] T2Amp, float[] T2CBin)
	{
		float[] BinRet = new float[T2CBin.Length + 1];
		BinRet[0] = GetT2SubCount(T2Time, T2Amp, T2Time.First(), T2CBin.First());
		BinRet[T2CBin.Length] = GetT2SubCount(T2Time, T2Amp, T2Time.First(), T2Time.Last());
		for (int i = 1; i < T2CBin.Length; i++)
		{
			BinRet[i] = GetT2SubCount(T2Time, T2Amp, T2Time.First(), T2CBin[i]);
		}
		return BinRet;
	}

	/// <summary>
	/// Accumulates from the long-T2 end, walking the cutoffs downward; for example, cutoffs 3 and
	/// 33 give 33..last, 3..last and first..last.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public float[] CaculatePORBin_MaxAdd(float[] T2Time, float[] T2Amp, float[] T2CBin)
	{
		float[] BinRet = new float[T2CBin.Length + 1];
		BinRet[0] = GetT2SubCount(T2Time, T2Amp, T2CBin.Last(), T2Time.Last());
		BinRet[T2CBin.Length] = GetT2SubCount(T2Time, T2Amp, T2Time.First(), T2Time.Last());
		for (int i = 1; i < T2CBin.Length; i++)
		{
			BinRet[i] = GetT2SubCount(T2Time, T2Amp, T2CBin[T2CBin.Length - i - 1], T2Time.Last());
		}
		return BinRet;
	}

	/// <summary>
	/// Adds the amplitude of every point whose ln T2 lies in range. It then corrects each end that
	/// falls strictly between two points, treating each point as owning the linear-T2 interval
	/// halfway to its neighbours.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public float GetT2SubCount(float[] T2TimeR, float[] T2Amp, float T2MinR, float T2MaxR)
	{
		float retvalue = 0f;
		float[] logT2 = new float[T2TimeR.Length];
		for (int i = 0; i < logT2.Length; i++)
		{
			logT2[i] = (float)Math.Log(T2TimeR[i]);
		}
		float T2Min = (float)Math.Log(T2MinR);
		float T2Max = (float)Math.Log(T2MaxR);
		List<int> logT2InRoI = new List<int>();
		List<int> overLeftIndex = new List<int>();
		List<int> overRightIndex = new List<int>();
		if (logT2.First() >= T2Min)
		{
			logT2InRoI.Add(0);
		}
		for (int i = 1; i < logT2.Length; i++)
		{
			if (logT2[i] >= T2Min && logT2[i] <= T2Max)
			{
				logT2InRoI.Add(i);
			}
			if (logT2[i - 1] < T2Min && logT2[i] > T2Min)
			{
				overLeftIndex.Add(i - 1);
				overLeftIndex.Add(i);
			}
			if (logT2[i - 1] < T2Max && logT2[i] > T2Max)
			{
				overRightIndex.Add(i - 1);
				overRightIndex.Add(i);
			}
		}
		for (int i = 0; i < logT2InRoI.Count; i++)
		{
			retvalue += T2Amp[logT2InRoI[i]];
		}
		if (overLeftIndex.Count == 2)
		{
			// Takes the fraction of the straddling gap above T2Min, in linear T2, minus one half.
			// Example: points at 1 and 3 with T2Min 2.5 give −0.25, removing a quarter of the
			// point at 3, while T2Min 1.5 gives +0.25, adding a quarter of the point at 1.
			float prop3 = (float)((Math.Exp(logT2[overLeftIndex[1]]) - Math.Exp(T2Min)) / (Math.Exp(logT2[overLeftIndex[1]]) - Math.Exp(logT2[overLeftIndex[0]])));
			float prop4 = prop3 - 0.5f;
			if (prop4 < 0f)
			{
				retvalue += prop4 * T2Amp[overLeftIndex[1]];
			}
			if (prop4 > 0f)
			{
				retvalue += prop4 * T2Amp[overLeftIndex[0]];
			}
		}
		if (overRightIndex.Count == 2)
		{
			// Mirrors the lower edge: a positive excess adds part of the point above T2Max, and a
			// negative one removes part of the point below it, which was counted whole.
			float prop2 = (float)((Math.Exp(T2Max) - Math.Exp(logT2[overRightIndex[0]])) / (Math.Exp(logT2[overRightIndex[1]]) - Math.Exp(logT2[overRightIndex[0]])));
			float prop1 = prop2 - 0.5f;
			if (prop1 > 0f)
			{
				retvalue += prop1 * T2Amp[overRightIndex[1]];
			}
			if (prop1 < 0f)
			{
				retvalue += prop1 * T2Amp[overRightIndex[0]];
			}
		}
		return retvalue;
	}

	/// <summary>
	/// Works on ln T2, giving each point a cell between the midpoints to its neighbours (end cells
	/// stop at the point), with edge heights averaged from neighbouring amplitudes. The in-range
	/// area is rescaled as total amplitude × in-range area / total area. Returns 0 unless the total
	/// area is positive and no smaller than the in-range area.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public float GetT2SubCount_Area(float[] T2Time, float[] T2Amp, float T2Min, float T2Max)
	{
		float retvalue = 0f;
		float totalArea = T2Amp.Sum();
		float totalarea = 0f;
		float intArea = 0f;
		float[] xaxes = new float[T2Time.Length];
		T2Min = (float)Math.Log(T2Min);
		T2Max = (float)Math.Log(T2Max);
		for (int j = 0; j < T2Time.Length; j++)
		{
			xaxes[j] = (float)Math.Log(T2Time[j]);
		}
		float[] xaxesL = new float[xaxes.Length];
		float[] yAmpL = new float[xaxes.Length];
		for (int i = 0; i < xaxes.Length; i++)
		{
			if (i == 0)
			{
				xaxesL[i] = xaxes[i];
				yAmpL[i] = T2Amp[i];
			}
			else
			{
				xaxesL[i] = xaxes[i] - (xaxes[i] - xaxes[i - 1]) / 2f;
				yAmpL[i] = (T2Amp[i] + T2Amp[i - 1]) / 2f;
			}
		}
		float[] xaxesR = new float[xaxes.Length];
		float[] yAmpR = new float[xaxes.Length];
		for (int i = 0; i < xaxes.Length; i++)
		{
			if (i == xaxes.Length - 1)
			{
				xaxesR[i] = xaxes[i];
				yAmpR[i] = T2Amp[i];
			}
			else
			{
				xaxesR[i] = xaxes[i] + (xaxes[i + 1] - xaxes[i]) / 2f;
				yAmpR[i] = (T2Amp[i + 1] + T2Amp[i]) / 2f;
			}
		}
		for (int i = 0; i < xaxes.Length; i++)
		{
			totalarea += (xaxesR[i] - xaxesL[i]) * T2Amp[i];
		}
		for (int i = 0; i < xaxes.Length; i++)
		{
			if (xaxesL[i] >= T2Min && xaxesR[i] <= T2Max)
			{
				intArea += (xaxesR[i] - xaxesL[i]) * T2Amp[i];
			}
			if (xaxesL[i] >= T2Min && xaxesL[i] < T2Max && xaxesR[i] > T2Max)
			{
				// A cell cut only by T2Max adds a trapezoid from its left edge to T2Max, with the
				// height there interpolated linearly between the edge heights.
				intArea += (T2Max - xaxesL[i]) * (yAmpL[i] + (T2Max - xaxesL[i]) / (xaxesR[i] - xaxesL[i]) * (yAmpR[i] - yAmpL[i]) / 2f);
			}
			if (xaxesR[i] > T2Min && xaxesR[i] <= T2Max && xaxesL[i] < T2Min)
			{
				// A cell cut only by T2Min adds a trapezoid from T2Min to its right edge.
				intArea += ((T2Min - xaxesL[i]) / (xaxesR[i] - xaxesL[i]) * (yAmpR[i] - yAmpL[i]) + yAmpL[i] + yAmpR[i]) * (xaxesR[i] - T2Min) / 2f;
			}
			if (xaxesL[i] < T2Min && xaxesR[i] > T2Max)
			{
				// When both limits fall inside one cell, the area is a trapezoid between the
				// interpolated heights at T2Min and T2Max.
				intArea += (2f * yAmpL[i] + (T2Min + T2Max - 2f * xaxesL[i]) / (xaxesR[i] - xaxesL[i]) * (yAmpR[i] - yAmpL[i])) * (T2Max - T2Min) / 2f;
			}
		}
		if (totalarea > 0f && intArea <= totalarea)
		{
			retvalue = totalArea * intArea / totalarea;
		}
		return retvalue;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public float CaculatePermSDR(float[] T2Time, float[] T2Amp, float T2CC, float A, float B, float C)
	{
		float retvalue = -99999f;
		float PORE = CaculatePORE(T2Time, T2Amp, T2CC);
		float T2GM = CaculateT2GM(T2Time, T2Amp);
		retvalue = CaculatePermSDR(PORE, T2GM, A, B, C);
		return retvalue;
	}

	/// <summary>
	/// Here C is the exponent on PORE and B the exponent on T2GM.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public float CaculatePermSDR(float PORE, float T2GM, float A, float B, float C)
	{
		float retvalue = -99999f;
		retvalue = A * (float)Math.Pow(PORE, C) * (float)Math.Pow(T2GM, B);
		return retvalue;
	}

	/// <summary>
	/// PORF and PORB split the spectrum at T2C, while PORE uses the separate T2CC cutoff.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public float CaculatePermTimCoa_CUT(float[] T2Time, float[] T2Amp, float T2CC, float T2C, float A, float B, float C)
	{
		float retvalue = -99999f;
		float PORE = CaculatePORE(T2Time, T2Amp, T2CC);
		float PORF = CaculatePORF(T2Time, T2Amp, T2C);
		float PORB = CaculatePORB(T2Time, T2Amp, T2C);
		retvalue = CaculatePermTimCoa_CUT(PORE, PORF, PORB, A, B, C);
		return retvalue;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public float CaculatePermTimCoa_CUT(float PORE, float PORF, float PORB, float A, float B, float C)
	{
		float retvalue = -99999f;
		// A zero PORB becomes 1E-06 so that the ratio PORF/PORB stays finite.
		if (PORB == 0f)
		{
			PORB = 1E-06f;
		}
		retvalue = A * 10000f * (float)Math.Pow(PORE, B) * (float)Math.Pow(PORF / PORB, C);
		return retvalue;
	}
}
