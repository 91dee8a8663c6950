using System;
using System.Linq;
using Bravitix.T2Inversion;
using Xunit;

// The inversion methods and the T2 analysis rules of Bravitix.T2Inversion.
public class T2InversionTests
{
    static readonly float[] Axis = T2Util.GetT2TimeArray(0.3f, 3000f, 30);
    static readonly float[] Flat = Enumerable.Repeat(10f, 30).ToArray();

    // Two peaks, at about 3 ms and 160 ms, on 100 points from 0.3 to 3000 ms.
    static float[] TwoPeaks(int n)
    {
        float[] t = T2Util.GetT2TimeArray(0.3f, 3000f, n);
        return t.Select(x => Math.Log10(x))
            .Select(l => (float)(Math.Exp(-(l - 0.5) * (l - 0.5) / 0.08) + 1.5 * Math.Exp(-(l - 2.2) * (l - 2.2) / 0.1)))
            .ToArray();
    }

    [Fact]
    public void NonNegativeGmphMatchesGsvdMisfitWithoutNegativeBins()
    {
        var es = new EchoStructure();
        es.Structure(TwoPeaks(100), 0.3f, 3000f, 3200f, 0.4f, 100f);
        var gsvd = new GMARTSpectMethod();
        gsvd.Inversion_GSVD(es.ECHO, 3200f, 0.4f, 0.3f, 3000f, 24, 5f, 5, true);
        var gmph = new GMARTSpectMethod();
        gmph.Inversion_GMPH(es.ECHO, 3200f, 0.4f, 0.3f, 3000f, 24, 5f, 5, true);
        Assert.Contains(gsvd.DIST, d => d < 0);
        Assert.All(gmph.DIST, d => Assert.True(d >= 0));
        Assert.InRange(gmph.CHI, gsvd.CHI * 0.95f, gsvd.CHI * 1.2f);
        Assert.Equal(es.ECHO.Length, gmph.FECHO.Length);
        Assert.Equal(es.EchoTime, gmph.EchoTime);
    }

    [Fact]
    public void SvdTruncationAndSirtIterationsBoundTheFit()
    {
        var es = new EchoStructure();
        es.Structure(TwoPeaks(100), 0.3f, 3000f, 3200f, 0.4f, 1000f);
        var fine = new GMARTSpectMethod();
        fine.Inversion_SVD(es.ECHO, 3200f, 0.4f, 0.3f, 3000f, 24, 0.001f, 1000f, 5, true);
        var coarse = new GMARTSpectMethod();
        coarse.Inversion_SVD(es.ECHO, 3200f, 0.4f, 0.3f, 3000f, 24, 0.001f, 2f, 5, true);
        // SNR 2 keeps only the components within half the largest singular value.
        Assert.True(coarse.CHI > 5 * fine.CHI);
        var once = new GMARTSpectMethod();
        once.Inversion_SIRT(es.ECHO, 3200f, 0.4f, 0.3f, 3000f, 24, 1, 0f, false);
        var many = new GMARTSpectMethod();
        many.Inversion_SIRT(es.ECHO, 3200f, 0.4f, 0.3f, 3000f, 24, 3000, 1e-5f, false);
        Assert.True(many.CHI < once.CHI / 5);
        Assert.All(many.DIST, d => Assert.True(d >= 0));
    }

    [Fact]
    public void CutoffSharesSplitBinsBetweenNeighbours()
    {
        var t2 = new T2Analysis();
        // 3 ms lies between bins 7 (2.771) and 8 (3.807): the bound side keeps bins 0-7 less
        // (0.5 - 0.221) of bin 7, the free side the rest, so both add up to the total.
        float porb = t2.GetT2SubCount(Axis, Flat, float.Epsilon, 3f);
        float pore = t2.CaculatePORE(Axis, Flat, 3f);
        Assert.Equal(77.21f, porb, 2);
        Assert.Equal(300f, porb + pore, 3);
        Assert.Equal(300f, t2.GetT2SubCount(Axis, Flat, float.Epsilon, float.MaxValue), 3);
        Assert.Equal(300f, t2.CaculatePORT(Axis, Flat, 0.01f), 3);
        Assert.Equal(300f, t2.CaculatePORB(Axis, Flat, 33f) + t2.CaculatePORF(Axis, Flat, 33f), 3);
        // A cutoff exactly on a bin counts that bin on both sides.
        Assert.Equal(310f, t2.CaculatePORB(Axis, Flat, Axis[10]) + t2.CaculatePORF(Axis, Flat, Axis[10]), 3);
    }

    [Fact]
    public void BinPartitionsAndCumulativesAgree()
    {
        var t2 = new T2Analysis();
        float[] cut = { 1, 3, 10, 33, 100, 300, 1000 };
        float[] bins = t2.CaculatePORBin(Axis, Flat, cut);
        float[] min = t2.CaculatePORBin_MinAdd(Axis, Flat, cut);
        float[] max = t2.CaculatePORBin_MaxAdd(Axis, Flat, cut);
        Assert.Equal(8, bins.Length);
        Assert.Equal(300f, bins.Sum(), 3);
        for (int i = 0; i < 7; i++)
        {
            Assert.Equal(bins.Take(i + 1).Sum(), min[i], 2);
            Assert.Equal(bins.Skip(7 - i).Sum(), max[i], 2);
        }
        Assert.Equal(300f, min[7], 3);
        Assert.Equal(300f, max[7], 3);
    }

    [Fact]
    public void AreaSplitAtTenAddsUpAndFollowsTheAmplitudes()
    {
        var t2 = new T2Analysis();
        float[] step = Enumerable.Range(0, 30).Select(i => i < 15 ? 1f : 3f).ToArray();
        float all = t2.GetT2SubCount_Area(Axis, step, 0f, 1e7f);
        float below = t2.GetT2SubCount_Area(Axis, step, 0f, 10f);
        float above = t2.GetT2SubCount_Area(Axis, step, 10f, 1e7f);
        Assert.Equal(60f, all, 3);
        Assert.Equal(all, below + above, 3);
        // Bins 0-10 (11 of amplitude 1) lie under 10 ms, plus part of the cell around bin 11.
        Assert.InRange(below, 11f, 12f);
        Assert.Equal(0f, t2.GetT2SubCount_Area(new[] { 5f }, new[] { 1f }, 0f, 10f));
    }

    [Fact]
    public void MeanMedianAndPermeabilityFormulas()
    {
        var t2 = new T2Analysis();
        Assert.Equal(10f, t2.CaculateT2GM(new[] { 1f, 100f }, new[] { 1f, 1f }), 4);
        Assert.Equal(1f, t2.CaculateT2GM(new[] { 1f, 100f }, new[] { 1f, 0f }), 4);
        Assert.Equal(2f, t2.CaculateT2Middle(new[] { 1f, 2f, 3f, 4f }, new[] { 1f, 1f, 1f, 1f }), 4);
        Assert.Equal(-99999f, t2.CaculateT2Middle(new[] { 1f, 2f }, new[] { 5f, 1f }));
        Assert.Equal(2.0, t2.CaculateT2Middle(new[] { 1.0, 2.0, 3.0, 4.0 }, new[] { 1.0, 1.0, 1.0, 1.0 }), 6);
        // k = A·PORE^C·T2GM^B and 10000·A·PORE^B·(PORF/PORB)^C.
        Assert.Equal(2f * 0.04f * 1000f, t2.CaculatePermSDR(0.2f, 10f, 2f, 3f, 2f), 2);
        Assert.Equal(10000f * 0.04f * 9f, t2.CaculatePermTimCoa_CUT(0.2f, 0.15f, 0.05f, 1f, 2f, 2f), 1);
        Assert.InRange(t2.CaculatePermTimCoa_CUT(0.2f, 1f, 0f, 1f, 1f, 1f), 1.99e9f, 2.01e9f);
    }

    // Rt/Rxo 10 has its root near sw 0.191, where the residual falls about 40 per unit of sw:
    // the scan in steps of eps stops at the first step past the root.
    [Fact]
    public void HydrateSaturationScanStopsAtTheRoot()
    {
        Assert.InRange(new _天然气水合物饱和度计算测试().CaculateSw(10f, 1f, 0.001f), 0.190f, 0.192f);
    }
}
