using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.WIS;
using TelvaNor;
using TelvaNor.NMR1D_Common;
using TelvaNor.NMR_SpecialMethod;
using Xunit;

// The computations the shared modules rest on, run where the modules' own WIS calls are refused
// on a WIS file the test opens with the library's key.
[Collection("NMR modules")]
public class NmrModulesRuleTests
{
    static WISOperater OpenWis(string file)
    {
        var w = new WISOperater();
        Assert.True(w.OpenFile(file, "Bravitix"));
        return w;
    }

    [Theory]
    [InlineData(DBWellTableName.StandEcho, "标准团块")]
    [InlineData(DBWellTableName.WellTable_StandEcho1, "一维层理性解释团块")]
    public void T2InversionOfTheStandardEchoGroupRecoversItsT2Peak(string stream, string group)
    {
        NmrProject.Start("T2Inversion");
        var std = new StandEchoCurve { NoG = 1 };
        std.Name[0] = "CMR_ECHO"; std.NoE[0] = NmrProject.Echoes; std.Tw[0] = 12988f; std.Te[0] = NmrProject.Te;
        // Written the way the project wizard writes the standard echo groups.
        string xml = Bravitix.OtherDataIO.XMLDataOperater.SerializeObjecttoString(std);
        var wis = OpenWis(NmrProject.Wis);
        wis.WriteStream(stream, xml, xml.Length, 1);
        var spect = new SpectCIF();
        Assert.Equal(0, spect.WorkStart(NmrProject.Cifp, 1));
        NmrProject.Set(spect, "WIS", wis);
        var par = spect.spectAL.facePar;
        // A group WorkStart names reads its own stream.
        par.NumOfSpectGroup = 1; par.SpectGroupName[0] = group; par.ISelectSpectGroup = 0; par.MethodSpect = 1;
        spect.GetWellIndex(0);
        spect.SpectProcessMD();
        spect.WorkOver();
        // Outputs are named by the echo curve's last letter (spectrum, chi) or whole name (fit).
        IWave dist = NmrProject.Read(DBWellTableName.WellBlock_CurTwodPre + "O");
        Assert.Equal(30, dist.samples);
        Assert.Equal(NmrProject.Levels, dist.numlev);
        float[] first = dist.values.Take(30).ToArray();
        Assert.InRange(NmrProject.PeakT2(first), 60f, 160f);
        Assert.InRange(first.Sum(), 0.95f * NmrProject.Amp, 1.05f * NmrProject.Amp);
        IWave fit = NmrProject.Read(DBWellTableName.WellBlock_TcoVal + "CMR_ECHO");
        Assert.Equal(NmrProject.EchoTrain()[0], fit.values[0], 0);
        Assert.NotNull(NmrProject.Read(DBWellTableName.WellBlock_BVDis + "O"));
    }

    [Fact]
    public void LightOilCutWritesTheLogMeanAboveT2ccIntoItsOwnChannel()
    {
        NmrProject.Start("PoroType");
        var md = new FlanMD();
        // Defaults from the CIFP T2 wave; the spectrum and echo parameters stay in the refused WIS file.
        Assert.Equal(0, md.WorkStart(GlobalParameters.WisFile, 1));
        md.flanAL.spectFacePar = new SpectFacePar();
        md.flanAL.standEchoPar = new StandEchoCurve();
        NmrProject.Set(md, "wisOperator", OpenWis(NmrProject.Wis));
        md.FlanGetDataAndSaveParamProcessMD();
        // The six outputs go into a WIS file of their own.
        string outWis = Path.Combine(NmrProject.Dir, "cut.wis");
        var w = new WISOperater();
        w.CreateFile(outWis, "Bravitix");
        NmrProject.Set(md, "wisOperator", w);
        md.FlanCutProcessMD();
        // The six names share the 16 characters a WIS name keeps, so T2_LMEC, written last, is what the name reads.
        float[] written = w.ReadCurveValue("CifLog_NMR1DCommon_T2_LMEC");
        md.WorkOver();
        var al = md.flanAL;
        Assert.Equal(NmrProject.Levels, al.T2LMCE.Length);
        // Above T2CC (3 ms) the log mean lies at the 100 ms peak; up to the 200 ms cut-off it lies lower.
        Assert.InRange(al.T2LMCE[0], 70f, 140f);
        Assert.True(al.T2LMCW[0] < al.T2LMCE[0] - 5f);
        Assert.True(al.POC[0] > 0f && al.POC[0] < al.DISTA.Take(30).Sum());
        Assert.Equal(al.T2LMCE, written);
    }

    static float[][] Paran(ParanFacePar p, float[] dists, int levels)
    {
        var al = new ParanAL { paranFacePar = p };
        var o = Enumerable.Range(0, 28).Select(_ => new float[levels]).ToArray();
        al.ParanProacess(dists, levels, ref o[0], ref o[1], ref o[2], ref o[3], ref o[4], ref o[5], ref o[6], ref o[7], ref o[8], ref o[9],
            ref o[10], ref o[11], ref o[12], ref o[13], ref o[14], ref o[15], ref o[16], ref o[17], ref o[18], ref o[19],
            ref o[20], ref o[21], ref o[22], ref o[23], ref o[24], ref o[25], ref o[26], ref o[27]);
        return o;
    }

    static ParanFacePar TwoSegments()
    {
        var p = new ParanFacePar { TopDepProc = 1000f, RlevWell = 0.1f, LevSmooth = 1 };
        p.TopDepSeg.AddRange(new[] { 1000f, 1000.35f }); p.BotDepSeg.AddRange(new[] { 1000.35f, 1001f });
        p.HINDEX.AddRange(new[] { 1f, 0.5f }); p.T2C.AddRange(new[] { 33f, 100f }); p.T2CC.AddRange(new[] { 3f, 20f });
        p.SBVIFA.AddRange(new[] { 0.04f, 0.04f });
        foreach (var l in new[] { p.KSDRA, p.KSDRB, p.KSDRC, p.KTIMA, p.KTIMB, p.KTIMC }) l.AddRange(new[] { 1f, 1f });
        return p;
    }

    [Fact]
    public void CalibrationSplitsPorosityAtEachSegmentsCutoffs()
    {
        // 5 units at 1.5 ms, 3 at 13.5 ms and 7 at 840 ms; no amplitude beside any cut-off.
        float[] level = new float[30];
        level[5] = 5f; level[12] = 3f; level[25] = 7f;
        float[] dists = Enumerable.Range(0, 6).SelectMany(_ => level).ToArray();
        var o = Paran(TwoSegments(), dists, 6);
        float[] t2cv = o[0], pmt = o[1], pme = o[2], pmf = o[3], pmb = o[4], pmcc = o[5], pmcl = o[6], swb = o[7];
        // Levels 0-3: T2C 33, T2CC 3, hydrogen index 1.
        Assert.Equal(new[] { 15f, 10f, 7f, 8f, 3f, 5f }, new[] { pmt[0], pme[0], pmf[0], pmb[0], pmcc[0], pmcl[0] });
        Assert.Equal(8f / 15f * 100f, swb[3], 3);
        Assert.Equal(33f, t2cv[3]);
        // Levels 4-5: hydrogen index 0.5 doubles every volume; T2CC 20 puts 13.5 ms in the clay part.
        Assert.Equal(new[] { 30f, 14f, 14f, 16f, 0f, 16f }, new[] { pmt[4], pme[4], pmf[4], pmb[4], pmcc[4], pmcl[4] });
        Assert.Equal(100f, t2cv[5]);
        // The fixed cut-offs 1, 3, 10, 33, 100, 300, 1000 ms. 10 ms lies between bins 11 and 12:
        // bin 12 counts below it by the log share of its step that lies under 10 ms.
        Func<int, double> bin = i => 0.3 * Math.Pow(10, 4.0 * i / 29);
        float part = 5f + 3f * (float)(Math.Log(10 / bin(11)) / Math.Log(bin(12) / bin(11)));
        Assert.Equal(new[] { 0f, 5f, part, 8f, 8f, 8f, 15f }, o.Skip(14).Take(7).Select(a => a[0]), new Close());
        Assert.Equal(new[] { 15f, 10f, 15f - part, 7f, 7f, 7f, 0f }, o.Skip(21).Take(7).Select(a => a[0]), new Close());
    }

    class Close : IEqualityComparer<float>
    {
        public bool Equals(float a, float b) => Math.Abs(a - b) < 1e-3f;
        public int GetHashCode(float a) => 0;
    }

    [Fact]
    public void CalibrationWritesItsCurvesUnderTheChosenNameSetAndKeepsItsParameters()
    {
        NmrProject.Start("Calibration");
        var md = new ParanMD();
        // The spectrum parameters stay in the refused WIS file; the run is set up as they give it.
        Assert.Equal(0, md.WorkStart(GlobalParameters.WisFile, 1));
        var wis = OpenWis(NmrProject.Wis);
        NmrProject.Set(md, "WISIO", wis);
        var p = TwoSegments();
        p.TopDepWell = NmrProject.Top; p.BotDepWell = p.BotDepProc = NmrProject.Top + 0.75f; p.IselectOutName = 1;
        md.paranAL.paranFacePar = p;
        Assert.True(md.ParanProcessMD());
        string xml = ""; int len = 0;
        Assert.NotEqual(0, wis.ReadStream(MethodVariableName.StrParanFacePar, ref xml, ref len));
        md.WorkOver();
        float total = NmrProject.Distribution().Sum();
        float[] pmt = NmrProject.Read("PMTA").values, pmf = NmrProject.Read("PMFA").values, pmb = NmrProject.Read("PMBA").values;
        Assert.Equal(8, pmt.Length);
        Assert.Equal(total, pmt[0], 3);
        // The second segment's hydrogen index 0.5 doubles the volumes.
        Assert.Equal(2 * total, pmt[7], 3);
        for (int i = 0; i < 8; i++)
            Assert.Equal(pmt[i], pmf[i] + pmb[i], 3);
    }

    static ParanFacePar Segments(params float[] bounds)
    {
        var p = new ParanFacePar();
        for (int i = 0; i + 1 < bounds.Length; i++)
        {
            p.TopDepSeg.Add(bounds[i]); p.BotDepSeg.Add(bounds[i + 1]);
            p.HINDEX.Add(1f); p.SBVIFA.Add(0.04f); p.T2C.Add(33f + i); p.T2CC.Add(3f);
            foreach (var l in new[] { p.KSDRA, p.KSDRB, p.KSDRC, p.KTIMA, p.KTIMB, p.KTIMC }) l.Add(1f);
        }
        return p;
    }

    // Opens the segment editor on [start, end], enters T2C and presses OK, as RPC_UI does.
    static void EditSegment(ParanFacePar p, float start, float end, float t2c)
    {
        using (var par = new RPC_Par(p, start, end))
        {
            T2Dialogs.Get<NumericUpDown>(par, "num_T2C").Value = (decimal)t2c;
            T2Dialogs.Click(par, "b_OK_Click");
        }
    }

    [Fact]
    public void SegmentEditorSplitsMovesAndMergesSegments()
    {
        var p = Segments(1000f, 1100f);
        // From the top of a segment to inside it: the chosen part takes the new value.
        EditSegment(p, 1000f, 1050f, 10f);
        Assert.Equal(new[] { 1000f, 1050f }, p.TopDepSeg);
        Assert.Equal(new[] { 10f, 33f }, p.T2C);
        // Across the boundary of two segments: a new middle segment between the shortened two.
        EditSegment(p, 1020f, 1070f, 50f);
        Assert.Equal(new[] { 1000f, 1020f, 1070f }, p.TopDepSeg);
        Assert.Equal(new[] { 1020f, 1070f, 1100f }, p.BotDepSeg);
        Assert.Equal(new[] { 10f, 50f, 33f }, p.T2C);
        // Over three segments: the middle one goes, the new one sits between the ends kept.
        EditSegment(p, 1010f, 1090f, 60f);
        Assert.Equal(new[] { 1000f, 1010f, 1090f }, p.TopDepSeg);
        Assert.Equal(new[] { 1010f, 1090f, 1100f }, p.BotDepSeg);
        Assert.Equal(new[] { 10f, 60f, 33f }, p.T2C);
        Assert.Equal(3, p.KTIMC.Count);
        // Inside one segment: old values above and below the new part.
        EditSegment(p, 1030f, 1040f, 70f);
        Assert.Equal(new[] { 1000f, 1010f, 1030f, 1040f, 1090f }, p.TopDepSeg);
        Assert.Equal(new[] { 10f, 60f, 70f, 60f, 33f }, p.T2C);
        // From inside a segment to its bottom: the lower part takes the new value.
        EditSegment(p, 1095f, 1100f, 80f);
        Assert.Equal(new[] { 1000f, 1010f, 1030f, 1040f, 1090f, 1095f }, p.TopDepSeg);
        Assert.Equal(new[] { 10f, 60f, 70f, 60f, 33f, 80f }, p.T2C);
        Assert.Equal(6, p.KTIMC.Count);
        // One whole segment, the last or one between others: it takes the new value and the
        // boundaries stay.
        EditSegment(p, 1095f, 1100f, 90f);
        EditSegment(p, 1030f, 1040f, 75f);
        Assert.Equal(new[] { 1000f, 1010f, 1030f, 1040f, 1090f, 1095f }, p.TopDepSeg);
        Assert.Equal(new[] { 10f, 60f, 75f, 60f, 33f, 90f }, p.T2C);
        // From a segment's top into the next one, and from inside one to the last bottom.
        EditSegment(p, 1000f, 1020f, 15f);
        EditSegment(p, 1092f, 1100f, 5f);
        Assert.Equal(new[] { 1000f, 1020f, 1030f, 1040f, 1090f, 1092f }, p.TopDepSeg);
        Assert.Equal(new[] { 15f, 60f, 75f, 60f, 33f, 5f }, p.T2C);
        Assert.Equal(6, p.KTIMC.Count);
        // Depths entered in the window and reloaded: the values shown are the new segment's.
        using (var par = new RPC_Par(p, 1000f, 1010f))
        {
            T2Dialogs.Get<NumericUpDown>(par, "num_Start").Value = 1093m;
            T2Dialogs.Get<NumericUpDown>(par, "num_End").Value = 1099m;
            T2Dialogs.Click(par, "b_GetValue_Click");
            Assert.Equal(5m, T2Dialogs.Get<NumericUpDown>(par, "num_T2C").Value);
        }
    }

    [Fact]
    public void SphereCylinderFitOfOneT2RecoversItsPeakAndVolume()
    {
        var scm = new SCMMethod();
        scm.CGmethod(NmrProject.EchoTrain(), NmrProject.Te, NmrProject.Echoes, 30, 100, 0.3f, 3000f);
        Assert.InRange(NmrProject.PeakT2(scm.T2), 60f, 160f);
        // The smoothed fit spreads the one T2 over about ten bins.
        Assert.InRange(scm.T2.Sum(), 0.8f * NmrProject.Amp, 1.3f * NmrProject.Amp);
        Assert.InRange(scm.T2lm, 60f, 160f);
        // The sphere and cylinder parts share the distribution between them.
        for (int i = 0; i < 30; i++)
            Assert.Equal(scm.T2[i], scm.T2s[i] + scm.T2c[i], 3);
        Assert.NotEqual(0f, scm.change);
    }

    [Fact]
    public void BandFractionsCountTheTopEndAndGradeByTheLargestBand()
    {
        // Points 3, 15 and 25 lie at 0.78, 35 and 840 ms on 0.3-3000 ms.
        float[] amp = new float[30];
        amp[3] = 1f; amp[15] = 2f; amp[25] = 1f;
        float v1, v2, v3, grade;
        StranP3Analysis_Method.Calculate(amp, 0.3f, 3000f, 10f, 100f, out v1, out v2, out v3, out grade);
        Assert.Equal(new[] { 0.25f, 0.5f, 0.25f }, new[] { v1, v2, v3 });
        Assert.Equal(100f, grade);
        // A point at 3000 ms, the top end, counts in the top band.
        amp[29] = 4f;
        StranP3Analysis_Method.Calculate(amp, 0.3f, 3000f, 10f, 100f, out v1, out v2, out v3, out grade);
        Assert.Equal(new[] { 0.125f, 0.25f, 0.625f }, new[] { v1, v2, v3 });
        Assert.Equal(1000f, grade);
        amp[29] = 0f; amp[3] = 2f; amp[15] = 3f;
        StranP3Analysis_Method.Calculate(amp, 0.3f, 3000f, 10f, 100f, out v1, out v2, out v3, out grade);
        Assert.Equal(10f, grade);
    }

    [Fact]
    public void PreJobStandardModeWaitsForTheOilT1AndCountsEchoesOverItsT2()
    {
        var f = new NMRPreJob.Facepar { FLGS = 0, FLWT = 0f, FLMF = 0, FLOL = 1, TUF = 1, TEMP = 25f, YOIL = 2f, Tdecay = 80f };
        var r = NMRPreJob.ComputeAl.Caculate(f);
        // 25 C and 2 cp: T1 = 1200 / 2; diffusion 1.3 / 2 gives a diffusion T2 of 15356 ms.
        Assert.Equal(600f, r.T1OL, 2);
        Assert.Equal(15356.3f, r.T2DOL, 0);
        Assert.Equal(577.44f, r.T2OL, 1);
        Assert.Equal(1980f, r.SuggestionResult.StandardT2_TW, 1);
        Assert.Equal(774, r.SuggestionResult.StandardT2_NoEcho);
        Assert.Equal(0f, r.T1WT);
        // Double wait time: the long wait follows water T1, the shortest short wait oil T1.
        f.ModeType = NMRPreJob.ModeTpype.Double_TW; f.FLWT = 1f;
        r = NMRPreJob.ComputeAl.Caculate(f);
        Assert.Equal(3.3f * r.T1WT, r.SuggestionResult.DoubleTW_TWL, 1);
        Assert.Equal(3.3f * r.T1OL, r.SuggestionResult.DoubleTW_TWSmin, 1);
        // The saved report gives the gas hydrogen index on its HIG line.
        f.HIG = 0.7f; f.T1OI = 1000f;
        string report = Path.GetTempFileName();
        Assert.Equal(1, T2Dialogs.Run(null, () => typeof(NMRPreJob.ShowAndSave).GetMethod("SaveToFile", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { f, r, report })));
        Assert.Contains("HIG".PadRight(30) + 0.7f + Environment.NewLine, File.ReadAllText(report));
        File.Delete(report);
    }

    [Fact]
    public void SignedEightBitBuffersKeepTheirSign()
    {
        float[] v = new float[2];
        int n = 0;
        Assert.Equal(1, TelvaNorCoreProject.Tools.ConvertBufferToFloats(new byte[] { 0xFF, 0x02 }, 2, ref v, ref n, 897));
        Assert.Equal(new float[] { -1, 2 }, v);
    }

    [Fact]
    public void LengthUnitsConvertToMetres()
    {
        Assert.Equal(new[] { 0.3048, 0.0254, 0.9144, 1e-10, 0.1, 0.01, 1.0 },
            new[] { "ft", "in", "yd", "A", "dm", "cm", "m" }.Select(TelvaNorCoreProject.Tools.GetLengthUnitFactor));
    }

    // The host holds the run-control file while it writes it: the module's tick reads it again
    // on a later tick instead of failing.
    [Theory]
    [InlineData(typeof(OQWA), "OnStatusTimerTick")]
    [InlineData(typeof(RPC), "timeWaveform_Tick")]
    [InlineData(typeof(TelvaNor.NMR1D_EMRT.Time2Depth), "timer1_Tick")]
    [InlineData(typeof(TelvaNor.NMR1D_MREX.EchoForm), "EchoTimer_Tick")]
    [InlineData(typeof(SCM), "TimerScan_Tick")]
    public void ModuleTicksWaitWhileTheHostHoldsTheRunControlFile(Type module, string tick)
    {
        NmrProject.Start("PreProcess");
        object m = null;
        T2Dialogs.Run(null, () => m = Activator.CreateInstance(module));
        using (new FileStream(GlobalParameters.CallBackFilePath, FileMode.Open, FileAccess.Write, FileShare.None))
            NmrProject.Call(m, tick, null, EventArgs.Empty);
    }
}
