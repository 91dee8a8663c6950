namespace TelvaNor
{
    /// <summary>
    /// Names of the parameter streams the modules keep in the project's WIS file.
    /// </summary>
    public static class MethodVariableName
    {
        public const string StranP3Par = "StranP3Par";

        public const string NMR1DOUTSELECT_PARA = "NMR1DOUTSELECT_PARA";

        public const string StrParanFacePar = "ParanFacePar";

        public const string StrSpecFacePar = "SpecFacePar";
    }
}
