using System;
using System.Runtime.CompilerServices;

namespace Bravitix.T2Inversion;

public static class T2Util
{
	/// <summary>
	/// T2Num times evenly spaced in log from T2min to T2max, the last pinned to T2max; 0.3 to 3000
	/// with 30 points steps by about 1.374.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static float[] GetT2TimeArray(float T2min, float T2max, int T2num)
	{
		float[] T2Time = new float[T2num];
		double interval = (Math.Log(T2max) - Math.Log(T2min)) / (T2num - 1);
		for (int i = 0; i < T2num; i++)
		{
			T2Time[i] = (float)Math.Exp(Math.Log(T2min) + i * interval);
		}
		T2Time[T2num - 1] = T2max;
		return T2Time;
	}
}
