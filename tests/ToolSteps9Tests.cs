using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.CIFP_CIFLog;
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
}
