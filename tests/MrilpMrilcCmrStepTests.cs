using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TelvaNor;
using Xunit;

// Each step started through NMRModuleRuner.RunNMRModule with the settings the start fills. The
// steps' own WIS calls pass values the WIS library refuses, so a run gets as far as the tests say.
[Collection("MRILP, MRILC and CMR steps")]
public class MrilpMrilcCmrStepTests
{
    [Fact]
    public void MrilpRawDataLoadListsClisCurvesThenStopsAtTheRefusedWisFile()
    {
        string dir = MrilpMrilcCmrSteps.TempDir();
        string clis = Path.Combine(dir, "well.cls");
        MrilpMrilcCmrSteps.Clis(clis, "MRIL-P", 100f, 0.5f, 5,
            new RawCurve("GR", "API", 1, 10, 20, 30, 40, 50),
            new RawCurve("ECHO", "pu", 3, Enumerable.Range(0, 15).Select(i => (float)i).ToArray()));

        MrilpMrilcCmrSteps.Start("MRILP", "RawDataLoad", false, clis, "CURVES\nGR\n&END\n");
        Assert.Equal(0, MrilpMrilcCmrSteps.Run());
        Assert.Equal(new[] { "True,GR,API,1,100,102,0.5", "False,ECHO,pu,3,100,102,0.5" },
            File.ReadAllLines(GlobalParameters.ParaFile));

        // The refused file takes no channel entries, so every selected curve is still read from
        // the CLIS file; the header stream is the first write that throws (one message box).
        MrilpMrilcCmrSteps.Start("MRILP", "RawDataLoad", true, clis + "\nECHO", "CURVES\n&END\n");
        Assert.Equal(1, MrilpMrilcCmrSteps.Run());
        Assert.Equal("Loading curve ECHO\tProcess:30.00", MrilpMrilcCmrSteps.Progress());
        Assert.True(File.Exists(GlobalParameters.CifpFile));
    }

    // Starts the module; once its window shows, presses the handler and closes the window (the
    // user's next step after an error dialog). Returns the message boxes seen and what the
    // handler threw.
    static int RunWindow(string handler, out Exception thrown)
    {
        Exception e = null;
        int boxes = MrilpMrilcCmrSteps.Run(f =>
        {
            f.BeginInvoke(new Action(() =>
            {
                try { T2Dialogs.Click(f, handler); }
                catch (System.Reflection.TargetInvocationException x) { e = x.InnerException; }
                if (!f.IsDisposed) f.Close();
            }));
        });
        thrown = e;
        return boxes;
    }

    [Fact]
    public void MrilpQualityControlStopsAtItsFirstWisWrite()
    {
        MrilpMrilcCmrSteps.Start("MRILP", "QualityControl", true, "");
        File.Delete(GlobalParameters.FinishFile);
        Assert.Equal(0, RunWindow("buttonRun_Click", out Exception e));
        Assert.IsType<ArgumentNullException>(e);
        Assert.Contains("WriteObjectEntry", e.StackTrace);
        Assert.EndsWith("STR_19838", File.ReadAllText(GlobalParameters.FinishFile));
    }

    // The start notice is the only box: WorkStart finds no view-mode stream in the refused file,
    // so the run returns before processing and its failure message.
    [Fact]
    public void MrilpNoiseRemovalEndsAtTheRefusedWisOpen()
    {
        MrilpMrilcCmrSteps.Start("MRILP", "NoiseRemoval", true, "");
        File.Delete(GlobalParameters.FinishFile);
        Assert.Equal(1, RunWindow("buttonRun_Click", out Exception e));
        Assert.Null(e);
        Assert.EndsWith("STR_19838", File.ReadAllText(GlobalParameters.FinishFile));
    }

    [Fact]
    public void MrilpTimeDepthTransformEndsAtTheRefusedWisOpen()
    {
        MrilpMrilcCmrSteps.Start("MRILP", "TimeDepthTransform", true, "");
        File.Delete(GlobalParameters.FinishFile);
        Assert.Equal(1, RunWindow("btnOK_Click", out Exception e));
        Assert.Null(e);
        Assert.EndsWith("窗体关闭;", File.ReadAllText(GlobalParameters.FinishFile));
    }

    [Fact]
    public void MrilcRawDataLoadListsXtfCurvesThenStopsAtTheRefusedWisFile()
    {
        string dir = MrilpMrilcCmrSteps.TempDir();
        string xtf = Path.Combine(dir, "well.xtf");
        MrilpMrilcCmrSteps.Xtf(xtf, 100f, 0.25f, 5,
            new RawCurve("DPOR", "pu", 1, 1, 2, 3, 4, 5),
            new RawCurve("EEX0", "mV", 4, Enumerable.Range(0, 20).Select(i => (float)i).ToArray()));

        MrilpMrilcCmrSteps.Start("MRILC", "RawDataLoad", false, xtf, "CURVES\nDPOR\n");
        Assert.Equal(0, MrilpMrilcCmrSteps.Run());
        Assert.Equal(new[] { "True,DPOR,pu,1,100,101,0.25", "False,EEX0,mV,4,100,101,0.25" },
            File.ReadAllLines(GlobalParameters.ParaFile));

        // The well-information stream is the first write to the refused WIS file.
        MrilpMrilcCmrSteps.Start("MRILC", "RawDataLoad", true, xtf + "\nEEX0");
        Assert.Equal(1, MrilpMrilcCmrSteps.Run());
        Assert.Equal("数据载入进度...\tProcess:10.00", MrilpMrilcCmrSteps.Progress());
    }

    [Fact]
    public void MrilcNoiseRemovalListsItsParametersAndThrowsAtTheFirstWisWrite()
    {
        MrilpMrilcCmrSteps.Start("MRILC", "NoiseRemoval", false, "");
        Assert.Equal(0, MrilpMrilcCmrSteps.Run());
        Assert.Equal(new[] { "2", "20", "1", "1", "1" }, File.ReadAllLines(GlobalParameters.ParaFile));

        MrilpMrilcCmrSteps.Start("MRILC", "NoiseRemoval", true, "3\n12\n0\n2\n1.5\n");
        var e = Assert.Throws<ArgumentNullException>(() => MrilpMrilcCmrSteps.Run());
        Assert.Contains("WriteStream", e.StackTrace);
    }

    // The run reads its six parameters and stops where the refused file has no raw echo stream.
    [Fact]
    public void MrilcTimeDepthTransformListsItsParametersAndStopsWithoutTheRawEchoStream()
    {
        MrilpMrilcCmrSteps.Start("MRILC", "TimeDepthTransform", false, "");
        Assert.Equal(0, MrilpMrilcCmrSteps.Run());
        Assert.Equal(new[] { "0", "0", "10000", "0.0762", "0", "4" }, File.ReadAllLines(GlobalParameters.ParaFile));

        MrilpMrilcCmrSteps.Start("MRILC", "TimeDepthTransform", true, "0\n1000\n1010\n0.1\n0\n4\n");
        Assert.Equal(0, MrilpMrilcCmrSteps.Run());
        Assert.Equal("Time2DepthProgress1\tProcess:10.00", MrilpMrilcCmrSteps.Progress());
    }

    static RawCurve[] CmrChannels() => new[]
    {
        new RawCurve("DEPT.M", "m", 1, 100, 100.5f, 101, 101.5f, 102),
        new RawCurve("FACE1.S", "mV", 4, Enumerable.Range(0, 20).Select(i => 10f - i % 4).ToArray()),
    };

    [Fact]
    public void CmrRawDataLoadListsDlisChannelsThenStopsAtTheRefusedWisFile()
    {
        string dir = MrilpMrilcCmrSteps.TempDir();
        string dlis = Path.Combine(dir, "well.dlis");
        MrilpMrilcCmrSteps.Dlis(dlis, 100f, 0.5f, 5, CmrChannels(), "TE.P", "s", "0.2", "NECHO.P", "", "4");

        MrilpMrilcCmrSteps.Start("CMR", "RawDataLoad", false, dlis, "CURVES\nFACE1.S\n");
        Assert.Equal(0, MrilpMrilcCmrSteps.Run());
        Assert.Equal(new[] { "False,DEPT,m,1,100,102,0", "True,FACE1,mV,4,100,102,0" },
            File.ReadAllLines(GlobalParameters.ParaFile));

        // The channel and parameter lists go to the working folder; the parameter stream is the
        // first write to the refused WIS file.
        MrilpMrilcCmrSteps.Start("CMR", "RawDataLoad", true, dlis + "\nFACE1.S", "CURVES\nDEPT.M\n参\nTE.P\n");
        string cwd = Environment.CurrentDirectory;
        Environment.CurrentDirectory = dir;
        try { Assert.Equal(1, MrilpMrilcCmrSteps.Run()); }
        finally { Environment.CurrentDirectory = cwd; }
        Assert.Equal("STR_21932\tProcess:10.00", MrilpMrilcCmrSteps.Progress());
        Assert.Contains("FACE1.S_2_0", File.ReadAllText(Path.Combine(dir, "RDS_DLIS_Chlist.xml")));
        Assert.Contains("TE.P_2_0", File.ReadAllText(Path.Combine(dir, "RDS_DLIS_Paramlist.xml")));
    }

    [Fact]
    public void CmrNoiseRemovalThrowsAtItsFirstWisWrite()
    {
        MrilpMrilcCmrSteps.Start("CMR", "NoiseRemoval", true, "");
        File.Delete(GlobalParameters.FinishFile);
        Assert.Equal(1, RunWindow("OnBtnOkClick", out Exception e));
        Assert.IsType<ArgumentNullException>(e);
        Assert.Contains("WriteStream", e.StackTrace);
        Assert.EndsWith("回波校正界面已关闭.", File.ReadAllText(GlobalParameters.FinishFile));
    }
}
