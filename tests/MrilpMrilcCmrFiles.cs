using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TelvaNor;
using TelvaNor.Arguments;
using Xunit;

// The MRILP, MRILC and CMR step tests share the start's settings and its files under the startup
// folder, so they run alone.
[CollectionDefinition("MRILP, MRILC and CMR steps", DisableParallelization = true)]
public class MrilpMrilcCmrCollection { }

// A curve of a raw file the tests build: name, unit, samples per level and the values level by level.
class RawCurve
{
    public string Name, Unit;
    public int Samples;
    public float[] Values;
    public RawCurve(string name, string unit, int samples, params float[] values) { Name = name; Unit = unit; Samples = samples; Values = values; }
}

static class MrilpMrilcCmrSteps
{
    public static string TempDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "mrilp_steps_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    // Fills the settings as the module-run branch of Main does behind the licence check: the
    // '?' fields name the project's NMR.sign (line 0 CIFP file, line 2 WIS file, line 4 tool kind),
    // the processing flag and the module. The module's parameter file then gets the given text.
    public static string Start(string tool, string module, bool process, string paraText, string curvesSel = "")
    {
        string dir = TempDir();
        string sign = Path.Combine(dir, "NMR.sign");
        File.WriteAllLines(sign, new[] { Path.Combine(dir, "project.cifp"), "", Path.Combine(dir, "NMR.par"), "", tool });
        int boxes = T2Dialogs.Run(null, () => StartupArgs.ParseArguments(new[] { "C:\\r\\Rep1.rtf?" + sign + "?f?r?c?" + (process ? "1" : "0") + "?h?" + module }));
        Assert.Equal(0, boxes);
        SafetyControl.GetSafetyInformation();
        Assert.True(SafetyControl.GetLicence());
        File.WriteAllText(GlobalParameters.ParaFile, paraText);
        File.WriteAllText(GlobalParameters.NMRXTFCurvesSelConfigurationFile, curvesSel);
        return dir;
    }

    // Runs the module as Main does next; message boxes are closed and counted, other windows go
    // to the callback.
    public static int Run(Action<Form> window = null) => T2Dialogs.Run(null, NMRModuleRuner.RunNMRModule, window);

    public static string Progress() => File.ReadAllText(StartupArgs.SystemArgPath, Encoding.Default).Trim();

    static void Put(byte[] b, int pos, int v) => BitConverter.GetBytes(v).CopyTo(b, pos);
    static void Put(byte[] b, int pos, double v) => BitConverter.GetBytes(v).CopyTo(b, pos);
    static void Put(byte[] b, int pos, string s) => Encoding.ASCII.GetBytes(s).CopyTo(b, pos);

    // A CLIS archive in host byte order: 4096-byte header block, one header block per curve, then
    // each curve's float data in whole blocks that its header lists.
    public static void Clis(string path, string header, float top, float lev, int n, params RawCurve[] curves)
    {
        var blocks = new List<byte[]>();
        byte[] h = new byte[4096];
        Put(h, 0, header.PadRight(2048).Substring(0, 2048));
        Put(h, 2048, curves.Length);
        Put(h, 2052, curves.Length);
        h[2060] = 1;
        Put(h, 2784, (double)top);
        Put(h, 2792, (double)(top + (n - 1) * lev));
        Put(h, 2800, (double)lev);
        blocks.Add(h);
        int next = 1 + curves.Length;
        var data = new List<byte[]>();
        foreach (RawCurve c in curves)
        {
            byte[] b = new byte[4096];
            Put(b, 0, c.Name.PadRight(14));
            Put(b, 414, c.Unit.PadRight(14));
            double bot = top + (n - 1) * lev;
            Put(b, 600, (double)lev);
            Put(b, 648, c.Samples);
            Put(b, 652, 1 + 67108864);
            Put(b, 656, (int)Math.Round(top / lev));
            int nb = (n * c.Samples * 4 - 1) / 4096 + 1;
            Put(b, 704, 1);
            Put(b, 708, nb);
            Put(b, 712, bot);
            Put(b, 720, (double)top);
            byte[] d = new byte[nb * 4096];
            for (int j = 0; j < nb; j++)
                Put(b, 728 + 4 * j, (next + j) * 1024);
            for (int j = 0; j < c.Values.Length; j++)
                BitConverter.GetBytes(c.Values[j]).CopyTo(d, 4 * j);
            data.Add(d);
            blocks.Add(b);
            next += nb;
        }
        File.WriteAllBytes(path, blocks.Concat(data).SelectMany(x => x).ToArray());
    }

    static void Put16(byte[] b, int pos, int v) => BitConverter.GetBytes((ushort)v).CopyTo(b, pos);
    static void PutF(byte[] b, int pos, float v) => BitConverter.GetBytes(v).CopyTo(b, pos);

    // An XTF file in host byte order: the eight index blocks (file header, mnemonics, header
    // block numbers and levels, dimensions, index ranges, spacing and data codes, well site), then
    // per curve one header block and its float data.
    public static void Xtf(string path, float top, float lev, int n, params RawCurve[] curves)
    {
        byte[][] b = Enumerable.Range(0, 8).Select(i => new byte[4096]).ToArray();
        b[0][0x3B4] = 1;
        Put(b[0], 0x3E4, curves.Length);
        Put(b[0], 0x3E8, 512);
        Put(b[7], 8, "W9".PadRight(80));
        var rest = new List<byte[]>();
        int next = 9;
        for (int i = 0; i < curves.Length; i++)
        {
            RawCurve c = curves[i];
            int nb = (n * c.Samples * 4 - 1) / 4096 + 1;
            Put(b[2], 8 * i, c.Name.PadRight(8));
            Put(b[3], 8 * i, next);
            Put(b[3], 0x800 + 8 * i, n);
            Put16(b[4], 8 * i, 1);
            Put16(b[4], 8 * i + 2, c.Samples);
            PutF(b[5], 8 * i, top);
            PutF(b[5], 0x800 + 8 * i, top + (n - 1) * lev);
            PutF(b[6], 8 * i, lev);
            b[6][0x800 + 8 * i + 1] = 4;
            byte[] h = new byte[4096];
            Put(h, 0, c.Name.PadRight(8));
            Put(h, 8, c.Unit.PadRight(8));
            PutF(h, 0x400, top);
            PutF(h, 0x404, top + (n - 1) * lev);
            PutF(h, 0x408, lev);
            Put(h, 0x810, 1);
            Put(h, 0x814, next + nb);
            Put(h, 0x81C, n);
            byte[] d = new byte[nb * 4096];
            for (int j = 0; j < c.Values.Length; j++)
                PutF(d, 4 * j, c.Values[j]);
            rest.Add(h);
            rest.Add(d);
            next += 1 + nb;
        }
        File.WriteAllBytes(path, b.Concat(rest).SelectMany(x => x).ToArray());
    }

    // RP66 pieces, big-endian: IDENT, object name (origin, copy, identifier), FSINGL.
    static byte[] Ident(string s) => new[] { (byte)s.Length }.Concat(Encoding.ASCII.GetBytes(s)).ToArray();
    static byte[] ObName(string s) => new byte[] { 2, 0 }.Concat(Ident(s)).ToArray();
    static byte[] FSingl(float v) => Enumerable.Reverse(BitConverter.GetBytes(v)).ToArray();
    static byte[] Cat(params object[] parts) =>
        parts.SelectMany(p => p is byte[] a ? a : p is string t ? Ident(t) : new[] { Convert.ToByte(p) }).ToArray();

    // Set header, then its template: one (label, representation code) pair per attribute.
    static byte[] Set(string type, params object[] template)
    {
        var b = new List<byte>(Cat(0xF0, type));
        for (int i = 0; i < template.Length; i += 2)
            b.AddRange(Cat(0x34, (string)template[i], template[i + 1]));
        return b.ToArray();
    }

    // A DLIS file without storage label: one visible record per logical record. The channels of
    // one frame MAIN (first one the index) with their sample counts; parameters as name, unit, value.
    public static void Dlis(string path, float top, float lev, int n, RawCurve[] channels, params string[] parameters)
    {
        var records = new List<(int type, bool explicitRecord, byte[] body)>();
        records.Add((0, true, Cat(0xF0, "FILE-HEADER")));
        var ch = new List<byte>(Set("CHANNEL", "REPRESENTATION-CODE", 15, "UNITS", 19, "DIMENSION", 18));
        foreach (RawCurve c in channels)
            ch.AddRange(Cat(0x70, ObName(c.Name), 0x21, 2, 0x21, c.Unit, 0x29, 1, c.Samples));
        records.Add((3, true, ch.ToArray()));
        var fr = new List<byte>(Set("FRAME", "CHANNELS", 23, "INDEX-MIN", 2, "INDEX-MAX", 2));
        fr.AddRange(Cat(0x70, ObName("MAIN"), 0x29, channels.Length));
        foreach (RawCurve c in channels)
            fr.AddRange(ObName(c.Name));
        fr.AddRange(Cat(0x21, FSingl(top), 0x21, FSingl(top + (n - 1) * lev)));
        records.Add((4, true, fr.ToArray()));
        var pa = new List<byte>(Set("PARAMETER", "VALUES", 19));
        for (int i = 0; i < parameters.Length; i += 3)
            pa.AddRange(Cat(0x70, ObName(parameters[i]), 0x23, parameters[i + 1], parameters[i + 2]));
        records.Add((1, true, pa.ToArray()));
        for (int k = 0; k < n; k++)
        {
            var fd = new List<byte>(Cat(ObName("MAIN"), k + 1));
            foreach (RawCurve c in channels)
                for (int j = 0; j < c.Samples; j++)
                    fd.AddRange(FSingl(c.Values[k * c.Samples + j]));
            records.Add((0, false, fd.ToArray()));
        }
        var file = new List<byte>();
        foreach (var r in records)
        {
            int seg = r.body.Length + 4, vr = seg + 4;
            file.AddRange(new byte[] { (byte)(vr >> 8), (byte)vr, 0xFF, 1, (byte)(seg >> 8), (byte)seg, (byte)(r.explicitRecord ? 0x80 : 0), (byte)r.type });
            file.AddRange(r.body);
        }
        File.WriteAllBytes(path, file.ToArray());
    }
}
