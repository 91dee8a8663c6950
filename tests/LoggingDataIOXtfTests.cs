/*
 * Builds a ten-block XTF image in memory byte by byte: an index area and one curve, GR, holding
 * three floats. It then checks what the scanner decodes from it. The test follows the reader's
 * whole sequence: XTFWorkInit opens the file, XTFScan fills the curve list, GetCurveFloatValue
 * decodes one curve, a selection file picks curves, and GetDecodeCurveShowInf builds the display
 * text. XTFWorkOver ends the work.
 */
using System;
using System.IO;
using System.Text;
using Bravitix.LoggingDataIO.XTFIO;
using Xunit;

public class LoggingDataIOXtfTests
{
    [Fact]
    public void XtfScanFindsCurveAndReadsItsValues()
    {
        // Blocks 1-8 are the index blocks, block 9 the curve header, block 10 its data; the
        // byte-order code equals the host code, so values are stored as the host reads them.
        const int B = 4096;
        // Ten blocks of 4096 bytes, laid out as the comment above describes. Block n starts at (n
        // - 1) × B.
        byte[] buf = new byte[10 * B];
        Action<int, byte[]> put = (p, v) => Array.Copy(v, 0, buf, p, v.Length);
        buf[0x3B4] = 1;
        put(0x3E4, BitConverter.GetBytes(1));
        put(0x3E8, BitConverter.GetBytes(512));
        put(0x400, Encoding.ASCII.GetBytes("CURVES  "));
        put(0x408, BitConverter.GetBytes(9));
        put(0x40C, BitConverter.GetBytes(2));
        // Names are fixed eight-byte fields padded with spaces.
        put(2 * B, Encoding.ASCII.GetBytes("GR      "));
        put(3 * B, BitConverter.GetBytes(9));
        put(3 * B + 0x800, BitConverter.GetBytes(3));
        put(4 * B, BitConverter.GetBytes((short)1));
        put(4 * B + 2, BitConverter.GetBytes((short)1));
        buf[6 * B + 0x801] = 4;                       // IEEE 4-byte data
        put(7 * B + 8, Encoding.ASCII.GetBytes("WELL-1  "));
        // The curve name and then the unit, each a padded eight-byte field. The reader trims the
        // padding, so Unit comes back as "API".
        put(8 * B, Encoding.ASCII.GetBytes("GR      API     "));
        put(8 * B + 0x400, BitConverter.GetBytes(100f));
        put(8 * B + 0x404, BitConverter.GetBytes(101f));
        // This 0.5 is what IndexSpacing reports.
        put(8 * B + 0x408, BitConverter.GetBytes(0.5f));
        put(8 * B + 0x810, BitConverter.GetBytes(1));
        put(8 * B + 0x814, BitConverter.GetBytes(10));
        put(8 * B + 0x81C, BitConverter.GetBytes(3));
        // The data block holds 1.5, 3 and 4.5 as four-byte floats in host byte order.
        for (int i = 0; i < 3; i++) put(9 * B + 4 * i, BitConverter.GetBytes(1.5f * (i + 1)));
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xtf");
        File.WriteAllBytes(file, buf);

        var xtf = new XTFIO();
        xtf.XTFWorkInit(file);
        xtf.XTFScan();
        Assert.Equal(1, xtf.NumOfCurve);
        XTFCurve gr = xtf.xtfCurveList[0];
        Assert.Equal("API", gr.Unit);
        Assert.Equal(1, gr.Samples);
        Assert.Equal(0.5f, gr.IndexSpacing);
        float[] v = new float[3];
        int n = 0;
        // Curve 0 is the first entry of xtfCurveList. n receives the number of values decoded.
        xtf.GetCurveFloatValue(0, ref v, ref n);
        Assert.Equal(new float[] { 1.5f, 3f, 4.5f }, v);
        string sel = Path.GetTempFileName();
        // The selection file is a "curves" heading line followed by one curve name per line.
        File.WriteAllText(sel, "curves\nGR\n");
        xtf.SetCurveSelectFlagByFile(sel);
        xtf.GetDecodeCurveShowInf();
        Assert.Contains("GR", xtf.WellInfShow);
        xtf.XTFWorkOver();
        File.Delete(sel);
        File.Delete(file);
    }
}
