/*
 * Declares three special-module name constants, and GetModuleList returns a new three-entry array
 * built from HiddenString lookups on every call.
 */
namespace TelvaNor.Global
{
    #region Special Module
    public class Special_ModuleName
    {

        public const string SCM = "Sphere_Cylinder_Model";
        public const string QSpect = "QuickSpect";
        public const string SP3A = "StranP3Analysis";
        static public string[] GetModuleList()
        {
            string[] ModuleList ={
                HiddenStrings.HiddenString.Get(7636),
                HiddenStrings.HiddenString.Get(7682),
                HiddenStrings.HiddenString.Get(7706)
            };
            return ModuleList;
        }
    }
    #endregion

}
