using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.CIFP_CIFLog;
using TelvaNor;
using TelvaNor.Arguments;
using TelvaNor.ProjectConvert;
using Xunit;

// The shipped files of bin/ (copied beside the tests), a CIFP data file and the convertor
// wizard driven to its end.
static class StartModes
{
    public static string Shipped(string path) =>
        Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path.Substring(Application.StartupPath.Length + 1).Replace('\\', '/'));

    // A data file <dir>\data.cifp holding two echo waves (3 levels of 10 echoes) and a curve.
    public static string DataFile()
    {
        string dir = Path.Combine(Path.GetTempPath(), "m7_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string file = dir + "\\data.cifp";
        var op = new CifpOperater();
        op.OpenFile(file, "rw");
        op.WriteWave(new BaseCurve("ECHO", "mV", 100f, 100.2f, 0.1f, 3, 10, Enumerable.Range(0, 30).Select(i => (float)i).ToArray()));
        op.WriteWave(new BaseCurve("ECHO2", "mV", 100f, 100.2f, 0.1f, 3, 10, Enumerable.Range(100, 30).Select(i => (float)i).ToArray()));
        op.WriteCurve(new BaseCurve("GR", "API", 100f, 100.2f, 0.1f, 3, 1, new float[] { 1, 2, 3 }));
        op.CloseFile();
        return file;
    }

    // Runs the #CONVERTOR wizard as Main does: CMR kept, T2 from ECHO cut to 6 echoes, T2BVI
    // from ECHO2 (the row of cboClay), then finish; the error of the finish step is returned.
    public static Exception Convert(string data, out ProjectConverter wizard)
    {
        var w = wizard = new ProjectConverter("#CONVERTOR#" + data + "#{ECHO 10}{ECHO2 10}{GR 1}");
        Exception error = null;
        T2Dialogs.Run(null, () => w.ShowDialog(), f =>
        {
            if (f != w)
                return;
            T2Dialogs.Click(w, "NextButton_Click");
            CurveSelect page = w._CurveSelect;
            T2Dialogs.Get<ComboBox>(page, "cboT2").SelectedIndex = 0;
            T2Dialogs.Get<TextBox>(page, "txtT2Samples").Text = "6";
            T2Dialogs.Get<TextBox>(page, "txtWaitT2").Text = "1000";
            T2Dialogs.Get<TextBox>(page, "txtEchoT2").Text = "0.2";
            T2Dialogs.Get<CheckBox>(page, "chkT2BVI").Checked = true;
            T2Dialogs.Get<ComboBox>(page, "cboClay").SelectedIndex = 1;
            T2Dialogs.Get<TextBox>(page, "txtWaitT2BVI").Text = "300";
            T2Dialogs.Get<TextBox>(page, "txtEchoT2BVI").Text = "0.2";
            T2Dialogs.Click(w, "NextButton_Click");
            try { T2Dialogs.Click(w, "NextButton_Click"); }
            catch (TargetInvocationException e) { error = e.InnerException; }
            if (w.Visible)
                T2Dialogs.Click(w, "CancelButton_Click");
        });
        return error;
    }
}

public class StartModesTests
{
    [Fact]
    public void HelpOpensWithItsMenusWhosePagesOfBothSetsShip()
    {
        string[] handlers = typeof(HelpWeb).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
            .Select(m => m.Name).Where(n => n.EndsWith("_Click") && n != "OpenFileItem_Click" && n != "FollowItem_Click").ToArray();
        var pages = new System.Collections.Generic.List<string>();
        using (var help = new HelpWeb("#HELP"))
        {
            T2Dialogs.Run(null, () => help.ShowDialog(), f =>
            {
                var menus = T2Dialogs.Get<MenuStrip>(help, "menuStrip").Items.Cast<ToolStripItem>().ToArray();
                Assert.Equal(8, menus.Length);
                Assert.All(menus, m => Assert.True(m.Text.Length > 0 && m.Width > 0));
                foreach (string h in handlers.Where(h => h != "CloseItem_Click"))
                    T2Dialogs.Click(help, h);
                // The follow item turns the polling of the context file on and off.
                T2Dialogs.Click(help, "FollowItem_Click");
                Assert.True(T2Dialogs.Get<Timer>(help, "followTimer").Enabled);
                T2Dialogs.Click(help, "FollowItem_Click");
                T2Dialogs.Click(help, "CloseItem_Click");
            });
            Assert.False(help.Visible);
            foreach (string set in new[] { "DefaultPagesItem_Click", "AlternatePagesItem_Click" })
            {
                T2Dialogs.Click(help, set);
                object pageSet = T2Dialogs.Get<object>(help, "helpPages");
                pages.AddRange(pageSet.GetType().GetFields().Select(p => (string)p.GetValue(pageSet)));
            }
        }
        Assert.Equal(40, pages.Distinct().Count());
        // ... and the page the #UPDATE window opens.
        pages.Add(Application.StartupPath + "\\Help\\update.htm");
        foreach (string page in pages)
            Assert.Contains("<title>", File.ReadAllText(StartModes.Shipped(page)));
    }

    [Fact]
    public void CreateMakesAnEmptyCifpFileAndWritesTheProgressLine()
    {
        // Main's #CREATE branch; the install's ConfigFiles folder holds the progress file.
        Directory.CreateDirectory(Application.StartupPath + "\\ConfigFiles");
        string dir = Path.Combine(Path.GetTempPath(), "m7_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string arg = "#Create# " + dir + "\\new.cif ";
        string absPath = arg.Split(new char[] { '#' }).Last<string>().Trim();
        CifpOperater cifpOperater = new CifpOperater();
        bool flag = cifpOperater.CreateFile(absPath, "LORLEVIO-IDAS");
        cifpOperater.CloseFile();
        StartupArgs.WriteProgress("#Create", 100f);

        Assert.Equal("#Create\tProcess:100.00", File.ReadAllLines(Application.StartupPath + "\\ConfigFiles\\SystemArg.ini", Encoding.Default)[0]);
        var op = new CifpOperater();
        Assert.True(op.OpenFile(Path.Combine(dir, "new.cif"), "r"));
        Assert.Empty(op.GetCurvsName());
        op.CloseFile();
        Directory.Delete(dir, true);
    }
    [Fact]
    public void ConvertorSavesTheEchoWavesAndWritesTheSignTheModuleRunReads()
    {
        string data = StartModes.DataFile();
        Exception error = StartModes.Convert(data, out ProjectConverter wizard);
        string folder = data.Replace(".cifp", "") + "/data";

        StandEchoCurve para = wizard._ProjectResult.EchoPara;
        Assert.Equal(2, para.NoG);
        Assert.Equal(new[] { "T2", "T2BVI" }, para.Name.Take(2));
        Assert.Equal(new[] { 6, 10 }, para.NoE.Take(2));
        Assert.Equal(1000f, para.Tw[0]);
        // The second group is written back under its standard name, whole.
        var op = new CifpOperater();
        op.OpenFile(data, "r");
        IWave bvi = op.ReadWave("T2BVI");
        Assert.Equal(new[] { 10f, 100f, 129f }, new[] { bvi.samples, bvi.values[0], bvi.values[29] });
        op.CloseFile();

        string[] sign = File.ReadAllLines(folder + "/NMR.sign", Encoding.Default);
        Assert.Equal(data.Substring(0, data.LastIndexOf('\\')), sign[1]);
        Assert.Equal(new[] { "#", "CMR", "TimeSignal", "PreJob;VERT US;VALUE mV" }, sign.Skip(3).Take(4));
        Assert.Equal("#CMR", sign.Last());
        // The parameter file: WISOperater refuses the convertor's empty second argument, so no
        // NMR.par is made and the first wave copy fails writing to the unopened file.
        Assert.IsType<ArgumentNullException>(error);
        Assert.False(File.Exists(folder + "/NMR.par"));
        // Cancel closes the wizard and hands the sign to the host, which starts the modules on it.
        Assert.Equal("ConvertNewFolder#" + wizard._ProjectResult.NMRSignFileName, File.ReadAllText(Application.StartupPath + "/Temp.txt", Encoding.Default));
        StartupArgs.ParseArguments(new[] { "D:\\r\\Rep1.rtf?" + wizard._ProjectResult.NMRSignFileName + "?f?r?c?0?h?PreProcess" });
        Assert.Equal(new[] { data, wizard._ProjectResult.NMRParFileName, "CMR" }, new[] { GlobalParameters.CifpFile, GlobalParameters.WisFile, GlobalParameters.ToolKind });
        Directory.Delete(Path.GetDirectoryName(data), true);
    }

    [Theory]
    [InlineData("#CONVERTOR#{ECHO 10}")]
    [InlineData("#CONVERTOR#missing.cifp#{ECHO 10}")]
    public void ConvertorRefusesTooFewFieldsOrAMissingDataFile(string arg)
    {
        int boxes = T2Dialogs.Run(null, () =>
        {
            // After the refusal the curve page opens the empty data-file name, which
            // CifpOperater refuses in turn.
            try { new ProjectConverter(arg).Dispose(); }
            catch (ArgumentException) { }
        });
        Assert.Equal(1, boxes);
        Assert.False(File.Exists("missing.cifp"));
    }

    [Fact]
    public void DataFormatPickerWritesTheTypeChosenForTheLoadedFile()
    {
        // The install's rule file under the startup folder.
        Directory.CreateDirectory(Application.StartupPath + "\\Resourse");
        File.Copy(StartModes.Shipped(Application.StartupPath + "\\Resourse\\DataFormatIdential.ini"), Application.StartupPath + "\\Resourse\\DataFormatIdential.ini", true);
        string las = Path.GetTempFileName();
        File.WriteAllText(las, "~Version information\r\n VERS. 2.0 :\r\n WRAP. NO :\r\n" + new string(' ', 1100));
        string result = Path.GetTempFileName();
        using (var picker = new AutoGetTpye(result))
        {
            T2Dialogs.Run(null, () => picker.ShowDialog(), f =>
            {
                if (f != picker)
                    return;
                T2Dialogs.Run(las, () => T2Dialogs.Click(picker, "OpenaddTxtFile_Click"));
                Assert.Equal(las, T2Dialogs.Get<TextBox>(picker, "LogFilename").Text);
                var types = T2Dialogs.Get<ComboBox>(picker, "LogType");
                types.SelectedIndex = 1;
                T2Dialogs.Click(picker, "OKbt_Click");
            });
        }
        Assert.Equal("L.AS", File.ReadAllText(result));
        // OK before any file is loaded records the unknown entry, the last item.
        using (var unloaded = new AutoGetTpye(result))
            T2Dialogs.Click(unloaded, "OKbt_Click");
        Assert.Equal("未知", File.ReadAllText(result));
        File.Delete(las);
        File.Delete(result);
    }
}

// The rules the data-format picker recognises a file by.
public class DataFormatRulesTests
{
    static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

    [Fact]
    public void ShippedRulesAreReadOneGroupPerFormat()
    {
        var rules = new TelvaNor.Global.DataFormatIdential();
        rules.ReadDataFormatIdentialMessage(StartModes.Shipped(Application.StartupPath + "\\Resourse\\DataFormatIdential.ini"));
        var groups = Field<TelvaNor.Global.DataFormMessageGroup[]>(rules, "DataFormatInf");
        Assert.Equal(new[] { "l.as", "l.lis", "l.dis" }, groups.Select(g => g.FormatName));
        var dlis = groups[2].listDataFormatIdentialBaseItem.Single();
        Assert.Equal(new object[] { 1, 5, 9, "V1.00" }, new object[] { dlis.SearchMode, dlis.Start, dlis.End, dlis.ValueMin });
    }

    [Fact]
    public void AFormatMatchesWhereItsAnchorAndTheFieldsAfterItHold()
    {
        // A storage-unit label: "V1.00" at byte 5 (1-based), "RECORD" after it, a PC int16 at 101.
        byte[] head = new byte[1100];
        Encoding.ASCII.GetBytes("   1V1.00RECORD08192").CopyTo(head, 0);
        BitConverter.GetBytes((short)1234).CopyTo(head, 100);
        string file = Path.GetTempFileName();
        File.WriteAllBytes(file, head);
        // Value types are named by the string table: index 0 text, 1 byte, 2 PC int16.
        Func<int, string> type = id => HiddenStrings.HiddenString.Get(id);
        Func<int, int, int, string, string, string, TelvaNor.Global.DataFormatIdentialBaseItem> item = (mode, start, end, t, min, max) =>
            new TelvaNor.Global.DataFormatIdentialBaseItem { SearchMode = mode, Start = start, End = end, ValueType = t, ValueMin = min, ValueMax = max };
        var groups = new[]
        {
            // Anchored at byte 5; 'E' (69) at byte 6 counted from the anchor (mode 2); the int16 at
            // least 1000 (-9999 leaves the top open).
            new[] { item(1, 5, 9, type(27272), "V1.00", "V1.00"), item(2, 6, 0, type(27266), "60", "70"), item(1, 101, 0, type(42788), "1000", "-9999") },
            // The same anchor required at byte 4.
            new[] { item(1, 4, 9, type(27272), "V1.00", "V1.00") },
            // The anchor anywhere (mode 0), but the int16 above 2000.
            new[] { item(0, 1, 1024, type(27272), "RECORD", "RECORD"), item(1, 101, 0, type(42788), "2000", "3000") },
        };
        var rules = new TelvaNor.Global.DataFormatIdential();
        rules.GetType().GetField("DataFormatInf", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(rules,
            groups.Select((g, i) => new TelvaNor.Global.DataFormMessageGroup { FormatName = "f" + i, NumOfItem = g.Length, listDataFormatIdentialBaseItem = g }).ToArray());
        rules.GetType().GetField("NumOfFormat", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(rules, groups.Length);

        Assert.True(rules.ReadFileHeaderInf(file));
        Assert.True(rules.SeachDataFormat());
        Assert.Equal(new[] { "f0" }, rules.FormatNameNow.Take(rules.NumOfFormatNow));
        // A next file that matches nothing reports nothing from the one before.
        File.WriteAllBytes(file, new byte[1100]);
        Assert.True(rules.ReadFileHeaderInf(file));
        Assert.False(rules.SeachDataFormat());
        Assert.Null(rules.FormatNameNow[0]);
        File.Delete(file);
    }
}
