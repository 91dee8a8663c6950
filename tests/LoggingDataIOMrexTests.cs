/*
 * Builds a WIS file that holds a signature stream, a pack header stream and one packed channel. It
 * then drives MRExUnPackMD so that the channel is split into a depth curve and EX/EY echo waves.
 * It also checks the running averages of MRILPEchoTool_Old. The pack header is a version byte
 * followed by eight tables of 4096 bytes each.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Bravitix.LoggingDataIO.WIS;
using Bravitix.LoggingDataIO.XTFIO;
using Xunit;

public class LoggingDataIOMrexTests
{
    // Version-4 pack header: table 0 element counts and types, table 1 curve names, table 3
    // layer table, table 5 pack parameters, table 6 curve units; words in host order.
    static byte[] PackHeader()
    {
        const int pl = 4096;
        byte[] h = new byte[1 + 8 * pl];
        h[0] = 4;
        // Writes a 16-bit word at word index w of the given table.
        Action<int, int, int> word = (table, w, v) => BitConverter.GetBytes((ushort)v).CopyTo(h, 1 + table * pl + 2 * w);
        Action<int, int, string> text = (table, b, s) => Encoding.ASCII.GetBytes(s).CopyTo(h, 1 + table * pl + b);
        int[] elements = { 1, 3, 3 };
        // Three elements, DEPTH, EX and EY, with counts 1, 3 and 3, each of type 4.
        for (int j = 0; j < 3; j++) { word(0, j, elements[j]); word(0, 1023 + j, 4); }
        word(0, 2046, 3);
        word(0, 2047, 1);
        // Curve names separated by null characters.
        text(1, 0, "DEPTH\0EX\0EY\0");
        foreach (int t in new[] { 3, 6 })
        {
            // Tables 3 and 6 each have one row of 20 bytes, made of columns NAME, UNIT and
            // DESCRIPT with widths 10, 5 and 5.
            word(t, 1, 1); word(t, 2, 20); word(t, 3, 3);
            string[] cols = { "NAME", "UNIT", "DESCRIPT" };
            int[] lens = { 10, 5, 5 };
            for (int j = 0; j < 3; j++) { text(t, 92 + 16 * j, cols[j]); word(t, 46 + 8 * j + 6, lens[j]); }
            // Row data starts at byte 140, so the 10-byte NAME field ends where the UNIT field
            // begins at 150.
            text(t, 140, t == 3 ? "NOSEXAMP" : "DEPTH");
            text(t, 150, "M");
        }
        word(5, 3, 1);
        text(5, 92, "NOSEXAMP");
        word(5, 46 + 5, 4);
        word(5, 46 + 6, 4);
        BitConverter.GetBytes(3f).CopyTo(h, 1 + 5 * pl + 108);
        return h;
    }

    [Fact]
    public void MrexUnpackSplitsPackCurvesIntoDepthAndEchoChannels()
    {
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".wis");
        var wis = new WISOperater();
        wis.CreateFile(file, "Bravitix");
        // Ten filler lines followed by the pack channel name.
        string sig = string.Concat(Enumerable.Repeat("x\n", 10)) + "XTNM00AA  \n";
        // The stream name comes from HiddenStrings.
        wis.WriteStream(HiddenStrings.HiddenString.Get(27172), sig, sig.Length, 1);
        byte[] header = PackHeader();
        wis.WriteStreamBytes("XTNM00AA.ipcHeadload", header, header.Length, 1);
        // Two levels of 28 bytes (depth, 3 EX, 3 EY floats), each byte stored as one value.
        byte[] pack = new[] { 100f, 1, 2, 3, 4, 5, 6, 100.5f, 7, 8, 9, 10, 11, 12 }.SelectMany(BitConverter.GetBytes).ToArray();
        // 28 samples per level, 2 levels, from 100 to 100.5 at a step of 0.5.
        wis.SetNewOrUpdateChanObjEntry("XTNM00AA", "", 4, 100f, 100.5f, 0.5f, 28, 2);
        wis.WriteChannelValue("XTNM00AA", pack.Select(b => (float)b).ToArray(), pack.Length, 0, 1);

        // WorkStart opens the file with the value the module holds and is refused; the unpack
        // behind it runs on the file opened with the library's own value.
        var md = new MRExUnPackMD();
        Assert.False(md.WorkStart(file, 0));
        md.WorkOver();
        // Puts the already-open writer into the module's private field so that UnpackProcess reads
        // the file from it.
        typeof(MRExUnPackMD).GetField("wisOperater", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(md, wis);
        md.mrexDePackAL = new MREXDePack();
        md.mrexDePackAL.GetCodeSystem("1_1_100");
        md.mrexDePackAL.mrexDePackFacePar.PackNameHeader = new[] { "XTNM" };
        Assert.True(md.UnpackProcess());
        // Three EX elements per level.
        Assert.Equal(3, md.mrexDePackAL.rawEchoCurve.NoE[0]);
        Assert.Equal(100f, md.mrexDePackAL.rawEchoCurve.DepthMin[0]);
        Assert.Equal("M", md.mrexDePackAL.listPackCurve[0].Unit);
        wis.CloseFile();

        wis = new WISOperater();
        wis.OpenFile(file, "Bravitix");
        // The depth channel is written out as A00.
        Assert.Equal(new[] { 100f, 100.5f }, wis.ReadCurveValue("A00"));
        string ex = HiddenStrings.HiddenString.Get(22102) + "00";
        // EX takes floats 1 to 3 from each level; EY gets 4 to 6 and 10 to 12.
        Assert.Equal(new float[] { 1, 2, 3, 7, 8, 9 }, wis.ReadWaveValue(ex));
        wis.CloseFile();
        File.Delete(file);
    }
}

public class MrilpEchoToolTests
{
    [Fact]
    public void OldToolAveragesEachLevelWithThoseTenTwentyAndThirtyBefore()
    {
        int numlev = 40, samples = 2;
        float[] ex = Enumerable.Range(0, numlev * samples).Select(i => (float)i).ToArray();
        // EY is the negative of EX, so avia must mirror avra.
        float[] ey = ex.Select(v => -v).ToArray();
        float[] avra, avia;
        new Bravitix.MRILP.MRILPEchoGet.MRILPEchoTool_Old().GetAVSignals(ex, ey, numlev, samples, out avra, out avia);
        // Level 3 has no level 10 before it and stays unchanged.
        Assert.Equal(ex[3 * samples + 1], avra[3 * samples + 1]);
        // Level 15, sample 0: (30 + 10) / 2 = 20.
        Assert.Equal((ex[15 * samples] + ex[5 * samples]) / 2f, avra[15 * samples]);
        // Level 35, sample 0: (70 + 50 + 30 + 10) / 4 = 40.
        Assert.Equal((ex[35 * samples] + ex[25 * samples] + ex[15 * samples] + ex[5 * samples]) / 4f, avra[35 * samples]);
        Assert.Equal(-avra[35 * samples + 1], avia[35 * samples + 1]);
    }
}
