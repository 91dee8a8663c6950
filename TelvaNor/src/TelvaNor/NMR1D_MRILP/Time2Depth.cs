/*
 * Resamples well log channels from a WIS file onto an evenly spaced depth grid and writes the
 * results back as new channels. A modal dialog stays open until a polled flag file changes.
 * Time2Depth writes a start text to the callback file, shows its dialog, and closes it once a
 * timer tick reads a new flag containing a fixed marker. MRILPT2DMD owns the file handle:
 * WorkStart opens the file and loads the parameters into an MrilpT2D, the two Get methods convert
 * between index and depth through one depth channel, MRILPT2DPrecess does the resampling, and
 * WorkOver closes the file. Inside MrilpT2D, GetEqSpaceDepIp must run first, because it fills
 * numInLev, numOutLev and levelIndex, which GRT2D and MRT2D then read.
 */
namespace TelvaNor.NMR1D_MRILP
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.PerformanceData;
    using System.IO;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using Bravitix.LoggingDataIO;
    using Bravitix.LoggingDataIO.WIS;

    /// <summary>
    /// 时间推深度类。
    /// </summary>
    public class Time2Depth
    {
        /// <summary>
        /// Timer that polls the flag file.
        /// </summary>
        private System.Windows.Forms.Timer flagTimer;

        /// <summary>
        /// Last flag text read from the flag file.
        /// </summary>
        private string lastFlag;

        /// <summary>
        /// The depth conversion dialog.
        /// </summary>
        private Time2Depth_UI time2DepthUI;

        /// <summary>
        /// Initializes a new instance of the <see cref="Time2Depth" /> class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Time2Depth()
        {
            this.flagTimer = new System.Windows.Forms.Timer();
            // Because blank reads return early in the tick handler, starting from an empty last
            // flag means the first non-blank text read always counts as a change.
            this.lastFlag = "";
            this.time2DepthUI = new Time2Depth_UI();

            // Enabled is set to true here, so polling can begin before RunTime2Depth. The interval
            // of 199 is in milliseconds, and ticks are raised on the thread that runs the message
            // loop.
            this.flagTimer.Tick += new System.EventHandler(this.FlagTimer_Tick);
            this.flagTimer.Enabled = true;
            this.flagTimer.Interval = 199;
        }

        /// <summary>
        /// Runs the time2 depth.
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool RunTime2Depth()
        {
            // The callback file is overwritten with a fixed text before the timer is started.
            // After that, the tick handler compares every read against lastFlag.
            System.IO.File.WriteAllText(GlobalParameters.CallBackFilePath, HiddenStrings.HiddenString.Get(4196));
            this.flagTimer.Start();
            // ShowDialog blocks until the dialog closes, either by the user or by FlagTimer_Tick
            // on the same UI thread. The method returns true in either case.
            this.time2DepthUI.ShowDialog();

            return true;
        }

        /// <summary>
        /// Handles the Tick event of the timer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FlagTimer_Tick(object sender, EventArgs e)
        {
            string endFlag;
            // A file that cannot be read now (the host writing it) is read again on the next tick.
            try
            {
                endFlag = System.IO.File.ReadAllText(GlobalParameters.CallBackFilePath, System.Text.Encoding.Default);
            }
            catch (System.IO.IOException)
            {
                return;
            }
            // Empty or whitespace-only content is ignored, and lastFlag keeps its previous value.
            if (endFlag == null || endFlag.Trim().Equals(""))
            {
                return;
            }

            // The comparison uses trimmed text. Rewriting the same flag with different surrounding
            // whitespace is therefore not treated as a change.
            if (endFlag.Trim().Equals(this.lastFlag))
            {
                return;
            }

            this.lastFlag = endFlag.Trim();

            // The lowercased flag is searched for a fixed marker. Only a match stops the timer and
            // closes the dialog, which lets ShowDialog in RunTime2Depth return.
            if (this.lastFlag.ToLower().Contains(HiddenStrings.HiddenString.Get(822)))
            {
                this.flagTimer.Stop();
                this.time2DepthUI.Close();
            }
        }
    }

    /// <summary>
    /// 磁共振上下位移算法类。
    /// </summary>
    public class MRILPT2DMD
    {
        /// <summary>
        /// The well data file operator.
        /// </summary>
        private WISOperater wisOperater;

        /// <summary>
        /// The depth shift algorithm.
        /// </summary>
        public MrilpT2D mrilpT2DAL;

        /// <summary>
        /// WorkStarts the specified work file name.
        /// </summary>
        /// <param name="WorkFileName">Name of the work file.</param>
        /// <param name="ParamSource">The parameter source.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool WorkStart(string WorkFileName, int ParamSource)
        {
            bool retVal = true;
            // Each call creates a new file operator and a new MrilpT2D, so parameters from an
            // earlier call are dropped. facePar starts from the T2DFacePar constructor defaults.
            this.wisOperater = new WISOperater();
            this.wisOperater.OpenFile(WorkFileName, HiddenStrings.HiddenString.Get(14330));
            this.mrilpT2DAL = new MrilpT2D();

            string txtStream = "";
            int strmSize = 0;

            // A saved parameter stream is read first. With ParamSource 1 and a non-zero return, it
            // replaces facePar entirely, and the depth and offset streams below are not read.
            int iRC = this.wisOperater.ReadStream(HiddenStrings.HiddenString.Get(26546), ref txtStream, ref strmSize);
            if (ParamSource == 1 && iRC != 0)
            {
                System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(T2DFacePar));
                System.IO.MemoryStream rdmStream = new MemoryStream(System.Text.Encoding.Default.GetBytes(txtStream));
                this.mrilpT2DAL.facePar = (T2DFacePar)s.Deserialize(rdmStream);
                rdmStream.Close();
            }

            else
            {
                // Otherwise the depth range comes from a separate stream. A return of zero or less
                // ends the call with false before anything is deserialized.
                txtStream = "";
                strmSize = 0;
                iRC = this.wisOperater.ReadStream(HiddenStrings.HiddenString.Get(22326), ref txtStream, ref strmSize);
                if (iRC <= 0)
                {
                    retVal = false;
                }

                if (retVal == false)
                {
                    return retVal;
                }

                System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(EchoDep));
                System.IO.MemoryStream rdmStream = new MemoryStream(System.Text.Encoding.Default.GetBytes(txtStream));
                EchoDep echoDep = (EchoDep)s.Deserialize(rdmStream);
                rdmStream.Close();

                // Only topDep and botDep are taken from this stream; the rest of facePar keeps its
                // defaults.
                this.mrilpT2DAL.facePar.topDep = echoDep.TopDep;
                this.mrilpT2DAL.facePar.botDep = echoDep.BotDep;

                iRC = this.wisOperater.ReadStream(HiddenStrings.HiddenString.Get(22056), ref txtStream, ref strmSize);

                // When this stream is present, the MR offset is set to zero and the GR offset is
                // replaced. Otherwise both keep the defaults of 0 and -11.92.
                if (iRC != 0)
                {
                    s = new System.Xml.Serialization.XmlSerializer(typeof(MaybeMode));
                    rdmStream = new MemoryStream(System.Text.Encoding.Default.GetBytes(txtStream));
                    MaybeMode maybeMode = (MaybeMode)s.Deserialize(rdmStream);
                    rdmStream.Close();
                    this.mrilpT2DAL.facePar.depOffMr = 0;
                    this.mrilpT2DAL.facePar.depOffGr = maybeMode.MRGRDepOffset;
                }

                // The index range is filled from the depth channel only on this branch. The
                // ParamSource 1 branch keeps whatever indices the saved stream held.
                this.GetAndSetWellIndex();
            }

            return retVal;
        }

        /// <summary>
        /// Gets the and set well index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetAndSetWellIndex()
        {
            int nums;
            int size;
            float tIndex = 0.0f;
            float bIndex = 0.0f;
            float lev = 0.0f;

            // The channel attributes give the first index, last index, step, element size and
            // sample count of a fixed channel. The same channel is the depth lookup used by
            // GetProcDepthFromIndex and GetProcIndexFromDepth.
            string txtStream = HiddenStrings.HiddenString.Get(22194);
            int retVal = this.wisOperater.GetChannelAttr(txtStream, out tIndex, out bIndex, out lev, out size, out nums);

            // If the attribute read fails, facePar keeps its previous index values.
            if (retVal <= 0)
            {
                return;
            }

            // Both the well range and the processing range are set to the full channel range. The
            // step goes into levIndexWell only.
            this.mrilpT2DAL.facePar.TopIndexWell = tIndex;
            this.mrilpT2DAL.facePar.BotIndexWell = bIndex;
            this.mrilpT2DAL.facePar.levIndexWell = lev;

            this.mrilpT2DAL.facePar.TopIndexProc = tIndex;
            this.mrilpT2DAL.facePar.BotIndexProc = bIndex;
            this.mrilpT2DAL.facePar.levIndexWell = lev;
        }

        /// <summary>
        /// Gets the proc depth from index.
        /// </summary>
        /// <param name="TopIndexProc">The top index proc.</param>
        /// <param name="BotIndexProc">The bot index proc.</param>
        /// <param name="TopDepProc">The top dep proc.</param>
        /// <param name="BotDepProc">The bot dep proc.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetProcDepthFromIndex(float TopIndexProc, float BotIndexProc, ref float TopDepProc, ref float BotDepProc)
        {
            bool retVal = true;
            int nums;
            int size;
            float tIndex = 0.0f;
            float bIndex = 0.0f;
            float lev = 0.0f;

            string txtStream = HiddenStrings.HiddenString.Get(22194);
            int iRC = this.wisOperater.GetChannelAttr(txtStream, out tIndex, out bIndex, out lev, out size, out nums);

            if (iRC <= 0)
            {
                return false;
            }

            // The buffer is sized to the channel's sample count, nums.
            float[] depths = new float[nums];
            int filterId = 1;
            int errorCode = 0;
            iRC = this.wisOperater.ReadChannelValue(HiddenStrings.HiddenString.Get(22194), filterId, nums, ref depths, ref errorCode);

            // A failed read only marks the result as false. The lookup below still runs on
            // whatever the buffer holds.
            if (iRC <= 0)
            {
                retVal = false;
            }

            // The requested indices are clamped to the channel range before being turned into
            // sample positions.
            if (TopIndexProc < tIndex)
            {
                TopIndexProc = tIndex;
            }

            if (BotIndexProc > bIndex)
            {
                BotIndexProc = bIndex;
            }

            // Positions are rounded to the nearest sample. Example: with tIndex 0, lev 0.5 and
            // TopIndexProc 3.2, the value is 6.4 + 0.5 = 6.9, which truncates to position 6.
            int topPos = (int)((TopIndexProc - tIndex) / lev + 0.5);
            int botPos = (int)((BotIndexProc - tIndex) / lev + 0.5);

            // topPos is guarded at the low end and botPos at the high end, so both array reads
            // stay inside depths.
            if (topPos < 0)
            {
                topPos = 0;
            }

            if (botPos > nums - 1)
            {
                botPos = nums - 1;
            }

            // The returned depths are channel values read at those positions, not values computed
            // from the index.
            TopDepProc = depths[topPos];
            BotDepProc = depths[botPos];

            return retVal;
        }

        /// <summary>
        /// Gets the proc index from depth.
        /// </summary>
        /// <param name="TopDepProc">The top dep proc.</param>
        /// <param name="BotDepProc">The bot dep proc.</param>
        /// <param name="TopIndexProc">The top index proc.</param>
        /// <param name="BotIndexProc">The bot index proc.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetProcIndexFromDepth(float TopDepProc, float BotDepProc, ref float TopIndexProc, ref float BotIndexProc)
        {
            bool retVal = true;
            int nums;
            int size;
            float tIndex = 0.0f;
            float bIndex = 0.0f;
            float lev = 0.0f;

            string txtStream = HiddenStrings.HiddenString.Get(22194);
            int iRC = this.wisOperater.GetChannelAttr(txtStream, out tIndex, out bIndex, out lev, out size, out nums);

            if (iRC <= 0)
            {
                return false;
            }

            float[] depths = new float[nums];
            int filterId = 1;
            int errorCode = 0;
            iRC = this.wisOperater.ReadChannelValue(HiddenStrings.HiddenString.Get(22194), filterId, nums, ref depths, ref errorCode);
            if (iRC <= 0)
            {
                retVal = false;
            }

            // A linear scan finds the sample whose depth is nearest each requested depth. Strict
            // less-than keeps the first sample on ties, and the start value only works for
            // differences below 9999999.
            float topMinDiff = 9999999;
            float botMinDiff = 9999999;
            int topPos = 0;
            int botPos = 0;
            for (int i = 0; i < nums; i++)
            {
                if (System.Math.Abs(depths[i] - TopDepProc) < topMinDiff)
                {
                    topMinDiff = System.Math.Abs(depths[i] - TopDepProc);
                    topPos = i;
                }

                if (System.Math.Abs(depths[i] - BotDepProc) < botMinDiff)
                {
                    botMinDiff = System.Math.Abs(depths[i] - BotDepProc);
                    botPos = i;
                }
            }

            // The two positions are ordered so that TopIndexProc never exceeds BotIndexProc. Each
            // is converted as tIndex + position × lev. Example: with tIndex 0, lev 0.5 and
            // positions 40 and 12, top is 6 and bottom is 20.
            if (botPos > topPos)
            {
                TopIndexProc = tIndex + topPos * lev;
                BotIndexProc = tIndex + botPos * lev;
            }

            else if (topPos > botPos)
            {
                TopIndexProc = tIndex + botPos * lev;
                BotIndexProc = tIndex + topPos * lev;
            }

            else
            {
                // When both depths map to the same sample, the top falls back to the channel
                // start. The range then runs from the first sample to that sample.
                TopIndexProc = tIndex;
                BotIndexProc = tIndex + botPos * lev;
            }

            return retVal;
        }

        /// <summary>
        /// Shifts the gamma ray and echo curves to the corrected depth and writes them back.
        /// </summary>
        /// <param name="curvelist">The curvelist.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool MRILPT2DPrecess(System.Collections.Generic.List<string> curvelist)
        {
            // curvelist is emptied first. It then receives the name of each channel written, in
            // write order: the GR channel, then one channel per echo group.
            curvelist.Clear();

            bool retVal = true;

            // facePar is serialized to XML and saved under the same stream name that WorkStart
            // reads with ParamSource 1. This includes the ranges and offsets as they stand now.
            MemoryStream paramMS = new MemoryStream();
            System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(T2DFacePar));
            s.Serialize(paramMS, this.mrilpT2DAL.facePar);
            StreamReader reader = new StreamReader(paramMS);
            reader.BaseStream.Position = 0;
            string txtStream = reader.ReadToEnd();
            reader.Close();
            // The stored size is the character count of the XML text.
            int strmSize = txtStream.Length;
            this.wisOperater.WriteStream(HiddenStrings.HiddenString.Get(26546), txtStream, strmSize, 1);

            txtStream = "";
            strmSize = 0;
            // The mode parameters are required. Without them, the call returns false after saving
            // only facePar.
            int iRC = this.wisOperater.ReadStream(HiddenStrings.HiddenString.Get(22246), ref txtStream, ref strmSize);
            if (iRC <= 0)
            {
                retVal = false;
            }

            if (retVal == false)
            {
                return retVal;
            }

            s = new System.Xml.Serialization.XmlSerializer(typeof(ModePara));
            MemoryStream rdmStream = new MemoryStream(System.Text.Encoding.Default.GetBytes(txtStream));
            this.mrilpT2DAL.modePar = (ModePara)s.Deserialize(rdmStream);
            rdmStream.Close();

            // OutStandEchoCurveSet turns the mode parameters into the output group list, possibly
            // adding a difference group. That list is saved as another stream before any channel
            // is read.
            this.mrilpT2DAL.OutStandEchoCurveSet();

            MemoryStream echoCurveMS = new MemoryStream();
            System.Xml.Serialization.XmlSerializer s1 = new System.Xml.Serialization.XmlSerializer(typeof(StandEchoCurve));
            s1.Serialize(echoCurveMS, this.mrilpT2DAL.echoCurvePar);
            StreamReader reader1 = new StreamReader(echoCurveMS);
            reader1.BaseStream.Position = 0;
            txtStream = reader1.ReadToEnd();
            reader1.Close();
            strmSize = txtStream.Length;
            this.wisOperater.WriteStream(HiddenStrings.HiddenString.Get(16712), txtStream, strmSize, 1);

            int nums;
            int size;
            float to;
            float ot;
            float levi;
            // The echo channel attributes give nums, the input level count, and size, the echoes
            // per level. Every input buffer below is sized from these two values.
            iRC = this.wisOperater.GetChannelAttr(HiddenStrings.HiddenString.Get(22154), out to, out ot, out levi, out size, out nums);

            if (iRC <= 0)
            {
                retVal = false;
            }

            if (retVal == false)
            {
                return retVal;
            }

            int ioup = nums;
            int iiopup = ioup * size;
            float[] ECHOS = new float[iiopup];
            float[] GAMM = new float[ioup];
            float[] DEPMR = new float[ioup];
            float[] DEPGR = new float[ioup];
            float[] CACT = new float[ioup];

            // Output buffers are sized from the requested depth range with 10 spare levels.
            // GetEqSpaceDepIp only narrows that range, so numOutLev fits. Example: topDep 1000,
            // botDep 5000 and rLev 0.1 give about 40000 + 10 levels.
            int iuip = (int)(System.Math.Abs(this.mrilpT2DAL.facePar.botDep - this.mrilpT2DAL.facePar.topDep) / this.mrilpT2DAL.facePar.rLev) + 10;

            int iuiopup = iuip * size;
            float[] ECHO = new float[iuiopup];

            float[] GR = new float[iuip];

            int filterId = 1;
            int errorCode = 0;
            // Failures are collected in retVal, so every input channel is read before the single
            // check below.
            iRC = this.wisOperater.ReadChannelValue(HiddenStrings.HiddenString.Get(26570), filterId, ioup, ref GAMM, ref errorCode);

            if (iRC <= 0)
            {
                retVal = false;
            }

            iRC = this.wisOperater.ReadChannelValue(HiddenStrings.HiddenString.Get(22222), filterId, ioup, ref DEPMR, ref errorCode);

            if (iRC <= 0)
            {
                retVal = false;
            }

            iRC = this.wisOperater.ReadChannelValue(HiddenStrings.HiddenString.Get(22194), filterId, ioup, ref DEPGR, ref errorCode);

            if (iRC <= 0)
            {
                retVal = false;
            }

            iRC = this.wisOperater.ReadChannelValue(HiddenStrings.HiddenString.Get(22208), filterId, ioup, ref CACT, ref errorCode);

            if (iRC <= 0)
            {
                retVal = false;
            }

            iRC = this.wisOperater.ReadChannelValue(HiddenStrings.HiddenString.Get(22154), filterId, ioup, ref ECHOS, ref errorCode);

            if (retVal == false)
            {
                return retVal;
            }

            int numDimEle = 0;
            // The nearest-level table must be built before GRT2D and MRT2D, which both read it and
            // numOutLev. The locals hold, by the channels read into them, the counter (DEPMR), the
            // MR depth (DEPGR) and the GR depth (CACT): the order GetEqSpaceDepIp takes.
            this.mrilpT2DAL.GetEqSpaceDepIp(DEPMR, DEPGR, CACT, ioup);
            this.mrilpT2DAL.GRT2D(GAMM, ref GR, ref numDimEle);

            // Type 4 is passed for every written channel. The GR channel spans topDep to botDep as
            // clipped by GetEqSpaceDepIp, shifted by depOffGr, with one value per level. Example:
            // topDep 1000 and depOffGr -11.92 give a start of 988.08.
            int typeid = 4;
            to = this.mrilpT2DAL.facePar.topDep + this.mrilpT2DAL.facePar.depOffGr;
            ot = this.mrilpT2DAL.facePar.botDep + this.mrilpT2DAL.facePar.depOffGr;
            levi = this.mrilpT2DAL.facePar.rLev;
            int grSize = 1;

            this.wisOperater.SetNewOrUpdateChanObjEntry(HiddenStrings.HiddenString.Get(26582), "", typeid, to, ot, levi, grSize, numDimEle);

            int pos = 0;
            filterId = 1;
            this.wisOperater.WriteChannelValue(HiddenStrings.HiddenString.Get(26582), GR, numDimEle, pos, filterId);
            curvelist.Add(HiddenStrings.HiddenString.Get(26582));

            string EchoName = "";
            int NumEle = size;
            int numDimEle1 = 0;
            iiopup = 0;
            // One channel is written per entry in echoCurvePar.NoG, which can be one more than
            // modePar.NoG when a difference group was added.
            for (int ioc = 0; ioc < this.mrilpT2DAL.echoCurvePar.NoG; ioc++)
            {
                this.mrilpT2DAL.MRT2D(ECHOS, NumEle, ioc, ref EchoName, ref ECHO, ref numDimEle, ref numDimEle1);
                to = this.mrilpT2DAL.facePar.topDep + this.mrilpT2DAL.facePar.depOffMr;
                ot = this.mrilpT2DAL.facePar.botDep + this.mrilpT2DAL.facePar.depOffMr;
                levi = this.mrilpT2DAL.facePar.rLev;
                // size is reused here as this group's echoes per level, so the written count is
                // NoE × levels. NumEle was copied before the loop, so the stride MRT2D uses into
                // ECHOS does not change. Echo channels are shifted by depOffMr rather than
                // depOffGr.
                size = numDimEle;

                this.wisOperater.SetNewOrUpdateChanObjEntry(EchoName, "", typeid, to, ot, levi, size, numDimEle1);
                pos = 0;
                filterId = 1;
                iiopup = size * numDimEle1;

                this.wisOperater.WriteChannelValue(EchoName, ECHO, iiopup, pos, filterId);
                curvelist.Add(EchoName);
            }

            return retVal;
        }

        /// <summary>
        /// Works the over.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WorkOver()
        {
            // This does nothing if WorkStart never created the operator.
            if (this.wisOperater != null)
            {
                this.wisOperater.CloseFile();
            }
        }
    }

    /// <summary>
    /// 磁共振上下位移算法类。
    /// </summary>
    public class MrilpT2D
    {
        /// <summary>
        /// The panel parameters.
        /// </summary>
        public T2DFacePar facePar;

        /// <summary>
        /// The standard echo curve parameters.
        /// </summary>
        public StandEchoCurve echoCurvePar;

        /// <summary>
        /// The acquisition mode parameters.
        /// </summary>
        public ModePara modePar;

        /// <summary>
        /// Number of input levels.
        /// </summary>
        private int numInLev;

        /// <summary>
        /// Number of output levels on the equally spaced grid.
        /// </summary>
        private int numOutLev;

        /// <summary>
        /// Input level index for each output level and group.
        /// </summary>
        private int[,] levelIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="MrilpT2D" /> class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MrilpT2D()
        {
            this.facePar = new T2DFacePar();
            this.echoCurvePar = new StandEchoCurve();
            this.modePar = new ModePara();
            // levelIndex has room for 60000 output levels and 6 columns. Because column NoG holds
            // the combined list, NoG can be at most 5.
            this.levelIndex = new int[60000, 6];
        }

        /// <summary>
        /// Gets the Eq space dep ip.
        /// </summary>
        /// <param name="CACT">The CACT.</param>
        /// <param name="DEPMR">The DEPMR.</param>
        /// <param name="DEPGR">The DEPGR.</param>
        /// <param name="NumLev">The num lev.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetEqSpaceDepIp(float[] CACT, float[] DEPMR, float[] DEPGR, int NumLev)
        {
            this.numInLev = NumLev;
            // tDep and bDep end up as the larger and smaller end depths. If the first depth is
            // smaller, the data ascend and ioc becomes 1. Otherwise ioc stays -1, meaning
            // descending.
            float tDep = DEPMR[0];
            float bDep = DEPMR[this.numInLev - 1];
            int[] groupCounts = new int[60000];

            float[,] groupDeps = new float[60000, 6];
            int[,] groupIndices = new int[60000, 6];

            int ioc = -1;
            if (tDep < bDep)
            {
                tDep = DEPMR[this.numInLev - 1];
                bDep = DEPMR[0];
                ioc = 1;
            }

            // The requested range is clipped to the data: topDep is raised to the smallest depth
            // and botDep is lowered to the largest. This changes facePar for every later step,
            // including the channel extents the caller writes.
            if (this.facePar.topDep < bDep)
            {
                this.facePar.topDep = bDep;
            }

            if (this.facePar.botDep > tDep)
            {
                this.facePar.botDep = tDep;
            }

            // Example: topDep 1000, botDep 1010 and rLev 0.5 give 20 + 1 = 21 output levels.
            // levelIndex holds at most 60000 rows.
            this.numOutLev = (int)((this.facePar.botDep - this.facePar.topDep) / this.facePar.rLev) + 1;
            for (int i = 0; i < this.numInLev; i++)
            {
                // For descending data the loop walks the input backwards. This keeps every group
                // list in increasing depth, which FindNearestIndices relies on.
                int src = i;
                if (ioc == -1)
                {
                    src = this.numInLev - i - 1;
                }

                // The counter is rounded and taken modulo NoB to pick a cycle slot. IdGrp then
                // maps that slot to a value, and the value minus 65 is the group column. Example:
                // counter 7.2 with NoB 4 gives slot 3.
                int cycle = (int)(CACT[src] + 0.5) % this.modePar.NoB;
                int group = this.modePar.IdGrp[cycle] - 65;
                groupCounts[group] = groupCounts[group] + 1;
                // Each group collects its own depths and source level indices in order. Column NoG
                // collects every level, using the other depth array.
                groupDeps[groupCounts[group] - 1, group] = DEPMR[src];
                groupIndices[groupCounts[group] - 1, group] = src;
                groupDeps[i, this.modePar.NoG] = DEPGR[src];
                groupIndices[i, this.modePar.NoG] = src;
            }

            // The combined column contains all input levels, so its count is numInLev.
            groupCounts[this.modePar.NoG] = this.numInLev;
            for (int g = 0; g < this.modePar.NoG + 1; g++)
            {
                int num = groupCounts[g];
                // These scratch arrays hold up to 100000 entries and are reallocated for each
                // group.
                float[] deps = new float[100000];
                int[] indices = new int[100000];
                int[] outIndices = new int[100000];
                int j;
                for (j = 0; j < num; j++)
                {
                    deps[j] = groupDeps[j, g];
                    indices[j] = groupIndices[j, g];
                }

                this.FindNearestIndices(this.numOutLev, deps, num, indices, ref outIndices);
                for (j = 0; j < this.numOutLev; j++)
                {
                    this.levelIndex[j, g] = outIndices[j];
                }
            }
        }

        /// <summary>
        /// Finds for each output level the input index whose depth is nearest.
        /// </summary>
        /// <param name="NumLev">Number of output levels.</param>
        /// <param name="deps">Input depths.</param>
        /// <param name="num">Number of input depths.</param>
        /// <param name="indices">Input level indices.</param>
        /// <param name="outIndices">Resulting level indices.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FindNearestIndices(int NumLev, float[] deps, int num, int[] indices, ref int[] outIndices)
        {
            // iiopup carries the search start across output levels. Output depths rise, so the
            // scan resumes one step before the last bracket instead of starting from zero.
            int ioc = 0;
            int iiopup = 0;
            for (int i = 0; i < NumLev; i++)
            {
                float lev = this.facePar.topDep + i * this.facePar.rLev;
                // Levels shallower than the first input depth or deeper than the last take the end
                // indices.
                if (lev < deps[0])
                {
                    outIndices[i] = indices[0];
                }

                else if (lev > deps[num - 1])
                {
                    outIndices[i] = indices[num - 1];
                }

                else
                {
                    for (int iip = iiopup; iip < num - 1; iip++)
                    {
                        // The loop looks for iip with deps[iip] ≤ lev < deps[iip+1]. If no such
                        // pair is found, ioc keeps its previous value.
                        if (lev >= deps[iip] && lev < deps[iip + 1])
                        {
                            ioc = iip;
                            break;
                        }
                    }

                    iiopup = ioc - 1;
                    if (iiopup < 0)
                    {
                        iiopup = 0;
                    }

                    // The nearer end of the bracket is chosen, and on a tie the lower one stays.
                    // Example: with deps 10.0 and 10.4 and lev 10.3, 0.3 > 0.1, so the upper index
                    // is used.
                    if (lev - deps[ioc] > deps[ioc + 1] - lev)
                    {
                        ioc = ioc + 1;
                    }

                    // outIndices receives the original input level index, not the position within
                    // the group list.
                    outIndices[i] = indices[ioc];
                }
            }
        }

        /// <summary>
        /// Resamples and smooths the gamma ray curve onto the corrected depth grid.
        /// </summary>
        /// <param name="GAMM">The GAMM.</param>
        /// <param name="GR">The GR.</param>
        /// <param name="NumLev">The num lev.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GRT2D(float[] GAMM, ref float[] GR, ref int NumLev)
        {
            // The output length reported back is numOutLev, as set by GetEqSpaceDepIp.
            NumLev = this.numOutLev;
            int NumStkGR = this.facePar.NumStkGR;
            if (NumStkGR <= 0)
            {
                NumStkGR = 1;
            }

            // Triangular weights peak at the centre. With NumStkGR 7, half is 3 and the weights
            // are 1,2,3,4,3,2,1 with a sum of 16, so the centre counts 4/16. A count of zero or
            // less becomes 1.
            int half = NumStkGR / 2;
            float[] weight = new float[NumStkGR];
            weight[half] = half + 1;
            for (int i = 0; i < half; i++)
            {
                weight[i] = i + 1;
            }

            for (int i = half + 1; i < NumStkGR; i++)
            {
                weight[i] = weight[i - 1] - 1;
            }

            float weightSum = 0;
            for (int i = 0; i < NumStkGR; i++)
            {
                weightSum = weightSum + weight[i];
            }

            if (weightSum < 0.5)
            {
                weightSum = 1;
            }

            for (int i = 0; i < NumStkGR; i++)
            {
                weight[i] = weight[i] / weightSum;
            }

            for (int i = 0; i < this.numOutLev; i++)
            {
                GR[i] = 0;
                for (int j = 0; j < NumStkGR; j++)
                {
                    // The window centres on the input level nearest each output level in the
                    // combined column. It is clamped at the ends, so edge samples repeat. Example:
                    // with centre 1 and half 3, sources -2 to 4 become 0,0,0,1,2,3,4.
                    int iiopup = this.levelIndex[i, this.modePar.NoG] - half + j;
                    if (iiopup < 0)
                    {
                        iiopup = 0;
                    }

                    if (iiopup > this.numInLev - 1)
                    {
                        iiopup = this.numInLev - 1;
                    }

                    GR[i] = GR[i] + GAMM[iiopup] * weight[j];
                }

                // Gain and offset are applied after averaging. With GRGain 0.3 and GROff 0, a
                // weighted mean of 100 becomes 30.
                GR[i] = GR[i] * this.facePar.GRGain + this.facePar.GROff;
            }

            // A second triangular pass of the same length then smooths the resampled curve along
            // the output grid.
            int methd = 1;
            this.SmoothCurve(ref GR, NumStkGR, this.numOutLev, methd);
        }

        /// <summary>
        /// Resamples and stacks one echo group onto the corrected depth grid.
        /// </summary>
        /// <param name="ECHOS">The ECHOS.</param>
        /// <param name="NoEMx">The no E mx.</param>
        /// <param name="IoG">The i og.</param>
        /// <param name="EchoName">Name of the echo.</param>
        /// <param name="ECHO">The ECHO.</param>
        /// <param name="NumDimEle">The num dim ele.</param>
        /// <param name="NumLev">The num lev.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void MRT2D(float[] ECHOS, int NoEMx, int IoG, ref string EchoName, ref float[] ECHO, ref int NumDimEle, ref int NumLev)
        {
            EchoName = this.echoCurvePar.Name[IoG];
            NumDimEle = this.echoCurvePar.NoE[IoG];
            NumLev = this.numOutLev;

            // When a difference group is set, the last group is built at each output level as
            // first-group echoes minus second-group echoes. Each side uses its own group's nearest
            // input level.
            if (this.echoCurvePar.IoDiff != 0 && IoG == this.echoCurvePar.NoG - 1)
            {
                for (int i = 0; i < NumLev; i++)
                {
                    int firstSrc = this.levelIndex[i, 0];
                    int secondSrc = this.levelIndex[i, 1];
                    for (int j = 0; j < NumDimEle; j++)
                    {
                        ECHO[j + i * NumDimEle] = ECHOS[j + firstSrc * NoEMx] - ECHOS[j + secondSrc * NoEMx];
                    }
                }
            }

            else
            {
                // Otherwise each output level copies the echo train of the nearest level in group
                // IoG. NoEMx is the ECHOS stride per input level, and NumDimEle is the number of
                // echoes kept per output level.
                for (int i = 0; i < NumLev; i++)
                {
                    int src = this.levelIndex[i, IoG];
                    for (int j = 0; j < NumDimEle; j++)
                    {
                        ECHO[j + i * NumDimEle] = ECHOS[j + src * NoEMx];
                    }
                }
            }

            // Echo stacking uses the same window length as the GR smoothing.
            int numStk = this.facePar.NumStkGR;
            this.StackEchoes(ref ECHO, NumDimEle, NumLev, numStk);
        }

        /// <summary>
        /// Stacks the echo trains of neighbouring levels that hold valid data.
        /// </summary>
        /// <param name="echo">The echo data.</param>
        /// <param name="numDim">Number of echoes per level.</param>
        /// <param name="numLev">Number of levels.</param>
        /// <param name="numStk">Number of levels to stack.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void StackEchoes(ref float[] echo, int numDim, int numLev, int numStk)
        {
            float[] sum = new float[numDim];
            for (int i = 0; i < numLev; i++)
            {
                int tos = 0;

                for (int j = 0; j < numDim; j++)
                {
                    sum[j] = 0;
                }

                for (int j = 0; j < numStk; j++)
                {
                    // The window is centred on level i and clamped at the edges. It reads from
                    // echo itself, which is overwritten in place as i advances, so later levels
                    // average earlier levels that are already stacked.
                    int src = i + j - numStk / 2;

                    if (src < 0)
                    {
                        src = 0;
                    }

                    if (src > numLev - 1)
                    {
                        src = numLev - 1;
                    }

                    // Only the first two echoes of a level are passed to
                    // UtilAL.DetectTwoValueStatus. A level is added to the sum only when that
                    // status is positive.
                    float firstValue = echo[src * numDim];
                    float secondValue = echo[1 + src * numDim];

                    int status = UtilAL.DetectTwoValueStatus(firstValue, secondValue);
                    if (status > 0)
                    {
                        tos = tos + 1;
                        for (int k = 0; k < numDim; k++)
                        {
                            sum[k] = sum[k] + echo[k + src * numDim];
                        }
                    }
                }

                // If no level in the window passes, level i keeps its current values.
                if (tos > 0)
                {
                    for (int k = 0; k < numDim; k++)
                    {
                        echo[k + i * numDim] = sum[k] / tos;
                    }
                }
            }
        }

        /// <summary>
        /// Smooths a curve with a triangular or uniform window.
        /// </summary>
        /// <param name="curve">The curve.</param>
        /// <param name="numStk">The window length.</param>
        /// <param name="numLev">Number of levels.</param>
        /// <param name="method">Non-zero for triangular weights, zero for uniform weights.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SmoothCurve(ref float[] curve, int numStk, int numLev, int method)
        {
            int NumStkGR = numStk;
            // Negative lengths become 1. GRT2D always passes a length of at least 1.
            if (NumStkGR < 0)
            {
                NumStkGR = 1;
            }

            int half = NumStkGR / 2;
            float[] weight = new float[NumStkGR];

            // A non-zero method builds the same triangular weights as GRT2D; zero gives equal
            // weights of 1/n.
            if (method != 0)
            {
                weight[half] = half + 1;
                for (int i = 0; i < half; i++)
                {
                    weight[i] = i + 1;
                }

                for (int i = half + 1; i < NumStkGR; i++)
                {
                    weight[i] = weight[i - 1] - 1;
                }

                float weightSum = 0;
                for (int i = 0; i < NumStkGR; i++)
                {
                    weightSum = weightSum + weight[i];
                }

                if (weightSum < 0.5)
                {
                    weightSum = 1;
                }

                for (int i = 0; i < NumStkGR; i++)
                {
                    weight[i] = weight[i] / weightSum;
                }
            }

            else
            {
                for (int i = 0; i < NumStkGR; i++)
                {
                    weight[i] = 1.0f / NumStkGR;
                }
            }

            // Results go into a separate buffer, so each output uses unsmoothed neighbours, and
            // are copied back at the end.
            float[] smoothed = new float[numLev];

            for (int i = 0; i < numLev; i++)
            {
                smoothed[i] = 0;
                for (int j = 0; j < NumStkGR; j++)
                {
                    int src = i - half + j;
                    if (src < 0)
                    {
                        src = 0;
                    }

                    if (src > numLev - 1)
                    {
                        src = numLev - 1;
                    }

                    smoothed[i] = smoothed[i] + curve[src] * weight[j];
                }
            }

            for (int i = 0; i < numLev; i++)
            {
                curve[i] = smoothed[i];
            }
        }

        /// <summary>
        /// Detects whether the first two groups form a dual wait time pair.
        /// </summary>
        /// <returns>1 if a difference curve is to be built, otherwise 0.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int IDTwIs()
        {
            int IoDiffDetect = 0;
            // Only groups 0 and 1 are compared. The pair is flagged when there is more than one
            // group, both groups have the same echo count, wait times differ by more than 1000,
            // and echo spacings differ by less than 0.5.
            double Tdiff = System.Math.Abs(this.modePar.Tw[0] - this.modePar.Tw[1]);
            double TEdiff = System.Math.Abs(this.modePar.Te[0] - this.modePar.Te[1]);
            if (this.modePar.NoG > 1 && this.modePar.NoE[0] == this.modePar.NoE[1] && Tdiff > 1000 && TEdiff < 0.5)
            {
                IoDiffDetect = 1;
            }

            return IoDiffDetect;
        }

        /// <summary>
        /// Sets up the standard echo curve parameters from the mode parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OutStandEchoCurveSet()
        {
            int IoDiffDetect = this.IDTwIs();
            // Six fixed names fill slots 0 to 5 before the group count is known. The branches
            // below overwrite some of them.
            this.echoCurvePar.Name[0] = HiddenStrings.HiddenString.Get(15670);
            this.echoCurvePar.Name[1] = HiddenStrings.HiddenString.Get(15684);
            this.echoCurvePar.Name[2] = HiddenStrings.HiddenString.Get(15712);
            this.echoCurvePar.Name[3] = HiddenStrings.HiddenString.Get(15698);
            this.echoCurvePar.Name[4] = HiddenStrings.HiddenString.Get(19734);
            this.echoCurvePar.Name[5] = HiddenStrings.HiddenString.Get(15726);
            this.echoCurvePar.IoClay = 3;
            this.echoCurvePar.IoDiff = 0;
            this.echoCurvePar.NoG = this.modePar.NoG;
            // The echo count and timings of each mode group are copied in the same order.
            for (int i = 0; i < this.modePar.NoG; i++)
            {
                this.echoCurvePar.NoE[i] = this.modePar.NoE[i];
                this.echoCurvePar.Tw[i] = this.modePar.Tw[i];
                this.echoCurvePar.Te[i] = this.modePar.Te[i];
            }

            // When a pair is detected, one group is appended at index modePar.NoG, copying group
            // 0's echo count and timings. IoDiff is set to the new count, which MRT2D checks to
            // build that group as a difference. Example: NoG 2 becomes 3, with IoDiff 3.
            if (IoDiffDetect == 1)
            {
                this.echoCurvePar.NoG = this.modePar.NoG + 1;
                this.echoCurvePar.IoDiff = this.echoCurvePar.NoG;
                this.echoCurvePar.Name[this.echoCurvePar.NoG - 1] = HiddenStrings.HiddenString.Get(15726);
                this.echoCurvePar.NoE[this.echoCurvePar.NoG - 1] = this.modePar.NoE[0];
                this.echoCurvePar.Tw[this.echoCurvePar.NoG - 1] = this.modePar.Tw[0];
                this.echoCurvePar.Te[this.echoCurvePar.NoG - 1] = this.modePar.Te[0];
                this.echoCurvePar.IoDiff = this.echoCurvePar.NoG;
            }

            else
            {
                // With three or more groups, only the name in slot 1 changes.
                if (this.modePar.NoG >= 3)
                {
                    this.echoCurvePar.Name[1] = HiddenStrings.HiddenString.Get(15698);
                }

                else
                {
                    // With fewer than three groups and an empty group 1, slot 1 takes group 2's
                    // echo count and timings, and IoClay becomes 2.
                    if (this.modePar.NoE[1] == 0)
                    {
                        this.echoCurvePar.Name[1] = HiddenStrings.HiddenString.Get(15698);
                        this.echoCurvePar.NoE[1] = this.modePar.NoE[2];
                        this.echoCurvePar.Tw[1] = this.modePar.Tw[2];
                        this.echoCurvePar.Te[1] = this.modePar.Te[2];
                        this.echoCurvePar.IoClay = 2;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 磁共振T2分布深度校正面板类。
    /// </summary>
    public class T2DFacePar
    {
        /// <summary>
        /// GetAndSetWellIndex sets this to the first index of the depth channel.
        /// </summary>
        public float TopIndexWell;

        public float BotIndexWell;

        public float levIndexWell;

        /// <summary>
        /// Processing start index, also set from the depth channel by GetAndSetWellIndex.
        /// </summary>
        public float TopIndexProc;

        public float BotIndexProc;

        public float topDepWell;

        public float botDepWell;

        /// <summary>
        /// Start of the output depth grid. WorkStart loads it from a stream, and GetEqSpaceDepIp
        /// clips it to the data.
        /// </summary>
        public float topDep;

        public float botDep;

        /// <summary>
        /// Output depth step. Buffer sizes and level counts divide by it, so it must be non-zero.
        /// </summary>
        public float rLev;

        /// <summary>
        /// Added to the start and end depths of every echo channel that is written.
        /// </summary>
        public float depOffMr;

        /// <summary>
        /// Added to the start and end depths of the written GR channel.
        /// </summary>
        public float depOffGr;

        public float GRGain;

        public float GROff;

        /// <summary>
        /// Window length shared by the GR weights, GR smoothing and echo stacking. GRT2D treats
        /// zero or less as 1.
        /// </summary>
        public int NumStkGR;

        /// <summary>
        /// Initializes a new instance of the <see cref="T2DFacePar" /> class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public T2DFacePar()
        {
            // These defaults stand whenever WorkStart does not load a saved parameter stream. In
            // that case the depth stream overrides topDep and botDep.
            this.TopIndexWell = 0.0f;
            this.BotIndexWell = 100000.0f;
            this.levIndexWell = 1.0f;

            this.TopIndexProc = 0.0f;
            this.BotIndexProc = 100000.0f;

            this.topDepWell = 1000.0f;
            this.botDepWell = 5000.0f;

            this.topDep = 1000.0f;
            this.botDep = 5000.0f;
            this.rLev = 0.1f;

            this.depOffMr = 0.0f;
            // Unless a stream replaces this offset, the GR channel is written 11.92 depth units
            // shallower than the grid.
            this.depOffGr = -11.92f;

            this.GRGain = 0.3f;
            this.GROff = 0.0f;

            this.NumStkGR = 7;
        }
    }
}
