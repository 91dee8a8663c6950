/*
 * Writes a LIS file with a file header record, a data format spec, two data records with the depth
 * recorded per record, and a trailer. It checks that LISOperater reads the GAM curve with its
 * depth range. Integers are written big-endian.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.LIS;
using Xunit;

public class LoggingDataIOLisTests
{
    static byte[] Int32BE(int v) => Enumerable.Reverse(BitConverter.GetBytes(v)).ToArray();

    // One physical record per logical record: 2-byte big-endian length, 2 attribute bytes.
    static void Record(List<byte> file, IEnumerable<byte> body)
    {
        byte[] b = body.ToArray();
        int len = b.Length + 4;
        file.AddRange(new byte[] { (byte)(len >> 8), (byte)len, 0, 0 });
        file.AddRange(b);
    }

    [Fact]
    public void LisReadsCurveFromDepthPerRecordFrames()
    {
        var file = new List<byte>();
        byte[] header = Enumerable.Repeat((byte)' ', 58).ToArray();
        // Record type 128 is the file header; 64, 0 and 129 below mark the format spec, data and
        // trailer records.
        header[0] = 128;
        header[1] = 0;
        Encoding.ASCII.GetBytes(" 1024").CopyTo(header, 37);
        Record(file, header);

        var spec = new List<byte> { 64, 0 };
        spec.AddRange(new byte[] { 13, 1, 66, 1 });                     // depth recorded per record
        spec.AddRange(new byte[] { 14, 4, 65 }.Concat(Encoding.ASCII.GetBytes("M   ")));
        spec.AddRange(new byte[] { 9, 4, 65 }.Concat(Encoding.ASCII.GetBytes("M   ")));
        spec.AddRange(new byte[] { 15, 1, 66, 73 });                    // depth as 32-bit integer
        // Entry type 0 ends the entry blocks; the datum spec for GAM with unit API follows.
        spec.AddRange(new byte[] { 0, 0, 66 });
        spec.AddRange(Encoding.ASCII.GetBytes("GAM " + new string(' ', 14) + "API "));
        // The GAM datum takes 4 bytes and is coded as a 32-bit integer (73).
        spec.AddRange(new byte[] { 0, 0, 0, 0, 0, 0, 0, 4, 0, 0, 0, 1, 73, 0, 0, 0, 0, 0 });
        Record(file, spec);
        // Each data record is a depth (100, 101) followed by a single GAM value (7, 9).
        Record(file, new byte[] { 0, 0 }.Concat(Int32BE(100)).Concat(Int32BE(7)));
        Record(file, new byte[] { 0, 0 }.Concat(Int32BE(101)).Concat(Int32BE(9)));
        Record(file, new byte[] { 129, 0 });
        file.AddRange(new byte[8192]);
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".lis");
        File.WriteAllBytes(path, file.ToArray());

        var lis = new LISOperater();
        Assert.False(lis.OpenFile(path, "LIS"));
        Assert.True(lis.OpenFile(path, "CIFMWD2011"));
        // Curve names come back with the prefix "0#".
        Assert.Equal(new[] { "0#GAM" }, lis.GetCurvsName().ToArray());
        ICurve gam = lis.ReadCurve("0#GAM");
        Assert.Equal(new float[] { 7, 9 }, gam.values);
        Assert.Equal(100f, gam.topdep);
        Assert.Equal(101f, gam.botdep);
        lis.CloseFile();
        File.Delete(path);
    }
}
