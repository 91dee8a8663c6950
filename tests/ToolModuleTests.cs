/*
 * Drives the tool modules end to end. The RawDataLoad runner lists a hand-built CFF file, and the
 * EMRT data loader copies it into a WIS work file that is read back. The EMRT group grid, two
 * parameter windows and their runners are also opened in-process. All state passes through the
 * static GlobalParameters, so each test sets the fields it needs before calling a runner.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.CFFIO;
using Bravitix.LoggingDataIO.WIS;
using TelvaNor;
using Xunit;

// The tool-module jobs read and write the shared static GlobalParameters.
[Collection("GlobalParameters")]
public class ToolModuleTests
{
    /// <summary>
    /// Searches all nested controls; Single throws when the name is absent or repeated.
    /// </summary>
    static T Find<T>(Control f, string name) where T : Control
    {
        return (T)f.Controls.Find(name, true).Single();
    }

    // A CFF file as CffIO reads it: curve count at 0x10c0, pointer to the curve blocks at 0x2000,
    // each block a 1024-byte header followed by its floats. Depth 100 to 101 by 0.5: 3 levels.
    static string MakeCff(params (string name, int points, float value)[] curves)
    {
        string file = Path.GetTempFileName();
        using (var w = new BinaryWriter(File.Create(file)))
        {
            w.Seek(0x10c0, SeekOrigin.Begin);
            w.Write(curves.Length);
            w.Seek(0x2000, SeekOrigin.Begin);
            // The pointer is 0x2004, so the first curve block starts right after the pointer
            // itself.
            w.Write(0x2004);
            foreach (var c in curves)
            {
                // Each header holds four 16-byte names (the curve name, then three empty), ints 0,
                // 1 and points per level, and floats step 0.5, top 100, bottom 101 and 0. Three
                // zero ints and 230 zero words follow: 64 + 12 + 16 + 12 + 920 = 1024 bytes.
                foreach (string s in new[] { c.name, "", "", "" })
                    w.Write(Encoding.ASCII.GetBytes(s.PadRight(16, '\0')));
                w.Write(0); w.Write(1); w.Write(c.points);
                w.Write(0.5f); w.Write(100f); w.Write(101f); w.Write(0f);
                w.Write(0); w.Write(0); w.Write(0);
                w.Write(new byte[230 * 4]);
                // Three levels of points values each, counting up from value.
                for (int i = 0; i < 3 * c.points; i++) w.Write(c.value + i);
            }
        }
        return file;
    }

    static string EmrtCff()
    {
        // Two EMRT groups, D01 with 4 echoes and D02 with 6, each with single-value Te, Tw and
        // Freq curves, plus an unrelated GR curve; the RawEchoCurve assertions below trace back to
        // these values.
        return MakeCff(("NMR_D01", 4, 1f), ("NMR_Te_01", 1, 0.6f), ("NMR_Tw_01", 1, 1000f), ("NMR_Freq_01", 1, 500f),
            ("NMR_D02", 6, 2f), ("NMR_Te_02", 1, 0.9f), ("NMR_Tw_02", 1, 3000f), ("NMR_Freq_02", 1, 600f), ("GR", 1, 50f));
    }

    [Fact]
    public void EmrtRawDataLoadListsTheCffCurvesIntoTheListFile()
    {
        string list = Path.GetTempFileName();
        // The parameter file first holds the CFF path; afterwards it holds one line per curve.
        File.WriteAllText(list, EmrtCff());
        GlobalParameters.ToolKind = "EMRT";
        GlobalParameters.ModuleName = "RawDataLoad";
        GlobalParameters.ParaFile = list;
        GlobalParameters.IsMulityProj = false;

        NMRModuleRuner.RunNMRModule();

        string[] lines = File.ReadAllLines(list);
        Assert.Equal(9, lines.Length);
        // The fifth curve, NMR_D02: selected flag, name, an empty field, points per level, top,
        // bottom and step.
        Assert.Equal(new[] { "True", "NMR_D02", "", "6", "100", "101", "0.5" }, lines[4].Split(','));
    }

    [Fact]
    public void EmrtCffToWisWritesTheRawEchoCurveBothStepsReadAndOnlyTheSelectedCurves()
    {
        string wis = Path.GetTempFileName();
        var cffIO = new CffIO();
        cffIO.CffWorkInit(EmrtCff());
        // The work file opened with the value WISOperater's own check holds.
        var wisOperater = new WISOperater();
        Assert.True(wisOperater.CreateFile(wis, "Bravitix"));
        // Only NMR_D02 and GR are passed as selected.
        new TelvaNor.NMR1D_EMRT.DataLoad().CffToWis(cffIO, new List<string> { "NMR_D02", "GR" }, wisOperater);
        cffIO.CffWorkOver();
        wisOperater.CloseFile();

        wisOperater = new WISOperater();
        Assert.True(wisOperater.OpenFile(wis, "Bravitix"));
        var curves = new List<RawEchoCurve>();
        foreach (string stream in new[] { "RAWECHOCURVE" })
        {
            string xml = "";
            int len = 0;
            // A non-zero return is taken as success, with xml then holding an XmlSerializer form
            // of RawEchoCurve.
            Assert.NotEqual(0, wisOperater.ReadStream(stream, ref xml, ref len));
            curves.Add((RawEchoCurve)new XmlSerializer(typeof(RawEchoCurve)).Deserialize(new StringReader(xml)));
        }
        float top, bot, rlev;
        int noEle, numLev;
        // A positive answer means the channel exists: D02 keeps 6 elements over 3 levels, while
        // the unselected D01 must be absent.
        Assert.True(wisOperater.GetChannelAttr("NMR_D02", out top, out bot, out rlev, out noEle, out numLev) > 0);
        Assert.Equal(6, noEle);
        Assert.Equal(3, numLev);
        Assert.True(wisOperater.GetChannelAttr("NMR_D01", out top, out bot, out rlev, out noEle, out numLev) <= 0);
        wisOperater.CloseFile();

        foreach (RawEchoCurve raw in curves)
        {
            Assert.Equal(2, raw.NoG);
            Assert.Equal(new[] { "NMR_D01", "NMR_D02" }, raw.Name.Take(2));
            Assert.Equal(new[] { 4, 6 }, raw.NoE.Take(2));
            Assert.Equal(new[] { 0.6f, 0.9f }, raw.Te.Take(2));
            Assert.Equal(new[] { 1000f, 3000f }, raw.Tw.Take(2));
            Assert.Equal(new[] { 500f, 600f }, raw.Freq.Take(2));
            // ISelect is 1 for both groups and 0 past NoG; index 1 carries D02's top 100 and its 3
            // levels.
            Assert.Equal(new[] { 1, 1, 0 }, raw.ISelect.Take(3));
            Assert.Equal(100f, raw.TopIndex[1]);
            Assert.Equal(3, raw.NumLev[1]);
        }
    }

    [Fact]
    public void EmrtCommonDataGridViewListsTheGroupsAndOkWritesTheTicksBack()
    {
        // Three groups with 10, 20 and 30 echoes, the first two ticked.
        var raw = new RawEchoCurve { NoG = 3 };
        for (int i = 0; i < 3; i++)
        {
            raw.Name[i] = "NMR_D0" + (i + 1);
            raw.NoE[i] = 10 * (i + 1);
            raw.ISelect[i] = i < 2 ? 1 : 0;
        }
        using (var f = new TelvaNor.NMR1D_EMRT.CommonDataGridView(raw, "Groups"))
        {
            f.Show();
            DataGridView grid = Find<DataGridView>(f, "dataGridView1");
            // Column 0 is the tick box, 1 the name, 2 the echo count.
            Assert.Equal(3, grid.Rows.Count);
            Assert.Equal("NMR_D02", grid.Rows[1].Cells[1].Value);
            Assert.Equal(30, grid.Rows[2].Cells[2].Value);
            // Swapped ticks must reach ISelect as 0, 1, 1 once the OK button is pressed.
            grid.Rows[0].Cells[0].Value = false;
            grid.Rows[2].Cells[0].Value = true;
            Find<Button>(f, "btn_conform").PerformClick();
        }
        Assert.Equal(new[] { 0, 1, 1 }, raw.ISelect.Take(3));
    }

    // With no work file the windows open with their parameter classes' defaults.
    [Fact]
    public void NewWindowsOpenWithTheirControls()
    {
        GlobalParameters.WisFile = "";
        using (var f = new TelvaNor.NMR1D_MRILP.ModeCheck_UI())
        {
            f.Show();
            Assert.True(Find<CheckBox>(f, "checkBoxIsRAMP").Checked);
            Assert.False(Find<CheckBox>(f, "checkBoxIsGRP").Checked);
            Assert.Equal(100m, Find<NumericUpDown>(f, "numericCutRAMP").Value);
            Assert.Equal(20m, Find<NumericUpDown>(f, "numericNumGRP").Value);
            Assert.Equal("AABBCDDEECAABBCDDEEC", Find<TextBox>(f, "textBoxValueGRP").Text);
        }
        using (var f = new TelvaNor.NMR1D_MREX.EchoForm_UI())
        {
            f.Show();
            Assert.Equal(2m, Find<NumericUpDown>(f, "numEchoStart").Value);
            Assert.Equal(20m, Find<NumericUpDown>(f, "numEchoEnd").Value);
            Assert.Equal(1, Find<ComboBox>(f, "comboLevPha").SelectedIndex);
            Assert.Equal(1, Find<ComboBox>(f, "comboLevStk").SelectedIndex);
            Assert.Equal(1m, Find<NumericUpDown>(f, "numConv").Value);
        }
    }

    // The runners seed the run-control file and block in their window until it closes; closing
    // writes the finish file. (The end marker cannot close them here: they lower-case the file's
    // text, while the string stand-in answers 822 in upper case.)
    [Fact]
    public void ModeCheckAndMrexEchoFormRunnersShowTheirWindowUntilItCloses()
    {
        GlobalParameters.WisFile = "";
        // Both runners write to these paths, so each gets a fresh temporary file.
        GlobalParameters.CallBackFilePath = Path.GetTempFileName();
        GlobalParameters.FinishFile = Path.GetTempFileName();
        var runs = new (Func<bool> run, Type window)[]
        {
            (() => new TelvaNor.NMR1D_MRILP.ModeCheck().RunModeCheck(), typeof(TelvaNor.NMR1D_MRILP.ModeCheck_UI)),
            (() => new TelvaNor.NMR1D_MREX.EchoForm().RunEchoForm(), typeof(TelvaNor.NMR1D_MREX.EchoForm_UI)),
        };
        foreach (var (run, window) in runs)
        {
            // Emptied before each run so the final check sees only this run's write.
            File.WriteAllText(GlobalParameters.FinishFile, "");
            string seeded = null;
            // A Windows Forms timer ticks on the UI thread, which the blocking window keeps
            // pumping. It fires once after 300 ms, records the seeded text and closes that
            // runner's window so run() can return.
            var host = new Timer { Interval = 300 };
            host.Tick += (s, e) =>
            {
                host.Stop();
                seeded = File.ReadAllText(GlobalParameters.CallBackFilePath);
                Application.OpenForms.Cast<Form>().Single(f => f.GetType() == window).Close();
            };
            host.Start();
            Assert.True(run());
            // The seeded text must equal entry 4196 of HiddenStrings.
            Assert.Equal(HiddenStrings.HiddenString.Get(4196), seeded);
            Assert.NotEqual("", File.ReadAllText(GlobalParameters.FinishFile));
        }
    }
}
