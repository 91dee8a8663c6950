/*
 * Implements ILoggingDataBaseOperater for LAS 2.0 files by handing work to the section readers.
 * OpenFile builds VersionInfo, WellInfo and CurveInfo from the file. Curve reads then take names,
 * units and values from CurveInfo and the depth range and step from WellInfo. Wave and array
 * operations throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace Bravitix.LoggingDataIO.LAS20
{
    public class Las20Operater : ILoggingDataBaseOperater
    {
        #region Common Interface

        private string fileName = string.Empty;
        private VersionInfo vif;
        private WellInfo wif;
        private CurveInfo cif;
        private Dictionary<string, LasCurve> curveInformation;
        public Dictionary<string, LasCurve> CurveInformation
        {
            get { return curveInformation; }
            set { curveInformation = value; }
        }

        public bool OpenFile(string fileName, string password)
        {
            // Opens only when the password equals a fixed literal; otherwise nothing is read and
            // false is returned.
            if (password.Equals("<password>"))
            {
                this.fileName = fileName;
                // VersionInfo is built before CurveInfo because CurveInfo takes its wrap flag;
                // passing true makes CurveInfo read the data values at once.
                vif = new VersionInfo(fileName);
                wif = new WellInfo(fileName);
                cif = new CurveInfo(fileName,vif,true);
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool CreateFile(string fileName, string password)
        {
            if (password.Equals("<password>"))
            {
                // Only the name is stored and no section objects are built, so the read methods
                // need OpenFile first.
                this.fileName = fileName;
                return true;
            }
            else
            {
                return false;
            }
        }

        public void CloseFile()
        {
        }

        public float[] ReadCurveValue(string curveName)
        {
            return cif.GetCurveValue(curveName);
        }

        public bool WriteCurveValue(string curveName, string unit, float[] values, float topdep, float botdep)
        {
            return true;
        }

        public ICurve ReadCurve(string curveName)
        {
            // Case-sensitive match against the uppercased names from the file; an unknown name
            // returns null.
            if (!cif.CurveName.Contains(curveName))
            {
                return null;
            }
            ICurve result = new LasCurve();
            // Depth range and spacing come from the well section and are the same for every curve,
            // while numlev counts the values actually read.
            result.botdep = wif.STOP;
            result.name = curveName;
            result.values = cif.GetCurveValue(curveName);
            result.numlev = result.values.Length;
            result.spacing = wif.STEP;
            result.topdep = wif.STRT;
            // The unit sits at the same index as the name in the parallel lists.
            result.unit = cif.CurveUnit[cif.CurveName.IndexOf(curveName)];
            return result;
        }

        public bool WriteCurve(ICurve curve)
        {
            return WriteCurveValue(curve.name, curve.unit, curve.values, curve.topdep, curve.botdep);
        }

        public float[] ReadWaveValue(string waveName)
        {
            throw new Exception("[Wave] Not Support by LAS VERSION 2.0 !!");
        }

        public IWave ReadWave(string waveName)
        {
            throw new Exception("[Wave] Not Support by LAS VERSION 2.0 !!");
        }

        public bool WriteWaveValue(string waveName, string unit, float[] values, int samples, float topdep, float botdep)
        {
            throw new Exception("[Wave] Not Support by LAS VERSION 2.0 !!");
        }

        public bool WriteWave(IWave wave)
        {
            throw new Exception("[Wave] Not Support by LAS VERSION 2.0 !!");
        }

        public List<string> GetCurvsName()
        {
            List<string> result = new List<string>();
            for (int i = 0; i < cif.CurveName.Count; i++)
            {
                result.Add(cif.CurveName[i].ToUpper());
            }
            return result;
        }

        public Dictionary<string, LoggingDataType> GetALLCurvesInfo()
        {
            Dictionary<string, LoggingDataType> result = new Dictionary<string, LoggingDataType>();
            List<string> curveNames = GetCurvsName();
            for (int i = 0; i < curveNames.Count; i++)
            {
                // Every entry is tagged Curve; two added names that differ only by case become
                // equal after uppercasing and make Add throw.
                result.Add(curveNames[i], LoggingDataType.Curve);
            }
            return result;
        }

        public string GetFileName()
        {
            // Keeps the text after the last backslash; a path using forward slashes is returned
            // whole.
            return this.fileName.Split('\\').Last();
        }

        public IArray ReadArray(string arrayName)
        {
            throw new NotSupportedException();
        }

        public bool WriteArray(IArray array)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
