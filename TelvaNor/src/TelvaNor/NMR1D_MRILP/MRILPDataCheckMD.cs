/*
 * Prepares and applies a data revision on a WIS file through three calls that must come in order.
 * WorkStart opens the file and loads DataCheckFacePar settings into a new MrilPDataCheck.
 * MRILPDataCheckPrecess saves those settings back, reads four channels, copies up to three of them
 * to extra channels, and then overwrites them with the output of DataRevisePrecess. WorkOver
 * closes the file. All three share the WISOperater field, so calling the processing method before
 * WorkStart finds it null.
 */
using System.Text;
using Bravitix.LoggingDataIO.WIS;
using System.IO;

namespace TelvaNor.NMR1D_MRILP
{
    public class MRILPDataCheckMD
    {
        WISOperater wisOperater = null;

        /// <summary>
        /// Holds the settings in facePar that WorkStart fills and whose IsRAMP, IsGRP and IsCACT
        /// flags the processing method checks.
        /// </summary>
        public MrilPDataCheck mrilpDataCheckAL;
        public MRILPDataCheckMD()
        {
            ObfuscatorInit.ObfuscatorRuntime.Initialize();
        }
        /// <summary>
        /// ParamSource 1 asks for the settings saved in the file; any other value, or a ReadStream
        /// result of zero, falls back to a new DataCheckFacePar with its default values.
        /// </summary>
        public bool WorkStart(string WorkFileName, int ParamSource)
        {
            wisOperater = new WISOperater();
            wisOperater.OpenFile(WorkFileName, HiddenStrings.HiddenString.Get(14330));

            mrilpDataCheckAL = new MrilPDataCheck();

            string strShowInfo = "";
            int nParLen = 0;
            int isnchan = wisOperater.ReadStream(HiddenStrings.HiddenString.Get(23312), ref strShowInfo, ref nParLen);
            if (ParamSource == 1 && isnchan != 0)
            {
                System.Xml.Serialization.XmlSerializer xmltra = new System.Xml.Serialization.XmlSerializer(typeof(DataCheckFacePar));
                // The stored text is turned into bytes with the platform default encoding before
                // the XML serializer parses it.
                System.IO.MemoryStream ms = new System.IO.MemoryStream(System.Text.Encoding.Default.GetBytes(strShowInfo));
                mrilpDataCheckAL.facePar = (DataCheckFacePar)xmltra.Deserialize(ms);
                ms.Close();
            }
            else
            {
                mrilpDataCheckAL.facePar = new DataCheckFacePar();
            }

            return true;
        }
        public bool MRILPDataCheckPrecess()
        {
            bool IsSuccess = true;

            //Paramater区写入数据
            MemoryStream memStr = new MemoryStream();
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(DataCheckFacePar));
            // Writes the current settings back to the same stream that WorkStart read, so a later
            // run with ParamSource 1 finds them.
            serializer.Serialize(memStr, mrilpDataCheckAL.facePar);
            StreamReader reader = new StreamReader(memStr);
            // The serializer leaves the position at the end of the stream, so it is rewound before
            // the XML is read back as text.
            reader.BaseStream.Position = 0;
            string strShowInfo = reader.ReadToEnd();
            reader.Close();
            int nParLen = strShowInfo.Length;
            wisOperater.WriteStream(HiddenStrings.HiddenString.Get(23312), strShowInfo, nParLen, 1);

            #region 数据区时间域划分
            float waveStart, deltWave, deltTime;
            int nSampleCount, nChanLen;
            int nRetRes = wisOperater.GetChannelAttr(HiddenStrings.HiddenString.Get(22044), out waveStart, out deltWave, out deltTime, out nChanLen, out nSampleCount);
            // A failure here only clears the flag; the arrays are still allocated, all four reads
            // still run, and the method returns false at the check after them.
            if (nRetRes <= 0) IsSuccess = false;
            // The first channel holds nChanLen values per sample, so 1000 samples of 64 values
            // need 64000 floats; the other three arrays hold one value per sample.
            int nSumSample = nSampleCount * nChanLen;
            float[] fRamData = new float[nSumSample];
            float[] fGPRData = new float[nSampleCount];
            float[] fCAXData = new float[nSampleCount];
            float[] fCARData = new float[nSampleCount];

            // Reads start at sample 1, and the writes further down reuse this value as their
            // start.
            int nLenStart = 1;
            int retLen = 0;
            int ChanInt = nChanLen;

            nRetRes = wisOperater.ReadChannelValue(HiddenStrings.HiddenString.Get(22044), nLenStart, nSampleCount, ref fRamData, ref retLen);
            if (nRetRes <= 0) IsSuccess = false;
            nRetRes = wisOperater.ReadChannelValue(HiddenStrings.HiddenString.Get(21988), nLenStart, nSampleCount, ref fGPRData, ref retLen);
            if (nRetRes <= 0) IsSuccess = false;
            nRetRes = wisOperater.ReadChannelValue(HiddenStrings.HiddenString.Get(22222), nLenStart, nSampleCount, ref fCAXData, ref retLen);
            if (nRetRes <= 0) IsSuccess = false;
            nRetRes = wisOperater.ReadChannelValue(HiddenStrings.HiddenString.Get(22234), nLenStart, nSampleCount, ref fCARData, ref retLen);
            if (nRetRes <= 0) IsSuccess = false;
            if (!IsSuccess) return IsSuccess;
            string strLine = "";
            #endregion

            int nChanType = 4;//4-L3

            int nStart = 0;
            if (mrilpDataCheckAL.facePar.IsRAMP == 1)
            {
                // These copies are written before DataRevisePrecess, which takes the arrays by
                // ref, so the extra channels keep the values as read; moving these writes below
                // that call would store revised data instead.
                wisOperater.SetNewOrUpdateChanObjEntry(HiddenStrings.HiddenString.Get(23346), strLine, nChanType, waveStart, deltWave, deltTime, nChanLen, nSampleCount);
                wisOperater.WriteChannelValue(HiddenStrings.HiddenString.Get(23346), fRamData, nSumSample, nStart, nLenStart);
            }

            if (mrilpDataCheckAL.facePar.IsGRP == 1)
            {
                wisOperater.SetNewOrUpdateChanObjEntry(HiddenStrings.HiddenString.Get(23360), strLine, nChanType, waveStart, deltWave, deltTime, 1, nSampleCount);
                wisOperater.WriteChannelValue(HiddenStrings.HiddenString.Get(23360), fGPRData, nSampleCount, nStart, nLenStart);
            }

            if (mrilpDataCheckAL.facePar.IsCACT == 1)
            {
                wisOperater.SetNewOrUpdateChanObjEntry(HiddenStrings.HiddenString.Get(23372), strLine, nChanType, waveStart, deltWave, deltTime, 1, nSampleCount);
                wisOperater.WriteChannelValue(HiddenStrings.HiddenString.Get(23372), fCAXData, nSampleCount, nStart, nLenStart);
            }

            // fCARData is passed without ref and is neither copied to an extra channel nor written
            // back.
            mrilpDataCheckAL.DataRevisePrecess(ref fRamData, ChanInt, ref fGPRData, ref fCAXData, fCARData, nSampleCount);

            // Each revised array goes back to its source channel only when its flag is 1, the same
            // flags that chose the copies, so a channel whose flag is 0 keeps its file values.
            if (mrilpDataCheckAL.facePar.IsRAMP == 1) wisOperater.WriteChannelValue(HiddenStrings.HiddenString.Get(22044), fRamData, nSumSample, nStart, nLenStart);
            if (mrilpDataCheckAL.facePar.IsGRP == 1) wisOperater.WriteChannelValue(HiddenStrings.HiddenString.Get(21988), fGPRData, nSampleCount, nStart, nLenStart);
            if (mrilpDataCheckAL.facePar.IsCACT == 1) wisOperater.WriteChannelValue(HiddenStrings.HiddenString.Get(22222), fCAXData, nSampleCount, nStart, nLenStart);

            // IsSuccess is always true here, because any failed read returned earlier; the results
            // of the writes are not checked.
            return IsSuccess;
        }

        public void WorkOver()//专用，必须写，不然series文件无法closed
        {
            // The null check lets this run even when WorkStart was never called.
            if (wisOperater != null) wisOperater.CloseFile();
        }
    }
}
