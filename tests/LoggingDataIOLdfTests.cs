/*
 * Checks the LDF readers against one small file built by MakeLdf. LdfRead is checked by its
 * channel list and raw values, and LDFOperater by curve name and by the channel type it reports.
 * MakeLdf fixes every offset the readers use. The third test patches a copy of the file to change
 * GR's shape between opens.
 */
using System;
using System.IO;
using System.Text;
using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.LDF;
using Data.FileData.Ldf.Read;
using Xunit;

public class LoggingDataIOLdfTests
{
    // Volume header, title block at 200, one object with DEPT and GR channels at 3200, then
    // three 8-byte records (depth, GR).
    static string MakeLdf()
    {
        // The object sits at 3200, followed by its 427-byte fixed part and two 202-byte channel
        // records, so data start at 4031.
        int obj = 3200, data = obj + 427 + 2 * 202;
        byte[] buf = new byte[data + 3 * 8];
        Action<int, byte[]> put = (p, v) => Array.Copy(v, 0, buf, p, v.Length);
        put(0, Encoding.ASCII.GetBytes("LDF"));
        // The next four values are the title, object and data addresses, then the length of one
        // data record: 8 bytes, two floats.
        put(10, BitConverter.GetBytes(200));
        put(14, BitConverter.GetBytes(obj));
        put(18, BitConverter.GetBytes(data));
        put(22, BitConverter.GetBytes(8));
        // The volume depth runs from 100 to 101 in m, with spacing 0.5 at offset 124.
        put(106, BitConverter.GetBytes(100f));
        put(110, BitConverter.GetBytes(101f));
        put(114, Encoding.ASCII.GetBytes("m"));
        put(124, BitConverter.GetBytes(0.5f));
        put(obj, Encoding.ASCII.GetBytes("TOOL"));
        // The channel count, 2, sits 419 bytes into the object.
        put(obj + 411 + 8, BitConverter.GetBytes(2));
        string[] names = { "DEPT", "GR" };
        for (int c = 0; c < 2; c++)
        {
            // Each channel's numeric fields start 124 bytes into its record.
            int p = obj + 427 + c * 202;
            put(p, Encoding.ASCII.GetBytes(names[c]));
            put(p + 108, Encoding.ASCII.GetBytes(c == 0 ? "m" : "API"));
            put(p + 124 + 36, BitConverter.GetBytes(4));   // RepCode
            put(p + 124 + 40, BitConverter.GetBytes(4));   // CodeLen
            put(p + 124 + 44, BitConverter.GetBytes(1));   // Array
            put(p + 124 + 48, BitConverter.GetBytes(1));   // Sample
        }
        for (int r = 0; r < 3; r++)
        {
            // Record r holds the depth 100 + 0.5 r, then GR 10 (r + 1); the last depth, 101,
            // becomes GR's IndexStop.
            put(data + 8 * r, BitConverter.GetBytes(100f + 0.5f * r));
            put(data + 8 * r + 4, BitConverter.GetBytes(10f * (r + 1)));
        }
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ldf");
        File.WriteAllBytes(file, buf);
        return file;
    }

    [Fact]
    public void LdfReadGivesChannelsIndexedByTheDepthChannel()
    {
        string file = MakeLdf();
        var ldf = new LdfRead();
        Assert.True(ldf.LdfWorkInit(file));
        Assert.Equal(2, ldf.NumOfChannel);
        Assert.Equal("GR", ldf.ldfChannelList[1].Name);
        Assert.Equal(101f, ldf.ldfChannelList[1].IndexStop);
        float[] v = null;
        int n = 0;
        // Index 1 is GR. v starts null, so the reader must supply the array it fills.
        ldf.ReadLdfChannelData(1, ref v, ref n);
        Assert.Equal(new float[] { 10, 20, 30 }, v);
        ldf.LdfWorkOver();
        File.Delete(file);
    }

    [Fact]
    public void LdfOperaterReadsCurvesByHeaderIndex()
    {
        string file = MakeLdf();
        var op = new LDFOperater();
        op.IsIndexCurveEnable = false;
        // The configured password opens the file; a different string, tried at the end of the
        // test, is refused.
        Assert.True(op.OpenFile(file, Common.Common.CommonClass.ConfLDF));
        ICurve gr = op.ReadCurve("GR");
        Assert.Equal(new float[] { 10, 20, 30 }, gr.values);
        // topdep is 100, the first level.
        Assert.Equal(100f, gr.topdep);
        Assert.Equal("API", gr.unit);
        op.CloseFile();
        Assert.False(new LDFOperater().OpenFile(file, "LDF"));
        File.Delete(file);
    }

    // GR with levels listed: two samples a level make it a wave, two elements an array.
    [Fact]
    public void LdfOperaterListsWaveAndArrayChannelsByType()
    {
        string file = MakeLdf();
        byte[] buf = File.ReadAllBytes(file);
        // This is the start of GR's numeric fields: the object, its fixed part, the DEPT record,
        // then 124 bytes into GR's record.
        int gr = 3200 + 427 + 202 + 124;
        Array.Copy(BitConverter.GetBytes(3), 0, buf, gr + 32, 4);   // Numlev
        Array.Copy(BitConverter.GetBytes(2), 0, buf, gr + 48, 4);   // Sample
        File.WriteAllBytes(file, buf);
        var op = new LDFOperater();
        op.IsIndexCurveEnable = false;
        Assert.True(op.OpenFile(file, Common.Common.CommonClass.ConfLDF));
        Assert.Equal(LoggingDataType.Wave, op.GetALLCurvesInfo()["GR"]);
        op.CloseFile();
        Array.Copy(BitConverter.GetBytes(2), 0, buf, gr + 44, 4);   // Array
        File.WriteAllBytes(file, buf);
        // The same operator opens the file again after CloseFile.
        Assert.True(op.OpenFile(file, Common.Common.CommonClass.ConfLDF));
        Assert.Equal(LoggingDataType.Array, op.GetALLCurvesInfo()["GR"]);
        op.CloseFile();
        File.Delete(file);
    }
}
