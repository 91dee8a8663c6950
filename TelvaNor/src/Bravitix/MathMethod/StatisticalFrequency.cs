/*
 * Builds relative-frequency histograms of float samples over equal-width bins, and derives
 * cumulative curves and an error measure from them. Each public StatisticFrequency_ method chooses
 * a range and a bin count, replaces the location and frequency fields, and passes them to
 * ComputeFrequency to fill. Location and Frequency return the arrays from the latest call, so read
 * them before the next call replaces them. StatisticCumulativeFrequencyError runs two histograms
 * in a row on this same state and leaves the apparent-values histogram behind.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Bravitix.MathMethod
{
	public class StatisticalFrequency
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public StatisticalFrequency()
		{
		}

		public float[] Location
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.location;
			}
		}

		public float[] Frequency
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.frequency;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void StatisticFrequency_Auto(float[] data)
		{
			int num = 10;
			// Ten bins span the data's own range, so data from 2 to 7 gives a bin width of 0.5.
			float num2 = (data.Max() - data.Min()) / (float)num;
			this.frequency = new float[num];
			this.location = new float[num];
			this.ComputeFrequency(data, this.frequency, this.location, data.Min(), num2, data.Max());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void StatisticFrequency_Auto(float[] data, int count)
		{
			float num = (data.Max() - data.Min()) / (float)count;
			this.frequency = new float[count];
			this.location = new float[count];
			this.ComputeFrequency(data, this.frequency, this.location, data.Min(), num, data.Max());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void StatisticFrequency_ConstPosition(float[] data, float min, float max)
		{
			int num = 20;
			// Twenty bins cover the caller's range rather than the data's, and values outside
			// [min, max] fall into no bin.
			float num2 = (max - min) / (float)num;
			this.frequency = new float[num];
			this.location = new float[num];
			this.ComputeFrequency(data, this.frequency, this.location, min, num2, max);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void StatisticFrequency_ConstPosition(float[] data, float min, float max, int num)
		{
			float num2 = (max - min) / (float)num;
			this.frequency = new float[num];
			this.location = new float[num];
			this.ComputeFrequency(data, this.frequency, this.location, min, num2, max);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ComputeFrequency(float[] data, float[] frequency, float[] location, float start, float width, float end)
		{
			for (int i = 0; i < location.Length; i++)
			{
				// Stores bin centres: with start 0 and width 1 they are 0.5, 1.5 and so on.
				location[i] = (0.5f + i) * width + start;
			}
			for (int i = 0; i < data.Length; i++)
			{
				float value = data[i];
				for (int j = 0; j < location.Length; j++)
				{
					float lower = location[j] - width / 2f;
					float upper = location[j] + width / 2f;
					// Bins are half-open, except the last bin, which also counts a value up to end, the
					// range's top edge.
					if (value >= lower && (value < upper || (j == location.Length - 1 && value <= end)))
					{
						// Each hit adds 1/n, so each value is a share of all samples, and the
						// shares add up to 1 only when every value lands in a bin.
						frequency[j] += 1f / data.Length;
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public float[] StatisticCumulativeFrequency(float[] frequency)
		{
			float[] array = new float[frequency.Length];
			// Running sum: shares 0.2, 0.3 and 0.5 become 0.2, 0.5 and 1.0.
			array[0] = frequency[0];
			for (int i = 1; i < frequency.Length; i++)
			{
				array[i] += frequency[i] + array[i - 1];
			}
			return array;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public float[] StatisticCumulativeFrequencyError(float[] trueValues, float[] apparentValues, float[] Points)
		{
			// Both samples use one shared range and 20 bins, so their cumulative curves line up
			// bin by bin.
			float num = Math.Min(trueValues.Min(), apparentValues.Min());
			float num2 = Math.Max(trueValues.Max(), apparentValues.Max());
			this.StatisticFrequency_ConstPosition(trueValues, num, num2, 20);
			// Keeps this array before the next call puts a new one in the field.
			float[] result = this.frequency;
			this.StatisticFrequency_ConstPosition(apparentValues, num, num2, 20);
			float[] result3 = this.frequency;
			float[] array = this.StatisticCumulativeFrequency(result);
			float[] array2 = this.StatisticCumulativeFrequency(result3);
			// Holds one bin index per requested level, found on the true-values curve only.
			int[] array3 = new int[Points.Length];
			for (int i = 0; i < Points.Length; i++)
			{
				float num3 = Points[i];
				array3[i] = array.Length - 1;
				for (int j = 0; j < array.Length; j++)
				{
					// Picks the first bin whose cumulative share reaches the level; if none does,
					// the index stays at the last bin.
					if (num3 <= array[j])
					{
						array3[i] = j;
						break;
					}
				}
			}
			float[] array4 = new float[array3.Length];
			for (int k = 0; k < array4.Length; k++)
			{
				// Gives the relative gap between the two cumulative shares at the chosen bin:
				// shares of 0.6 and 0.4 give |0.2 / 1.0| = 0.2.
				array4[k] = Math.Abs((array[array3[k]] - array2[array3[k]]) / (array[array3[k]] + array2[array3[k]]));
			}
			return array4;
		}

		/// <summary>
		/// Holds the bin centres from the latest histogram call, index-aligned with frequency.
		/// </summary>
		private float[] location;

		private float[] frequency;
	}
}
