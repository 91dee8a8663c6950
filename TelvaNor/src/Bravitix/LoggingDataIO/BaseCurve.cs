/*
 * Holds one logging curve in memory: its name, unit, depth range, depth step, level count, samples
 * and arrays per level, time step and start, and a flat float array of values. The class only
 * stores these fields, and nothing checks that the depth range, step, level count and values
 * length agree, so callers must keep them consistent.
 */
namespace Bravitix.LoggingDataIO
{
    public class BaseCurve : ICurve, IWave, IArray
    {

        /// <summary>
        /// Defaults describe a 0 to 1000 depth range at 0.1 step but with zero levels and an empty
        /// value array, so the depth fields do not match the data until they are set.
        /// </summary>
        public BaseCurve()
            : base()
        {
            _name = string.Empty;
            _unit = string.Empty;
            _topdep = 0.0f;
            _botdep = 1000.0f;
            _space = 0.1f;
            _levelcount = 0;
            _samplecont = 1;
            _arraycount = 1;
            _value = new float[0];

            _timesapce = 1;
            _timebegin = 0;
        }

        /// <summary>
        /// Chains to the default constructor first, so arraycount, TimeSpacing and TimeBegin keep
        /// their defaults of 1, 1 and 0.
        /// </summary>
        public BaseCurve(string name, string unit, float topdep, float botdep, float levl, int numlev, int samples, float[] value)
            : this()
        {
            this._name = name;
            this._unit = unit;
            this._topdep = topdep;
            this._botdep = botdep;
            this._space = levl;
            this._levelcount = numlev;
            this._samplecont = samples;
            // The caller's array reference is stored as given, not copied, so later changes to
            // that array show through values.
            this._value = value;
        }

        private string _name;
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _unit;
        public string unit
        {
            get { return _unit; }
            set { _unit = value; }
        }
        private float _topdep;
        public float topdep
        {
            get { return _topdep; }
            set { _topdep = value; }
        }
        private float _botdep;
        public float botdep
        {
            get { return _botdep; }
            set { _botdep = value; }
        }

        private float _space;
        public float spacing
        {
            get { return _space; }
            set { _space = value; }
        }
        private int _levelcount;
        public int numlev
        {
            get { return _levelcount; }
            set { _levelcount = value; }
        }

        private float[] _value;
        public float[] values
        {
            get { return _value; }
            set { _value = value; }
        }

        private int _samplecont;
        public int samples
        {
            get { return _samplecont; }
            set { _samplecont = value; }
        }

        /// <summary>
        /// Defaults to 1 from the default constructor and is not set by the full constructor.
        /// </summary>
        private float _timesapce;
        public float TimeSpacing
        {
            get { return _timesapce; }
            set { _timesapce = value; }
        }
        private float _timebegin;
        public float TimeBegin
        {
            get { return _timebegin; }

            set { _timebegin = value; }
        }

        private int _arraycount;
        public int arraycount
        {
            get { return _arraycount; }
            set { _arraycount = value; }
        }

    }
}
