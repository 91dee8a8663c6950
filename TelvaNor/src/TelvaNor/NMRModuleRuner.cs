/*
 * Runs one processing step per call. RunNMRModule reads ToolKind and then ModuleName from
 * GlobalParameters, creates a new instance of the matching class and calls its single Run method.
 * Data loading, noise removal and time-depth steps go to classes in per-tool namespaces.
 * Pre-processing, T2 inversion, calibration, pore typing, permeability, special-core,
 * porosity-curve and special steps go to the same shared classes for every tool. An unmatched kind
 * or module name returns without running anything or reporting an error. ShowNotCompetedInfo shows
 * the current kind and module in a message box.
 */
using System.Windows.Forms;

namespace TelvaNor
{
    /// <summary>
    /// Dispatches the current processing step by tool kind first and module name second. Both are
    /// read from GlobalParameters on each call, so they must be set before calling.
    /// </summary>
    public class NMRModuleRuner
    {
        /// <summary>
        /// The method returns nothing and raises nothing itself, so a caller cannot tell a step
        /// that ran from a name that matched no case. String switch cases compare ordinally and are
        /// case-sensitive, so "mrilp" or "t2inversion" match nothing. A null ToolKind also matches
        /// no case and simply returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RunNMRModule()
        {
            // ToolKind is read once, up front. ModuleName is read only after a kind has matched,
            // so an unknown kind never touches it.
            string kindex = GlobalParameters.ToolKind;
            switch (kindex)
            {
                // MRILP is the only kind with a QualityControl case, which goes to ModeCheck. The
                // same ModuleName under any other kind runs nothing.
                case "MRILP":
                    string module = GlobalParameters.ModuleName;
                    switch (module)
                    {
                        // PreProcess goes to the same NMRPreJob.PreJob class under all six kinds.
                        case "PreProcess":
                            new NMRPreJob.PreJob().RunPreJob();
                            break;
                        case "RawDataLoad":
                            // RawDataLoad, NoiseRemoval and TimeDepthTransform use classes from
                            // the namespace for this tool kind. Each kind below points them at its
                            // own namespace.
                            new NMR1D_MRILP.DataLoad().RunDataLoad();
                            break;
                        case "QualityControl":
                            new NMR1D_MRILP.ModeCheck().RunModeCheck();
                            break;
                        case "NoiseRemoval":
                            new NMR1D_MRILP.EchoForm().RunEchoForm();
                            break;
                        case "TimeDepthTransform":
                            new NMR1D_MRILP.Time2Depth().RunTime2Depth();
                            break;
                        case "T2Inversion":
                            // From T2Inversion down, every kind builds the same NMR1D_Common,
                            // NMR_SpecialMethod, NMR_PoroCurve and NMR_Special classes, so changes
                            // to these branches must be repeated in all six kind cases to stay
                            // consistent.
                            new NMR1D_Common.T2Inversion().RunT2Inversion();
                            break;
                        case "Calibration":
                            new NMR1D_Common.RPC().RunRPC();
                            break;
                        case "PoroType":
                            new NMR1D_Common.OQWA().RunOQWA();
                            break;
                        case "PermeabilitySimulation":
                            new NMR1D_Common.PSA().RunPSA();
                            break;
                        case "SpecialCoreMethod":
                            new NMR_SpecialMethod.SCM().RunSCM();
                            break;
                        case "PoroCurve":
                            new NMR_PoroCurve.PoroCurve().RunPoroCurve();
                            break;
                        case "Special":
                            new NMR_Special.Special().RunSpecial();
                            break;
                    }
                    // An inner switch with no matching module falls through to here and leaves the
                    // outer switch without doing anything.
                    break;
                // MRILC has the same module list as MRILP except QualityControl; its loading,
                // noise and time-depth steps use the NMR1D_MRILC classes.
                case "MRILC":
                    string module_1 = GlobalParameters.ModuleName;
                    switch (module_1)
                    {
                        case "PreProcess":
                            new NMRPreJob.PreJob().RunPreJob();
                            break;
                        case "RawDataLoad":
                            new NMR1D_MRILC.DataLoad().RunDataLoad();
                            break;
                        case "NoiseRemoval":
                            new NMR1D_MRILC.EchoForm().RunEchoForm();
                            break;
                        case "TimeDepthTransform":
                            new NMR1D_MRILC.Time2Depth().RunTime2Depth();
                            break;
                        case "T2Inversion":
                            new NMR1D_Common.T2Inversion().RunT2Inversion();
                            break;
                        case "Calibration":
                            new NMR1D_Common.RPC().RunRPC();
                            break;
                        case "PoroType":
                            new NMR1D_Common.OQWA().RunOQWA();
                            break;
                        case "PermeabilitySimulation":
                            new NMR1D_Common.PSA().RunPSA();
                            break;
                        case "SpecialCoreMethod":
                            new NMR_SpecialMethod.SCM().RunSCM();
                            break;
                        case "PoroCurve":
                            new NMR_PoroCurve.PoroCurve().RunPoroCurve();
                            break;
                        case "Special":
                            new NMR_Special.Special().RunSpecial();
                            break;
                    }
                    break;
                // CMR has no TimeDepthTransform case. For example, ToolKind "CMR" with ModuleName
                // "TimeDepthTransform" runs nothing and returns silently.
                case "CMR":
                    string module_2 = GlobalParameters.ModuleName;
                    switch (module_2)
                    {
                        case "PreProcess":
                            new NMRPreJob.PreJob().RunPreJob();
                            break;
                        case "RawDataLoad":
                            new NMR1D_CMR.DataLoad().RunDataLoad();
                            break;
                        case "NoiseRemoval":
                            new NMR1D_CMR.EchoForm().RunEchoForm();
                            break;
                        case "T2Inversion":
                            new NMR1D_Common.T2Inversion().RunT2Inversion();
                            break;
                        case "Calibration":
                            new NMR1D_Common.RPC().RunRPC();
                            break;
                        case "PoroType":
                            new NMR1D_Common.OQWA().RunOQWA();
                            break;
                        case "PermeabilitySimulation":
                            new NMR1D_Common.PSA().RunPSA();
                            break;
                        case "SpecialCoreMethod":
                            new NMR_SpecialMethod.SCM().RunSCM();
                            break;
                        case "PoroCurve":
                            new NMR_PoroCurve.PoroCurve().RunPoroCurve();
                            break;
                        case "Special":
                            new NMR_Special.Special().RunSpecial();
                            break;
                    }
                    break;
                // MREX accepts the same module names as MRILC, with its per-tool steps taken from
                // NMR1D_MREX.
                case "MREX":
                    string module_3 = GlobalParameters.ModuleName;
                    switch (module_3)
                    {
                        case "PreProcess":
                            new NMRPreJob.PreJob().RunPreJob();
                            break;
                        case "RawDataLoad":
                            new NMR1D_MREX.DataLoad().RunDataLoad();
                            break;
                        case "NoiseRemoval":
                            new NMR1D_MREX.EchoForm().RunEchoForm();
                            break;
                         case "TimeDepthTransform":
                            new NMR1D_MREX.Time2Depth().RunTime2Depth();
                            break;
                        case "T2Inversion":
                            new NMR1D_Common.T2Inversion().RunT2Inversion();
                            break;
                        case "Calibration":
                            new NMR1D_Common.RPC().RunRPC();
                            break;
                        case "PoroType":
                            new NMR1D_Common.OQWA().RunOQWA();
                            break;
                        case "PermeabilitySimulation":
                            new NMR1D_Common.PSA().RunPSA();
                            break;
                        case "SpecialCoreMethod":
                            new NMR_SpecialMethod.SCM().RunSCM();
                            break;
                        case "PoroCurve":
                            new NMR_PoroCurve.PoroCurve().RunPoroCurve();
                            break;
                        case "Special":
                            new NMR_Special.Special().RunSpecial();
                            break;
                    }
                    break;
                // EMRT also accepts the MRILC module names, with its per-tool steps taken from
                // NMR1D_EMRT.
                case "EMRT":
                    string module_4 = GlobalParameters.ModuleName;
                    switch (module_4)
                    {
                        case "PreProcess":
                            new NMRPreJob.PreJob().RunPreJob();
                            break;
                        case "RawDataLoad":
                            new NMR1D_EMRT.DataLoad().RunDataLoad();
                            break;
                        case "NoiseRemoval":
                            new NMR1D_EMRT.EchoForm().RunEchoForm();
                            break;
                        case "TimeDepthTransform":
                            new NMR1D_EMRT.Time2Depth().RunTime2Depth();
                            break;
                        case "T2Inversion":
                            new NMR1D_Common.T2Inversion().RunT2Inversion();
                            break;
                        case "Calibration":
                            new NMR1D_Common.RPC().RunRPC();
                            break;
                        case "PoroType":
                            new NMR1D_Common.OQWA().RunOQWA();
                            break;
                        case "PermeabilitySimulation":
                            new NMR1D_Common.PSA().RunPSA();
                            break;
                        case "SpecialCoreMethod":
                            new NMR_SpecialMethod.SCM().RunSCM();
                            break;
                        case "PoroCurve":
                            new NMR_PoroCurve.PoroCurve().RunPoroCurve();
                            break;
                        case "Special":
                            new NMR_Special.Special().RunSpecial();
                            break;
                    }
                    break;
                // CPLMRT, like CMR, has no TimeDepthTransform case, so that module name runs
                // nothing for this kind.
                case "CPLMRT":
                    string module_5 = GlobalParameters.ModuleName;
                    switch (module_5)
                    {
                        case "PreProcess":
                            new NMRPreJob.PreJob().RunPreJob();
                            break;
                        case "RawDataLoad":
                            new NMR1D_CPLMRT.DataLoad().RunDataLoad();
                            break;
                        case "NoiseRemoval":
                            new NMR1D_CPLMRT.EchoForm().RunEchoForm();
                            break;
                        case "T2Inversion":
                            new NMR1D_Common.T2Inversion().RunT2Inversion();
                            break;
                        case "Calibration":
                            new NMR1D_Common.RPC().RunRPC();
                            break;
                        case "PoroType":
                            new NMR1D_Common.OQWA().RunOQWA();
                            break;
                        case "PermeabilitySimulation":
                            new NMR1D_Common.PSA().RunPSA();
                            break;
                        case "SpecialCoreMethod":
                            new NMR_SpecialMethod.SCM().RunSCM();
                            break;
                        case "PoroCurve":
                            new NMR_PoroCurve.PoroCurve().RunPoroCurve();
                            break;
                        case "Special":
                            new NMR_Special.Special().RunSpecial();
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Joins the two values with empty strings, so no separator appears. For example, "CMR" and
        /// "T2Inversion" show as "CMRT2Inversion". Null values concatenate as empty text rather
        /// than throwing. The box has no owner window and blocks the calling thread until the user
        /// closes it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShowNotCompetedInfo()
        {
            MessageBox.Show(
                GlobalParameters.ToolKind + "" + GlobalParameters.ModuleName + "");
        }
    }
}
