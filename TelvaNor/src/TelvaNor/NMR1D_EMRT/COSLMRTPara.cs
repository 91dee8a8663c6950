/*
 * Plain holders with public fields for the depth window, grid step, depth channel name, offset,
 * scale and smoothing width, for a depth curve with its sampling and direction, and for one echo
 * combination set.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;


namespace TelvaNor.NMR1D_EMRT
{
    public class COSLMRTT2DFacePara
    {
        public Single topDep;
        public Single botDep;
        public Single rLev;

        public String DepthName;
        public Single DepthOffset;
        public Single DepthScaleFactor;

        public Int32 NoEchoSmoothLevel;

        [MethodImpl(MethodImplOptions.NoInlining)] public COSLMRTT2DFacePara()
        {
            topDep = 0;
            botDep = 10000;
            rLev = 0.0762f;

            DepthName = "DEPT";
            DepthOffset = 0;
            DepthScaleFactor = 0.3048f;

            // Number of raw rows averaged into each grid level when echoes are resampled onto
            // depth.
            NoEchoSmoothLevel = 4;
        }
    }

    public class COSLMRTDEPTHCurve
    {
        public Int32 IsExist;

        public Int32 Direction;
        public Single TopDep;
        public Single BotDep;
        public Single Rlev;
        public Int32 NumLev;
        public Single ScaleFactor;
        public Single[] Value;
        [MethodImpl(MethodImplOptions.NoInlining)] public COSLMRTDEPTHCurve()
        {
            IsExist = 0;
            // 1 means depth rises with index and -1 means it falls; ReviseAndScaleDepthCurve
            // recomputes it from the data.
            Direction = 1;
        }
    }

    public class COSLMRTEchoCombinePara
    {
        public Int32 NoE;
        public Single Tw;
        public Single Te;
        public Int32 NumCoGrp; 		// 1到NumCoGrp总共NumCoGrp组
        public Int32[] IdGroup;
        public Single[] Weight;

        [MethodImpl(MethodImplOptions.NoInlining)] public COSLMRTEchoCombinePara()
        {
            // Both arrays are fixed at 30 slots, so NumCoGrp cannot exceed 30.
            IdGroup = new Int32[30];
            Weight = new Single[30];
        }
    }


}
