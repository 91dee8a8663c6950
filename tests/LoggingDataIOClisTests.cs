using System;
using System.IO;
using System.Linq;
using System.Text;
using Bravitix.LoggingDataIO.CLISIO;
using Xunit;

public class LoggingDataIOClisTests
{
    // Little-endian file of `blocks` blocks: header block, one curve header block, one data
    // block; edit may change bytes before the file is written.
    static string MakeClis(int blocks = 3, Action<Action<int, byte[]>> edit = null)
    {
        byte[] buf = new byte[blocks * 4096];
        Action<int, byte[]> put = (p, v) => Array.Copy(v, 0, buf, p, v.Length);
        put(2048, BitConverter.GetBytes(1));          // curves
        put(2052, BitConverter.GetBytes(1));          // max curves
        put(2060, BitConverter.GetBytes(1));          // nonzero: little-endian
        put(2784, BitConverter.GetBytes(100.0));
        put(2792, BitConverter.GetBytes(101.0));
        put(2800, BitConverter.GetBytes(0.5));
        int c = 4096;
        put(c, Encoding.ASCII.GetBytes("GR              "));
        put(c + 414, Encoding.ASCII.GetBytes("API           "));
        put(c + 648, BitConverter.GetBytes(1));                 // samples
        put(c + 652, BitConverter.GetBytes(67108864 + 1));      // single floats
        put(c + 656, BitConverter.GetBytes(200));               // address offset
        put(c + 600, BitConverter.GetBytes(0.5));
        put(c + 704, BitConverter.GetBytes(0));
        put(c + 708, BitConverter.GetBytes(0));
        put(c + 712, BitConverter.GetBytes(101.0));
        put(c + 720, BitConverter.GetBytes(100.0));
        put(c + 728, BitConverter.GetBytes(2 * 1024));          // data in block 3
        for (int i = 0; i < 3; i++) put(8192 + 4 * i, BitConverter.GetBytes(5f * (i + 1)));
        if (edit != null) edit(put);
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".cls");
        File.WriteAllBytes(file, buf);
        return file;
    }

    [Fact]
    public void ClisReadsCurveHeaderAndDataBlock()
    {
        string file = MakeClis();
        var clis = new ClisIO(file);
        clis.OpenFile();
        clis.ParseFile();
        Assert.Equal(0.5, clis.header.SpaceIndex);
        NMRClisCurve gr = clis.curveList[0];
        Assert.Equal("GR", gr.Name);
        Assert.Equal("API", gr.Unit);
        Assert.Equal(3, gr.NumLev);
        float[] v = new float[1024];
        int n;
        clis.GetBlockValue(0, 0, out n, ref v);
        Assert.Equal(3, n);
        Assert.Equal(15f, v[2]);
        clis.CloseFile();
        File.Delete(file);
    }

    [Fact]
    public void ClisOperaterReadsTheSameCurve()
    {
        string file = MakeClis();
        var op = new Bravitix.MRILP.ClisAnalysis.ClisOperater();
        Assert.False(op.OpenFile(file, "CLIS"));
        Assert.True(op.OpenFile(file, "ClisPassWord"));
        Assert.Equal(new[] { "GR" }, op.GetCurvsName().ToArray());
        var gr = op.ReadCurve("GR");
        Assert.Equal(new float[] { 5, 10, 15 }, gr.values);
        Assert.Equal(100f, gr.topdep);
        File.Delete(file);
    }

    // No secondary index and the top 2048 levels (two blocks) past the index start: the header
    // names blocks 0..2 from there, and only the last pointer names the data block.
    [Fact]
    public void ClisReadersSkipPointersBeforeTheCurveStart()
    {
        string file = MakeClis(3, put =>
        {
            put(4096 + 656, BitConverter.GetBytes(200 - 2048));
            put(4096 + 708, BitConverter.GetBytes(2));
            put(4096 + 728, BitConverter.GetBytes(0));
            put(4096 + 732, BitConverter.GetBytes(1024));
            put(4096 + 736, BitConverter.GetBytes(2 * 1024));
        });
        var op = new Bravitix.MRILP.ClisAnalysis.ClisOperater();
        Assert.True(op.OpenFile(file, "ClisPassWord"));
        Assert.Equal(new float[] { 5, 10, 15 }, op.ReadCurve("GR").values);
        // The same in LoggingDataIO's CLIS reader.
        var clis = new ClisIO(file);
        clis.OpenFile();
        clis.ParseFile();
        float[] v = new float[1024];
        int n;
        clis.GetBlockValue(0, 0, out n, ref v);
        Assert.Equal(new float[] { 5, 10, 15 }, v.Take(n));
        clis.CloseFile();
        File.Delete(file);
    }

    // SEG2 curve (even type code), 100 to 101 m, whose 3 values start 1023 * 1024 + 1023 levels
    // past the index start: the first is the last 4 bytes of block 3, the rest open block 4.
    // SEG1 index numbers are 1..0, the SEG2 ones 0..1. Indexed, the header names index
    // blocks 5 and 6, whose pointers 1023 and 0 name blocks 3 and 4; else it names 3 and 4.
    static string MakeSeg2Clis(bool indexed)
    {
        return MakeClis(6, put =>
        {
            int c = 4096;
            put(c + 652, BitConverter.GetBytes(67108864 + 2));
            put(c + 656, BitConverter.GetBytes(200 - 1048575));
            put(c + 664, BitConverter.GetBytes(indexed ? 1 : 0));
            put(c + 704, BitConverter.GetBytes(1));
            put(c + 736, BitConverter.GetBytes(1));
            put(c + 740, BitConverter.GetBytes(101.0));
            put(c + 748, BitConverter.GetBytes(100.0));
            put(c + 756, BitConverter.GetBytes((indexed ? 4 : 2) * 1024));
            put(c + 760, BitConverter.GetBytes((indexed ? 5 : 3) * 1024));
            put(5 * 4096 - 4, BitConverter.GetBytes(2 * 1024));
            put(5 * 4096, BitConverter.GetBytes(3 * 1024));
            for (int i = 0; i < 3; i++) put(3 * 4096 - 4 + 4 * i, BitConverter.GetBytes(5f * (i + 1)));
        });
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ClisOperaterReadsSeg2CurveAcrossBlocks(bool indexed)
    {
        string file = MakeSeg2Clis(indexed);
        var op = new Bravitix.MRILP.ClisAnalysis.ClisOperater();
        Assert.True(op.OpenFile(file, "ClisPassWord"));
        Assert.Equal(new float[] { 5, 10, 15 }, op.ReadCurve("GR").values);
        File.Delete(file);
    }
}
