namespace Bravitix.T2Inversion
{
    /// <summary>
    /// T2反演结果
    /// </summary>
    public class T2InversionResult
    {
        /// <summary>
        /// T2反演时间序列
        /// </summary>
        public float[] T2Time;
        /// <summary>
        /// T2反演幅度序列
        /// </summary>
        public float[] T2Amp;
        /// <summary>
        /// 误差值
        /// </summary>
        public float CHI;
        /// <summary>
        /// 回波时间序列
        /// </summary>
        public float[] ECHOTime;
        /// <summary>
        /// 拟合回波
        /// </summary>
        public float[] FECHO;

        /// <summary>
        /// Arrays start empty rather than null, so readers can take Length before an inversion
        /// fills them.
        /// </summary>
        public T2InversionResult()
        {
            this.T2Time = new float[0];
            this.T2Amp = new float[0];
            this.ECHOTime = new float[0];
            this.FECHO = new float[0];
        }
    }
    /// <summary>
    /// T2反演参数
    /// </summary>
    public class T2InversionParam
    {
        /// <summary>
        /// 原始回波列名
        /// </summary>
        public string ECHO_Name;

        /// <summary>
        /// 原始回波数列名
        /// </summary>
        public string ECHON_Name;
        /// <summary>
        /// T2分布列名
        /// </summary>
        public string T2DIST_Name;
        /// <summary>
        /// 拟合回波列名
        /// </summary>
        public string FECHO_Name;
        /// <summary>
        /// 反演误差列名
        /// </summary>
        public string CHI_Name;
        /// <summary>
        /// 回波数列
        /// </summary>
        public float[] ECHO;
        /// <summary>
        /// 回波间隔(ms)
        /// </summary>
        public float TW;
        /// <summary>
        /// 回波间隔重复数
        /// </summary>
        public float TE;
        /// <summary>
        /// T2最小值(ms)
        /// </summary>
        public float T2Min;
        /// <summary>
        /// T2最大值(ms)
        /// </summary>
        public float T2Max;
        /// <summary>
        /// 反演方法id
        /// </summary>
        public int methodid;


        /// <summary>
        /// 是否开启对比
        /// </summary>
        public bool SNRStudy;
        /// <summary>
        /// SNR反演方法参数
        /// </summary>
        public float SNR;
        /// <summary>
        /// SNR反演方法参数
        /// </summary>
        public float SNRmin;
        /// <summary>
        /// SNR反演方法参数
        /// </summary>
        public float SNRmax;
        /// <summary>
        /// SNR反演方法参数
        /// </summary>
        public float SNRstep;
        /// <summary>
        /// 是否开启对比
        /// </summary>
        public bool T2CStudy;
        /// <summary>
        /// T2C反演方法参数
        /// </summary>
        public int T2C;
        /// <summary>
        /// T2C反演方法参数
        /// </summary>
        public int T2Cmin;
        /// <summary>
        /// T2C反演方法参数
        /// </summary>
        public int T2Cmax;
        /// <summary>
        /// T2C反演方法参数
        /// </summary>
        public int T2Cstep;
        /// <summary>
        /// 是否开启对比
        /// </summary>
        public bool ALFAStudy;
        /// <summary>
        /// ALFA反演方法参数
        /// </summary>
        public float ALFA;
        /// <summary>
        /// ALFA反演方法参数
        /// </summary>
        public float ALFAmin;
        /// <summary>
        /// ALFA反演方法参数
        /// </summary>
        public float ALFAmax;
        /// <summary>
        /// ALFA反演方法参数
        /// </summary>
        public float ALFAstep;

        /// <summary>
        /// Defaults cover only names, method id and the SNR, T2C and ALFA settings. ECHO stays
        /// null, and TW, TE, T2Min and T2Max stay zero until the caller sets them.
        /// </summary>
        public T2InversionParam()
        {
            this.ECHO_Name = "ECHO";
            this.ECHON_Name = "ECHON";
            this.T2DIST_Name = "T2DIST";
            this.FECHO_Name = "FECHO";
            this.CHI_Name = "CHI";
            this.methodid = 0;
            // Each setting has a min, max and step beside it, and each default lies inside its
            // range, for example SNR 100 between 5 and 1000. All three Study flags default to
            // false.
            this.SNR = 100.0f;
            this.SNRmin = 5.0f;
            this.SNRmax = 1000.0f;
            this.SNRstep = 10f;
            this.SNRStudy = false;
            // T2C is an int, unlike SNR and ALFA, so its range and step are whole numbers.
            this.T2C = 24;
            this.T2Cmin = 5;
            this.T2Cmax = 100;
            this.T2Cstep = 1;
            this.T2CStudy = false;
            this.ALFA = 5.0f;
            this.ALFAmin = 1.0f;
            this.ALFAmax = 100.0f;
            this.ALFAstep = 1.0f;
            this.ALFAStudy = false;
        }
    }
}
