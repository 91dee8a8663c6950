using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TelvaNor;
using Xunit;

// Each step started through NMRModuleRuner.RunNMRModule with the settings the start fills. The
// steps' own WIS calls pass values the WIS library refuses, so a run gets as far as the tests say.
[Collection("Tool steps 9")]
public class ToolSteps9Tests
{
    [Fact]
    public void MrilpRawDataLoadListsClisCurvesThenStopsAtTheRefusedWisFile()
    {
        string dir = Steps9.TempDir();
        string clis = Path.Combine(dir, "well.cls");
        Steps9.Clis(clis, "MRIL-P", 100f, 0.5f, 5,
            new Curve9("GR", "API", 1, 10, 20, 30, 40, 50),
            new Curve9("ECHO", "pu", 3, Enumerable.Range(0, 15).Select(i => (float)i).ToArray()));

        Steps9.Start("MRILP", "RawDataLoad", false, clis, "CURVES\nGR\n&END\n");
        Assert.Equal(0, Steps9.Run());
        Assert.Equal(new[] { "True,GR,API,1,100,102,0.5", "False,ECHO,pu,3,100,102,0.5" },
            File.ReadAllLines(GlobalParameters.ParaFile));

        // The refused file takes no channel entries, so every selected curve is still read from
        // the CLIS file; the header stream is the first write that throws (one message box).
        Steps9.Start("MRILP", "RawDataLoad", true, clis + "\nECHO", "CURVES\n&END\n");
        Assert.Equal(1, Steps9.Run());
        Assert.Equal("Loading curve ECHO\tProcess:30.00", Steps9.Progress());
        Assert.True(File.Exists(GlobalParameters.CifpFile));
    }

    // Starts the module; once its window shows, presses the handler and closes the window (the
    // user's next step after an error dialog). Returns the message boxes seen and what the
    // handler threw.
    static int RunWindow(string handler, out Exception thrown)
    {
        Exception e = null;
        int boxes = Steps9.Run(f =>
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
        Steps9.Start("MRILP", "QualityControl", true, "");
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
        Steps9.Start("MRILP", "NoiseRemoval", true, "");
        File.Delete(GlobalParameters.FinishFile);
        Assert.Equal(1, RunWindow("buttonRun_Click", out Exception e));
        Assert.Null(e);
        Assert.EndsWith("STR_19838", File.ReadAllText(GlobalParameters.FinishFile));
    }

    [Fact]
    public void MrilpTimeDepthTransformEndsAtTheRefusedWisOpen()
    {
        Steps9.Start("MRILP", "TimeDepthTransform", true, "");
        File.Delete(GlobalParameters.FinishFile);
        Assert.Equal(1, RunWindow("btnOK_Click", out Exception e));
        Assert.Null(e);
        Assert.EndsWith("窗体关闭;", File.ReadAllText(GlobalParameters.FinishFile));
    }

    [Fact]
    public void MrilcRawDataLoadListsXtfCurvesThenStopsAtTheRefusedWisFile()
    {
        string dir = Steps9.TempDir();
        string xtf = Path.Combine(dir, "well.xtf");
        Steps9.Xtf(xtf, 100f, 0.25f, 5,
            new Curve9("DPOR", "pu", 1, 1, 2, 3, 4, 5),
            new Curve9("EEX0", "mV", 4, Enumerable.Range(0, 20).Select(i => (float)i).ToArray()));

        Steps9.Start("MRILC", "RawDataLoad", false, xtf, "CURVES\nDPOR\n");
        Assert.Equal(0, Steps9.Run());
        Assert.Equal(new[] { "True,DPOR,pu,1,100,101,0.25", "False,EEX0,mV,4,100,101,0.25" },
            File.ReadAllLines(GlobalParameters.ParaFile));

        // The well-information stream is the first write to the refused WIS file.
        Steps9.Start("MRILC", "RawDataLoad", true, xtf + "\nEEX0");
        Assert.Equal(1, Steps9.Run());
        Assert.Equal("数据载入进度...\tProcess:10.00", Steps9.Progress());
    }

    [Fact]
    public void MrilcNoiseRemovalListsItsParametersAndThrowsAtTheFirstWisWrite()
    {
        Steps9.Start("MRILC", "NoiseRemoval", false, "");
        Assert.Equal(0, Steps9.Run());
        Assert.Equal(new[] { "2", "20", "1", "1", "1" }, File.ReadAllLines(GlobalParameters.ParaFile));

        Steps9.Start("MRILC", "NoiseRemoval", true, "3\n12\n0\n2\n1.5\n");
        var e = Assert.Throws<ArgumentNullException>(() => Steps9.Run());
        Assert.Contains("WriteStream", e.StackTrace);
    }

    // The run reads its six parameters and stops where the refused file has no raw echo stream.
    [Fact]
    public void MrilcTimeDepthTransformListsItsParametersAndStopsWithoutTheRawEchoStream()
    {
        Steps9.Start("MRILC", "TimeDepthTransform", false, "");
        Assert.Equal(0, Steps9.Run());
        Assert.Equal(new[] { "0", "0", "10000", "0.0762", "0", "4" }, File.ReadAllLines(GlobalParameters.ParaFile));

        Steps9.Start("MRILC", "TimeDepthTransform", true, "0\n1000\n1010\n0.1\n0\n4\n");
        Assert.Equal(0, Steps9.Run());
        Assert.Equal("Time2DepthProgress1\tProcess:10.00", Steps9.Progress());
    }

    static Curve9[] CmrChannels() => new[]
    {
        new Curve9("DEPT.M", "m", 1, 100, 100.5f, 101, 101.5f, 102),
        new Curve9("FACE1.S", "mV", 4, Enumerable.Range(0, 20).Select(i => 10f - i % 4).ToArray()),
    };

    [Fact]
    public void CmrRawDataLoadListsDlisChannelsThenStopsAtTheRefusedWisFile()
    {
        string dir = Steps9.TempDir();
        string dlis = Path.Combine(dir, "well.dlis");
        Steps9.Dlis(dlis, 100f, 0.5f, 5, CmrChannels(), "TE.P", "s", "0.2", "NECHO.P", "", "4");

        Steps9.Start("CMR", "RawDataLoad", false, dlis, "CURVES\nFACE1.S\n");
        Assert.Equal(0, Steps9.Run());
        Assert.Equal(new[] { "False,DEPT,m,1,100,102,0", "True,FACE1,mV,4,100,102,0" },
            File.ReadAllLines(GlobalParameters.ParaFile));

        // The channel and parameter lists go to the working folder; the parameter stream is the
        // first write to the refused WIS file.
        Steps9.Start("CMR", "RawDataLoad", true, dlis + "\nFACE1.S", "CURVES\nDEPT.M\n参\nTE.P\n");
        string cwd = Environment.CurrentDirectory;
        Environment.CurrentDirectory = dir;
        try { Assert.Equal(1, Steps9.Run()); }
        finally { Environment.CurrentDirectory = cwd; }
        Assert.Equal("STR_21932\tProcess:10.00", Steps9.Progress());
        Assert.Contains("FACE1.S_2_0", File.ReadAllText(Path.Combine(dir, "RDS_DLIS_Chlist.xml")));
        Assert.Contains("TE.P_2_0", File.ReadAllText(Path.Combine(dir, "RDS_DLIS_Paramlist.xml")));
    }

    [Fact]
    public void CmrNoiseRemovalThrowsAtItsFirstWisWrite()
    {
        Steps9.Start("CMR", "NoiseRemoval", true, "");
        File.Delete(GlobalParameters.FinishFile);
        Assert.Equal(1, RunWindow("OnBtnOkClick", out Exception e));
        Assert.IsType<ArgumentNullException>(e);
        Assert.Contains("WriteStream", e.StackTrace);
        Assert.EndsWith("回波校正界面已关闭.", File.ReadAllText(GlobalParameters.FinishFile));
    }
}
