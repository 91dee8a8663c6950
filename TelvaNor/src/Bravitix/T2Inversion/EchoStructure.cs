/*
 * Builds a simulated echo train from a T2 spectrum. Each echo is the sum of amplitude × exp(−t/T2)
 * over all bins, plus uniform random noise scaled by the total amplitude divided by SNR. The two
 * shorter overloads derive the echo count from Tw and Te; one of them also builds T2Time with
 * T2Util from T2min and T2max.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Bravitix.T2Inversion;

public class EchoStructure
{
	public float[] ECHO;

	public float[] EchoTime;

	public float Te;

	public float Tw;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Structure(float[] T2Spect, float[] T2Time, float Tw, float Te, float SNR)
	{
		// The echo count is Tw / 8 / Te − 1, truncated; for example, Tw 8000 and Te 1 give 999
		// echoes.
		int echoNum = (int)(Tw / 8f / Te) - 1;
		Structure(T2Spect, T2Time, Tw, Te, echoNum, SNR);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Structure(float[] T2Spect, float T2min, float T2max, float Tw, float Te, float SNR)
	{
		int echoNum = (int)(Tw / 8f / Te) - 1;
		float[] T2Time = T2Util.GetT2TimeArray(T2min, T2max, T2Spect.Length);
		Structure(T2Spect, T2Time, Tw, Te, echoNum, SNR);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Structure(float[] T2Spect, float[] T2Time, float Tw, float Te, int EchoNum, float SNR)
	{
		this.Te = Te;
		this.Tw = Tw;
		float signalSum = T2Spect.Sum();
		ECHO = new float[EchoNum];
		EchoTime = new float[EchoNum];
		Random ran = new Random();
		for (int i = 0; i < EchoNum; i++)
		{
			// Echo i is at Te·(i+1), so the first echo is at Te, not at zero.
			EchoTime[i] = Te * (float)i + Te;
			float sum = 0f;
			for (int j = 0; j < T2Spect.Length; j++)
			{
				sum += (float)(T2Spect[j] * Math.Exp(-EchoTime[i] / T2Time[j]));
			}
			// Noise is uniform within ±signalSum/SNR.
			float noise = (float)(ran.NextDouble() - 0.5) * 2f * signalSum / SNR;
			ECHO[i] = sum + noise;
		}
	}
}
