/*
 * Splits packed raw echo curves in a WIS file into separate display, gain and amplitude channels.
 * WorkStart opens the file read-write, reads a code-system stream, and takes the depack settings
 * either from a stored XML stream or from defaults. UnpackProcess then writes those settings back
 * and finds the packets from a signature stream. For each packet it reads the header bytes and
 * channel values, has MREXDePack decode them, and writes three new channels. It ends by storing
 * rawEchoCurve as XML. Call WorkStart first, UnpackProcess next, and WorkOver last to close the
 * file.
 */
namespace Bravitix.LoggingDataIO.XTFIO
{
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Xml.Serialization;
    using Bravitix.LoggingDataIO.WIS;

    /// <summary>
    /// Settings that are round-tripped through the "MREXDePackFacePar" stream with XmlSerializer,
    /// so the fields must stay public with a parameterless constructor.
    /// </summary>
    public class MREXDePackFacePar
    {
        public int NoSelectPackNameHeader;
        public string[] PackNameHeader;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MREXDePackFacePar()
        {
            this.NoSelectPackNameHeader = 0;
            this.PackNameHeader = new string[] { "DMeasTime", "RtubeGPSSpeed", "RtubeGPSPosX" };
        }
    }

    /// <summary>
    /// Defaults give a single-element curve of type 4, the same curve type UnpackProcess uses for
    /// the channels it creates.
    /// </summary>
    public class MREXPackCurve
    {
        public string Name;
        public string Unit;
        public int Type;
        public int Element;
        public string Descript;
        public int offset;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MREXPackCurve()
        {
            this.Name = "";
            this.Unit = "";
            this.Type = 4;
            this.Element = 1;
            this.Descript = "";
            this.offset = 0;
        }
    }

    /// <summary>
    /// The empty constructor leaves the strings null and the numbers zero.
    /// </summary>
    public class MREXPackParameter
    {
        public string Name;
        public string Unit;
        public string Descript;
        public int Type;
        public float Value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MREXPackParameter()
        {
        }
    }

    public class MRExUnPackMD
    {
        /// <summary>
        /// Stays null until WorkStart creates it, which is why WorkOver checks for null.
        /// </summary>
        private WISOperater wisOperater;
        public MREXDePack mrexDePackAL;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UnpackProcess()
        {
            // Serializes the current settings and stores them in the file, so a later WorkStart
            // with ParamSource 1 can load them back.
            MemoryStream faceParStream = new MemoryStream();
            new XmlSerializer(typeof(MREXDePackFacePar)).Serialize(faceParStream, this.mrexDePackAL.mrexDePackFacePar);
            // Serialize leaves the stream positioned at its end, so without the rewind to 0
            // ReadToEnd would return an empty string.
            StreamReader faceParReader = new StreamReader(faceParStream) {
                BaseStream = { Position = 0L }
            };
            string faceParStr = faceParReader.ReadToEnd();
            faceParReader.Close();
            // The count passed is the number of characters, not bytes.
            int faceParCount = faceParStr.Length;
            this.wisOperater.WriteStream("MREXDePackFacePar", faceParStr, faceParCount, 1);
            string packSignature = "";
            // faceParCount is reused here as the ref count for the signature read. If the read
            // fails, the method returns before any channel is written.
            if (this.wisOperater.ReadStream(HiddenStrings.HiddenString.Get(27172), ref packSignature, ref faceParCount) <= 0)
            {
                return false;
            }
            // Everything the loop reads from mrexDePackAL is used after this call: NumOfPack,
            // PackHeaderName, PackName, rawEchoCurve.NameNo and NoE.
            this.mrexDePackAL.MRExSearchRawEchoPacketCurve(packSignature);
            int numOfPack = this.mrexDePackAL.NumOfPack;
            int rOnChan = 1;
            for (int i = 0; i < numOfPack; i++)
            {
                string key = this.mrexDePackAL.PackHeaderName[i];
                byte[] headerBytes;
                int headerLength;
                // A failure on packet i returns false, but the channels from packets before i stay
                // written and rawEchoCurve is not stored.
                if (this.wisOperater.ReadStreamBytes(key, out headerBytes, out headerLength) <= 0)
                {
                    return false;
                }
                this.mrexDePackAL.MRExDePackHeader(i, headerBytes);
                string str2 = this.mrexDePackAL.PackName[i];
                float indexStart;
                float indexEnd;
                float indexSpacing;
                int numElements;
                int numLevels;
                this.wisOperater.GetChannelAttr(str2, out indexStart, out indexEnd, out indexSpacing, out numElements, out numLevels);
                // The buffer holds every element of every level. For example, 8 elements over 1000
                // levels gives 8000 floats.
                int length = numElements * numLevels;
                float[] values = new float[length];
                this.wisOperater.ReadChannelValue(str2, rOnChan, numLevels, ref values, ref length);
                float[] bitGain;
                float[] relativeAmplitude;
                float[] zDisplayValue;
                this.mrexDePackAL.MRExDePackCurvefloat(i, values, numElements, numLevels, out bitGain, out relativeAmplitude, out zDisplayValue);
                int cOnChan = 0;
                // Reset on each pass because ReadChannelValue takes it by ref.
                rOnChan = 1;
                // The display channel holds one curve, so its count is just numLevels.
                string name = "A" + this.mrexDePackAL.rawEchoCurve.NameNo[i];
                int curveType = 4;
                int numCurves = 1;
                int count = numLevels;
                this.wisOperater.SetNewOrUpdateChanObjEntry(name, HiddenStrings.HiddenString.Get(43694), curveType, indexStart, indexEnd, indexSpacing, numCurves, numLevels);
                this.wisOperater.WriteChannelValue(name, zDisplayValue, count, cOnChan, rOnChan);
                name = HiddenStrings.HiddenString.Get(22102) + this.mrexDePackAL.rawEchoCurve.NameNo[i];
                // The gain and amplitude channels each hold NoE[i] curves. With NoE 16 and 1000
                // levels, count is 16000. Both channels share the same unit string and depth
                // range.
                numCurves = this.mrexDePackAL.rawEchoCurve.NoE[i];
                count = numCurves * numLevels;
                this.wisOperater.SetNewOrUpdateChanObjEntry(name, HiddenStrings.HiddenString.Get(1322), curveType, indexStart, indexEnd, indexSpacing, numCurves, numLevels);
                this.wisOperater.WriteChannelValue(name, bitGain, count, cOnChan, rOnChan);
                name = HiddenStrings.HiddenString.Get(22110) + this.mrexDePackAL.rawEchoCurve.NameNo[i];
                this.wisOperater.SetNewOrUpdateChanObjEntry(name, HiddenStrings.HiddenString.Get(1322), curveType, indexStart, indexEnd, indexSpacing, numCurves, numLevels);
                this.wisOperater.WriteChannelValue(name, relativeAmplitude, count, cOnChan, rOnChan);
            }
            // Reached only when every packet succeeded; the rawEchoCurve state built by the
            // depacking calls is then saved as XML.
            MemoryStream serializationStream = new MemoryStream();
            new XmlSerializer(typeof(RawEchoCurve)).Serialize(serializationStream, this.mrexDePackAL.rawEchoCurve);
            StreamReader reader = new StreamReader(serializationStream) {
                BaseStream = { Position = 0L }
            };
            string signStr = reader.ReadToEnd();
            reader.Close();
            int charCount = signStr.Length;
            this.wisOperater.WriteStream(HiddenStrings.HiddenString.Get(27970), signStr, charCount, 1);
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MRExUnPackMD()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool WorkStart(string WorkFileName, int ParamSource)
        {
            this.wisOperater = new WISOperater();
            this.wisOperater.OpenFile(WorkFileName, "RW");
            this.mrexDePackAL = new MREXDePack();
            string s = "";
            int NumOfChar = 0;
            // If the code-system stream is missing, the method returns false with the file still
            // open, so WorkOver is still needed to close it.
            if (this.wisOperater.ReadStream(HiddenStrings.HiddenString.Get(27192), ref s, ref NumOfChar) <= 0)
            {
                return false;
            }
            this.mrexDePackAL.GetCodeSystem(s);
            s = "";
            // NumOfChar is reused as the ref count for this second read.
            int faceParResult = this.wisOperater.ReadStream("MREXDePackFacePar", ref s, ref NumOfChar);
            // Stored settings are used only when ParamSource is 1 and the read returned nonzero.
            // In every other case the defaults are used.
            if ((ParamSource == 1) && (faceParResult != 0))
            {
                // The string is turned back into bytes with the system default encoding before it
                // is deserialized.
                MemoryStream faceParStream = new MemoryStream(Encoding.Default.GetBytes(s));
                this.mrexDePackAL.mrexDePackFacePar = (MREXDePackFacePar) new XmlSerializer(typeof(MREXDePackFacePar)).Deserialize(faceParStream);
                faceParStream.Close();
                return true;
            }
            this.mrexDePackAL.mrexDePackFacePar = new MREXDePackFacePar();
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WorkOver()
        {
            // If WorkStart was never called, this does nothing.
            if (this.wisOperater != null)
            {
                this.wisOperater.CloseFile();
            }
        }
    }

    /// <summary>
    /// Plain holder for one curve's header fields; only the constructor does any work.
    /// </summary>
    public class XTFCurve
    {
        public int IsSelect;
        public string Name;
        public string NameLIS;
        public string Unit;
        public float IndexStart;
        public float IndexEnd;
        public float IndexSpacing;
        public float TimeIncrement;
        public float StartTime;
        public float StationaryDepth;
        public float OffsetDepthRef;
        public string IndexUnit;
        public string StationaryDepthUnit;
        public string TimeIncrementUnit;
        public string StartTimeUnit;
        public int NumCurveHeaderBlock;
        public int CurveLastBlockNo;
        public int CurveHeaderBlockNo;
        public int NumLev;
        public int Dimension;
        public int[] ElementOfDim;
        public int Samples;
        public int TypeCurve;
        public int TypeData;
        public int TypeVerIndex;
        public int TypeHorIndex;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public XTFCurve()
        {
            // The array always has six slots, whatever value Dimension holds.
            this.ElementOfDim = new int[6];
        }
    }
}
