/*
 * Holds one working set for the SCM processing: a parameter block, an echo curve and a group of
 * float arrays. The constructor gives the parameters the defaults set by SCM_Par and the echo a
 * new BaseCurve. Every array stays null until something assigns it. The array fields share their
 * names with string fields of SCM_Par.
 */
using System.Runtime.CompilerServices;
using Bravitix.LoggingDataIO;


namespace TelvaNor.NMR_SpecialMethod
{
    /// <summary>
    /// 小波压缩数据类
    /// SCM=Special Code Method
    /// </summary>
    public class SCM_Data
    {
        #region Public Variables
        public SCM_Par FacePar;    //参数
        public IWave Echo;
        public float[] distt;
        public float[] dists;
        public float[] distc;
        public float[] binset;
        public float[] cd;
        public float[] t2lm;
        public float[] ptr;
        public float[] spc;
        public float[] sps;
        public float[] skps;
        public float[] skpc;
        public float[] dms;
        public float[] dmc;
        public float[] kps;
        public float[] kpc;
        public float[] change;
        #endregion
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SCM_Data()
        {
            FacePar = new SCM_Par();
            // Echo is typed as the IWave interface, and BaseCurve is the concrete object it starts
            // with.
            Echo = new BaseCurve();
            // None of the arrays is allocated here, so code must assign each one before indexing
            // it.
            distt = null;
            dists = null;
            distc = null;
            binset = null;
            cd = null;
            t2lm = null;
            ptr = null;
            spc = null;
            sps = null;
            skps = null;
            skpc = null;
            dms = null;
            dmc = null;
            kps = null;
            kpc = null;
            change = null;
        }
    }
}
