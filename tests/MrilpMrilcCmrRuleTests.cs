using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Bravitix.LoggingDataIO.DLIS;
using Bravitix.LoggingDataIO.WIS;
using TelvaNor.NMR1D_CMR;
using TelvaNor.NMR1D_MRILC;
using TelvaNor.NMR1D_MRILP;
using Xunit;

// The rules the MRILP, MRILC and CMR steps rest on, called directly where the steps' own WIS calls
// are refused.
public class MrilpMrilcCmrRuleTests
{
    // Echo trains of one phase with alternating noise across it: the phase comes out of the
    // stacked window and wraps into [0, 360); the signal is the window's mean amplitude along the
    // phase, scaled by Conv, and the noise cancels over the 8-level stack.
    [Fact]
    public void MrilcEchoStackingAndPhase()
    {
        const int noE = 12, lev = 12;
        double th = 200 * Math.PI / 180;
        float[] ex = new float[noE * lev], ey = new float[noE * lev];
        for (int i = 0; i < lev; i++)
            for (int n = 0; n < noE; n++)
            {
                double a = (10 + i) * Math.Exp(-n / 8.0), p = (i % 2 == 0 ? 2 : -2) * Math.Exp(-n / 8.0);
                ex[n + i * noE] = (float)(a * Math.Cos(th) - p * Math.Sin(th));
                ey[n + i * noE] = (float)(a * Math.Sin(th) + p * Math.Cos(th));
            }
        var al = new EchoForm_Al();
        al.mrilcEchoFormFacePar.Conv = 1.5f;
        al.MRILCSetSteakLevelPara();
        float[] phad = new float[lev], es = new float[noE * lev], en = new float[noE * lev];
        al.MRILCSingleGroupEchoForm(ex, ey, noE, noE, lev, ref phad, ref es, ref en);

        Assert.Equal(200, phad[6], 1e-3);
        for (int n = 0; n < noE; n++)
        {
            // Levels 2..9 stack for level 6, 1..8 for level 5.
            Assert.Equal(15.5 * Math.Exp(-n / 8.0) * 1.5, es[n + 6 * noE], 1e-3);
            Assert.Equal(14.5 * Math.Exp(-n / 8.0) * 1.5, es[n + 5 * noE], 1e-3);
            Assert.Equal(0, en[n + 6 * noE], 1e-3);
        }
    }

    // CMR: two echo groups per level record, each with its own phase; noise across the phase
    // cancels over the 8-level phase window, the 2-level stack (level and the one above) is
    // rotated onto the real axis and scaled by the level's porosity factor and Conv.
    [Fact]
    public void CmrEchoStackingAndPhaseOfTwoGroups()
    {
        const int lev = 10;
        int[] noE = { 6, 4 };
        double[] th = { 30 * Math.PI / 180, 300 * Math.PI / 180 };
        float[] r = new float[10 * lev], x = new float[10 * lev], conv = new float[lev];
        for (int i = 0; i < lev; i++)
        {
            conv[i] = i % 3 + 1;
            for (int k = 0; k < 10; k++)
            {
                int g = k < 6 ? 0 : 1;
                double d = (10 + i) * Math.Exp(-(k - 6 * g) / 4.0), p = i % 2 == 0 ? 1 : -1;
                r[k + 10 * i] = (float)(d * Math.Cos(th[g]) - p * Math.Sin(th[g]));
                x[k + 10 * i] = (float)(d * Math.Sin(th[g]) + p * Math.Cos(th[g]));
            }
        }
        var cmr = new CMREchoForm { NoG = 2, NoE = noE };
        cmr.cmrEchoFormFacePar.Conv = 2;
        float[] pa = new float[lev], pp = new float[lev], ea = new float[6 * lev], ep = new float[4 * lev];
        cmr.CMREchoFormProcess(r, x, conv, lev, ref pa, ref pp, ref ea, ref ep);

        Assert.Equal(30, pa[5], 1e-3);
        Assert.Equal(300, pp[5], 1e-3);
        // Level 5 stacks levels 4 and 5 (amplitudes 14 and 15), porosity factor 3.
        for (int n = 0; n < 6; n++)
            Assert.Equal(14.5 * Math.Exp(-n / 4.0) * 3 * 2, ea[n + 6 * 5], 1e-3);
        for (int n = 0; n < 4; n++)
            Assert.Equal(14.5 * Math.Exp(-n / 4.0) * 3 * 2, ep[n + 4 * 5], 1e-3);
    }

    // Time samples logged upward (depth falling with time) go onto the equal depth grid by the
    // nearest sample, each level scaled by the temperature factor at its shifted depth.
    [Fact]
    public void MrilcTimeToDepthResampling()
    {
        var t = new MRILCT2D();
        t.mrilcT2DFacePar.topDep = 90f;
        t.mrilcT2DFacePar.botDep = 100.75f;
        t.mrilcT2DFacePar.rLev = 0.25f;
        t.mrilcT2DFacePar.DepthOffset = 0.5f;
        t.mrilcT2DFacePar.NoEchoSmoothLevel = 1;
        t.depthCurve.IsExist = 1;
        t.depthCurve.TopDep = 0;
        t.depthCurve.Rlev = 1;
        t.depthCurve.NumLev = 9;
        t.depthCurve.Value = Enumerable.Range(0, 9).Select(i => 101f - 0.125f * i).ToArray();
        t.tmpCurve.IsExist = 1;
        t.tmpCurve.TopDep = 100.5f;
        t.tmpCurve.Rlev = 0.25f;
        t.tmpCurve.NumLev = 4;
        t.tmpCurve.Value = new float[] { 1, 2, 1, 2 };
        float[] time = Enumerable.Range(0, 27).Select(k => (float)(k / 3 * 10 + k % 3 + 1)).ToArray();

        t.GetStandEchoCurveDepth();
        t.GetEqualSpaceDepthIp();
        Assert.Equal(4, t.standEchoCurve.NumLev);
        Assert.Equal(100.5f, t.standEchoCurve.topDep);
        float[] dep = new float[12];
        int num = 0;
        t.EchoCurveT2D(time, 3, 9, 0f, ref dep, ref num);

        // Depths 100, 100.25, 100.5, 100.75 are time rows 8, 6, 4, 2.
        Assert.Equal(new float[] { 81, 82, 83, 122, 124, 126, 41, 42, 43, 42, 44, 46 }, dep);
    }

    // Two echo trains whose tops differ: the difference overlaps from the deeper top, so its
    // depths start there, and each level is A minus B at that same depth. Either train may be the
    // shallower one.
    [Fact]
    public void MrilcEchoDifferenceIsLabelledFromTheDeeperTop()
    {
        foreach (var (topA, topB) in new[] { (100f, 100.5f), (100.5f, 100f) })
        {
            var t = new MRILCT2D();
            var c = t.mrilcRawEchoCurve;
            c.topDep[0] = topA; c.topDep[1] = topB;
            c.rLev[0] = c.rLev[1] = 0.25f;
            c.NumLev[0] = c.NumLev[1] = 8;
            // Echo values are the level's depth, twice that in train B, so A - B is minus the depth.
            float[] a = Enumerable.Range(0, 16).Select(k => topA + k / 2 * 0.25f).ToArray();
            float[] b = Enumerable.Range(0, 16).Select(k => 2 * (topB + k / 2 * 0.25f)).ToArray();
            float[] f = new float[16];
            t.EchoDifference(a, b, 2, ref f);

            Assert.Equal(6, c.NumLev[2]);
            Assert.Equal(100.5f, c.topDep[2]);
            Assert.Equal(101.75f, c.botDep[2]);
            for (int i = 0; i < 6; i++)
                Assert.Equal(-(c.topDep[2] + i * 0.25f), f[2 * i], 4);
        }
    }

    // A CACT ramp 0,1,2 whose start follows a false one; the three bands carry groups A, B, C with
    // 500, 400 and 100 echoes. Of the modes with that layout, the one agreeing with the header's TE
    // and TW is picked, and the pick and report go to the mode streams.
    [Fact]
    public void MrilpModeSearchOfAKnownRamp()
    {
        string dir = MrilpMrilcCmrSteps.TempDir();
        string wisFile = Path.Combine(dir, "mode.wis");
        float[] cact = new float[] { 1, 1, 0, 2, 1 }.Concat(Enumerable.Range(0, 115).Select(i => (float)(i % 3))).ToArray();
        float[] grp = cact.Select(c => 65 + c).ToArray();
        float[] cech = cact.Select(c => c == 0 ? 500f : c == 1 ? 400f : 100f).ToArray();
        var w = new WISOperater();
        Assert.True(w.CreateFile(wisFile, "Bravitix"));
        foreach (var (id, v) in new[] { (21988, grp), (22222, cact), (22234, cech) })
        {
            string name = HiddenStrings.HiddenString.Get(id);
            w.SetNewOrUpdateChanObjEntry(name, "", 4, 0, 119, 1, 1, 120);
            w.WriteChannelValue(name, v, 120, 0, 1);
        }
        char[] head = new string(' ', 2048).ToCharArray();
        Action<int, string> at = (p, s) => s.CopyTo(0, head, p, s.Length);
        at(128, "500 400 100");
        at(304, "3");
        at(448, "0.6 0.6 0.9");
        at(498, "12000 1000 3000");
        at(1328, "1.5 3.0");
        w.WriteStream(HiddenStrings.HiddenString.Get(21954), new string(head), 2048, 1);
        w.CloseFile();

        var sb = new StringBuilder("library\nMTEGASWC15A\n");
        foreach (var (name, noe, te) in new[] { ("MODEA", 500, 1.2), ("MODEB", 500, 0.6), ("MODEC", 600, 0.6) })
        {
            sb.Append("-\n-\n-\n" + name + " mode\n1 2 3\n");
            int[] e = { noe, 400, 100, 0, 0 };
            double[] tw = { 12000, 1000, 3000, 0, 0 };
            for (int g = 0; g < 5; g++)
                sb.Append("-\n" + e[g] + " 0 0 0 0\n" + (g == 2 ? 0.9 : te) + " " + tw[g] + " 0 0\n-\n-\n");
            sb.Append(string.Concat(Enumerable.Repeat("-\n", 8)) + "3\n1 2 4\n");
        }
        sb.Append("-\n-\n-\nplitnnnn\n");
        string db = Path.Combine(dir, "modes.txt");
        File.WriteAllText(db, sb.ToString());

        var md = new MRILPGetModeMD();
        var open = new WISOperater();
        Assert.True(open.OpenFile(wisFile, "Bravitix"));
        typeof(MRILPGetModeMD).GetField("wisOperater", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(md, open);
        Assert.True(md.MRILPGetModePrecess(db));
        md.WorkOver();

        MaybeMode mode = md.mrilpGetModeAL.maybeMode;
        Assert.Equal(1, mode.IsModeOk);
        Assert.Equal("MODEB", mode.NameMaybeMode[0]);
        Assert.Equal(2, mode.NoMaybeMode[0]);
        Assert.Equal(1.5f, mode.MRGRDepOffset);
        Assert.Equal(new[] { 65, 66, 67 }, md.mrilpGetModeAL.modePara.IdGrp.Take(3));
        var r = new WISOperater();
        r.OpenFile(wisFile, "Bravitix");
        string xml = "", report = "";
        int len = 0;
        Assert.True(r.ReadStream(HiddenStrings.HiddenString.Get(22056), ref xml, ref len) > 0);
        Assert.Contains("MODEB", xml);
        Assert.True(r.ReadStream(HiddenStrings.HiddenString.Get(22078), ref report, ref len) > 0);
        Assert.Contains("[MODEB]", report);
        r.CloseFile();
    }

    // Time to depth reads the counter, MR depth and GR depth from the channels the echo step
    // writes them to (CACT 22222 as in the tests above, its DEPMR to 22194 and DEPGR to 22208).
    // Levels go into echo groups by counter; each output depth takes the group's nearest level by
    // MR depth (the shallower on a tie), and GR the nearest level by GR depth.
    [Fact]
    public void MrilpTimeToDepthGroupsByCounterAndResamplesByDepth()
    {
        const int lev = 20;
        string wisFile = Path.Combine(MrilpMrilcCmrSteps.TempDir(), "t2d.wis");
        Func<int, string> id = n => HiddenStrings.HiddenString.Get(n);
        float[] cact = Enumerable.Range(0, lev).Select(i => (float)(i % 2)).ToArray();
        float[] depMr = Enumerable.Range(0, lev).Select(i => 100 + 0.25f * i).ToArray();
        float[] depGr = depMr.Select(d => d - 0.75f).ToArray();
        float[] gamm = Enumerable.Range(0, lev).Select(i => (float)i).ToArray();
        float[] echos = Enumerable.Range(0, 2 * lev).Select(k => (float)((k / 2 + 1) * (k % 2 + 1))).ToArray();
        var w = new WISOperater();
        Assert.True(w.CreateFile(wisFile, "Bravitix"));
        foreach (var (n, v, e) in new[] { (22222, cact, 1), (22194, depMr, 1), (22208, depGr, 1), (26570, gamm, 1), (22154, echos, 2) })
        {
            w.SetNewOrUpdateChanObjEntry(id(n), "", 4, 0, lev - 1, 1, e, lev);
            w.WriteChannelValue(id(n), v, e * lev, 0, 1);
        }
        var mode = new ModePara { NoG = 2, NoB = 2 };
        mode.NoE[0] = mode.NoE[1] = 2;
        mode.IdGrp[0] = 65;
        mode.IdGrp[1] = 66;
        var ms = new MemoryStream();
        new System.Xml.Serialization.XmlSerializer(typeof(ModePara)).Serialize(ms, mode);
        string xml = Encoding.Default.GetString(ms.ToArray());
        w.WriteStream(id(22246), xml, xml.Length, 1);
        w.CloseFile();

        var md = new MRILPT2DMD { mrilpT2DAL = new MrilpT2D() };
        T2DFacePar fp = md.mrilpT2DAL.facePar;
        fp.topDep = 100; fp.botDep = 104.75f; fp.rLev = 0.25f;
        // A stack count of 0 is taken as 1: each level keeps its own GR and echoes.
        fp.NumStkGR = 0; fp.GRGain = 1; fp.depOffGr = 0;
        var open = new WISOperater();
        Assert.True(open.OpenFile(wisFile, "Bravitix"));
        typeof(MRILPT2DMD).GetField("wisOperater", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(md, open);
        Assert.True(md.MRILPT2DPrecess(new System.Collections.Generic.List<string>()));
        md.WorkOver();

        var r = new WISOperater();
        r.OpenFile(wisFile, "Bravitix");
        Func<string, int, float[]> read = (name, len) => { float[] v = new float[len]; int got = 0; r.ReadChannelValue(name, 1, lev, ref v, ref got); return v; };
        // GR depth d - 0.75 puts level j + 3 at output j; past the data the last level repeats.
        Assert.Equal(Enumerable.Range(0, lev).Select(j => (float)Math.Min(j + 3, lev - 1)), read(id(26582), lev));
        // Group 0 holds the even levels, group 1 the odd ones; echo k of level i is (i + 1)(k + 1).
        Func<int, float[]> echo = src => new float[] { src + 1, 2 * (src + 1) };
        Assert.Equal(Enumerable.Range(0, lev).SelectMany(j => echo(j - j % 2)), read(id(15670), 2 * lev));
        Assert.Equal(Enumerable.Range(0, lev).SelectMany(j => echo(j % 2 == 1 ? j : Math.Max(j - 1, 1))), read(id(15684), 2 * lev));
        r.CloseFile();
    }

    // Quality control: the raw echo amplitudes and the CACT counter are backed up as read, then
    // an echo spike is replaced by its neighbours' mean and a misread counter value by the next
    // one of the cycle.
    [Fact]
    public void MrilpDataCheckRepairsSpikeAndCounterAfterBackingThemUp()
    {
        const int noE = 12, lev = 90;
        string wisFile = Path.Combine(MrilpMrilcCmrSteps.TempDir(), "check.wis");
        float[] ramp = new float[noE * lev];
        for (int i = 0; i < lev; i++)
            for (int j = 0; j < noE; j++)
                ramp[j + i * noE] = (float)(100 * Math.Exp(-j / 10.0));
        ramp[5 + 7 * noE] = 2000;
        float[] cact = Enumerable.Range(0, lev).Select(i => (float)(i % 3)).ToArray();
        cact[10] = 0;
        Func<int, string> id = n => HiddenStrings.HiddenString.Get(n);
        var w = new WISOperater();
        w.CreateFile(wisFile, "Bravitix");
        foreach (var (n, v, e) in new[] { (22044, ramp, noE), (21988, new float[lev], 1), (22222, cact, 1), (22234, new float[lev], 1) })
        {
            w.SetNewOrUpdateChanObjEntry(id(n), "", 4, 0, lev - 1, 1, e, lev);
            w.WriteChannelValue(id(n), v, e * lev, 0, 1);
        }
        w.CloseFile();

        var md = new MRILPDataCheckMD();
        md.WorkStart(wisFile, 1);
        var open = new WISOperater();
        open.OpenFile(wisFile, "Bravitix");
        typeof(MRILPDataCheckMD).GetField("wisOperater", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(md, open);
        Assert.True(md.MRILPDataCheckPrecess());
        md.WorkOver();

        var r = new WISOperater();
        r.OpenFile(wisFile, "Bravitix");
        Func<int, int, float[]> read = (n, len) => { float[] v = new float[len]; int got = 0; r.ReadChannelValue(id(n), 1, lev, ref v, ref got); return v; };
        Assert.Equal(ramp, read(23346, noE * lev));
        Assert.Equal(cact, read(23372, lev));
        float[] fixedRamp = read(22044, noE * lev);
        Assert.Equal((ramp[4 + 7 * noE] + ramp[6 + 7 * noE]) / 2, fixedRamp[5 + 7 * noE], 3);
        Assert.Equal(ramp[5], fixedRamp[5]);
        Assert.Equal(Enumerable.Range(0, lev).Select(i => (float)(i % 3)), read(22222, lev));
        r.CloseFile();
    }

    // The DLIS loader packs the parameters its selection file names into 256-character records
    // (name, unit and value columns); the CMR echo step reads group count, echo counts, TW and TE
    // from them.
    [Fact]
    public void CmrAcquisitionParametersFromDlisRecords()
    {
        string dir = MrilpMrilcCmrSteps.TempDir();
        string dlis = Path.Combine(dir, "cmr.dlis");
        MrilpMrilcCmrSteps.Dlis(dlis, 100f, 0.5f, 2, new[] { new RawCurve("DEPT.M", "m", 1, 100, 100.5f) },
            "NOG", "", "2", "NOE", "", "6 4", "TW", "s", "1.2 0.3", "TE", "s", "0.0002");
        string sel = Path.Combine(dir, "sel.txt");
        File.WriteAllText(sel, "CURVES\n参\nNOG\nNOE\nTW\nTE\n");
        var d = new DlisIO();
        d.DlisWorkInit(dlis);
        d.NoLogicalFileNow = 1;
        d.DlisWellSiteInfScan();
        d.SetCurveAndParamsSelectFlagByDefaultFile(sel);
        d.DlisWorkOver();

        var cmr = new CMREchoForm();
        bool ok = false;
        Assert.Equal(0, T2Dialogs.Run(null, () => ok = cmr.GetEchoCMRPara(d.CMRParaStr)));
        Assert.True(ok);
        Assert.Equal(2, cmr.NoG);
        Assert.Equal(new[] { 6, 4 }, cmr.NoE);
        Assert.Equal(new[] { 1200f, 300f }, cmr.Tw);
        Assert.Equal(0.4, cmr.Te[0], 1e-5);
        // An echo spacing given in milliseconds keeps its value.
        MrilpMrilcCmrSteps.Dlis(dlis, 100f, 0.5f, 2, new[] { new RawCurve("DEPT.M", "m", 1, 100, 100.5f) },
            "NOG", "", "2", "NOE", "", "6 4", "TW", "s", "1.2 0.3", "TE", "ms", "0.2");
        d = new DlisIO();
        d.DlisWorkInit(dlis);
        d.NoLogicalFileNow = 1;
        d.DlisWellSiteInfScan();
        d.SetCurveAndParamsSelectFlagByDefaultFile(sel);
        d.DlisWorkOver();
        cmr = new CMREchoForm();
        Assert.Equal(0, T2Dialogs.Run(null, () => ok = cmr.GetEchoCMRPara(d.CMRParaStr)));
        Assert.Equal(0.4, cmr.Te[0], 1e-5);
    }

    // A MRILP mode's parameter line reads back as written, also before any T2 list is given.
    [Fact]
    public void MrilpModeParameterLineReadsBackAsWritten()
    {
        var mode = new Bravitix.MRILP.MRILPModePar { Name = "M1" };
        string line = mode.ToString();
        Assert.Equal(line, Bravitix.MRILP.MRILPModePar.Parse(line).ToString());
        Assert.Contains(",,,,,,,wf0-6us:", mode.ToShowString());
    }
}
