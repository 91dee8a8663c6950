using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.CIFP_CIFLog;
using Bravitix.LoggingDataIO.WIS;
using TelvaNor;
using Xunit;

[CollectionDefinition("NMR modules", DisableParallelization = true)]
public class NmrModulesCollection { }

// A project as the #CONVERTOR wizard leaves it: the CIFP data file with an echo train of one
// T2 (100 ms) at every level and a T2 distribution peaked there, the WIS parameter file, and
// the NMR.sign the start reads.
static class NmrProject
{
    public const int Levels = 8, Echoes = 400;
    public const float Te = 0.9f, T2 = 100f, Amp = 20f, Top = 1000f, Step = 0.1f;
    public static string Dir, Cifp, Wis;

    public static float[] EchoTrain() =>
        Enumerable.Range(1, Echoes).Select(i => (float)(Amp * Math.Exp(-Te * i / T2))).ToArray();

    // 30 bins from 0.3 to 3000 ms, Gaussian in log T2 around 100 ms.
    public static float[] Distribution() =>
        Enumerable.Range(0, 30).Select(i => -0.5229 + 4.0 * i / 29).Select(l => (float)(2 * Math.Exp(-(l - 2) * (l - 2) / 0.08))).ToArray();

    public static BaseCurve Wave(string name, float[] level) =>
        new BaseCurve(name, "", Top, Top + (Levels - 1) * Step, Step, Levels, level.Length,
            Enumerable.Range(0, Levels).SelectMany(_ => level).ToArray());

    public static BaseCurve Curve(string name, float value) =>
        new BaseCurve(name, "", Top, Top + (Levels - 1) * Step, Step, Levels, 1, Enumerable.Repeat(value, Levels).ToArray());

    // Writes the project for a tool kind and starts as Main's module branch does (flag 1 runs from the parameter file).
    public static void Start(string module, int flag = 0, string kind = "MRILP")
    {
        Dir = Path.Combine(Path.GetTempPath(), "nmrmod_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Dir);
        Cifp = Path.Combine(Dir, "well.cifp");
        Wis = Path.Combine(Dir, "NMR.par");
        var c = new CifpOperater();
        c.CreateFile(Cifp, "");
        c.WriteWave(Wave("CMR_ECHO", EchoTrain()));
        c.WriteWave(Wave(NMR1DStandardName.T2_DIST, Distribution()));
        c.WriteWave(Wave("➶☹⚝☎♽", Distribution()));
        c.WriteWave(Wave("CMRP90", Distribution()));
        c.WriteCurve(Curve("➺☼⚦₽✴", 15f));
        c.WriteCurve(Curve("➵☝➦❼₳₷₳", 50f));
        c.WriteWave(Wave("CifLog_NMR1DCommon_T2", Distribution()));
        c.CloseFile();
        var w = new WISOperater();
        w.CreateFile(Wis, "Bravitix");
        w.CloseFile();
        string sign = Path.Combine(Dir, "NMR.sign");
        File.WriteAllLines(sign, new[] { Cifp, "", Wis, "", kind });
        TelvaNor.Arguments.StartupArgs.ParseArguments(new[] { Dir + "/report.rtf?" + sign + "?f?r?rec?" + flag + "?help?" + module });
        File.WriteAllText(GlobalParameters.CallBackFilePath, "");
        Assert.Equal(module, GlobalParameters.ModuleName);
        Assert.Equal(Wis, GlobalParameters.WisFile);
    }

    // Runs the module as Main does; drive gets each window the module shows (message boxes are
    // closed and counted). Returns the windows' type names, or throws what the run throws.
    public static List<string> Run(Action<Form> drive, out int boxes)
    {
        var seen = new List<string>();
        boxes = T2Dialogs.Run(null, NMRModuleRuner.RunNMRModule, f => { seen.Add(f.GetType().FullName); drive(f); });
        return seen;
    }

    public static void Later(Form f, Action a) => f.BeginInvoke(new Action(() => { try { a(); } finally { f.Close(); } }));

    public static object Call(object o, string method, params object[] args) =>
        o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(o, args);

    public static void Set(object o, string field, object value) =>
        o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, value);

    public static IWave Read(string name)
    {
        var c = new CifpOperater();
        c.OpenFile(Cifp, "");
        try { return c.ReadWave(name); } finally { c.CloseFile(); }
    }

    public static string Progress() => File.ReadAllText(TelvaNor.Arguments.StartupArgs.SystemArgPath, System.Text.Encoding.Default);

    // T2 of the largest bin on a log axis from 0.3 to 3000 ms.
    public static float PeakT2(float[] dist, int from = 0)
    {
        int n = dist.Length - from, k = Array.IndexOf(dist, dist.Skip(from).Max(), from) - from;
        return (float)(0.3 * Math.Pow(10, 4.0 * k / (n - 1)));
    }
}

// Each shared module started through the runner as Main starts it, behind the licence check.
[Collection("NMR modules")]
public class NmrModulesRunTests
{
    [Fact]
    public void PreProcessComputesThePreJobTableForTheChosenMode()
    {
        NmrProject.Start("PreProcess");
        NMRPreJob.Result res = null;
        DataGridView grid = null;
        var seen = NmrProject.Run(f =>
        {
            var mode = T2Dialogs.Get<ComboBox>(f, "modeBox");
            mode.SelectedIndex = (int)NMRPreJob.ModeTpype.Double_TE;
            res = T2Dialogs.Get<NMRPreJob.Result>(f, "res");
            grid = T2Dialogs.Get<DataGridView>(f, "LogA");
            // The pre-job window closes when its run-control file says "end".
            File.WriteAllText(GlobalParameters.CallBackFilePath, "end");
        }, out _);
        Assert.Equal(new[] { "NMRPreJob.ComputeUI_CN" }, seen);
        Assert.True(grid.Rows.Count > 0);
        Assert.Equal(1.2f, res.SuggestionResult.DoubleTE_TES);
        // Default oil viscosity 3 cp takes three times the short echo spacing.
        Assert.Equal(3.6f, res.SuggestionResult.DoubleTE_TEL, 4);
        Assert.Equal("", File.ReadAllText(GlobalParameters.CallBackFilePath));
    }

    [Fact]
    public void T2InversionReadsItsParameterFileAndStopsAtTheRefusedWisFile()
    {
        NmrProject.Start("T2Inversion", 1);
        File.WriteAllText(GlobalParameters.ParaFile, new TelvaNor.NMR1D_Common.T2Inversion_Par().GetParString());
        var seen = NmrProject.Run(f => f.Close(), out _);
        Assert.Empty(seen);
        // The spectrum groups come from the WIS file, which refuses the module's own key.
        Assert.StartsWith("T2谱制作中", NmrProject.Progress());
        Assert.Null(NmrProject.Read(DBWellTableName.WellBlock_CurTwodPre + "O"));
    }

    [Fact]
    public void CalibrationWindowOpensWithoutStoredParametersAndClosesOnTheEndMarker()
    {
        NmrProject.Start("Calibration");
        File.WriteAllText(GlobalParameters.CallBackFilePath, HiddenStrings.HiddenString.Get(822));
        int boxes;
        var seen = NmrProject.Run(f => { }, out boxes);
        // The refused WIS file leaves no spectrum parameters: the window says so and opens empty.
        Assert.Equal(1, boxes);
        Assert.Equal(new[] { "TelvaNor.NMR1D_Common.RPC_UI" }, seen);
        Assert.EndsWith("Process:100.00", NmrProject.Progress().Trim());
    }

    [Fact]
    public void PoroTypeWindowOpensWithoutParametersFromTheRefusedWisFile()
    {
        NmrProject.Start("PoroType");
        object par = "";
        var seen = NmrProject.Run(f => { par = T2Dialogs.Get<object>(f, "m_FlanFacePar"); f.Close(); }, out _);
        Assert.Equal("TelvaNor.NMR1D_Common.OGWA_UI", Assert.Single(seen));
        Assert.Null(par);
    }

    [Fact]
    public void PermeabilitySimulationListsTheCurvesAndComputesThePoreStructure()
    {
        NmrProject.Start("PermeabilitySimulation");
        Exception save = null;
        object listed = null;
        var seen = NmrProject.Run(f => NmrProject.Later(f, () =>
        {
            listed = T2Dialogs.Get<ComboBox>(f, "cBox_Dist").SelectedItem;
            try { T2Dialogs.Click(f, "toolFromWell_Click"); }
            catch (TargetInvocationException e) { save = e.InnerException; }
            // What the button runs after saving its parameters, on the CIFP data alone.
            NmrProject.Call(f, "computing");
        }), out _);
        Assert.Equal(new[] { "TelvaNor.NMR1D_Common.SCM_UI" }, seen);
        Assert.Equal("➶☹⚝☎♽", listed);
        // Saving its parameters meets the refused WIS file and throws out of the button.
        Assert.NotNull(save);
        IWave mean = NmrProject.Read("T2_Log_Mean");
        Assert.Equal(NmrProject.Levels, mean.numlev);
        // The same distribution at every level gives one mean pore radius (um) throughout.
        Assert.All(mean.values, v => Assert.Equal(mean.values[0], v));
        Assert.InRange(mean.values[0], 0.1f, 100f);
    }

    [Fact]
    public void SpecialCoreMethodOpensWithADefaultStandardEchoWithoutItsStream()
    {
        NmrProject.Start("SpecialCoreMethod");
        var seen = NmrProject.Run(f => f.Close(), out _);
        Assert.Equal(new[] { "TelvaNor.NMR_SpecialMethod.SCM_UI" }, seen);
    }

    [Fact]
    public void PoroCurveWritesTheBandFractionsOfTheT2Distribution()
    {
        NmrProject.Start("PoroCurve");
        Exception save = null;
        object listed = null;
        var seen = NmrProject.Run(f => NmrProject.Later(f, () =>
        {
            listed = T2Dialogs.Get<ComboBox>(f, "comboWave").SelectedItem;
            try { T2Dialogs.Click(f, "Btn_OK_Click"); }
            catch (TargetInvocationException e) { save = e.InnerException; }
            NmrProject.Call(f, "_showInfo");
        }), out _);
        Assert.Equal(new[] { "TelvaNor.NMR_SpecialMethod.StranP3Analysis_UI" }, seen);
        Assert.Equal(NMR1DStandardName.T2_DIST, listed);
        // Recording its parameters meets the refused WIS file and throws out of the button.
        Assert.NotNull(save);
        // Bands 0.3-10, 10-100 and 100-3000 ms of a distribution centred on 100 ms.
        float[] s1 = NmrProject.Read("STR_20966").values, s2 = NmrProject.Read("STR_20974").values, s3 = NmrProject.Read("STR_20982").values;
        Assert.InRange(s1[0], 0f, 0.01f);
        Assert.InRange(s2[0], 0.4f, 0.6f);
        Assert.InRange(s3[0], 0.4f, 0.6f);
        Assert.Equal(1f, s1[0] + s2[0] + s3[0], 3);
    }

    // Either with the T2 bins the window spans or with the T2 times the user gives.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void SpecialInvertsTheChosenEchoTrain(bool givenT2)
    {
        NmrProject.Start("Special");
        int boxes;
        object chosen = null;
        var seen = NmrProject.Run(f => NmrProject.Later(f, () =>
        {
            chosen = T2Dialogs.Get<ComboBox>(f, "QuickSpect_Par_IPutA_Combox").Text;
            T2Dialogs.Get<CheckBox>(f, "QuickSpect_Par_IPutB_Checkbox").Checked = givenT2;
            T2Dialogs.Get<TextBox>(f, "QuickSpect_Par_T2TimeTri_Textbox").Text = "10 30 100 300 1000";
            T2Dialogs.Click(f, "QuickSpect_Par_ApplyBt_Click");
        }), out boxes);
        Assert.Equal(new[] { "TelvaNor.NMR_SpecialMethod.QuickSpect_UI" }, seen);
        // The echo the window offers (an *_ECHO wave) is the one inverted; a timing box follows.
        Assert.Equal("CMR_ECHO", chosen);
        Assert.Equal(1, boxes);
        IWave dist = NmrProject.Read("T2DIST");
        // The fitted echo follows the measured one, and CHI is their small misfit.
        Assert.InRange(NmrProject.Read("FECHO").values[0], 0.95f * NmrProject.EchoTrain()[0], 1.05f * NmrProject.EchoTrain()[0]);
        Assert.All(NmrProject.Read("CHI").values, c => Assert.InRange(c, 1e-6f, 1f));
        if (givenT2)
        {
            // Most of the amplitude goes to the given 100 ms.
            Assert.Equal(dist.values[2], dist.values.Take(5).Max());
            Assert.InRange(dist.values.Take(5).Sum(), 0.95f * NmrProject.Amp, 1.05f * NmrProject.Amp);
            return;
        }
        Assert.Equal(30, dist.samples);
        Assert.InRange(NmrProject.PeakT2(dist.values.Take(30).ToArray()), 60f, 160f);
        Assert.InRange(dist.values.Take(30).Sum(), 0.95f * NmrProject.Amp, 1.05f * NmrProject.Amp);
        Assert.NotNull(NmrProject.Read("FECHO"));
        Assert.Equal(NmrProject.Levels, NmrProject.Read("CHI").numlev);
    }
}
