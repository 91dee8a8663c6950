/*
 * Builds small DLIS files byte by byte, writes them to temporary paths and checks what DlisIO
 * decodes from them. Ident, ObName and FSingl encode the standard's IDENT, OBNAME and big-endian
 * FSINGL values. Record wraps one body into a visible record holding one segment. LogicalFile
 * chains such records into a file header, an origin, channel and frame sets, and three frame data
 * records. The tests then follow DlisIO's call order: DlisWorkInit, choose NoLogicalFileNow,
 * DlisWellSiteInfScan, choose the decode channel, DlisDataDecodeInit, read the values,
 * DlisWorkOver.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Bravitix.LoggingDataIO.DLIS;
using Xunit;

// DlisIO holds about 100 MB of buffers; the collection runs alone.
[CollectionDefinition("DLIS", DisableParallelization = true)]
public class DlisCollection { }

[Collection("DLIS")]
public class LoggingDataIODlisTests
{
    /// <summary>
    /// The length byte comes first, then the ASCII bytes, so "AMP" becomes 3, 'A', 'M', 'P'; the
    /// string must fit a one-byte length.
    /// </summary>
    static IEnumerable<byte> Ident(string s) => new[] { (byte)s.Length }.Concat(Encoding.ASCII.GetBytes(s));
    /// <summary>
    /// Origin and copy number are both zero, followed by the identifier.
    /// </summary>
    static IEnumerable<byte> ObName(string s) => new byte[] { 0, 0 }.Concat(Ident(s));
    /// <summary>
    /// BitConverter gives the machine's byte order; on a little-endian machine the reversal yields
    /// the big-endian order DLIS stores.
    /// </summary>
    static IEnumerable<byte> FSingl(float v) => Enumerable.Reverse(BitConverter.GetBytes(v));

    // One visible record per logical record, one segment each: attribute 0x80 marks a set record.
    static void Record(List<byte> file, byte attr, byte type, IEnumerable<byte> body)
    {
        byte[] b = body.ToArray();
        // Each length counts its own header: the segment adds 4 bytes and the visible record 4
        // more, so a 13-byte body gives seg 17 and vr 21.
        int seg = b.Length + 4, vr = seg + 4;
        // The visible record header holds a big-endian length, 0xFF and format version 1; the
        // segment header holds a big-endian length, the attribute bits and the record type.
        file.AddRange(new byte[] { (byte)(vr >> 8), (byte)vr, 0xFF, 1, (byte)(seg >> 8), (byte)seg, attr, type });
        file.AddRange(b);
    }

    // One logical file: a header, an origin, channels DEPT and the given one, frame F1 and three frames from the given top.
    static void LogicalFile(List<byte> file, string curve, float top)
    {
        // 0xF0 is a set component with a type and no name; record type 0 is a file header, and
        // each such record starts a new logical file.
        Record(file, 0x80, 0, new byte[] { 0xF0 }.Concat(Ident("FILE-HEADER")));
        // An origin whose label is short and whose attribute holds two values.
        var or = new List<byte> { 0xF0 };
        or.AddRange(Ident("ORIGIN"));
        // 0x3C is a template attribute with a label, a count and a representation code: count 2 of
        // code 19 (IDENT), with no value in the template.
        or.Add(0x3C); or.AddRange(Ident("FILE-ID")); or.AddRange(new byte[] { 2, 19 });
        // 0x70 starts object O1. Its 0x21 attribute carries only values, so it takes count 2 and
        // IDENT from the template, giving A and B.
        or.Add(0x70); or.AddRange(ObName("O1"));
        or.Add(0x21); or.AddRange(Ident("A")); or.AddRange(Ident("B"));
        Record(file, 0x80, 1, or);
        var ch = new List<byte> { 0xF0 };
        ch.AddRange(Ident("CHANNEL"));
        // The template codes are USHORT (15), UNITS (27) and UVARI (18); each channel object below
        // supplies only the values.
        ch.Add(0x34); ch.AddRange(Ident("REPRESENTATION-CODE")); ch.Add(15);
        ch.Add(0x34); ch.AddRange(Ident("UNITS")); ch.Add(27);
        ch.Add(0x34); ch.AddRange(Ident("DIMENSION")); ch.Add(18);
        foreach (var c in new[] { new { N = "DEPT", U = "m", D = 1 }, new { N = curve, U = "mV", D = 2 } })
        {
            ch.Add(0x70); ch.AddRange(ObName(c.N));
            // Representation code 2 is FSINGL, matching the four-byte floats FSingl writes into
            // each frame.
            ch.AddRange(new byte[] { 0x21, 2 });
            ch.Add(0x21); ch.AddRange(Ident(c.U));
            // DIMENSION is 1 for DEPT and 2 for the named curve, so each frame holds three floats.
            ch.AddRange(new byte[] { 0x21, (byte)c.D });
        }
        Record(file, 0x80, 3, ch);
        var fr = new List<byte> { 0xF0 };
        fr.AddRange(Ident("FRAME"));
        // CHANNELS uses OBNAME (23). SPACING (0x36) adds units, m, to code 2.
        fr.Add(0x34); fr.AddRange(Ident("CHANNELS")); fr.Add(23);
        fr.Add(0x36); fr.AddRange(Ident("SPACING")); fr.Add(2); fr.AddRange(Ident("m"));
        fr.Add(0x30); fr.AddRange(Ident("DESCRIPTION")); // code left to the default, IDENT
        fr.Add(0x70); fr.AddRange(ObName("F1"));
        // 0x29 is an attribute with a count and values: two channel names in frame order, so DEPT
        // is read first in each frame.
        fr.AddRange(new byte[] { 0x29, 2 }); fr.AddRange(ObName("DEPT")); fr.AddRange(ObName(curve));
        fr.Add(0x21); fr.AddRange(FSingl(0.5f));
        fr.Add(0x21); fr.AddRange(Ident("X"));
        Record(file, 0x80, 4, fr);
        for (int i = 0; i < 3; i++)
        {
            // Each frame holds the frame name, the frame number 1 to 3 as a one-byte UVARI, DEPT =
            // top + 0.5 i, then the curve's 10 i and 10 i + 1. With top 100 the depths are 100,
            // 100.5 and 101.
            var b = ObName("F1").Concat(new[] { (byte)(i + 1) }).Concat(FSingl(top + 0.5f * i))
                .Concat(FSingl(10f * i)).Concat(FSingl(10f * i + 1)).ToArray();
            // Attribute 0 marks indirectly formatted data in a single segment; type 0 is frame
            // data.
            if (i < 2) { Record(file, 0x00, 0, b); continue; }
            // The last frame in two segments, only the first with four bytes of padding.
            Record(file, 0x21, 0, b.Take(6).Concat(new byte[] { 0, 0, 0, 4 }));
            // 0x40 marks a predecessor, so the twelve float bytes join the earlier segment into
            // one frame.
            Record(file, 0x40, 0, b.Skip(6));
        }
    }

    [Fact]
    public void DlisDecodesFrameChannelsFromSetsAndFrameData()
    {
        var file = new List<byte>();
        LogicalFile(file, "AMP", 100f);
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dlis");
        File.WriteAllBytes(path, file.ToArray());

        var dlis = new DlisIO();
        dlis.DlisWorkInit(path);
        Assert.Equal(1, dlis.NumOfLogicalFile);
        dlis.NoLogicalFileNow = 1;
        dlis.DlisWellSiteInfScan();
        Assert.Equal(2, dlis.NumOfChannel);
        // Each label is padded to 30 characters, and every further value of the same attribute
        // goes on its own line, indented under the first.
        Assert.Contains("FILE-ID".PadRight(30) + "A\r\n" + new string(' ', 30) + "B\r\n", dlis.OriginInfShow);
        Assert.Equal("mV", dlis.channelList[1].Units);
        Assert.Equal(2, dlis.frameList[0].NumOfChannels);
        Assert.Equal("X", dlis.frameList[0].Desc);
        Assert.Equal(0.5, dlis.frameList[0].Spacing);
        dlis.SetDlisDecodeChannelByCurveName("AMP");
        dlis.DlisDataDecodeInit();
        // Only AMP is chosen, so there is one decode channel; DEPT supplies its index.
        Assert.Equal(1, dlis.NumOfDlisDecodeChannel);
        DlisDecodeChannel amp = dlis.decodeChannelList[0];
        // Samples is AMP's DIMENSION of 2. NumLev counts all three frames, including the one split
        // across two segments.
        Assert.Equal(2, amp.Samples);
        Assert.Equal(3, amp.NumLev);
        Assert.Equal(100.0, amp.IndexMin);
        Assert.Equal(0.5, amp.Spacing, 6);
        Assert.Equal("m", amp.IndexUnit);
        float[] v = new float[6];
        int n = 0;
        // Values come level by level: frame 1 gives 0 and 1, frame 2 gives 10 and 11, frame 3
        // gives 20 and 21.
        dlis.GetDlisFrameChannelDataValue(0, ref v, ref n);
        Assert.Equal(new float[] { 0, 1, 10, 11, 20, 21 }, v);
        dlis.DlisWorkOver();
        dlis = null;
        GC.Collect();
        File.Delete(path);
    }

    [Fact]
    public void DlisSecondLogicalFileHoldsItsOwnSetsAndFrames()
    {
        var file = new List<byte>();
        LogicalFile(file, "AMP", 100f);
        // The second logical file repeats every set, with curve BMP and depths starting at 200.
        LogicalFile(file, "BMP", 200f);
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dlis");
        File.WriteAllBytes(path, file.ToArray());

        var dlis = new DlisIO();
        dlis.DlisWorkInit(path);
        Assert.Equal(2, dlis.NumOfLogicalFile);
        dlis.NoLogicalFileNow = 1;
        dlis.DlisWellSiteInfScan();
        Assert.Equal(2, dlis.NumOfChannel);
        // Selecting file 2 and scanning again makes decoding see only that file's frames, so
        // IndexMin is 200.
        dlis.NoLogicalFileNow = 2;
        dlis.DlisWellSiteInfScan();
        dlis.SetDlisDecodeChannelByCurveName("BMP");
        dlis.DlisDataDecodeInit();
        Assert.Equal(3, dlis.decodeChannelList[0].NumLev);
        Assert.Equal(200.0, dlis.decodeChannelList[0].IndexMin);
        dlis.DlisWorkOver();
        dlis = null;
        GC.Collect();
        File.Delete(path);
    }

    [Fact]
    public void DlisLengthUnitsConvertToMetres()
    {
        // MeterUnitFactor takes a bracketed length unit and returns metres per unit.
        Assert.Equal(0.0254, Bravitix.LoggingDataIO._DataAL.DlisDataExchange.MeterUnitFactor("[IN]"));
        Assert.Equal(0.3048, Bravitix.LoggingDataIO._DataAL.DlisDataExchange.MeterUnitFactor("[FT]"));
        Assert.Equal(1.8288, Bravitix.LoggingDataIO._DataAL.DlisDataExchange.MeterUnitFactor("[FATHOM]"));
    }
}
