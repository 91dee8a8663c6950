using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.CIFP_CIFLog;
using Bravitix.LoggingDataIO.WIS;
using TelvaNor;
using TelvaNor.Arguments;
using Xunit;

// Helpers of the MREX, EMRT and CPLMRT step tests: the start as Main runs it behind the licence
// check, and the raw files (XTF with an MREX packet curve, LDF) built byte by byte.
static class MrexEmrtCplmrtSteps
{
    public static string Dir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "mrex_steps_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    // Writes the project's NMR.sign (line 0 data file, line 2 work file, line 4 tool kind) and
    // runs what Main runs after the licence check up to the module runner.
    public static void Start(string dir, string tool, string module, bool process)
    {
        string sign = Path.Combine(dir, "NMR.sign");
        File.WriteAllLines(sign, new[] { Path.Combine(dir, "well.cifp"), "", Path.Combine(dir, "NMR.par"), "", tool });
        StartupArgs.ParseArguments(new[] { Path.Combine(dir, "report.rtf") + "?" + sign + "?f?r?rec?" + (process ? "1" : "0") + "?help?" + module });
        SafetyControl.GetSafetyInformation();
        Assert.True(SafetyControl.GetLicence());
    }

    public static string Progress()
    {
        return File.Exists(StartupArgs.SystemArgPath) ? File.ReadAllText(StartupArgs.SystemArgPath, Encoding.Default) : "";
    }

    public static string S(int id)
    {
        return HiddenStrings.HiddenString.Get(id);
    }

    static void Put(byte[] b, int pos, byte[] v) { Array.Copy(v, 0, b, pos, v.Length); }
    static void Put(byte[] b, int pos, string s) { Put(b, pos, Encoding.ASCII.GetBytes(s)); }
    static void Put(byte[] b, int pos, int v) { Put(b, pos, BitConverter.GetBytes(v)); }
    static void Put(byte[] b, int pos, short v) { Put(b, pos, BitConverter.GetBytes(v)); }
    static void Put(byte[] b, int pos, float v) { Put(b, pos, BitConverter.GetBytes(v)); }

    // An XTF file as XTFIO reads it, little-endian (byte order code 1): blocks 1-8 of 4096 bytes
    // hold the header and the curve tables, then each curve has one header block, its data blocks
    // and, for a packet curve (type 5), six blocks of packet header. Each curve: name, unit, XTF
    // type code, curve type, elements per level, levels from 100 by 0.5, one byte or float each.
    public static string Xtf(string dir, params (string name, string unit, int typeData, int typeCurve, int elements, byte[] data, byte[] packHeader)[] curves)
    {
        const int B = 4096;
        var blocks = new List<byte[]>();
        for (int i = 0; i < 8; i++) blocks.Add(new byte[B]);
        blocks[0][0x3B4] = 1;
        Put(blocks[0], 0x3E4, curves.Length);
        Put(blocks[0], 0x3E8, 512);
        Put(blocks[7], 8, "WELL-10");
        for (int c = 0; c < curves.Length; c++)
        {
            var cv = curves[c];
            int len = cv.typeData == 4 ? 4 : 1;
            int levels = cv.data.Length / (cv.elements * len);
            int headerNo = blocks.Count + 1;
            int dataBlocks = (cv.data.Length + B - 1) / B;
            var header = new byte[B];
            Put(header, 0, cv.name.PadRight(8));
            Put(header, 8, cv.unit.PadRight(8));
            Put(header, 0x400, 100f);
            Put(header, 0x404, 100f + 0.5f * (levels - 1));
            Put(header, 0x408, 0.5f);
            Put(header, 0x810, 1);
            Put(header, 0x814, headerNo + dataBlocks);
            Put(header, 0x81C, levels);
            blocks.Add(header);
            var data = new byte[dataBlocks * B];
            Array.Copy(cv.data, data, cv.data.Length);
            for (int k = 0; k < dataBlocks; k++) blocks.Add(data.Skip(k * B).Take(B).ToArray());
            if (cv.packHeader != null)
                for (int k = 0; k < 6; k++) blocks.Add(cv.packHeader.Skip(k * B).Take(B).ToArray());
            Put(blocks[2], c * 8, cv.name.PadRight(8));
            Put(blocks[3], c * 8, headerNo);
            Put(blocks[3], 0x800 + c * 8, levels);
            Put(blocks[4], c * 8, (short)1);
            Put(blocks[4], c * 8 + 2, (short)cv.elements);
            blocks[6][0x800 + c * 8] = (byte)cv.typeCurve;
            blocks[6][0x801 + c * 8] = (byte)cv.typeData;
        }
        string file = Path.Combine(dir, "raw.xtf");
        File.WriteAllBytes(file, blocks.SelectMany(b => b).ToArray());
        return file;
    }

    // An MREX packet header in the v1 layout (byte 0 the XTF curve type, "XTF" at bytes 1-3,
    // six tables of 4096 bytes): table 0 the packet curves (128-byte records: name, type word at
    // byte 20, element count at 24, unit at 36), table 3 the units of the parameters (rows of a
    // NAME and a UNIT column), table 5 the parameter values (16-byte descriptors at 92: name, type
    // word at +10, length word at +12; the values follow).
    public static byte[] MrexPacketHeader(int noE)
    {
        const int B = 4096;
        var h = new byte[1 + 6 * B];
        h[0] = 5;
        var curves = new[] { ("XTFFLAG", 3, 1, ""), ("DEPTH", 4, 1, "M"), ("EX", 2, noE, ""), ("EY", 2, noE, "") };
        for (int j = 0; j < curves.Length; j++)
        {
            Put(h, 1 + 128 * j, curves[j].Item1);
            Put(h, 1 + 128 * j + 20, (short)curves[j].Item2);
            Put(h, 1 + 128 * j + 24, (short)curves[j].Item3);
            Put(h, 1 + 128 * j + 36, curves[j].Item4);
        }
        int t3 = 1 + 3 * B;
        Put(h, t3 + 2, (short)3);
        Put(h, t3 + 4, (short)18);
        Put(h, t3 + 6, (short)2);
        Put(h, t3 + 92, "NAME"); Put(h, t3 + 102, (short)3); Put(h, t3 + 104, (short)10);
        Put(h, t3 + 108, "UNIT"); Put(h, t3 + 118, (short)3); Put(h, t3 + 120, (short)8);
        string[] rows = { "DESPACE", "US", "NOSEXAMP", "", "RUNFREQ", "HZ" };
        for (int r = 0; r < 3; r++)
        {
            Put(h, t3 + 124 + 18 * r, rows[2 * r]);
            Put(h, t3 + 124 + 18 * r + 10, rows[2 * r + 1]);
        }
        int t5 = 1 + 5 * B;
        var pars = new[] { ("DESPACE", 600f), ("NOSEXAMP", (float)noE), ("RUNFREQ", 500f), ("BINDIST", 0.2f) };
        Put(h, t5 + 4, (short)16);
        Put(h, t5 + 6, (short)pars.Length);
        for (int j = 0; j < pars.Length; j++)
        {
            Put(h, t5 + 92 + 16 * j, pars[j].Item1);
            Put(h, t5 + 102 + 16 * j, (short)4);
            Put(h, t5 + 104 + 16 * j, (short)4);
            Put(h, t5 + 92 + 16 * pars.Length + 4 * j, pars[j].Item2);
        }
        return h;
    }

    // One level of that packet: the flag byte, the depth float, then EX and EY as 16-bit words.
    public static byte[] MrexPacketLevel(float depth, short[] ex, short[] ey)
    {
        return new byte[] { 1 }.Concat(BitConverter.GetBytes(depth))
            .Concat(ex.SelectMany(BitConverter.GetBytes)).Concat(ey.SelectMany(BitConverter.GetBytes)).ToArray();
    }

    public static byte[] Floats(params float[] v)
    {
        return v.SelectMany(BitConverter.GetBytes).ToArray();
    }

    // An LDF file as LdfRead reads it: the 154-byte file header, a title block, one object of
    // 427 bytes with its 202-byte channel records, then one data block per depth point holding
    // every channel's floats. The first channel is the index (depth) channel.
    public static string Ldf(string dir, int levels, params (string name, string unit, int samples, Func<int, int, float> value)[] channels)
    {
        int titleAddr = 160, objectAddr = 4000;
        int dataAddr = objectAddr + 427 + 202 * channels.Length;
        int block = channels.Sum(c => 4 * c.samples);
        var b = new byte[dataAddr + block * levels];
        Put(b, 0, "LDF");
        Put(b, 10, titleAddr);
        Put(b, 14, objectAddr);
        Put(b, 18, dataAddr);
        Put(b, 22, block);
        Put(b, titleAddr, "COMPANY");
        Put(b, objectAddr, "NMR");
        Put(b, objectAddr + 419, channels.Length);
        int pos = dataAddr;
        for (int c = 0; c < channels.Length; c++)
        {
            int rec = objectAddr + 427 + 202 * c;
            Put(b, rec, channels[c].name);
            Put(b, rec + 108, channels[c].unit);
            Put(b, rec + 164, 4);
            Put(b, rec + 168, 1);
            Put(b, rec + 172, channels[c].samples);
        }
        for (int lev = 0; lev < levels; lev++)
            foreach (var ch in channels)
                for (int s = 0; s < ch.samples; s++, pos += 4)
                    Put(b, pos, ch.value(lev, s));
        string file = Path.Combine(dir, "raw.ldf");
        File.WriteAllBytes(file, b);
        return file;
    }
}

[Collection("GlobalParameters")]
public class MrexEmrtCplmrtStepTests
{
    // Runs the step as the runner starts it while T2Dialogs closes message boxes and fills file
    // dialogs; the step's own window is driven by 'drive' once it shows (after the runner's
    // timer has started), and the host's end marker is then written to the run-control file.
    static (int boxes, Exception thrown) Run(string file, Action<Form> drive, string endMarker)
    {
        Exception thrown = null;
        int boxes = T2Dialogs.Run(file, () => NMRModuleRuner.RunNMRModule(), f =>
        {
            if (!f.GetType().Namespace.StartsWith("TelvaNor.NMR1D"))
                return;
            f.BeginInvoke(new Action(() =>
            {
                try { drive?.Invoke(f); }
                catch (Exception ex) { thrown = ex is System.Reflection.TargetInvocationException ? ex.InnerException : ex; }
                File.WriteAllText(GlobalParameters.CallBackFilePath, endMarker);
            }));
        });
        return (boxes, thrown);
    }

    static T Get<T>(Form f, string name) where T : Control
    {
        return T2Dialogs.Get<T>(f, name);
    }

    // MREX raw data load, both modes: the list mode lists the XTF curves with the selection of
    // the curve-select file; the convert mode reads the XTF but its work file is refused by the
    // WIS password, so the first write to it throws, which the step reports and shows.
    [Fact]
    public void MrexRawDataLoadListsTheXtfCurvesAndStopsAtTheRefusedWorkFile()
    {
        string dir = MrexEmrtCplmrtSteps.Dir();
        string xtf = MrexEmrtCplmrtSteps.Xtf(dir, ("GR", "API", 4, 1, 1, MrexEmrtCplmrtSteps.Floats(50f, 60f, 70f), null),
            ("XT00", "", 3, 5, 8, Enumerable.Range(0, 24).Select(i => (byte)i).ToArray(), new byte[6 * 4096]));
        MrexEmrtCplmrtSteps.Start(dir, "MREX", "RawDataLoad", false);
        File.WriteAllText(GlobalParameters.ParaFile, xtf + Environment.NewLine);
        // The curve-select file is shared by the loaders; it is put back after the run.
        string selection = File.ReadAllText(GlobalParameters.NMRXTFCurvesSelConfigurationFile);
        File.WriteAllText(GlobalParameters.NMRXTFCurvesSelConfigurationFile, "curves\nGR\n");
        try { NMRModuleRuner.RunNMRModule(); }
        finally { File.WriteAllText(GlobalParameters.NMRXTFCurvesSelConfigurationFile, selection); }

        string sep = MrexEmrtCplmrtSteps.S(210);
        string[] lines = File.ReadAllLines(GlobalParameters.ParaFile);
        Assert.Equal(new[] { "True", "GR", "API", "1", "100", "101", "0.5" }, lines[0].Split(new[] { sep }, StringSplitOptions.None));
        Assert.Equal(new[] { "False", "XT00", "", "8", "100", "101", "0.5" }, lines[1].Split(new[] { sep }, StringSplitOptions.None));
        Assert.StartsWith(MrexEmrtCplmrtSteps.S(21998) + "\tProcess:100", MrexEmrtCplmrtSteps.Progress());

        MrexEmrtCplmrtSteps.Start(dir, "MREX", "RawDataLoad", true);
        File.WriteAllLines(GlobalParameters.ParaFile, new[] { xtf, "GR", "XT00" });
        Assert.Equal(1, Run(null, null, "").boxes);
        Assert.StartsWith(MrexEmrtCplmrtSteps.S(27962) + "\tProcess:100", MrexEmrtCplmrtSteps.Progress());
        Assert.False(File.Exists(GlobalParameters.WisFile));
    }

    // The unpacker's work file as the loader leaves it: an XTF file with GR and the packet curve
    // KDF100AA of 12 levels goes through the loader's steps (the well-info text under 27172, the
    // data-system code under 27192, each selected curve as floats, the packet header under
    // <curve>.ipcHeadload) into a work file opened with the value the WIS check holds; the unpacker
    // then runs on it behind its refused WorkStart. Each level holds 20 echoes of amplitude
    // 200 - 5e at phase atan(3/4) = 36.87 degrees.
    static string UnpackedMrexWorkFile()
    {
        string dir = MrexEmrtCplmrtSteps.Dir();
        string wis = Path.Combine(dir, "NMR.par");
        var levels = Enumerable.Range(0, 12).SelectMany(l => MrexEmrtCplmrtSteps.MrexPacketLevel(100f + 0.5f * l, Enumerable.Range(0, 20).Select(e => (short)(160 - 4 * e)).ToArray(), Enumerable.Range(0, 20).Select(e => (short)(120 - 3 * e)).ToArray())).ToArray();
        string xtf = MrexEmrtCplmrtSteps.Xtf(dir, ("GR", "API", 4, 1, 1, MrexEmrtCplmrtSteps.Floats(50f, 60f, 70f), null), ("KDF100AA", "", 3, 5, 85, levels, MrexEmrtCplmrtSteps.MrexPacketHeader(20).Skip(1).ToArray()));
        var xtfIO = new Bravitix.LoggingDataIO.XTFIO.XTFIO();
        xtfIO.XTFWorkInit(xtf);
        xtfIO.XTFScan();
        xtfIO.xtfCurveList[0].IsSelect = xtfIO.xtfCurveList[1].IsSelect = 1;
        xtfIO.GetDecodeCurveShowInf();
        var op = new WISOperater();
        Assert.True(op.CreateFile(wis, "Bravitix"));
        op.WriteStream(MrexEmrtCplmrtSteps.S(27172), xtfIO.WellInfShow, xtfIO.WellInfShow.Length, 1);
        op.WriteStream(MrexEmrtCplmrtSteps.S(27192), xtfIO.DataSystemCode, xtfIO.DataSystemCode.Length, 1);
        for (int i = 0; i < xtfIO.NumOfCurve; i++)
        {
            var c = xtfIO.xtfCurveList[i];
            op.SetNewOrUpdateChanObjEntry(c.Name, c.Unit, 4, c.IndexStart, c.IndexEnd, c.IndexSpacing, c.Samples, c.NumLev);
            int count = c.NumLev * c.Samples;
            var values = new float[count];
            xtfIO.GetCurveFloatValue(i, ref values, ref count);
            op.WriteChannelValueToDataPointOffset(c.Name, values, count, 0);
            byte[] header;
            int length;
            xtfIO.GetPacketCurveHeaderBytes(i, out header, out length);
            if (length > 0)
                op.WriteStreamBytes(c.Name + ".ipcHeadload", header, length, 2);
        }
        xtfIO.XTFWorkOver();
        op.CloseFile();

        var unpack = new Bravitix.LoggingDataIO.XTFIO.MRExUnPackMD();
        Assert.False(unpack.WorkStart(wis, 1));
        unpack.WorkOver();
        unpack.mrexDePackAL.mrexDePackFacePar.PackNameHeader = new[] { "KDF1" };
        op = new WISOperater();
        Assert.True(op.OpenFile(wis, "Bravitix"));
        string code = "";
        int len = 0;
        Assert.True(op.ReadStream(MrexEmrtCplmrtSteps.S(27192), ref code, ref len) > 0);
        unpack.mrexDePackAL.GetCodeSystem(code);
        typeof(Bravitix.LoggingDataIO.XTFIO.MRExUnPackMD).GetField("wisOperater", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(unpack, op);
        Assert.True(unpack.UnpackProcess());
        unpack.WorkOver();
        return wis;
    }

    static float[] Channel(WISOperater op, string name, out int samples)
    {
        float top, bot, rlev;
        int levels, count = 0;
        Assert.True(op.GetChannelAttr(name, out top, out bot, out rlev, out samples, out levels) > 0, name);
        var v = new float[samples * levels];
        op.ReadChannelValue(name, 1, levels, ref v, ref count);
        return v;
    }

    [Fact]
    public void MrexUnpackDecodesAKnownV1PacketIntoDepthEchoChannelsAndTheRawEchoDescription()
    {
        string wis = UnpackedMrexWorkFile();
        var op = new WISOperater();
        Assert.True(op.OpenFile(wis, "Bravitix"));
        string xml = "";
        int len = 0;
        Assert.True(op.ReadStream(MrexEmrtCplmrtSteps.S(27970), ref xml, ref len) > 0);
        var raw = (RawEchoCurve)new System.Xml.Serialization.XmlSerializer(typeof(RawEchoCurve)).Deserialize(new StringReader(xml));
        int samples;
        float[] depth = Channel(op, "A00", out samples);
        float[] ex = Channel(op, MrexEmrtCplmrtSteps.S(22102) + "00", out samples);
        float[] ey = Channel(op, MrexEmrtCplmrtSteps.S(22110) + "00", out samples);
        op.CloseFile();

        Assert.Equal(1, raw.NoG);
        Assert.Equal("00", raw.NameNo[0]);
        Assert.Equal(1, raw.IsPackOk[0]);
        Assert.Equal(20, raw.NoE[0]);
        Assert.Equal(0.6f, raw.Tw[0], 4);
        Assert.Equal(0.2f, raw.Te[0], 4);
        Assert.Equal(500f, raw.Freq[0]);
        Assert.Equal(12, raw.NumLev[0]);
        Assert.Equal(1, raw.DepthDir[0]);
        Assert.Equal(100f, raw.DepthMin[0]);
        Assert.Equal(105.5f, raw.DepthMax[0]);
        Assert.Equal(Enumerable.Range(0, 12).Select(l => 100f + 0.5f * l), depth);
        Assert.Equal(20, samples);
        Assert.Equal(new float[] { 160, 156, 152 }, ex.Take(3));
        Assert.Equal(new float[] { 160, 156 }, ex.Skip(220).Take(2));
        Assert.Equal(new float[] { 66, 63 }, ey.Skip(238));
    }

    // The noise-removal computation on the unpacked group: the phase found over echoes 2..20 is
    // turned away, so the real channel holds the echo amplitudes and the imaginary one nothing.
    [Fact]
    public void MrexEchoFormRotatesTheUnpackedEchoesOntoTheRealAxis()
    {
        string wis = UnpackedMrexWorkFile();
        var md = new TelvaNor.NMR1D_MREX.MRExEchoFormMD();
        Assert.True(md.WorkStart(wis, 1));
        var op = new WISOperater();
        Assert.True(op.OpenFile(wis, "Bravitix"));
        typeof(TelvaNor.NMR1D_MREX.MRExEchoFormMD).GetField("WISOp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(md, op);
        var list = new List<string>();
        Assert.True(md.MRExEchoFormPrecess(list));
        md.WorkOver();

        Assert.Equal(new[] { MrexEmrtCplmrtSteps.S(22138) + "00", MrexEmrtCplmrtSteps.S(22146) + "00", MrexEmrtCplmrtSteps.S(27278) + "00" }, list);
        op = new WISOperater();
        Assert.True(op.OpenFile(wis, "Bravitix"));
        int samples;
        float[] real = Channel(op, list[0], out samples);
        float[] imaginary = Channel(op, list[1], out samples);
        float[] phase = Channel(op, list[2], out samples);
        op.CloseFile();
        for (int lev = 0; lev < 12; lev++)
        {
            Assert.Equal(36.87f, phase[lev], 2);
            for (int e = 0; e < 20; e++)
            {
                Assert.Equal(200f - 5 * e, real[lev * 20 + e], 2);
                Assert.Equal(0f, imaginary[lev * 20 + e], 2);
            }
        }
    }

    // MREX noise removal as the runner starts it: the window opens with the defaults (its work
    // file is refused, so no stored parameters are read); Run stores the parameters into the
    // refused work file, whose first write throws; the host's end marker closes the window, which
    // writes the finish file.
    [Fact]
    public void MrexNoiseRemovalWindowRunStopsAtItsFirstWriteToTheRefusedWorkFile()
    {
        MrexEmrtCplmrtSteps.Start(MrexEmrtCplmrtSteps.Dir(), "MREX", "NoiseRemoval", true);
        File.WriteAllText(GlobalParameters.FinishFile, "");
        var run = Run(null, f => T2Dialogs.Click(f, "btnOk_Click"), MrexEmrtCplmrtSteps.S(822));
        Assert.IsType<ArgumentNullException>(run.thrown);
        Assert.Contains("WISOperater.WriteStream", run.thrown.StackTrace);
        Assert.Contains("MRExEchoFormPrecess", run.thrown.StackTrace);
        Assert.EndsWith(MrexEmrtCplmrtSteps.S(19838), File.ReadAllText(GlobalParameters.FinishFile));
        Assert.False(File.Exists(GlobalParameters.CifpFile));
    }

    // MREX time-depth transform as the runner starts it: building its window reads the raw echo
    // description from the work file, which the WIS check refuses, so the empty text fails to
    // deserialize and the runner call throws before any window shows.
    [Fact]
    public void MrexTimeDepthTransformFailsBuildingItsWindowOnTheRefusedWorkFile()
    {
        MrexEmrtCplmrtSteps.Start(MrexEmrtCplmrtSteps.Dir(), "MREX", "TimeDepthTransform", true);
        var ex = Assert.Throws<InvalidOperationException>(() => NMRModuleRuner.RunNMRModule());
        Assert.Contains("MRExT2DMD.WorkStart", ex.StackTrace);
    }

    // The combination rule of the MREX time-depth step: each combined echo is the weighted sum of
    // its raw groups divided by the sum of the weights; a difference whose weights sum to zero is
    // not divided.
    [Fact]
    public void MrexEchoCombinationAveragesByTheWeightsAndKeepsDifferencesUnscaled()
    {
        var t2d = new TelvaNor.NMR1D_MREX.MREXT2D();
        t2d.rawEchoCurve.NoG = 2;
        for (int g = 0; g < 2; g++)
        {
            t2d.rawEchoCurve.IsPackOk[g] = 1;
            t2d.rawEchoCurve.NoE[g] = 2;
        }
        t2d.mrexT2DFacePar.topDep = 100f;
        t2d.mrexT2DFacePar.botDep = 100.5f;
        t2d.mrexT2DFacePar.rLev = 0.5f;
        for (int i = 0; i < 6; i++)
            t2d.listEchoCombinePara[i] = new EchoCombinePara { NoE = 2 };
        var average = t2d.listEchoCombinePara[3];
        average.NumCoGrp = 2;
        average.IdGroup[0] = 1; average.Weight[0] = 1f;
        average.IdGroup[1] = 2; average.Weight[1] = 3f;
        var difference = t2d.listEchoCombinePara[5];
        difference.NumCoGrp = 2;
        difference.IdGroup[0] = 2; difference.Weight[0] = 1f;
        difference.IdGroup[1] = 1; difference.Weight[1] = -1f;
        t2d.SetStandEchoCurvePara();
        Assert.Equal(2, t2d.standEchoCurve.NumLev);
        Assert.Equal(new[] { "BFV", "Dlg" }, t2d.standEchoCurve.Name.Take(2));

        var toPool = typeof(TelvaNor.NMR1D_MREX.MREXT2D).GetMethod("SetEchoDepToPool", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        t2d.NoPackNow = 0;
        toPool.Invoke(t2d, new object[] { new float[] { 10, 20, 30, 40 }, 2, 2 });
        t2d.NoPackNow = 1;
        toPool.Invoke(t2d, new object[] { new float[] { 2, 4, 6, 8 }, 2, 2 });

        float[] bfv, dlg;
        t2d.CombineStandGroupEcho(0, out bfv);
        t2d.CombineStandGroupEcho(1, out dlg);
        Assert.Equal(new[] { 4f, 8f, 12f, 16f }, bfv);
        Assert.Equal(new[] { -8f, -16f, -24f, -32f }, dlg);
    }

    // A CFF file as CffIO reads it (curve count at 0x10c0, first curve block at 0x2004): one
    // echo curve NMR_D01 of 2 points by 3 levels from 100 to 101.
    static string EmrtCff(string dir)
    {
        byte[] b = new byte[0x2004 + 1024 + 6 * 4];
        Array.Copy(BitConverter.GetBytes(1), 0, b, 0x10c0, 4);
        Array.Copy(BitConverter.GetBytes(0x2004), 0, b, 0x2000, 4);
        Array.Copy(Encoding.ASCII.GetBytes("NMR_D01"), 0, b, 0x2004, 7);
        int p = 0x2004 + 64;
        foreach (var v in new object[] { 0, 1, 2, 0.5f, 100f, 101f })
            Array.Copy(v is int ? BitConverter.GetBytes((int)v) : BitConverter.GetBytes((float)v), 0, b, (p += 4) - 4, 4);
        string file = Path.Combine(dir, "raw.cff");
        File.WriteAllBytes(file, b);
        return file;
    }

    // EMRT raw data load in convert mode as the runner starts it: the CFF file is read, the work
    // file is refused by the WIS password, so the first channel written to it throws, which the
    // step shows and reports as failed.
    [Fact]
    public void EmrtRawDataLoadConvertStopsAtTheFirstChannelWrittenToTheRefusedWorkFile()
    {
        string dir = MrexEmrtCplmrtSteps.Dir();
        MrexEmrtCplmrtSteps.Start(dir, "EMRT", "RawDataLoad", true);
        File.WriteAllLines(GlobalParameters.ParaFile, new[] { EmrtCff(dir), "NMR_D01" });
        Assert.Equal(1, Run(null, null, "").boxes);
        Assert.StartsWith(MrexEmrtCplmrtSteps.S(27962) + "\tProcess:100", MrexEmrtCplmrtSteps.Progress());
        Assert.False(File.Exists(GlobalParameters.WisFile));
        Assert.False(File.Exists(GlobalParameters.CifpFile));
    }

    // EMRT noise removal as the runner starts it: the window lists the calibration files of the
    // processing folder; OK runs the processing, which finds no raw echo description in the
    // refused work file and returns at once, then closes the window, which writes the finish file.
    // With no calibration file the window cannot be built.
    [Fact]
    public void EmrtNoiseRemovalListsTheCalibrationFilesAndRunStopsWithoutTheRawEchoDescription()
    {
        MrexEmrtCplmrtSteps.Start(MrexEmrtCplmrtSteps.Dir(), "EMRT", "NoiseRemoval", true);
        foreach (string f in Directory.GetFiles(GlobalParameters.ProcessPath).Where(f => f.Contains(MrexEmrtCplmrtSteps.S(28670)) || f.Contains(MrexEmrtCplmrtSteps.S(28682))))
            File.Delete(f);
        Assert.Throws<ArgumentOutOfRangeException>(() => NMRModuleRuner.RunNMRModule());

        string cal = "tool" + MrexEmrtCplmrtSteps.S(28670) + ".txt";
        File.WriteAllText(Path.Combine(GlobalParameters.ProcessPath, cal), "calibration");
        File.WriteAllText(GlobalParameters.FinishFile, "");
        object[] listed = null;
        bool closed = false;
        var run = Run(null, f =>
        {
            listed = Get<ComboBox>(f, "CalFileName_comboBox").Items.Cast<object>().ToArray();
            T2Dialogs.Click(f, "button2_Click");
            closed = !f.Visible;
        }, "");
        Assert.Null(run.thrown);
        Assert.Equal(new object[] { cal }, listed);
        Assert.True(closed);
        Assert.EndsWith(MrexEmrtCplmrtSteps.S(19838), File.ReadAllText(GlobalParameters.FinishFile));
        Assert.False(File.Exists(GlobalParameters.CifpFile));
    }

    // EMRT time-depth transform as the runner starts it: opening finds no raw echo description in
    // the refused work file, so the window keeps its defaults; Enter returns at the same point and
    // closes the window, which writes the finish file.
    [Fact]
    public void EmrtTimeDepthTransformEnterStopsWithoutTheRawEchoDescription()
    {
        MrexEmrtCplmrtSteps.Start(MrexEmrtCplmrtSteps.Dir(), "EMRT", "TimeDepthTransform", true);
        File.WriteAllText(GlobalParameters.FinishFile, "");
        string progress = null;
        var run = Run(null, f =>
        {
            T2Dialogs.Click(f, "Enter_Click");
            Assert.False(f.Visible);
            progress = MrexEmrtCplmrtSteps.Progress();
        }, "");
        Assert.Null(run.thrown);
        Assert.StartsWith("\tProcess:100.00", progress);
        Assert.EndsWith("完成", File.ReadAllText(GlobalParameters.FinishFile));
        Assert.False(File.Exists(GlobalParameters.CifpFile));
    }

    // CPLMRT raw data load as the runner starts it: the file button reads the chosen LDF file into
    // the grid (depth range from the index channel, every channel ticked); Convert writes the
    // ticked channels into the work file, which the WIS password refuses, so nothing is written
    // and nothing is read back: the project file is created empty, the run counted and the window
    // closed.
    [Fact]
    public void CplmrtRawDataLoadListsTheLdfChannelsAndConvertCopiesNothingThroughTheRefusedWorkFile()
    {
        string dir = MrexEmrtCplmrtSteps.Dir();
        string ldf = MrexEmrtCplmrtSteps.Ldf(dir, 3, ("DEPT", "m", 1, (l, k) => 100f + 0.5f * l), ("GR", "API", 1, (l, k) => 50f + l), ("ECHO", "mv", 4, (l, k) => 10f * l + k));
        MrexEmrtCplmrtSteps.Start(dir, "CPLMRT", "RawDataLoad", true);
        var rows = new List<object[]>();
        string[] counts = null;
        bool closed = false;
        var run = Run(ldf, f =>
        {
            T2Dialogs.Click(f, "buttonFileSelect_Click");
            var grid = Get<DataGridView>(f, "gridViewLdfChannel");
            rows.AddRange(grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray()));
            grid.Rows[1].Cells[1].Value = false;
            counts = new[] { Get<Label>(f, "label_ChannelSumAll").Text, Get<Label>(f, "label_sumSelectedChannel").Text };
            T2Dialogs.Click(f, "buttonConvert_Click");
            closed = !f.Visible;
        }, "stop");
        Assert.Null(run.thrown);
        Assert.Equal(3, rows.Count);
        Assert.Equal(new object[] { 2, true, "GR", 100f, 101f, 0.5f, 1 }, rows[1]);
        Assert.Equal(new object[] { 3, true, "ECHO", 100f, 101f, 0.5f, 4 }, rows[2]);
        Assert.Equal(new[] { "3", "2" }, counts);
        Assert.Equal(0, run.boxes);
        Assert.True(closed);
        Assert.StartsWith("正在转换...\tProcess:100", MrexEmrtCplmrtSteps.Progress());
        Assert.False(File.Exists(GlobalParameters.WisFile));
        var cifp = new CifpOperater();
        Assert.True(cifp.OpenFile(GlobalParameters.CifpFile, ""));
        Assert.Empty(cifp.GetCurvsName());
        cifp.CloseFile();
    }

    // A second load (or EMRT echo forming) on the same object closes on its own run's stop,
    // even one written before the first tick (a guard closes the window if it does not).
    [Theory]
    [InlineData("CPLMRT", "RawDataLoad", "stop")]
    [InlineData("EMRT", "NoiseRemoval", "回波刻度结束")]
    public void CplmrtLoadAndEmrtEchoWindowsCloseOnEachRunsStop(string tool, string module, string stop)
    {
        MrexEmrtCplmrtSteps.Start(MrexEmrtCplmrtSteps.Dir(), tool, module, false);
        // EMRT's window is built on a calibration file of the processing folder.
        File.WriteAllText(Path.Combine(GlobalParameters.ProcessPath, "tool" + MrexEmrtCplmrtSteps.S(28670) + ".txt"), "calibration");
        Func<bool> runWindow = tool == "EMRT" ? (Func<bool>)new TelvaNor.NMR1D_EMRT.EchoForm().RunEchoForm : new TelvaNor.NMR1D_CPLMRT.DataLoad().RunDataLoad;
        for (int run = 0; run < 2; run++)
        {
            var guard = new System.Windows.Forms.Timer { Interval = 3000 };
            bool forced = false;
            T2Dialogs.Run(null, () => runWindow(), f =>
            {
                File.WriteAllText(GlobalParameters.CallBackFilePath, stop);
                guard.Tick += (s, e) => { forced = true; f.Close(); };
                guard.Start();
            });
            guard.Dispose();
            Assert.False(forced);
        }
    }

    // CPLMRT noise removal as the runner starts it: the window lists the project's waves; Build
    // trims each chosen wave to the given length (at most its own sample count) and writes it back
    // to the project file under its group name; the copies into the work file, which the WIS
    // password refuses, write nothing, and the group description stream written after them throws.
    [Fact]
    public void CplmrtNoiseRemovalTrimsTheChosenWavesToTheGivenLengths()
    {
        string dir = MrexEmrtCplmrtSteps.Dir();
        MrexEmrtCplmrtSteps.Start(dir, "CPLMRT", "NoiseRemoval", true);
        var cifp = new CifpOperater();
        Assert.True(cifp.OpenFile(GlobalParameters.CifpFile, "rw"));
        cifp.WriteWaveValue("ECHOA", "mv", Enumerable.Range(0, 18).Select(i => (float)i).ToArray(), 6, 100f, 101f);
        cifp.WriteWaveValue("ECHOB", "mv", Enumerable.Range(0, 18).Select(i => 100f + i).ToArray(), 6, 100f, 101f);
        cifp.WriteCurveValue("GR", "API", new float[] { 1, 2, 3 }, 100f, 101f);
        cifp.CloseFile();

        string[] listed = null;
        string defaultLength = null;
        var run = Run(null, f =>
        {
            var cif = Get<ComboBox>(f, "cboCif");
            listed = cif.Items.Cast<string>().ToArray();
            cif.SelectedItem = "ECHOA";
            defaultLength = Get<TextBox>(f, "txtCifLength").Text;
            Get<TextBox>(f, "txtCifLength").Text = "4";
            Get<TextBox>(f, "txtCifTw").Text = "1000";
            Get<TextBox>(f, "txtCifTe").Text = "0.6";
            Get<CheckBox>(f, "chkDiffMax").Checked = true;
            Get<ComboBox>(f, "cboDiffMax").SelectedItem = "ECHOB";
            Get<TextBox>(f, "txtDiffMaxLength").Text = "10";
            Get<TextBox>(f, "txtDiffMaxTw").Text = "3000";
            Get<TextBox>(f, "txtDiffMaxTe").Text = "0.9";
            T2Dialogs.Click(f, "btnBuild_Click");
        }, "meas_end!");
        Assert.Equal(new[] { "ECHOA", "ECHOB" }, listed);
        Assert.Equal("6", defaultLength);
        Assert.IsType<ArgumentNullException>(run.thrown);
        Assert.Contains("WISOperater.WriteStream", run.thrown.StackTrace);

        cifp = new CifpOperater();
        Assert.True(cifp.OpenFile(GlobalParameters.CifpFile, "rw"));
        IWave standard = cifp.ReadWave("Standard");
        IWave diffMax = cifp.ReadWave("DiffMax");
        cifp.CloseFile();
        Assert.Equal(4, standard.samples);
        Assert.Equal(new float[] { 0, 1, 2, 3, 6, 7, 8, 9, 12, 13, 14, 15 }, standard.values);
        Assert.Equal(100f, standard.topdep);
        Assert.Equal(101f, standard.botdep);
        Assert.Equal(6, diffMax.samples);
        Assert.Equal(Enumerable.Range(0, 18).Select(i => 100f + i), diffMax.values);
    }
}
