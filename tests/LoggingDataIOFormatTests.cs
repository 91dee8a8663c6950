/*
 * Checks readers and writers of several well-log formats. Each test writes a small file of known
 * bytes or text into the temp folder, reads it back with that format's class, and compares the
 * decoded values, units and depths with the numbers put in. TempFile gives a unique path, BE turns
 * a float into big-endian bytes, and Put copies bytes to a fixed offset in a buffer. The tests
 * share no state beyond these static helpers, and each test that makes a file deletes it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.CIFP_CIFLog;
using Bravitix.LoggingDataIO.WIS;
using Xunit;

public class LoggingDataIOFormatTests
{
    static string TempFile(string ext)
    {
        // A random GUID name keeps tests from writing to the same file.
        return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ext);
    }

    static byte[] BE(float v)
    {
        byte[] b = BitConverter.GetBytes(v);
        // BitConverter follows the machine's order; the reversal gives the big-endian layout that
        // the CIF data file below uses.
        Array.Reverse(b);
        return b;
    }

    static void Put(byte[] buf, int pos, byte[] v)
    {
        // Copies v.Length bytes to pos; the caller must size buf so the copy fits.
        Array.Copy(v, 0, buf, pos, v.Length);
    }

    [Fact]
    public void Las20ReadsCurveSections()
    {
        string file = TempFile(".las");
        // In the first layout each value follows the ':' and data rows are split by tabs; the
        // three depths run from 100.0 to 100.2 by 0.1.
        File.WriteAllText(file, "~VERSION INFORMATION\nVERS.   :2.0\nWRAP.   :NO\n~WELL INFORMATION\nSTRT.M  100.0 : start\nSTOP.M  100.2 : stop\nSTEP.M  0.1 : step\n~CURVE INFORMATION\nDEPT.M  : depth\nGR.API  : gamma\n~A\n100.0\t50\n100.1\t60\n100.2\t70\n");
        var las = new Bravitix.LoggingDataIO.LAS20.Las20Operater();
        // A wrong password is refused and the accepted one opens the file.
        Assert.False(las.OpenFile(file, "rw"));
        Assert.True(las.OpenFile(file, "<password>"));
        ICurve gr = las.ReadCurve("GR");
        Assert.Equal(new float[] { 50, 60, 70 }, gr.values);
        Assert.Equal("API", gr.unit);
        // botdep is the last depth in the data, 100.2.
        Assert.Equal(100.2f, gr.botdep);
        // Names come back in the order of the ~CURVE section.
        Assert.Equal(new[] { "DEPT", "GR" }, las.GetCurvsName().ToArray());
        // The usual layout: values before the ':' and rows split by spaces.
        File.WriteAllText(file, "~VERSION INFORMATION\nVERS.   2.0 : version\nWRAP.   NO : one line per depth step\n~WELL INFORMATION\nSTRT.M  100.0 : start\nSTOP.M  100.2 : stop\nSTEP.M  0.1 : step\n~CURVE INFORMATION\nDEPT.M  : depth\nGR.API  : gamma\n~A\n100.0  50\n100.1  60\n100.2  70\n");
        las = new Bravitix.LoggingDataIO.LAS20.Las20Operater();
        Assert.True(las.OpenFile(file, "<password>"));
        Assert.Equal(new float[] { 50, 60, 70 }, las.ReadCurve("GR").values);
        File.Delete(file);
    }

    // A LAS well block read by its mnemonic words: each value is the text after the unit, up to the ':'.
    [Fact]
    public void LasWellBlockTakesTheValuesAfterTheUnits()
    {
        var well = new Bravitix.LoggingDataIO.LAS.WellSeg();
        well.Parse(new[] { "STRT .M   100.5 : START DEPTH", "COMP .     ACME OIL : COMPANY" });
        // The text between the unit field and the ':' is parsed as a float for STRT and kept as
        // text for COMP, inner space included.
        Assert.Equal(100.5f, well.STRT);
        Assert.Equal("ACME OIL", well.COMP);
    }

    // Lines matching no key are dropped, yet every field line and the comment after them are still written.
    [Fact]
    public void LasWellBlockWritesCommentsAfterDroppedLines()
    {
        var well = new Bravitix.LoggingDataIO.LAS.WellSeg();
        // Eighteen unmatched lines leave every field at its default, so GDAT is written as None
        // before the comment line.
        well.Parse(Enumerable.Repeat("XYZ .   1 : UNKNOWN", 18).Concat(new[] { "# END" }).ToArray());
        Assert.EndsWith(" GDAT .          None : VERTICAL DATUM" + Environment.NewLine + "# END" + Environment.NewLine, well.ToString());
    }

    // The exported ~W block puts each value read where its template holds a placeholder.
    [Fact]
    public void Las20WellInfoExportsTheValuesRead()
    {
        string file = TempFile(".las");
        File.WriteAllText(file, "~VERSION INFORMATION\nVERS.   2.0 : version\n~WELL INFORMATION\nSTRT.M  100.0 : start\nWELL.   W-1 : well\nCOMP.   ACME : company\n~A\n100.0\n");
        // WellInfo reads the ~W block. GetWellInfo writes each line as '#', the mnemonic with its
        // dot, the value read, then ':' and a fixed description.
        string text = new Bravitix.LoggingDataIO.LAS20.WellInfo(file).GetWellInfo();
        Assert.Contains("#WELL.       W-1            :Field/Well", text);
        Assert.Contains("#COMP.       ACME            :Company", text);
        File.Delete(file);
    }

    [Fact]
    public void La716WrittenCurvesReadBack()
    {
        string file = TempFile(".716");
        var w = new Bravitix.LoggingDataIO.LA716.LA716IO();
        w.NumOfCurve = 2;
        w.CurveName = new[] { "GR", "SP" };
        // The common grid runs from 1000 to 1010 by 0.125, so (1010 - 1000) / 0.125 + 1 = 81
        // levels.
        w.DepthTop = 1000f;
        w.DepthBot = 1010f;
        w.DepthLev = 0.125f;
        w.WriteLa716WorkInit(file);
        // GR gets only two values 10 m apart; SP gets all 81.
        w.WriteLa716Curve(0, new float[] { 1, 2 }, 2, 1000f, 10f);
        w.WriteLa716Curve(1, Enumerable.Range(0, 81).Select(i => (float)i).ToArray(), 81, 1000f, 0.125f);
        w.La716WorkOver();

        var r = new Bravitix.LoggingDataIO.LA716.LA716IO();
        Assert.True(r.ReadLa716WorkInit(file));
        Assert.Equal(new[] { "GR", "SP" }, r.CurveName);
        Assert.Equal(81, r.Numlev);
        r.ReadLa716Curve(1);
        // Level 80 is depth 1010, where SP holds 80.
        Assert.Equal(80f, r.CurveValues[80]);
        r.ReadLa716Curve(0);
        // GR's second value, at 1010, lands on the last level of the 81-level grid.
        Assert.Equal(2f, r.CurveValues[80]);
        r.La716WorkOver();
        File.Delete(file);
    }

    [Fact]
    public void CffReadsCurveHeadersAndData()
    {
        string file = TempFile(".cff");
        // The buffer is sized for the area up to 0x2004, a 64-byte name field, 40 + 920 bytes of
        // curve fields, and 2 points by 3 levels of floats.
        byte[] buf = new byte[0x2004 + 64 + 40 + 920 + 3 * 2 * 4];
        // The curve count goes at 0x10c0 and the first curve's block address at 0x2000.
        Put(buf, 0x10c0, BitConverter.GetBytes(1));
        Put(buf, 0x2000, BitConverter.GetBytes(0x2004));
        Put(buf, 0x2004, Encoding.ASCII.GetBytes("NMR_D01"));
        int p = 0x2004 + 64;
        // Three integer fields, then spacing 0.5, start 100 and end 101; (101 - 100) / 0.5 + 1
        // gives the 3 levels checked below.
        int[] ints = { 4, 2, 1 };
        for (int i = 0; i < 3; i++) Put(buf, p + 4 * i, BitConverter.GetBytes(ints[i]));
        Put(buf, p + 12, BitConverter.GetBytes(0.5f));
        Put(buf, p + 16, BitConverter.GetBytes(100f));
        Put(buf, p + 20, BitConverter.GetBytes(101f));
        // Data start 960 bytes after the fields: six floats 0.5, 1.5 and so on up to 5.5, so v[5]
        // is 5.5.
        int data = p + 40 + 920;
        for (int i = 0; i < 6; i++) Put(buf, data + 4 * i, BitConverter.GetBytes(i + 0.5f));
        File.WriteAllBytes(file, buf);

        var cff = new Bravitix.LoggingDataIO.CFFIO.CffIO();
        cff.CffWorkInit(file);
        Assert.Equal(1, cff.NumOfCurve);
        Assert.Equal(3, cff.cffCurveList[0].NumLev);
        float[] v = new float[cff.cffCurveList[0].NumOfDataPoint];
        cff.GetCurveData(0, ref v);
        Assert.Equal(5.5f, v[5]);
        // The echo search finds one raw echo group in this file's single curve.
        cff.SearchEchoName();
        Assert.Equal(1, cff.rawEchoCurve.NoG);
        cff.CffWorkOver();
        File.Delete(file);
    }

    [Fact]
    public void HywdzReadsSamplesInRange()
    {
        string file = TempFile(".dat");
        byte[] buf = new byte[4096];
        // A 96-byte header is followed by 1000 big-endian integers 0, 3, 6 and onward.
        for (int i = 0; i < 96; i++) buf[i] = (byte)'H';
        for (int j = 0; j < 1000; j++)
        {
            byte[] b = BitConverter.GetBytes(j * 3);
            Array.Reverse(b);
            Put(buf, 96 + 4 * j, b);
        }
        File.WriteAllBytes(file, buf);
        // The range 2 to 4 counts from 1 and includes both ends, giving the samples for j = 1, 2,
        // 3; the result is keyed by the file path.
        var d = new Bravitix.LoggingDataIO.HYWDZ.HYWDZ_IO().GetDataFromSignalFile(file, 2, 4);
        Assert.Equal(new float[] { 3, 6, 9 }, d[file]);
        File.Delete(file);
    }

    [Fact]
    public void ClgisReadsCurvesAndLayerSegments()
    {
        string file = TempFile(".clg");
        // A 2218-byte header is followed by ten floats of data.
        byte[] buf = new byte[2218 + 4 * (2 + 8)];
        Put(buf, 0, Encoding.ASCII.GetBytes("W001"));
        Put(buf, 100, BitConverter.GetBytes((short)2));
        // Two names sit in 8-character slots: GR and ENDP.
        Put(buf, 210, Encoding.ASCII.GetBytes("GR      ENDP    "));
        Put(buf, 610, BitConverter.GetBytes((short)1));
        Put(buf, 1410, BitConverter.GetBytes((short)100));
        Put(buf, 1610, BitConverter.GetBytes((short)102));
        Put(buf, 1614, BitConverter.GetBytes((short)8));
        Put(buf, 1810, BitConverter.GetBytes(1f));
        Put(buf, 1818, BitConverter.GetBytes(1f));
        float[] vals = { 7, 8, 0, 0, 1, 0, 100, 101, 4, 2 };
        // GR's two values, 7 and 8, come first; the remaining floats feed the layer data that
        // yields one segment ending at 101.
        for (int i = 0; i < vals.Length; i++) Put(buf, 2218 + 4 * i, BitConverter.GetBytes(vals[i]));
        File.WriteAllBytes(file, buf);

        var op = new Bravitix.LoggingDataIO.CLGIS.CLGISOperater();
        // An empty password is refused and the format's own name is accepted.
        Assert.False(op.OpenFile(file, ""));
        Assert.True(op.OpenFile(file, "CLGIS"));
        Assert.Equal(new float[] { 7, 8 }, op.ReadCurve("GR").values);
        // ENDP does not appear among the curve names; only GR does.
        Assert.Equal(new[] { "GR" }, op.GetCurvsName().ToArray());
        Assert.Single(op.SegmentList);
        Assert.Equal(101f, op.SegmentList[0].enddepth);
        Assert.Equal("泥岩", op.SegmentList[0].lithName);
        File.Delete(file);
    }

    [Fact]
    public void CifMultifileReadsCurveFromItsDataFile()
    {
        // The reader joins paths with a backslash; a file name holding one serves on Linux.
        string dir = TempFile("");
        Directory.CreateDirectory(dir + "/d");
        string cif = dir + "/d\\well.cif";
        // Fields are joined by ';'. The key names the data file SHORT and the curve GR, and each
        // dimension field below is followed by a filler entry "x".
        var hdr = new List<string> { "key1:SHORT.GR", "0", "0", "4", "12", "MUL", "2", "DIM" };
        // DEPTH runs from 100 to 100.2 by 0.1 over three points; the GR dimension carries the unit
        // API.
        foreach (var dim in new[] { new[] { "DEPTH", "m", "float32", "4", "1", "3", "100", "100.2", "0.1" }, new[] { "GR", "API", "float32", "4", "1", "1", "0", "0", "0" } })
            foreach (var f in dim) { hdr.Add(f); hdr.Add("x"); }
        File.WriteAllText(cif, string.Join(";", hdr));
        // Four leading bytes, then the three values as big-endian floats.
        File.WriteAllBytes(dir + "/d\\SHORT.sgl", new byte[] { 0, 0, 0, 0 }.Concat(BE(1.5f)).Concat(BE(2.5f)).Concat(BE(3.5f)).ToArray());

        var op = new Bravitix.LoggingDataIO.CIFMultifile.CIFMultifileOperater();
        Assert.True(op.OpenFile(cif, ""));
        // The lower-case name still finds GR.
        ICurve c = op.ReadCurve("gr");
        Assert.Equal(new float[] { 1.5f, 2.5f, 3.5f }, c.values);
        Assert.Equal("API", c.unit);
        Assert.Equal(2, c.numlev);
        Directory.Delete(dir, true);
    }

    [Fact]
    public void PnnDecodesBlocksFromBottomUp()
    {
        string file = TempFile(".pnn");
        // Three 256-byte blocks: a header block, then two data blocks.
        byte[] buf = new byte[256 * 3];
        Put(buf, 0, BitConverter.GetBytes((ushort)10000));
        for (int b = 1; b <= 2; b++)
        {
            // Word 60 (byte 120) of each data block is GR: 10 in block 1 and 20 in block 2.
            Put(buf, 256 * b + 120, BitConverter.GetBytes((ushort)(10 * b)));
            // Word 59 (byte 118) is the last of SSN's 60 samples: 101 in block 1 and 102 in block
            // 2.
            Put(buf, 256 * b + 2 * 59, BitConverter.GetBytes((ushort)(100 + b)));
        }
        File.WriteAllBytes(file, buf);
        var op = new Bravitix.LoggingDataIO.PNN.PNNOperater();
        Assert.True(op.OpenFile(file, "PNN_PASSWORD_PLACEHOLDER"));
        ICurve gr = op.ReadCurve("GR");
        // Blocks are read from the last one back, so block 2's 20 comes first.
        Assert.Equal(new float[] { 20, 10 }, gr.values);
        // With the bottom at 1000.0 and two levels 0.1 apart, the top is 999.9.
        Assert.Equal(999.9f, gr.topdep, 3);
        IWave ssn = op.ReadWave("SSN");
        Assert.Equal(60, ssn.samples);
        // Index 60 + 59 is sample 59 of the second level read, which is block 1, holding 101.
        Assert.Equal(101f, ssn.values[60 + 59]);
        Assert.Equal(LoggingDataType.Wave, op.GetALLCurvesInfo()["LSN"]);
        // The header holds the bottom depth in tenths.
        Put(buf, 0, BitConverter.GetBytes((ushort)10005));
        File.WriteAllBytes(file, buf);
        op = new Bravitix.LoggingDataIO.PNN.PNNOperater();
        Assert.True(op.OpenFile(file, "PNN_PASSWORD_PLACEHOLDER"));
        // 10005 tenths puts the bottom at 1000.5.
        Assert.Equal(1000.5f, op.ReadCurve("GR").botdep, 3);
        File.Delete(file);
    }

    [Fact]
    public void ConverterCopiesWisCurvesAndWavesIntoCifp()
    {
        string wisFile = TempFile(".wis"), cifFile = TempFile(".cifl");
        var wis = new WISOperater();
        wis.CreateFile(wisFile, "Bravitix");
        // BaseCurve takes name, unit, top, bottom, step, levels, samples per level and values;
        // ECHO has 2 levels of 2 samples.
        wis.WriteCurve(new BaseCurve("GR", "API", 0f, 0.2f, 0.1f, 3, 1, new float[] { 1, 2, 3 }));
        wis.WriteWave(new BaseCurve("ECHO", "mV", 0f, 0.1f, 0.1f, 2, 2, new float[] { 1, 2, 3, 4 }));
        var cifp = new CifpOperater();
        cifp.OpenFile(cifFile, "rw");
        var conv = new Bravitix.LoggingDataIO._DataConvert.BaseDataConverter(wis, cifp);
        Assert.True(conv.ConvertCurves());
        Assert.True(conv.ConvertWaves());
        // The output is reopened only after the converter has closed its files.
        conv.CloseFile();

        cifp = new CifpOperater();
        cifp.OpenFile(cifFile, "r");
        Assert.Equal(new float[] { 1, 2, 3 }, cifp.ReadCurve("GR").values);
        Assert.Equal(2, cifp.ReadWave("ECHO").samples);
        Assert.Equal(LoggingDataType.Wave, cifp.GetALLCurvesInfo()["ECHO"]);
        cifp.CloseFile();
        File.Delete(wisFile);
        File.Delete(cifFile);
    }
}
