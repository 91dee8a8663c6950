namespace TelvaNor.Global
{
    #region Special Module
    public class Special_ModuleName
    {

        public const string SCM = "Sphere_Cylinder_Model";
        public const string QSpect = "QuickSpect";
        public const string SP3A = "StranP3Analysis";
        /// <summary>
        /// Builds a new three-entry array on each call, the same count as the constants above.
        /// </summary>
        static public string[] GetModuleList()
        {
            string[] ModuleList ={
                AnsiToUnicode.GetChar(7636),
                AnsiToUnicode.GetChar(7682),
                AnsiToUnicode.GetChar(7706)
            };
            return ModuleList;
        }
    }
    #endregion

}
