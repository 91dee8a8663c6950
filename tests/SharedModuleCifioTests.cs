/*
 * Exercises the CIFIO channel interface on a CIFP file that CifpOperater created empty. A channel
 * is declared with its depth frame, written from a depth, then read back by level after a reopen.
 * Writing to an undeclared channel and asking about an unknown one both report 0.
 */
using System;
using System.IO;
using Bravitix.LoggingDataIO.CIFP_CIFLog;
using TelvaNor.NMR1D_Common;
using Xunit;

public class SharedModuleCifioTests
{
    static string NewCifp()
    {
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".cifp");
        var cifp = new CifpOperater();
        // Closing at once leaves an empty, valid file for CIFIO to open.
        cifp.CreateFile(file, "rw");
        cifp.CloseFile();
        return file;
    }

    [Fact]
    public void CifioWritesAWaveChannelAndReadsItBack()
    {
        string file = NewCifp();
        var io = new CIFIO();
        io.WorkInit(file);
        // Three levels 100, 100.5, 101 of three samples each, as SpectCIF writes a spectrum.
        io.SetNewOrUpdateChanObjEntry("SPEC", "", 4, 100f, 101f, 0.5f, 3, 3);
        // Nine values for 3 elements, starting at depth 100, fill all three levels. The call
        // reports 1.
        Assert.Equal(1, io.WriteChannelValue("SPEC", new float[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, 9, 3, 100f));
        io.WorkOver();

        io = new CIFIO();
        io.WorkInit(file);
        float top, bot, lev; int noEle, numLev;
        Assert.True(io.GetChannelAttr("SPEC", out top, out bot, out lev, out noEle, out numLev) > 0);
        // The attributes come back exactly as declared.
        Assert.Equal(new object[] { 100f, 101f, 0.5f, 3, 3 }, new object[] { top, bot, lev, noEle, numLev });
        float[] back = new float[6]; int read = 0;
        // Starting at level 2 for 2 levels of 3 elements returns the last six values, 4 to 9.
        io.ReadChannelValue("SPEC", 2, 2, ref back, ref read);
        Assert.Equal(6, read);
        Assert.Equal(new float[] { 4, 5, 6, 7, 8, 9 }, back);
        Assert.Equal(0, io.GetChannelAttr("NONE", out top, out bot, out lev, out noEle, out numLev));
        io.WorkOver();
    }

    [Fact]
    public void CifioWritesFromTheLevelOfTheTopDepthAndOnlyDeclaredChannels()
    {
        string file = NewCifp();
        var io = new CIFIO();
        io.WorkInit(file);
        // The channel is not declared yet, so nothing is written and 0 is returned.
        Assert.Equal(0, io.WriteChannelValue("CHI", new float[] { 5 }, 1, 1, 100f));
        // A curve of three levels; one value written at 101 lands on the third level.
        io.SetNewOrUpdateChanObjEntry("CHI", "", 4, 100f, 101f, 0.5f, 1, 3);
        // The level is (101 − 100) / 0.5 = 2, the third level counting from zero.
        io.WriteChannelValue("CHI", new float[] { 5 }, 1, 1, 101f);
        float[] back = new float[3]; int read = 0;
        io.ReadChannelValue("CHI", 1, 3, ref back, ref read);
        // The levels before it were never written and read back as 0.
        Assert.Equal(new float[] { 0, 0, 5 }, back);
        io.WorkOver();
    }
}
