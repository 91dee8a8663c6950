using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.CIFP_CIFLog;
using Bravitix.LoggingDataIO.WIS;
using TelvaNor;
using TelvaNor.Arguments;
using Xunit;
using Xunit.Abstractions;

// Helpers of the MREX, EMRT and CPLMRT step tests: the start as Main runs it behind the licence
// check, and the raw files (XTF with an MREX packet curve, LDF) built byte by byte.
static class Steps10
{
    public static string Dir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "steps10_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    // Writes the project's NMR.sign (line 0 data file, line 2 work file, line 4 tool kind) and
    // runs what Main runs after the licence check up to the module runner.
    public static void Start(string dir, string tool, string module, bool process)
    {
        string sign = Path.Combine(dir, "NMR.sign");
        File.WriteAllLines(sign, new[] { Path.Combine(dir, "well.cifp"), "", Path.Combine(dir, "NMR.par"), "", tool });
        StartupArgs.ParseArguments(new[] { Path.Combine(dir, "report.rtf") + "?" + sign + "?f?r?rec?" + (process ? "1" : "0") + "?help?" + module });
        SafetyControl.GetSafetyInformation();
        Assert.True(SafetyControl.GetLicence());
    }

    public static string Progress()
    {
        return File.Exists(StartupArgs.SystemArgPath) ? File.ReadAllText(StartupArgs.SystemArgPath, Encoding.Default) : "";
    }

    public static string S(int id)
    {
        return t8yln3odyTcr2oUQBD.JIZUkdGA6BK2oeow2I.TjS2nPDcOi(id);
    }

    static void Put(byte[] b, int pos, byte[] v) { Array.Copy(v, 0, b, pos, v.Length); }
    static void Put(byte[] b, int pos, string s) { Put(b, pos, Encoding.ASCII.GetBytes(s)); }
    static void Put(byte[] b, int pos, int v) { Put(b, pos, BitConverter.GetBytes(v)); }
    static void Put(byte[] b, int pos, short v) { Put(b, pos, BitConverter.GetBytes(v)); }
    static void Put(byte[] b, int pos, float v) { Put(b, pos, BitConverter.GetBytes(v)); }

    // An XTF file as XTFIO reads it, little-endian (byte order code 1): blocks 1-8 of 4096 bytes
    // hold the header and the curve tables, then each curve has one header block, its data blocks
    // and, for a packet curve (type 5), six blocks of packet header. Each curve: name, unit, XTF
    // type code, curve type, elements per level, levels from 100 by 0.5, one byte or float each.
    public static string Xtf(string dir, params (string name, string unit, int typeData, int typeCurve, int elements, byte[] data, byte[] packHeader)[] curves)
    {
        const int B = 4096;
        var blocks = new List<byte[]>();
        for (int i = 0; i < 8; i++) blocks.Add(new byte[B]);
        blocks[0][0x3B4] = 1;
        Put(blocks[0], 0x3E4, curves.Length);
        Put(blocks[0], 0x3E8, 512);
        Put(blocks[7], 8, "WELL-10");
        for (int c = 0; c < curves.Length; c++)
        {
            var cv = curves[c];
            int len = cv.typeData == 4 ? 4 : 1;
            int levels = cv.data.Length / (cv.elements * len);
            int headerNo = blocks.Count + 1;
            int dataBlocks = (cv.data.Length + B - 1) / B;
            var header = new byte[B];
            Put(header, 0, cv.name.PadRight(8));
            Put(header, 8, cv.unit.PadRight(8));
            Put(header, 0x400, 100f);
            Put(header, 0x404, 100f + 0.5f * (levels - 1));
            Put(header, 0x408, 0.5f);
            Put(header, 0x810, 1);
            Put(header, 0x814, headerNo + dataBlocks);
            Put(header, 0x81C, levels);
            blocks.Add(header);
            var data = new byte[dataBlocks * B];
            Array.Copy(cv.data, data, cv.data.Length);
            for (int k = 0; k < dataBlocks; k++) blocks.Add(data.Skip(k * B).Take(B).ToArray());
            if (cv.packHeader != null)
                for (int k = 0; k < 6; k++) blocks.Add(cv.packHeader.Skip(k * B).Take(B).ToArray());
            Put(blocks[2], c * 8, cv.name.PadRight(8));
            Put(blocks[3], c * 8, headerNo);
            Put(blocks[3], 0x800 + c * 8, levels);
            Put(blocks[4], c * 8, (short)1);
            Put(blocks[4], c * 8 + 2, (short)cv.elements);
            blocks[6][0x800 + c * 8] = (byte)cv.typeCurve;
            blocks[6][0x801 + c * 8] = (byte)cv.typeData;
        }
        string file = Path.Combine(dir, "raw.xtf");
        File.WriteAllBytes(file, blocks.SelectMany(b => b).ToArray());
        return file;
    }

    public static byte[] Floats(params float[] v)
    {
        return v.SelectMany(BitConverter.GetBytes).ToArray();
    }

    // An LDF file as LdfRead reads it: the 154-byte file header, a title block, one object of
    // 427 bytes with its 202-byte channel records, then one data block per depth point holding
    // every channel's floats. The first channel is the index (depth) channel.
    public static string Ldf(string dir, int levels, params (string name, string unit, int samples, Func<int, int, float> value)[] channels)
    {
        int titleAddr = 160, objectAddr = 4000;
        int dataAddr = objectAddr + 427 + 202 * channels.Length;
        int block = channels.Sum(c => 4 * c.samples);
        var b = new byte[dataAddr + block * levels];
        Put(b, 0, "LDF");
        Put(b, 10, titleAddr);
        Put(b, 14, objectAddr);
        Put(b, 18, dataAddr);
        Put(b, 22, block);
        Put(b, titleAddr, "COMPANY");
        Put(b, objectAddr, "NMR");
        Put(b, objectAddr + 419, channels.Length);
        int pos = dataAddr;
        for (int c = 0; c < channels.Length; c++)
        {
            int rec = objectAddr + 427 + 202 * c;
            Put(b, rec, channels[c].name);
            Put(b, rec + 108, channels[c].unit);
            Put(b, rec + 164, 4);
            Put(b, rec + 168, 1);
            Put(b, rec + 172, channels[c].samples);
        }
        for (int lev = 0; lev < levels; lev++)
            foreach (var ch in channels)
                for (int s = 0; s < ch.samples; s++, pos += 4)
                    Put(b, pos, ch.value(lev, s));
        string file = Path.Combine(dir, "raw.ldf");
        File.WriteAllBytes(file, b);
        return file;
    }
}

[Collection("GlobalParameters")]
public class ToolSteps10Tests
{
    // Runs the step as the runner starts it while T2Dialogs closes message boxes and fills file
    // dialogs; the step's own window is driven by 'drive' once it shows (after the runner's
    // timer has started), and the host's end marker is then written to the run-control file.
    static (int boxes, Exception thrown) Run(string file, Action<Form> drive, string endMarker)
    {
        Exception thrown = null;
        int boxes = T2Dialogs.Run(file, () => NMRModuleRuner.RunNMRModule(), f =>
        {
            if (!f.GetType().Namespace.StartsWith("TelvaNor.NMR1D"))
                return;
            f.BeginInvoke(new Action(() =>
            {
                try { drive?.Invoke(f); }
                catch (System.Reflection.TargetInvocationException ex) { thrown = ex.InnerException; }
                File.WriteAllText(GlobalParameters.CallBackFilePath, endMarker);
            }));
        });
        return (boxes, thrown);
    }

    static T Get<T>(Form f, string name) where T : Control
    {
        return (T)f.Controls.Find(name, true).Single();
    }

    // MREX raw data load, both modes: the list mode lists the XTF curves with the selection of
    // the curve-select file; the convert mode reads the XTF but its work file is refused by the
    // WIS password, so the first write to it throws, which the step reports and shows.
    [Fact]
    public void MrexRawDataLoadListsTheXtfCurvesAndStopsAtTheRefusedWorkFile()
    {
        string dir = Steps10.Dir();
        string xtf = Steps10.Xtf(dir, ("GR", "API", 4, 1, 1, Steps10.Floats(50f, 60f, 70f), null),
            ("XT00", "", 3, 5, 8, Enumerable.Range(0, 24).Select(i => (byte)i).ToArray(), new byte[6 * 4096]));
        Steps10.Start(dir, "MREX", "RawDataLoad", false);
        File.WriteAllText(GlobalParameters.ParaFile, xtf + Environment.NewLine);
        File.WriteAllText(GlobalParameters.NMRXTFCurvesSelConfigurationFile, "curves\nGR\n");

        NMRModuleRuner.RunNMRModule();

        string sep = Steps10.S(210);
        string[] lines = File.ReadAllLines(GlobalParameters.ParaFile);
        Assert.Equal(new[] { "True", "GR", "API", "1", "100", "101", "0.5" }, lines[0].Split(new[] { sep }, StringSplitOptions.None));
        Assert.Equal(new[] { "False", "XT00", "", "8", "100", "101", "0.5" }, lines[1].Split(new[] { sep }, StringSplitOptions.None));
        Assert.StartsWith(Steps10.S(21998) + "\tProcess:100", Steps10.Progress());

        Steps10.Start(dir, "MREX", "RawDataLoad", true);
        File.WriteAllLines(GlobalParameters.ParaFile, new[] { xtf, "GR", "XT00" });
        Assert.Equal(1, Run(null, null, "").boxes);
        Assert.StartsWith(Steps10.S(27962) + "\tProcess:100", Steps10.Progress());
        Assert.False(File.Exists(GlobalParameters.WisFile));
    }
}
