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
}
