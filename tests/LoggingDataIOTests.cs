/*
 * Writes CIFP and WIS files through their operators, reopens them with new operator instances, and
 * checks that curves, waves, channels, documents and text streams come back with the same values,
 * sizes and timing. Further steps rewrite objects, change units and clear a directory entry by
 * hand to check how each format stores updates. Doc reads a stored document through a private
 * lookup found by reflection. Two tests check that a file of another format or a wrong password is
 * refused.
 */
using System;
using System.IO;
using System.Linq;
using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.CIFP_CIFLog;
using Bravitix.LoggingDataIO.WIS;
using Xunit;

public class LoggingDataIOTests
{
    // The program only writes docs; the test reads the stored record back through the file's object table.
    internal static string Doc(CifpOperater op, string key)
    {
        // FindObject is looked up among the non-public instance methods, and the object it returns
        // exposes its text in a public Doc field.
        object o = typeof(CifpOperater).GetMethod("FindObject", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(op, new object[] { key });
        return (string)o.GetType().GetField("Doc").GetValue(o);
    }

    static string TempFile(string ext)
    {
        return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ext);
    }

    [Fact]
    public void CifpCurvesWavesAndDocsReadBackAfterReopening()
    {
        string file = TempFile(".cifl");
        var op = new CifpOperater();
        Assert.True(op.OpenFile(file, "NMR"));   // missing file is created
        // Three levels at 0.1 from 100 put the bottom at 100.2.
        Assert.True(op.WriteCurve(new BaseCurve("CifLog_NMR1DCommon_T2", "ms", 100f, 100.2f, 0.1f, 3, 1, new float[] { 1, 2, 3 })));
        // Two levels of three samples; TimeBegin and TimeSpacing are stored with the wave.
        var wave = new BaseCurve("CifLog_NMR1DCommon_T2Sensitivity", "mV", 100f, 100.1f, 0.1f, 2, 3, new float[] { 1, 2, 3, 4, 5, 6 });
        wave.TimeBegin = 0.3f;
        wave.TimeSpacing = 0.6f;
        Assert.True(op.WriteWave(wave));
        Assert.True(op.WriteDoc("CONFIG_FILE_PATH", "a.ini"));
        op.CloseFile();

        op = new CifpOperater();
        Assert.True(op.OpenFile(file, "Read"));
        ICurve c = op.ReadCurve("CifLog_NMR1DCommon_T2");
        Assert.Equal(new float[] { 1, 2, 3 }, c.values);
        Assert.Equal(3, c.numlev);
        Assert.Equal(100.2f, c.botdep);
        // Name lookup ignores case.
        IWave w = op.ReadWave("cifLog_nmr1dcommon_t2sensitivity");
        Assert.Equal(3, w.samples);
        Assert.Equal(2, w.numlev);
        Assert.Equal(0.3f, w.TimeBegin);
        Assert.Equal(0.6f, w.TimeSpacing);
        // Values are stored level by level, so index 5 is the second level's third sample, 6.
        Assert.Equal(6f, w.values[5]);
        Assert.Equal("a.ini", Doc(op, "CONFIG_FILE_PATH"));
        Assert.Null(op.ReadCurve("CifLog_NMR1DCommon_T1"));
        // A document key does not come back as a curve.
        Assert.Null(op.ReadCurve("CONFIG_FILE_PATH"));
        var info = op.GetALLCurvesInfo();
        Assert.Equal(LoggingDataType.Curve, info["CifLog_NMR1DCommon_T2"]);
        Assert.Equal(LoggingDataType.Wave, info["CifLog_NMR1DCommon_T2Sensitivity"]);
        // A rewrite replaces the object; the name list keeps one entry.
        op.WriteCurveValue("CifLog_NMR1DCommon_T2", "ms", new float[] { 9, 8 }, 0f, 1f);
        op.CloseFile();
        op.OpenFile(file, "");
        Assert.Equal(new float[] { 9, 8 }, op.ReadCurve("CifLog_NMR1DCommon_T2").values);
        // The two names are the curve and the wave; the document is not counted.
        Assert.Equal(2, op.GetCurvsName().Count);
        op.CloseFile();
        File.Delete(file);
    }

    [Fact]
    public void CifpRefusesAFileOfAnotherFormat()
    {
        string file = TempFile(".cifl");
        // Seven bytes that do not form a CIFP header make the open fail.
        File.WriteAllBytes(file, new byte[] { 1, 2, 3, 4, 5, 6, 7 });
        Assert.False(new CifpOperater().OpenFile(file, "rw"));
        File.Delete(file);
    }

    [Fact]
    public void WisCurveWaveChannelAndStreamReadBackAfterReopening()
    {
        string file = TempFile(".wis");
        var wis = new WISOperater();
        Assert.True(wis.CreateFile(file, "Bravitix"));
        Assert.True(wis.WriteCurve(new BaseCurve("GR", "API", 10f, 10.4f, 0.1f, 5, 1, new float[] { 1, 2, 3, 4, 5 })));
        var wave = new BaseCurve("ECHO", "mV", 10f, 10.1f, 0.1f, 2, 4, new float[] { 1, 2, 3, 4, 5, 6, 7, 8 });
        wave.TimeBegin = 0.2f;
        wave.TimeSpacing = 0.4f;
        Assert.True(wis.WriteWave(wave));
        // After the unit come representation 4, top 0, bottom 1, level step 0.5, 2 elements and 3
        // levels; the entry must exist before its six values are written.
        Assert.True(wis.SetNewOrUpdateChanObjEntry("COSLMRT_T2DIST_LONGNAME", "v", 4, 0f, 1f, 0.5f, 2, 3) > 0);
        wis.WriteChannelValue("COSLMRT_T2DIST_LONGNAME", new float[] { 1, 2, 3, 4, 5, 6 }, 6, 0, 1);
        // Text of more UTF-8 bytes than characters (or than the length passed) gets the blocks it fills.
        string text = new string('é', 600);
        Assert.True(wis.WriteStream("NOTE", text, text.Length, 1) > 0);
        Assert.True(wis.WriteStream("MRILCEchoFormFacePar", "<p>1</p>", 8, 1) > 0);
        // A unit outside ASCII is written in the reader's encoding, within its field.
        Assert.True(wis.WriteCurve(new BaseCurve("TEMP", "°C", 10f, 10.1f, 0.1f, 2, 1, new float[] { 7, 8 })));
        wis.CloseFile();

        wis = new WISOperater();
        Assert.True(wis.OpenFile(file, "Bravitix"));
        Assert.Equal(new float[] { 1, 2, 3, 4, 5 }, wis.ReadCurve("GR").values);
        IWave w = wis.ReadWave("ECHO");
        Assert.Equal(4, w.samples);
        Assert.Equal(0.2f, w.TimeBegin);
        Assert.Equal(0.4f, w.TimeSpacing);
        Assert.Equal(8f, w.values[7]);
        float top, bot, rlev;
        int noEle, numLev;
        // The out values report the shape given to SetNewOrUpdateChanObjEntry.
        Assert.True(wis.GetChannelAttr("COSLMRT_T2DIST_LONGNAME", out top, out bot, out rlev, out noEle, out numLev) > 0);
        Assert.Equal(2, noEle);
        Assert.Equal(3, numLev);
        float[] v = new float[6];
        int n = 0;
        // Levels 1 to 3 cover all six values, the last being 6.
        wis.ReadChannelValue("COSLMRT_T2DIST_LONGNAME", 1, 3, ref v, ref n);
        Assert.Equal(6f, v[5]);
        string s = "";
        int len = 0;
        Assert.True(wis.ReadStream("MRILCEchoFormFacePar", ref s, ref len) > 0);
        // len gives the stream's length; only that many characters are compared.
        Assert.Equal("<p>1</p>", s.Substring(0, len));
        Assert.True(wis.ReadStream("NOTE", ref s, ref len) > 0);
        Assert.Equal(text, s);
        Assert.Equal(new float[] { 7, 8 }, wis.ReadCurve("TEMP").values);
        // A new depth unit keeps the wave's timing; a missing curve is not made.
        wis.SetCurveDepthUnit("ECHO", "M", 1f);
        wis.SetCurveDepthUnit("NONE", "M", 1f);
        Assert.Equal(0.2f, wis.ReadWave("ECHO").TimeBegin);
        Assert.Equal(8f, wis.ReadWave("ECHO").values[7]);
        Assert.DoesNotContain("NONE", wis.GetCurvsName());
        Assert.Equal(LoggingDataType.Wave, wis.GetALLCurvesInfo()["ECHO"]);

        // A longer curve moves to a new block; the old entry is marked deleted in place.
        float[] gr = Enumerable.Range(0, 3000).Select(i => (float)i).ToArray();
        Assert.True(wis.WriteCurve(new BaseCurve("GR", "API", 0f, 299.9f, 0.1f, 3000, 1, gr)));
        Assert.Single(wis.GetCurvsName(), "GR");
        wis.CloseFile();
        wis = new WISOperater();
        wis.OpenFile(file, "Bravitix");
        Assert.Equal(2999f, wis.ReadCurve("GR").values[2999]);
        // The long channel name is cut to 16 characters in the directory, and GR, rewritten last,
        // is now listed last.
        Assert.Equal(new[] { "ECHO", "COSLMRT_T2DIST_L", "TEMP", "GR" }, wis.GetCurvsName().ToArray());
        wis.CloseFile();

        // An entry with an empty name still holds its blocks: a curve added after reopening goes past them.
        using (var f = new FileStream(file, FileMode.Open))
        {
            f.Position = 66;    // the first entry, the deleted GR
            // Sixteen zero bytes clear the name field of that entry.
            f.Write(new byte[16], 0, 16);
        }
        wis = new WISOperater();
        wis.OpenFile(file, "Bravitix");
        // SP must go past the blocks of the cleared entry; if it reused them, GR's 3000 values
        // below would change.
        Assert.True(wis.WriteCurve(new BaseCurve("SP", "mV", 0f, 0.1f, 0.1f, 2, 1, new float[] { 1, 2 })));
        Assert.Equal(gr, wis.ReadCurve("GR").values);
        wis.CloseFile();
        File.Delete(file);
    }

    [Fact]
    public void WisRefusesAWrongPassword()
    {
        string file = TempFile(".wis");
        var wis = new WISOperater();
        // A wrong password stops creation before any file exists.
        Assert.False(wis.CreateFile(file, "rw"));
        Assert.False(File.Exists(file));
        Assert.True(wis.CreateFile(file, "Bravitix"));
        wis.CloseFile();
        // An existing file is also refused on open with a wrong password.
        Assert.False(new WISOperater().OpenFile(file, "all"));
        File.Delete(file);
    }
}
