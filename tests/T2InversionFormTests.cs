/*
 * Drives two WinForms windows, the inversion MainForm and T2AnalysisTest, by calling their private
 * handlers and fields through reflection and answering the modal windows those handlers open.
 * T2Dialogs.Run starts a form timer, runs the handler, and while the handler's modal loop pumps
 * messages the timer types a file into the open dialog, closes and counts message boxes, or passes
 * other new forms to a callback. The analysis tests write a CIFP file with CifpOperater, run one
 * button on it, then reopen the file and check the written curves against values recomputed from
 * the same synthetic waves.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.CIFP_CIFLog;
using Bravitix.T2Inversion;
using Xunit;

// The form tests run alone: they answer windows found in Application.OpenForms, and button7's
// test changes the working folder.
[CollectionDefinition("T2 forms", DisableParallelization = true)]
public class T2FormsCollection { }

// Answers the modal windows a handler opens on this thread: Mono's open-file dialog gets the given file (or
// Cancel), message boxes are closed, any other new form goes to the callback.
static class T2Dialogs
{
    /// <summary>
    /// Ticks of a System.Windows.Forms.Timer run on this thread's message loop, so they fire only
    /// while the action pumps messages, as ShowDialog or a message box does. The return value is
    /// the number of message boxes closed, which the tests read as 0 or 1.
    /// </summary>
    public static int Run(string file, Action action, Action<Form> other = null)
    {
        int boxes = 0;
        // Forms already open before the action are marked as seen and never answered. Each form is
        // added on first handling, so it is handled at most once.
        var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            // The list is copied because closing or clicking a form inside the loop changes
            // Application.OpenForms while it is being enumerated.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                // Hidden forms are skipped without being marked, so they are answered on a later
                // tick once shown. Forms owned by another thread are left alone.
                if (seen.Contains(f) || !f.Visible || f.InvokeRequired)
                    continue;
                seen.Add(f);
                string type = f.GetType().Name;
                if (type == "DialogForm")
                {
                    // The exact type check leaves out ComboBox subclasses, and the DropDownList
                    // check leaves out the non-editable selector, so the editable name box is the
                    // one chosen.
                    var name = f.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList);
                    name.Text = file ?? "";
                    // With no file the name is cleared and Cancel is pressed; otherwise the path
                    // is typed and Open is pressed.
                    f.Controls.OfType<Button>().First(b => b.Text == (file == null ? "Cancel" : "Open")).PerformClick();
                }
                else if (type.Contains("MessageBox"))
                {
                    boxes++;
                    f.Close();
                }
                else
                    other?.Invoke(f);
            }
        };
        // The timer is already running when the action's modal loop starts. The finally block
        // stops and disposes it even when the handler throws, so no tick reaches a later test.
        timer.Start();
        try { action(); }
        finally { timer.Stop(); timer.Dispose(); }
        return boxes;
    }

    /// <summary>
    /// The sender is null, so a handler that reads it gets null. An exception thrown inside the
    /// handler surfaces wrapped in TargetInvocationException, which callers unwrap through
    /// InnerException.
    /// </summary>
    public static void Click(object form, string handler) =>
        form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });

    /// <summary>
    /// Only fields declared on the runtime type itself are found; a private field of a base class
    /// gives null here and a NullReferenceException.
    /// </summary>
    public static T Get<T>(object form, string field) =>
        (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
}

[Collection("T2 forms")]
public class T2InversionMainFormTests
{
    /// <summary>
    /// Builds a two-peak distribution on the log10 of the 100-point T2Util axis between 0.3 and
    /// 3000. At log10 t = 0.5 the first term is 1, and the second, 1.5·exp(−1.7²/0.1), is about
    /// zero. The second peak has height 1.5 at log10 t = 2.2.
    /// </summary>
    static float[] Spectrum()
    {
        float[] t = T2Util.GetT2TimeArray(0.3f, 3000f, 100);
        return t.Select(x => Math.Log10(x))
            .Select(l => (float)(Math.Exp(-(l - 0.5) * (l - 0.5) / 0.08) + 1.5 * Math.Exp(-(l - 2.2) * (l - 2.2) / 0.1)))
            .ToArray();
    }

    [Fact]
    public void ImportReadsTheDistributionAndEnablesTheTabs()
    {
        float[] spect = Spectrum();
        string file = Path.Combine(Path.GetTempPath(), "t2import_" + Guid.NewGuid().ToString("N") + ".Data");
        // The "R" format round-trips each float, so the imported array can equal spect exactly.
        File.WriteAllLines(file, spect.Select(v => v.ToString("R")));
        using (var form = new MainForm())
        {
            Assert.False(T2Dialogs.Get<TabControl>(form, "TestConditionTabControl").Enabled);
            // The inversion menu runs nothing before a distribution is imported.
            T2Dialogs.Click(form, "SingleTestMenu_Click");
            Assert.Null(form.Result);
            // This first run answers Cancel, so nothing is loaded. The second run types the file.
            T2Dialogs.Run(null, () => T2Dialogs.Click(form, "InputStrcutureDataButton_Click"));
            Assert.Null(form.T2StructureData);
            T2Dialogs.Run(file, () => T2Dialogs.Click(form, "InputStrcutureDataButton_Click"));
            Assert.Equal(spect, form.T2StructureData);
            Assert.True(T2Dialogs.Get<TabControl>(form, "TestConditionTabControl").Enabled);
        }
        File.Delete(file);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    public void SingleInversionFitsTheSyntheticEchoWithinTheNoise(int method)
    {
        using (var form = new MainForm())
        {
            // Setting the property skips the import dialog.
            form.T2StructureData = Spectrum();
            // Each theory case picks one entry of the method menu, from index 0 to 4.
            T2Dialogs.Get<ToolStripComboBox>(form, "MenuComboBox").SelectedIndex = method;
            T2Dialogs.Click(form, "SingleTestMenu_Click");
            // EchoStructure adds uniform noise within ±sum/SNR; the form's SNR is 30.
            float noise = form.T2StructureData.Sum() / 30f / (float)Math.Sqrt(3);
            float[] echo = form.Param.ECHO;
            Assert.Equal(3999, echo.Length);
            Assert.Equal(echo.Length, form.Result.FECHO.Length);
            // The root-mean-square misfit divides by N − 1 = 3998, and CHI must match it to 3
            // decimals.
            double rms = Math.Sqrt(echo.Select((e, i) => (e - form.Result.FECHO[i]) * (e - form.Result.FECHO[i])).Sum() / (echo.Length - 1));
            Assert.Equal(rms, form.Result.CHI, 3);
            Assert.InRange(form.Result.CHI, 0.9f * noise, 1.3f * noise);
            string[] lines = T2Dialogs.Get<TextBox>(form, "OutPutTextBox").Lines.Where(l => l.Length > 0).ToArray();
            // Only non-empty lines are counted. The last line starts with 3000, the top of the
            // axis.
            Assert.Equal(7 + 24, lines.Length);
            Assert.Equal("Chi:" + form.Result.CHI, lines[5]);
            Assert.Equal(3000f, float.Parse(lines.Last().Split('\t')[0]));
            Assert.Equal(1, T2Dialogs.Get<TabControl>(form, "TestConditionTabControl").SelectedIndex);
        }
    }

    [Fact]
    public void BatchInversionSweepsAlfaOnTheWorker()
    {
        var previous = SynchronizationContext.Current;
        // This context makes work posted back to this thread arrive as window messages, which the
        // DoEvents loop below runs. The previous context is restored in finally.
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        try
        {
            using (var form = new MainForm())
            {
                form.T2StructureData = Spectrum();
                T2Dialogs.Get<ToolStripComboBox>(form, "MenuComboBox").SelectedIndex = 1;
                T2Dialogs.Get<RadioButton>(form, "ALFAStudyCheckBox").Checked = true;
                // A minimum of 1, a step of 2 and a maximum of 5 give three runs, alfa = 1, 3 and
                // 5, which the row and ResultList checks expect.
                T2Dialogs.Get<NumericUpDown>(form, "IntpuALFAMin").Value = 1;
                T2Dialogs.Get<NumericUpDown>(form, "InputALFAStep").Value = 2;
                T2Dialogs.Get<NumericUpDown>(form, "InputALFAMax").Value = 5;
                T2Dialogs.Click(form, "ListTestMenu_Click");
                var table = T2Dialogs.Get<TextBox>(form, "chi_alfaTextBox");
                // Polls for up to 60 seconds. If no table appears, the asserts below fail instead
                // of hanging.
                DateTime end = DateTime.Now.AddSeconds(60);
                while (table.Text.Length == 0 && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                // Skip(1) drops the first non-empty line of the table, so the remaining rows start
                // with 1, 3 and 5.
                string[] rows = table.Lines.Where(l => l.Length > 0).Skip(1).ToArray();
                Assert.Equal(new[] { "1", "3", "5" }, rows.Select(r => r.Split('\t')[0]));
                float[] chi = rows.Select(r => float.Parse(r.Split('\t')[1])).ToArray();
                // More smoothing can only raise the misfit.
                Assert.True(chi[0] <= chi[1] && chi[1] <= chi[2]);
                Assert.Equal(3, form.ResultList.Count);
                string[] spectra = T2Dialogs.Get<TextBox>(form, "OutPutTextBox").Lines.Where(l => l.Trim().Length > 0).ToArray();
                // One more line than spectra, and each spectrum line carries 24 tab-separated
                // fields.
                Assert.Equal(1 + 3, spectra.Length);
                Assert.Equal(24, spectra[1].Trim().Split('\t').Length);
            }
        }
        finally
        {
            SynchronizationContext.SetSynchronizationContext(previous);
        }
    }

    [Fact]
    public void T2AnalysisMenuOpensTheTestWindowOwnedByTheForm()
    {
        using (var form = new MainForm())
        {
            T2AnalysisTest opened = null;
            T2Dialogs.Run(null, () => T2Dialogs.Click(form, "T2AnalysisMenu_Click"), f =>
            {
                opened = f as T2AnalysisTest;
                // Closing the window from the callback lets the click return.
                f.Close();
            });
            Assert.NotNull(opened);
            Assert.Same(form, T2Dialogs.Get<MainForm>(opened, "mainForm"));
        }
    }
}


// The buttons of T2AnalysisTest on a CIFP file written by CifpOperater: 5 levels from 1000 to
// 1000.4 m, FID1 and FID1_Twice with 30 T2 bins each, DEPTH, a 250-sample "Time Echo" curve and
// the LTT, SWBUCKET, ILWBUCKET curves button7 fills.
[Collection("T2 forms")]
public class T2AnalysisTestButtonTests
{
    const int Levels = 5;
    /// <summary>
    /// The shared 30-bin axis from 0.3 to 3000 that every recomputed value uses.
    /// </summary>
    static readonly float[] Axis = T2Util.GetT2TimeArray(0.3f, 3000f, 30);

    /// <summary>
    /// Level i (0-based) is a Gaussian over the bin index with height i + 1, centred at bin 8 +
    /// shift + 2i and of width 4. With shift 0 and i = 2 the peak is 3 at bin 12, and bin 16 holds
    /// 3·e⁻¹ ≈ 1.10. A shift of 3 moves every peak three bins later.
    /// </summary>
    static float[] Wave(float shift)
    {
        var v = new float[Levels * 30];
        for (int i = 0; i < Levels; i++)
            for (int j = 0; j < 30; j++)
                v[i * 30 + j] = (float)((i + 1) * Math.Exp(-Math.Pow((j - 8 - shift - 2 * i) / 4.0, 2)));
        return v;
    }

    static float[] Level(float[] wave, int i) => wave.Skip(i * 30).Take(30).ToArray();

    /// <summary>
    /// Per 200 samples: 3 cycles of a sine plus a 0.6-amplitude cosine of 120 cycles.
    /// </summary>
    static double Echo(int i) => Math.Sin(2 * Math.PI * 3 * i / 200) + 0.6 * Math.Cos(2 * Math.PI * 120 * i / 200);

    static string MakeFile(string path)
    {
        var cifp = new CifpOperater();
        Assert.True(cifp.CreateFile(path, "rw"));
        cifp.WriteWave(new BaseCurve("FID1", "v/v", 1000f, 1000.4f, 0.1f, Levels, 30, Wave(0)));
        cifp.WriteWave(new BaseCurve("FID1_Twice", "v/v", 1000f, 1000.4f, 0.1f, Levels, 30, Wave(3)));
        // From 900 to 1100 at 0.5 the curve has (1100 − 900)/0.5 + 1 = 401 samples, here all zero.
        cifp.WriteCurve(new BaseCurve("DEPTH", "m", 900f, 1100f, 0.5f, 401, 1, new float[401]));
        cifp.WriteCurve(new BaseCurve("Time Echo", "v/v", 0f, 249f, 1f, 250, 1, Enumerable.Range(0, 250).Select(i => (float)Echo(i)).ToArray()));
        foreach (string name in new[] { "LTT", "SWBUCKET", "ILWBUCKET" })
            cifp.WriteCurve(new BaseCurve(name, "v/v", 1000f, 1000.4f, 0.1f, Levels, 1, new float[Levels]));
        cifp.CloseFile();
        return path;
    }

    static string TempFile() => MakeFile(Path.Combine(Path.GetTempPath(), "t2test_" + Guid.NewGuid().ToString("N") + ".cifl"));

    /// <summary>
    /// The file is opened for reading only, and the caller must call CloseFile before deleting it.
    /// </summary>
    static CifpOperater Open(string path)
    {
        var cifp = new CifpOperater();
        Assert.True(cifp.OpenFile(path, "r"));
        return cifp;
    }

    [Fact]
    public void Button1WritesPorositiesAndBinCurvesOnTheWaveFrame()
    {
        string file = TempFile();
        using (var form = new T2AnalysisTest())
        {
            Assert.Equal(0, T2Dialogs.Run(null, () => T2Dialogs.Click(form, "button1_Click")));
            // Cancel shows no message box; with the file, exactly one box is shown and closed.
            Assert.Equal(1, T2Dialogs.Run(file, () => T2Dialogs.Click(form, "button1_Click")));
        }
        var cifp = Open(file);
        var t2 = new T2Analysis();
        ICurve pore = cifp.ReadCurve("PORE"), port = cifp.ReadCurve("PORT"), porf = cifp.ReadCurve("PORF"), porb = cifp.ReadCurve("PORB");
        Assert.Equal(1000f, pore.topdep);
        Assert.Equal(1000.4f, pore.botdep);
        Assert.Equal(Levels, pore.values.Length);
        for (int i = 0; i < Levels; i++)
        {
            float[] amp = Level(Wave(0), i);
            // PORE matches T2Analysis with cut-off 3 to 4 decimals, PORT is the level sum, and
            // PORF plus PORB gives PORT back.
            Assert.Equal(t2.CaculatePORE(Axis, amp, 3), pore.values[i], 4);
            Assert.Equal(amp.Sum(), port.values[i], 3);
            Assert.Equal(port.values[i], porf.values[i] + porb.values[i], 3);
        }
        // Bin pairs 0 to 7 exist, index 7's minimum curve equals PORT, and no index 8 is written.
        for (int j = 0; j < 8; j++)
        {
            Assert.Equal(Levels, cifp.ReadCurve("PORB_MinA_" + j).values.Length);
            Assert.Equal(Levels, cifp.ReadCurve("PORB_MaxA_" + j).values.Length);
        }
        Assert.Equal(port.values, cifp.ReadCurve("PORB_MinA_7").values);
        Assert.Null(cifp.ReadCurve("PORB_MinA_8"));
        cifp.CloseFile();
        File.Delete(file);
    }

    [Fact]
    public void Button3WritesSdrAndTimurCoatesPermeability()
    {
        string file = TempFile();
        using (var form = new T2AnalysisTest())
            T2Dialogs.Run(file, () => T2Dialogs.Click(form, "button3_Click"));
        var cifp = Open(file);
        float[] sdr = cifp.ReadCurve("Perm_SDR").values, tim = cifp.ReadCurve("Perm_Tim").values;
        var t2 = new T2Analysis();
        for (int i = 0; i < Levels; i++)
        {
            float[] amp = Level(Wave(0), i);
            float pore = t2.CaculatePORE(Axis, amp, 3), gm = t2.CaculateT2GM(Axis, amp);
            // Comparing ratios with 1 makes the check independent of magnitude: SDR =
            // 4·PORE⁴·T2GM², and Timur-Coates = 10000·PORE²·(PORF/PORB)⁴ with cut-off 33.
            Assert.Equal(1, sdr[i] / (4 * Math.Pow(pore, 4) * Math.Pow(gm, 2)), 3);
            float porf = t2.CaculatePORF(Axis, amp, 33), porb = t2.CaculatePORB(Axis, amp, 33);
            Assert.Equal(1, tim[i] / (10000 * Math.Pow(pore, 2) * Math.Pow(porf / porb, 4)), 3);
        }
        cifp.CloseFile();
        File.Delete(file);
    }

    [Fact]
    public void Button4ComparesPoreOfBothWaves()
    {
        string file = TempFile();
        using (var form = new T2AnalysisTest())
            T2Dialogs.Run(file, () => T2Dialogs.Click(form, "button4_Click"));
        var cifp = Open(file);
        // The 0.1 ms cut-off lies below the axis, so PORE is each level's whole sum.
        for (int i = 0; i < Levels; i++)
        {
            // PORE_11 comes from FID1 and PORE_12 from FID1_Twice, whose peaks lie three bins
            // later.
            Assert.Equal(Level(Wave(0), i).Sum(), cifp.ReadCurve("PORE_11").values[i], 3);
            Assert.Equal(Level(Wave(3), i).Sum(), cifp.ReadCurve("PORE_12").values[i], 3);
        }
        cifp.CloseFile();
        File.Delete(file);
    }

    [Fact]
    public void Button6FiltersTheFirst200EchoSamples()
    {
        string file = TempFile();
        using (var form = new T2AnalysisTest())
            T2Dialogs.Run(file, () => T2Dialogs.Click(form, "button6_Click"));
        var cifp = Open(file);
        float[] cc = cifp.ReadCurve("CC_Time_Echo").values;
        Assert.Equal(250, cc.Length);
        // The 3-cycle sine passes with its phase and sign. Bin 120 is zeroed and its mirror bin 80
        // kept, so the real part keeps half of the 120-cycle term.
        for (int i = 0; i < 200; i++)
            Assert.Equal(Echo(i) - 0.3 * Math.Cos(2 * Math.PI * 120 * i / 200), cc[i], 3);
        // The last 50 samples stay exactly as written.
        for (int i = 200; i < 250; i++)
            Assert.Equal((float)Echo(i), cc[i]);
        cifp.CloseFile();
        File.Delete(file);
    }

    [Fact]
    public void Button7SplitsTheAreaAtTenOnItsFixedFile()
    {
        // The handler opens a fixed relative path with backslashes: under MONO_IOMAP=all it is a
        // folder chain below the working folder, without it one file name.
        const string fixedPath = @"D:\数据\2016\5120(161018)-T2\DS\BeforeEditing\5120_Twice.cifl";
        string dir = Path.Combine(Path.GetTempPath(), "t2fixed_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string previous = Directory.GetCurrentDirectory();
        // The working folder moves to the temporary folder so the relative path lands there. It is
        // restored before that folder is deleted.
        Directory.SetCurrentDirectory(dir);
        try
        {
            if (Path.GetDirectoryName(fixedPath) != "")
                Directory.CreateDirectory(Path.GetDirectoryName(fixedPath));
            MakeFile(fixedPath);
            using (var form = new T2AnalysisTest())
                Assert.Equal(1, T2Dialogs.Run(null, () => T2Dialogs.Click(form, "button7_Click")));
            var cifp = Open(fixedPath);
            float[] all = cifp.ReadCurve("SWBUCKET_1").values, ltt = cifp.ReadCurve("LTT_1").values, il = cifp.ReadCurve("ILWBUCKET_1").values;
            for (int i = 0; i < Levels; i++)
            {
                // SWBUCKET_1 holds the whole sum of the FID1_Twice level.
                Assert.Equal(Level(Wave(3), i).Sum(), all[i], 3);
                // The cell holding 10 ms is split as a trapezoid between its edge values, the
                // other cells count whole, so the two parts come within 1 % of the total.
                Assert.InRange(ltt[i] + il[i], 0.99f * all[i], 1.01f * all[i]);
                Assert.True(ltt[i] > 0 && il[i] > 0);
            }
            cifp.CloseFile();
        }
        finally
        {
            Directory.SetCurrentDirectory(previous);
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void SelfCheckButtonsRunWithoutAFile()
    {
        using (var form = new T2AnalysisTest())
        {
            // Neither button opens a dialog or shows a message box.
            Assert.Equal(0, T2Dialogs.Run(null, () => T2Dialogs.Click(form, "button2_Click")));
            Assert.Equal(0, T2Dialogs.Run(null, () => T2Dialogs.Click(form, "button5_Click")));
        }
    }

    [Fact]
    public void ProgramMainOpensT2AnalysisTest()
    {
        Form shown = null;
        // Main is private and static in the form's assembly. The window it shows is closed in the
        // callback, so Main returns.
        MethodInfo main = typeof(MainForm).Assembly.GetType("TelvaNor.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
        T2Dialogs.Run(null, () => main.Invoke(null, null), f =>
        {
            shown = f;
            f.Close();
        });
        Assert.IsType<T2AnalysisTest>(shown);
    }

    [Fact]
    public void MainProgramOpensMainForm()
    {
        Form shown = null;
        // The assembly-qualified name loads the type, and true makes a missing type throw instead
        // of returning null.
        MethodInfo main = Type.GetType("Bravitix.T2Inversion.Program, Bravitix.T2Inversion.Main", true).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
        T2Dialogs.Run(null, () => main.Invoke(null, null), f =>
        {
            shown = f;
            f.Close();
        });
        Assert.IsType<MainForm>(shown);
    }
}
