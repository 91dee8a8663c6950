using System;
using TelvaNor.Arguments;

namespace TelvaNor
{
    /// <summary>
    /// The settings the start and every module share, one member per meaning. The module-run
    /// branch of the start fills them (StartupArgs.ParseArguments): tool kind, data file and
    /// parameter file from the project's NMR.sign, the module from the arguments, the other files
    /// as fixed paths under the startup folder.
    /// </summary>
    public static class GlobalParameters
    {
        /// <summary>Tool kind (MRILP, MRILC, MREX, CMR, EMRT, CPLMRT), line 4 of NMR.sign.</summary>
        public static string ToolKind = "";

        /// <summary>Module to run, in the runner's words (PreProcess, RawDataLoad, ...).</summary>
        public static string ModuleName = "";

        /// <summary>WIS work file of the project (NMR.par), line 2 of NMR.sign.</summary>
        public static string WisFile = "";

        /// <summary>CIFP data file of the project, line 0 of NMR.sign.</summary>
        public static string CifpFile = "";

        /// <summary>Per-module text parameter / selection file.</summary>
        public static string ParaFile = "";

        /// <summary>True: process with the parameters of ParaFile; false: list or export into it.</summary>
        public static bool IsMulityProj;

        /// <summary>Default curve-selection file of the loaders.</summary>
        public static string NMRXTFCurvesSelConfigurationFile = "";

        /// <summary>Message shown when the source data file is missing.</summary>
        public static string LoadCurveOptionInfo = "Source file not found";

        /// <summary>True: run the simplest method without a dialog.</summary>
        public static bool IsSimplestMode;

        /// <summary>Host window position "x,y"; a dialog's right edge goes at x, its top at y+100.</summary>
        public static string MainForm_Cordinate = "0,0";

        /// <summary>Run-control file the module dialogs poll; an end marker in it closes them.</summary>
        public static string CallBackFilePath = "";

        /// <summary>Finish/log file written when a module form closes.</summary>
        public static string FinishFile = "";

        /// <summary>Processing (calculation) folder.</summary>
        public static string ProcessPath = "";

        /// <summary>Run-counter key (form name) and run-counter file.</summary>
        public static string ProjectFormName = "";

        public static string ProjectFileName = "";

        /// <summary>Packet-header number the MREX unpacker leaves unselected (an integer as text).</summary>
        public static string NoSelectPackNameHeader = "0";

        /// <summary>Second argument of the CPLMRT loader's OpenFile/CreateFile calls.</summary>
        public static string welldataformat = "";

        /// <summary>Prefixes of hint and warning progress messages.</summary>
        public static string HintHeader = "Hint: ";

        public static string WarningHeader = "Warning: ";

        /// <summary>Progress: written the way StartupArgs.WriteProgress writes it.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateProcess(string message, float percent)
        {
            StartupArgs.WriteProgress(message, percent);
        }
    }
}
