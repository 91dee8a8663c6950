/*
 * Finds a likely acquisition mode for a WIS file and stores the result back in it. WorkStart opens
 * GlobalParameters.WisFile rather than its argument. MRILPGetModePrecess reads a parameter stream
 * and a step channel, then finds where a repeating counting pattern begins in that channel. It
 * reads 80 samples of three channels from that point, hands them with a database file name to
 * MrilpMode.MrilpModeSearch, and writes the search output as two streams. WorkOver closes the
 * file; all three calls share the WISOperater field and must come in that order.
 */
using System.Xml;
using Bravitix.LoggingDataIO.WIS;
using System.IO;

namespace TelvaNor.NMR1D_MRILP
{
    public class MRILPGetModeMD
    {
        WISOperater wisOperater = null;

        public MrilpMode mrilpGetModeAL;
        public MRILPGetModeMD()
        {
            ObfuscatorInit.ObfuscatorRuntime.Initialize();
        }
        public bool WorkStart(string WorkFileName)
        {
            wisOperater = new WISOperater();
            wisOperater.OpenFile(GlobalParameters.WisFile, HiddenStrings.HiddenString.Get(14330));

            return true;
        }
        public bool MRILPGetModePrecess(string ModeDBFileName)
        {
            bool IsSuccess = true;

            #region 数据区划分

            string strParamPar = "";
            int nParLen = 0;
            // The parameter text is not parsed here; it is passed unchanged to the mode search.
            int nRetRes = wisOperater.ReadStream(HiddenStrings.HiddenString.Get(21954), ref strParamPar, ref nParLen);
            if (nRetRes <= 0) IsSuccess = false;

            float waveStart, deltWave, deltTime;
            int nSampleCount, nChanLen;
            nRetRes = wisOperater.GetChannelAttr(HiddenStrings.HiddenString.Get(22222), out waveStart, out deltWave, out deltTime, out nChanLen, out nSampleCount);
            if (nRetRes <= 0) IsSuccess = false;
            float[] fData = new float[nSampleCount];
            int nLenStart = 1;
            int retLen = 0;
            nRetRes = wisOperater.ReadChannelValue(HiddenStrings.HiddenString.Get(22222), nLenStart, nSampleCount, ref fData, ref retLen);
            if (nRetRes <= 0) IsSuccess = false;
            if (!IsSuccess) return IsSuccess;

            //Search Start
            float MaxVal = 0;
            for (int i = 0; i < nSampleCount; i++)
            {
                if (fData[i] > MaxVal) MaxVal = fData[i];
            }
            // MaxVal starts at 0 and is rounded to the nearest whole number, so a peak of 4.7
            // gives StepCount (int)5.2 + 1 = 6; if no value is positive, StepCount is 1.
            int StepCount = (int)(MaxVal + 0.5) + 1;
            nLenStart = 0;
            // The bound keeps the highest index read, i + 2*StepCount - 1, below nSampleCount.
            for (int i = 0; i < nSampleCount - 2 * StepCount; i++)
            {
                // A start is a near-zero sample followed by values rising by one up to StepCount
                // values, with the next StepCount values also rising by one, e.g. 0,1,2,3,4,5 then
                // six more rising values for StepCount 6; when StepCount is 1 the inner loop does
                // not run and the first near-zero sample is taken.
                if (fData[i] < 0.01)
                {
                    bool IsFirst = true;
                    for (int j = 0; j < StepCount - 1; j++)
                    {
                        // Adding 0.5 and truncating means a difference from 0.5 up to just below
                        // 1.5 counts as one step.
                        if ((int)(fData[i + j + 1] - fData[i + j] + 0.5) != 1) IsFirst = false;
                        if ((int)(fData[i + j + 1 + StepCount] - fData[i + j + StepCount] + 0.5) != 1) IsFirst = false;
                    }
                    if (IsFirst)
                    {
                        // Adding one turns the zero-based index into the one-based start that
                        // ReadChannelValue used above, so nLenStart stays 0 only when no match was
                        // found.
                        nLenStart = i + 1;
                        break;
                    }
                }
            }
            if (nLenStart == 0) IsSuccess = false;
            if (!IsSuccess) return IsSuccess;

            //Search End
            float[] SearStep = new float[80], SearCax = new float[80], SearCar = new float[80];
            // From here on nSampleCount is the window length: 80 samples from the found start.
            nSampleCount = 80;

            nRetRes = wisOperater.ReadChannelValue(HiddenStrings.HiddenString.Get(21988), nLenStart, nSampleCount, ref SearCax, ref retLen);
            if (nRetRes <= 0) IsSuccess = false;

            nRetRes = wisOperater.ReadChannelValue(HiddenStrings.HiddenString.Get(22222), nLenStart, nSampleCount, ref SearStep, ref retLen);
            if (nRetRes <= 0) IsSuccess = false;

            nRetRes = wisOperater.ReadChannelValue(HiddenStrings.HiddenString.Get(22234), nLenStart, nSampleCount, ref SearCar, ref retLen);
            if (nRetRes <= 0) IsSuccess = false;
            #endregion

            if (!IsSuccess) return IsSuccess;

            mrilpGetModeAL = new MrilpMode();
            // maybeMode and the three display strings read below are taken from this object after
            // the search.
            mrilpGetModeAL.MrilpModeSearch(ModeDBFileName, strParamPar, SearStep, SearCax, SearCar);
            #region 数据转换打包

            //Maybemode Data转换
            string strShowInfo = "";
            nParLen = 0;

            MemoryStream memStr = new MemoryStream();
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(MaybeMode));
            // maybeMode is stored as XML text in one stream.
            serializer.Serialize(memStr, mrilpGetModeAL.maybeMode);
            StreamReader reader = new StreamReader(memStr);
            reader.BaseStream.Position = 0;
            strShowInfo = reader.ReadToEnd();
            reader.Close();
            nParLen = strShowInfo.Length;
            wisOperater.WriteStream(HiddenStrings.HiddenString.Get(22056), strShowInfo, nParLen, 1);

            //Mode Data转换
            strShowInfo = "";
            nParLen = 0;
            // The three display strings are joined in this order and stored as plain text in a
            // second stream.
            strShowInfo = mrilpGetModeAL.DataStrShow + mrilpGetModeAL.ModeStrShow + mrilpGetModeAL.ParaStrShow;
            nParLen = nParLen = strShowInfo.Length;
            wisOperater.WriteStream(HiddenStrings.HiddenString.Get(22078), strShowInfo, nParLen, 1);

            #endregion
            return IsSuccess;
        }

        public void WorkOver()//专用，必须写，不然series文件无法closed
        {
            // This runs without error even when WorkStart was never called, since the field starts
            // out null.
            if (wisOperater != null) wisOperater.CloseFile();
        }
    }
}
