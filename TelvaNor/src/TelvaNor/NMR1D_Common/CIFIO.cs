using System;
using System.Collections.Generic;
using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.CIFP_CIFLog;

namespace TelvaNor.NMR1D_Common
{
    /// <summary>
    /// Channel access to the CIFP data file, in the WIS manner: a channel is looked up by name,
    /// read from a given level, declared with its depth range and samples per level, then written.
    /// Levels are counted from 1. A channel with one sample per level is a curve, any other a wave.
    /// </summary>
    public class CIFIO
    {
        private CifpOperater cifp;
        // Channels declared by SetNewOrUpdateChanObjEntry, filled by WriteChannelValue.
        private Dictionary<string, BaseCurve> entries = new Dictionary<string, BaseCurve>();

        public void WorkInit(string file)
        {
            cifp = new CifpOperater();
            cifp.OpenFile(file, "rw");
        }

        public void WorkOver()
        {
            cifp.CloseFile();
            entries.Clear();
        }

        /// <summary>
        /// Returns 1 and the channel's depth range, level step, samples per level and level count,
        /// or 0 when the file holds no channel of that name.
        /// </summary>
        public int GetChannelAttr(string name, out float top, out float bot, out float lev, out int noEle, out int numLev)
        {
            top = 0; bot = 0; lev = 0; noEle = 0; numLev = 0;
            IWave wave = cifp.ReadWave(name);
            if (wave == null) return 0;
            top = wave.topdep; bot = wave.botdep; lev = wave.spacing;
            noEle = wave.samples < 1 ? 1 : wave.samples;
            numLev = wave.numlev;
            return 1;
        }

        /// <summary>
        /// Reads numLev levels from level firstLev on into v (samples per level × levels values,
        /// no more than the channel holds); numRead is the count read. Returns 0 for no channel.
        /// </summary>
        public int ReadChannelValue(string name, int firstLev, int numLev, ref float[] v, ref int numRead)
        {
            IWave wave = cifp.ReadWave(name);
            if (wave == null) return 0;
            int noEle = wave.samples < 1 ? 1 : wave.samples;
            int start = (firstLev - 1) * noEle;
            numRead = Math.Min(numLev * noEle, wave.values.Length - start);
            Array.Copy(wave.values, start, v, 0, numRead);
            return 1;
        }

        /// <summary>
        /// Declares a channel of numLev levels from top to bot, lev apart, noEle samples each.
        /// The values are all 0 until written. The file always holds floats, so repCode is not kept.
        /// </summary>
        public int SetNewOrUpdateChanObjEntry(string name, string unit, int repCode, float top, float bot, float lev, int noEle, int numLev)
        {
            entries[name] = new BaseCurve(name, unit, top, bot, lev, numLev, noEle, new float[noEle * numLev]);
            return 1;
        }

        /// <summary>
        /// Puts count values, noEle per level, into the declared channel from the level at
        /// topDepth on, and writes the whole channel into the file. Returns 0 for an undeclared
        /// channel.
        /// </summary>
        public int WriteChannelValue(string name, float[] v, int count, int noEle, float topDepth)
        {
            BaseCurve entry;
            if (!entries.TryGetValue(name, out entry)) return 0;
            int start = (int)Math.Round((topDepth - entry.topdep) / entry.spacing) * noEle;
            Array.Copy(v, 0, entry.values, start, Math.Min(count, entry.values.Length - start));
            if (entry.samples == 1)
            {
                cifp.WriteCurve(entry);
            }
            else
            {
                cifp.WriteWave(entry);
            }
            return 1;
        }
    }
}
