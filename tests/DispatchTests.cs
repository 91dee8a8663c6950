using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TelvaNor;
using Xunit;

// NMRModuleRuner.RunNMRModule through every module name each tool kind lists, as Main's module
// branch starts it behind the licence check.
[Collection("NMR modules")]
public class DispatchTests
{
    // The class the runner names per module; {0} is the tool kind's own namespace.
    static readonly Dictionary<string, string> Target = new Dictionary<string, string>
    {
        ["PreProcess"] = "NMRPreJob.PreJob",
        ["RawDataLoad"] = "TelvaNor.NMR1D_{0}.DataLoad",
        ["QualityControl"] = "TelvaNor.NMR1D_{0}.ModeCheck",
        ["NoiseRemoval"] = "TelvaNor.NMR1D_{0}.EchoForm",
        ["TimeDepthTransform"] = "TelvaNor.NMR1D_{0}.Time2Depth",
        ["T2Inversion"] = "TelvaNor.NMR1D_Common.T2Inversion",
        ["Calibration"] = "TelvaNor.NMR1D_Common.RPC",
        ["PoroType"] = "TelvaNor.NMR1D_Common.OQWA",
        ["PermeabilitySimulation"] = "TelvaNor.NMR1D_Common.PSA",
        ["SpecialCoreMethod"] = "TelvaNor.NMR_SpecialMethod.SCM",
        ["PoroCurve"] = "TelvaNor.NMR_PoroCurve.PoroCurve",
        ["Special"] = "TelvaNor.NMR_Special.Special",
    };

    static IEnumerable<string> Types(StackTrace trace) =>
        (trace.GetFrames() ?? new StackFrame[0]).Select(f => f.GetMethod()?.DeclaringType?.FullName).Where(t => t != null);

    // Runs the module and gives the classes it reached: those on the stack while each of its
    // windows (message boxes too) is open, which is closed at once, and those of what it throws.
    static HashSet<string> Reached(string kind, string module)
    {
        // Flag 1: the module runs from its parameter file, which the start leaves empty.
        NmrProject.Start(module, 1, kind);
        File.WriteAllText(GlobalParameters.ParaFile, "");
        var reached = new HashSet<string>();
        var shown = new HashSet<Form>(Application.OpenForms.Cast<Form>());
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !f.InvokeRequired && shown.Add(f)).ToList())
            {
                reached.UnionWith(Types(new StackTrace()));
                f.Close();
            }
        };
        timer.Start();
        try { NMRModuleRuner.RunNMRModule(); }
        catch (Exception e) { reached.UnionWith(Types(new StackTrace(e))); }
        finally { timer.Dispose(); }
        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !shown.Contains(f)).ToList())
            f.Close();
        return reached;
    }

    [Theory]
    [InlineData("MRILP", "")]
    [InlineData("MRILC", "QualityControl")]
    [InlineData("CMR", "QualityControl TimeDepthTransform")]
    [InlineData("MREX", "QualityControl")]
    [InlineData("EMRT", "QualityControl")]
    [InlineData("CPLMRT", "QualityControl TimeDepthTransform")]
    public void EachModuleTheToolKindListsReachesItsClassAndNoOtherNameDoesAnything(string kind, string unlisted)
    {
        string[] others = unlisted.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        foreach (string module in Target.Keys.Except(others))
            Assert.True(Reached(kind, module).Contains(string.Format(Target[module], kind)), kind + " " + module);
        // A name the tool kind does not list opens nothing and throws nothing.
        foreach (string module in others)
            Assert.Empty(Reached(kind, module));
    }
}
