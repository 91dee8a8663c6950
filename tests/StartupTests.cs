using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.CIFP_CIFLog;
using TelvaNor;
using TelvaNor.Arguments;
using Xunit;

// The start keeps its state in static members, so every test that sets them runs in this one
// collection, one after another.
[Collection("GlobalParameters")]
public class StartupTests
{
    static string NewDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "tn_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    // The project descriptor as the #CONVERTOR wizard writes it.
    static string WriteSign(string dir, string toolKind)
    {
        string sign = Path.Combine(dir, "NMR.sign");
        File.WriteAllLines(sign, new[] { Path.Combine(dir, "well.cif"), dir, Path.Combine(dir, "NMR.par"), "#", toolKind, "TimeSignal", "#" + toolKind });
        return sign;
    }

    // ParseArguments reports bad arguments in a message box; this closes the box (only one
    // shown on this thread) and tells whether one was shown.
    static bool ShowsMessageBox(Action action)
    {
        bool shown = false;
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f.InvokeRequired || f.GetType().Name != "MessageBoxForm")
                {
                    continue;
                }
                shown = true;
                timer.Stop();
                f.Close();
                break;
            }
        };
        timer.Start();
        action();
        timer.Stop();
        return shown;
    }

    [Fact]
    public void MainStopsAtTheLicenceCheckBeforeAnyMode()
    {
        string target = Path.Combine(NewDir(), "new.cif");
        MethodInfo main = typeof(SafetyControl).Assembly.GetType("TelvaNor.Startup.Program")
            .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
        var ex = Assert.Throws<TargetInvocationException>(() => main.Invoke(null, new object[] { new[] { "#CREATE#" + target } }));
        Assert.IsType<LicenseException>(ex.InnerException);
        Assert.False(File.Exists(target));
    }

    [Fact]
    public void ModuleRunArgumentsFillGlobalParametersFromTheProjectSign()
    {
        string dir = NewDir();
        string sign = WriteSign(dir, "CMR");
        // The arguments are joined before they are split on '?'.
        StartupArgs.ParseArguments(new[] { "D:\\r\\Rep1.rtf?" + sign + "?form?rem", "?rec?1?help?NoiseRemoval" });

        Assert.Equal(sign, StartupArgs.ParamPath);
        Assert.Equal("D:\\r\\Rep_Rep1", StartupArgs.RenderCifPath);
        Assert.Equal("help", StartupArgs.HolHelpPath);
        Assert.Equal("CMR", GlobalParameters.ToolKind);
        Assert.Equal("NoiseRemoval", GlobalParameters.ModuleName);
        Assert.Equal(Path.Combine(dir, "well.cif"), GlobalParameters.CifpFile);
        Assert.Equal(Path.Combine(dir, "NMR.par"), GlobalParameters.WisFile);
        Assert.True(GlobalParameters.IsMulityProj);
        // The run-control file is polled before anything writes it, so the start creates it.
        Assert.True(File.Exists(GlobalParameters.CallBackFilePath));
    }

    [Fact]
    public void BadModuleRunArgumentsAreShownAndLeaveTheSettings()
    {
        GlobalParameters.ToolKind = "";
        // Five fields: the sixth (process flag) is missing.
        Assert.True(ShowsMessageBox(() => StartupArgs.ParseArguments(new[] { "D:\\r\\Few.rtf?p?f?r?rec" })));
        Assert.Equal("", GlobalParameters.ToolKind);

        // A non-numeric flag throws after the paths are taken.
        string sign = WriteSign(NewDir(), "MRILP");
        Assert.True(ShowsMessageBox(() => StartupArgs.ParseArguments(new[] { "D:\\r\\Bad.rtf?" + sign + "?f?r?rec?yes?help?RawDataLoad" })));
        Assert.Equal("D:\\r\\Bad.rtf", StartupArgs.RenderPath);
        Assert.Equal("", GlobalParameters.ToolKind);
    }

    [Fact]
    public void GetLicenceGrantsOnlyTheSixToolKinds()
    {
        SafetyControl.GetSafetyInformation();
        GlobalParameters.ToolKind = "CPLMRT";
        Assert.True(SafetyControl.GetLicence());
        // Named among the tools in Global/NMRToolName, but not licensed here.
        GlobalParameters.ToolKind = "BRAVATEC_MRT";
        Assert.False(SafetyControl.GetLicence());
    }

    [Fact]
    public void RunNMRModuleReachesTheToolsDataLoad()
    {
        string dir = NewDir();
        StartupArgs.ParseArguments(new[] { "D:\\r\\Rep1.rtf?" + WriteSign(dir, "MRILC") + "?f?r?rec?0?help?RawDataLoad" });
        // MRILC's loader lists the curves of the file named on the parameter file's first line;
        // a missing file is reported as progress.
        File.WriteAllText(GlobalParameters.ParaFile, Path.Combine(dir, "missing.xtf") + Environment.NewLine);
        SafetyControl.GetSafetyInformation();
        Assert.True(SafetyControl.GetLicence());

        NMRModuleRuner.RunNMRModule();

        Assert.Equal(GlobalParameters.LoadCurveOptionInfo + "\tProcess:100.00", File.ReadAllText(StartupArgs.SystemArgPath).TrimEnd());
    }

    [Fact]
    public void WriteProgressKeepsOnlyTheLastLineWithTheClampedPercent()
    {
        StartupArgs.ParseArguments(new[] { "D:\\r\\Rep1.rtf?" + WriteSign(NewDir(), "MREX") + "?f?r?rec?0?help?T2Inversion" });
        StartupArgs.WriteProgress("first", 150f);
        Assert.Equal("first\tProcess:100.00", File.ReadAllText(StartupArgs.SystemArgPath).TrimEnd());
        StartupArgs.WriteProgress("second", 0f);
        Assert.Equal("second\tProcess:1.00", File.ReadAllText(StartupArgs.SystemArgPath).TrimEnd());
    }

    [Fact]
    public void ConvertorWizardOffersMultiSampleCurvesAndWritesTheTrimmedT2Back()
    {
        // A data file with one echo wave: 3 levels of 10 samples.
        string data = Path.Combine(NewDir(), "well.cifp");
        var values = new float[30];
        for (int i = 0; i < values.Length; i++) values[i] = i;
        var op = new CifpOperater();
        op.CreateFile(data, "");
        op.WriteWaveValue("ECHO", "", values, 10, 100f, 100.2f);
        op.CloseFile();

        // What Main runs for #CONVERTOR: field 1 the data file, field 2 the curve list.
        var wizard = new TelvaNor.ProjectConvert.ProjectConverter("x#" + data + "#{ECHO 10}{GR 1}");
        wizard.Show();
        try
        {
            Func<string, Control> find = name => wizard.Controls.Find(name, true)[0];
            var next = (Button)find("NextButton");
            next.PerformClick();
            // Only curves with more than one sample per level are offered.
            var cboT2 = (ComboBox)find("cboT2");
            Assert.Equal(new object[] { "ECHO" }, cboT2.Items.Cast<object>().ToArray());
            cboT2.SelectedIndex = 0;
            Assert.Equal("10", find("txtT2Samples").Text);
            find("txtWaitT2").Text = "1000";
            find("txtEchoT2").Text = "0.2";
            find("txtT2Samples").Text = "6";
            next.PerformClick();
            Assert.Equal("完成", next.Text);
        }
        finally
        {
            wizard.Dispose();
        }

        op.OpenFile(data, "r");
        IWave t2 = op.ReadWave("T2");
        op.CloseFile();
        Assert.Equal(6, t2.samples);
        Assert.Equal(new float[] { 10, 11, 12, 13, 14, 15 }, t2.values.Skip(6).Take(6).ToArray());
    }
}
