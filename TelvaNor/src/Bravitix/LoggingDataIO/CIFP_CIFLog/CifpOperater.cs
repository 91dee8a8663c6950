/*
 * Reads and writes CIF+ files that hold curves, waves and text items. The header is a string mark
 * and two version numbers, and every object after it is an appended record. Because the file is
 * shared for read and write, other instances may append to it. Each lookup or write first calls
 * ReadObjects, which parses only the bytes past _scanned into _objects and _names. WriteObject
 * always appends at the end, so rewriting a name adds a new record that replaces the old one in
 * the tables, and earlier bytes are never changed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;
using Bravitix.LoggingDataIO.CIFPlus;

namespace Bravitix.LoggingDataIO.CIFP_CIFLog
{
    /// <summary>
    /// 提供CIF+工程数据文件(曲线、波列和文档项)的读写功能
    /// 文件结构: 文件标识、主版本、子版本,其后为依次追加的对象记录;
    /// 同名对象以最后写入的记录为准,名称不限长度、不分大小写
    /// </summary>
    public class CifpOperater : ILoggingDataBaseOperater
    {
        #region 文件操作相关成员

        //对象记录类型
        private const int CIFP_CURVE = (int)LoggingDataType.Curve;
        private const int CIFP_WAVE = (int)LoggingDataType.Wave;
        /// <summary>
        /// Kind 100 marks a document item and lies outside the two LoggingDataType values above.
        /// ReadObjects and WriteObject branch on it to store one string instead of the numeric
        /// header and the values.
        /// </summary>
        private const int CIFP_DOC = 100;

        /// <summary>
        /// 对象表中的一项
        /// </summary>
        private class CifpObject
        {
            /// <summary>
            /// Holds one record as read or written. A later record with the same name replaces this
            /// one in _objects.
            /// </summary>
            public string Name;
            public int Kind;
            public string Unit;
            public float TopDep;
            public float BotDep;
            public float Spacing;
            public int NumLev;
            public int Samples;
            public float TimeBegin;
            public float TimeSpacing;
            /// <summary>
            /// Counts floats, not levels, so the values span ValueCount × 4 bytes starting at
            /// ValueOffset.
            /// </summary>
            public int ValueCount;
            public long ValueOffset;   //数据在文件中的偏移量
            /// <summary>
            /// Set only for kind CIFP_DOC. For document items the numeric fields keep their
            /// defaults.
            /// </summary>
            public string Doc;
        }

        /// <summary>
        /// Opened with FileShare.ReadWrite, so other instances can append to the file while this
        /// one holds it.
        /// </summary>
        private FileStream _fs;
        private string _fileName = "";
        /// <summary>
        /// Always rests on a record boundary, because it moves only past records that were fully
        /// read or fully written. A record still being written is therefore re-read from its start
        /// on the next scan.
        /// </summary>
        private long _scanned;   //已读入对象表的文件长度
        /// <summary>
        /// Sets the order GetCurvsName returns. A name appears once however often it is rewritten,
        /// in the spelling of its first record.
        /// </summary>
        private List<string> _names = new List<string>();   //对象名称,按首次写入的顺序
        /// <summary>
        /// Case-insensitive, so "GR" and "gr" name one object and the later record wins.
        /// </summary>
        private Dictionary<string, CifpObject> _objects = new Dictionary<string, CifpObject>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// 打开一个CIF+文件,文件不存在或为空时新建
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <param name="password">打开方式(调用者给出的说明,文件总以读写方式打开)</param>
        /// <returns>打开成功则返回true</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool OpenFile(string fileName, string password)
        {
            // Clears the handle, _scanned and both tables so nothing from a previously open file
            // survives.
            CloseFile();
            // OpenOrCreate makes a missing file, which then has length 0 and takes the header
            // branch below.
            _fs = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            _fileName = fileName;
            // A new file and an existing empty file both get a header, so records can be appended
            // straight away.
            if (_fs.Length == 0)
            {
                WriteHeader();
                return true;
            }
            // A non-empty file without the expected mark or main version is closed again and left
            // unchanged.
            if (!ReadHeader())
            {
                CloseFile();
                return false;
            }
            ReadObjects();
            return true;
        }

        /// <summary>
        /// 创建一个新的CIF+文件,已有同名文件时清空
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <param name="password">打开方式</param>
        /// <returns>创建成功则返回true</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CreateFile(string fileName, string password)
        {
            CloseFile();
            // FileMode.Create truncates an existing file, so all of its records are lost.
            _fs = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
            _fileName = fileName;
            WriteHeader();
            return true;
        }

        /// <summary>
        /// 关闭文件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CloseFile()
        {
            if (_fs != null)
            {
                _fs.Close();
                _fs = null;
            }
            // Reset even when no file was open, so a later open always starts with empty tables.
            _scanned = 0;
            _names.Clear();
            _objects.Clear();
        }

        /// <summary>
        /// 写文件头:文件标识、主版本、子版本
        /// </summary>
        private void WriteHeader()
        {
            // The writer is not disposed, because disposing a BinaryWriter closes the stream it
            // wraps and _fs stays in use.
            BinaryWriter _bw = new BinaryWriter(_fs, Encoding.UTF8);
            _bw.BaseStream.Position = 0;
            _bw.Write(GlobalConst.CIFPLUS_FILE_MARK);
            _bw.Write(GlobalConst.CIFPLUS_MAIN_VERSION);
            _bw.Write(GlobalConst.CIFPLUS_SUB_VERSION);
            _bw.Flush();
            // At this point the header is the whole file, so the first record starts at the
            // current length.
            _scanned = _fs.Length;
        }

        /// <summary>
        /// 读文件头,不是CIF+文件时返回false
        /// </summary>
        private bool ReadHeader()
        {
            BinaryReader _br = new BinaryReader(_fs, Encoding.UTF8);
            _br.BaseStream.Position = 0;
            try
            {
                // ReadString reads a length prefix first. A foreign file whose first bytes give a
                // length past its end throws EndOfStreamException, which the catch turns into
                // false.
                if (_br.ReadString() != GlobalConst.CIFPLUS_FILE_MARK)
                    return false;
                if (_br.ReadInt16() != GlobalConst.CIFPLUS_MAIN_VERSION)
                    return false;
                // The sub version is read only to skip it, so any sub version is accepted once the
                // main version matches.
                _br.ReadInt16();
            }
            catch (Exception)
            {
                return false;
            }
            _scanned = _fs.Position;
            return true;
        }

        /// <summary>
        /// 读入自上次读取后追加的对象记录(同一文件可被多个对象同时打开)
        /// </summary>
        private void ReadObjects()
        {
            // If nothing was appended since the last scan, there is nothing to parse and the
            // method returns at once.
            if (_fs == null || _fs.Length <= _scanned)
                return;
            BinaryReader _br = new BinaryReader(_fs, Encoding.UTF8);
            _br.BaseStream.Position = _scanned;
            try
            {
                while (_br.BaseStream.Position < _br.BaseStream.Length)
                {
                    CifpObject obj = new CifpObject();
                    // A record is an Int32 kind and a length-prefixed UTF-8 name. A document item
                    // follows with one string. Any other kind follows with a unit string, three
                    // floats, two Int32, two floats, an Int32 value count and the raw floats.
                    obj.Kind = _br.ReadInt32();
                    obj.Name = _br.ReadString();
                    if (obj.Kind == CIFP_DOC)
                    {
                        obj.Doc = _br.ReadString();
                    }
                    else
                    {
                        obj.Unit = _br.ReadString();
                        obj.TopDep = _br.ReadSingle();
                        obj.BotDep = _br.ReadSingle();
                        obj.Spacing = _br.ReadSingle();
                        obj.NumLev = _br.ReadInt32();
                        obj.Samples = _br.ReadInt32();
                        obj.TimeBegin = _br.ReadSingle();
                        obj.TimeSpacing = _br.ReadSingle();
                        obj.ValueCount = _br.ReadInt32();
                        // The values are skipped here. ReadValues seeks back to this offset when
                        // they are needed.
                        obj.ValueOffset = _br.BaseStream.Position;
                        // Checked before skipping, because setting Position past the end does not
                        // throw and the scan would finish with _scanned beyond the file. For
                        // example, a count of 100 needs 400 bytes, so with 250 bytes left the
                        // record counts as unfinished.
                        if (obj.ValueCount < 0 || (long)obj.ValueCount * 4 > _br.BaseStream.Length - obj.ValueOffset)
                            break;   //记录未写完整
                        _br.BaseStream.Position += (long)obj.ValueCount * 4;
                    }
                    AddObject(obj);
                    // Advanced only once the record is complete and added. A break or exception
                    // therefore leaves it at the start of the unfinished record.
                    _scanned = _br.BaseStream.Position;
                }
            }
            catch (EndOfStreamException)
            {
                //记录未写完整,等待下次读取
            }
        }

        private void AddObject(CifpObject obj)
        {
            // A new name keeps its first position in _names. A repeated name only replaces the
            // stored object.
            if (!_objects.ContainsKey(obj.Name))
                _names.Add(obj.Name);
            _objects[obj.Name] = obj;
        }

        /// <summary>
        /// 在文件末尾追加一个对象记录
        /// </summary>
        private bool WriteObject(CifpObject obj, float[] values)
        {
            // A record without a name, of any kind, is refused.
            if (_fs == null || obj.Name == null)
                return false;
            // Catches up first. Without this, setting _scanned to the file length below would skip
            // for good any records another instance appended since the last scan.
            ReadObjects();
            BinaryWriter _bw = new BinaryWriter(_fs, Encoding.UTF8);
            // Records are only ever appended, so earlier records for the same name stay in the
            // file but are shadowed.
            _bw.BaseStream.Position = _bw.BaseStream.Length;
            _bw.Write(obj.Kind);
            _bw.Write(obj.Name);
            if (obj.Kind == CIFP_DOC)
            {
                // A null text is written as an empty string and reads back as "".
                _bw.Write(obj.Doc ?? "");
            }
            else
            {
                // A null array is stored as a record with zero values.
                if (values == null)
                    values = new float[0];
                _bw.Write(obj.Unit ?? "");
                _bw.Write(obj.TopDep);
                _bw.Write(obj.BotDep);
                _bw.Write(obj.Spacing);
                _bw.Write(obj.NumLev);
                _bw.Write(obj.Samples);
                _bw.Write(obj.TimeBegin);
                _bw.Write(obj.TimeSpacing);
                _bw.Write(values.Length);
                // The count is taken from the array length and not from NumLev × Samples.
                obj.ValueCount = values.Length;
                obj.ValueOffset = _bw.BaseStream.Position;
                // The floats are copied raw at 4 bytes each, so 3 values become 12 bytes.
                byte[] buf = new byte[values.Length * 4];
                Buffer.BlockCopy(values, 0, buf, 0, buf.Length);
                _bw.Write(buf);
            }
            _bw.Flush();
            AddObject(obj);
            // Only this instance's own record lies past the last scan, so the new length is the
            // new scan position.
            _scanned = _fs.Length;
            return true;
        }

        private CifpObject FindObject(string name)
        {
            // A closed file or a null name returns null without scanning.
            if (_fs == null || name == null)
                return null;
            ReadObjects();
            CifpObject obj;
            // Matches regardless of case and returns the latest record for the name.
            if (_objects.TryGetValue(name, out obj))
                return obj;
            return null;
        }

        private float[] ReadValues(CifpObject obj)
        {
            BinaryReader _br = new BinaryReader(_fs);
            _br.BaseStream.Position = obj.ValueOffset;
            // If the file holds fewer bytes than expected, ReadBytes returns a shorter array and
            // the trailing floats stay 0.
            byte[] buf = _br.ReadBytes(obj.ValueCount * 4);
            float[] values = new float[obj.ValueCount];
            Buffer.BlockCopy(buf, 0, values, 0, buf.Length);
            return values;
        }
        #endregion

        #region 曲线读写

        /// <summary>
        /// 读取曲线数据
        /// </summary>
        /// <param name="curveName">曲线名称</param>
        /// <returns>数据,不存在时返回null</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float[] ReadCurveValue(string curveName)
        {
            CifpObject obj = FindObject(curveName);
            // A document item of that name counts as not found.
            if (obj == null || obj.Kind == CIFP_DOC)
                return null;
            return ReadValues(obj);
        }

        /// <summary>
        /// 读取波列数据
        /// </summary>
        /// <param name="waveName">波列名称</param>
        /// <returns>数据,不存在时返回null</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public float[] ReadWaveValue(string waveName)
        {
            // Uses the same lookup as curves and does not compare kinds, so a curve name also
            // returns its values here.
            return ReadCurveValue(waveName);
        }

        /// <summary>
        /// 读取曲线对象
        /// </summary>
        /// <param name="curveName">曲线名称</param>
        /// <returns>曲线对象，不存在时返回null</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ICurve ReadCurve(string curveName)
        {
            return ReadArray(curveName);
        }

        /// <summary>
        /// 读取波列对象
        /// </summary>
        /// <param name="waveName">波列名称</param>
        /// <returns>波列对象，不存在时返回null</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IWave ReadWave(string waveName)
        {
            return ReadArray(waveName);
        }

        /// <summary>
        /// 读取阵列对象
        /// </summary>
        /// <param name="arrayName">名称</param>
        /// <returns>对象，不存在时返回null</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IArray ReadArray(string arrayName)
        {
            CifpObject obj = FindObject(arrayName);
            if (obj == null || obj.Kind == CIFP_DOC)
                return null;
            // The values are read from the file on each call, so the returned object does not
            // follow later writes.
            BaseCurve curve = new BaseCurve(obj.Name, obj.Unit, obj.TopDep, obj.BotDep, obj.Spacing, obj.NumLev, obj.Samples, ReadValues(obj));
            curve.TimeBegin = obj.TimeBegin;
            curve.TimeSpacing = obj.TimeSpacing;
            return curve;
        }

        /// <summary>
        /// 按起止深度写入曲线数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool WriteCurveValue(string curveName, string unit, float[] values, float topdep, float botdep)
        {
            // A curve is stored as a one-sample record of kind CIFP_CURVE, with time origin 0 and
            // time step 1.
            return WriteWaveValue(curveName, unit, values, 1, topdep, botdep, 0.0f, 1.0f, CIFP_CURVE);
        }

        /// <summary>
        /// 写曲线对象
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool WriteCurve(ICurve curve)
        {
            if (curve == null)
                return false;
            // Only name, unit, values and the two depths are taken from the curve. Spacing is
            // recomputed from the depths and the number of values.
            return WriteCurveValue(curve.name, curve.unit, curve.values, curve.topdep, curve.botdep);
        }

        /// <summary>
        /// 按起止深度写入波列数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool WriteWaveValue(string waveName, string unit, float[] values, int samples, float topdep, float botdep)
        {
            return WriteWaveValue(waveName, unit, values, samples, topdep, botdep, 0.0f, 1.0f, CIFP_WAVE);
        }

        /// <summary>
        /// 写波列对象
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool WriteWave(IWave wave)
        {
            if (wave == null)
                return false;
            // Unlike the public WriteWaveValue overload, this keeps the wave's time origin and
            // time step.
            return WriteWaveValue(wave.name, wave.unit, wave.values, wave.samples, wave.topdep, wave.botdep, wave.TimeBegin, wave.TimeSpacing, CIFP_WAVE);
        }

        /// <summary>
        /// 写阵列对象(按波列保存)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool WriteArray(IArray array)
        {
            // An array is stored as a wave record, so GetALLCurvesInfo reports it as Wave.
            return WriteWave(array);
        }

        /// <summary>
        /// 写入曲线或波列:层数按数据个数和样本数计算,深度间隔按起止深度计算
        /// </summary>
        private bool WriteWaveValue(string name, string unit, float[] values, int samples, float topdep, float botdep, float timebegin, float timespacing, int kind)
        {
            // Counts below 1 are treated as 1, which also keeps the division just below from
            // dividing by zero.
            if (samples < 1)
                samples = 1;
            // The level count is floored. 2400 values with 8 samples give 300 levels, while 10
            // values with 3 samples give 3 levels and all 10 values are still written.
            int numlev = (values == null) ? 0 : values.Length / samples;
            CifpObject obj = new CifpObject();
            obj.Name = name;
            obj.Kind = kind;
            obj.Unit = unit;
            obj.TopDep = topdep;
            obj.BotDep = botdep;
            // For example, 1000 levels from depth 1000 to 1099.9 give (1099.9 − 1000) / 999 = 0.1.
            // With 0 or 1 level the spacing is 0.
            obj.Spacing = (numlev > 1) ? (botdep - topdep) / (numlev - 1) : 0.0f;
            obj.NumLev = numlev;
            obj.Samples = samples;
            obj.TimeBegin = timebegin;
            obj.TimeSpacing = timespacing;
            return WriteObject(obj, values);
        }
        #endregion

        #region 文档项读写

        /// <summary>
        /// 写入一个文档项(关键字和内容)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool WriteDoc(string key, string value)
        {
            CifpObject obj = new CifpObject();
            // Keys share one name table with curves and waves. A document item written under a
            // curve's name therefore replaces that curve for every lookup.
            obj.Name = key;
            obj.Kind = CIFP_DOC;
            obj.Doc = value;
            return WriteObject(obj, null);
        }

        #endregion

        #region 文件信息

        /// <summary>
        /// 获得曲线和波列名称列表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> GetCurvsName()
        {
            ReadObjects();
            // Names come in first-write order, but each kind comes from the latest record. A name
            // whose latest record is a document item is left out.
            return _names.Where(n => _objects[n].Kind != CIFP_DOC).ToList();
        }

        /// <summary>
        /// 获得所有曲线和波列的数据类型
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dictionary<string, LoggingDataType> GetALLCurvesInfo()
        {
            Dictionary<string, LoggingDataType> lscurv = new Dictionary<string, LoggingDataType>();
            foreach (string n in GetCurvsName())
                lscurv.Add(n, (_objects[n].Kind == CIFP_WAVE) ? LoggingDataType.Wave : LoggingDataType.Curve);
            return lscurv;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetFileName()
        {
            // Still returns the last opened or created name after CloseFile, which does not reset
            // it.
            return _fileName;
        }
        #endregion
    }
}
