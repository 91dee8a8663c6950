namespace TelvaNor
{
    /// <summary>
    /// Names of the WIS streams and channels the T2 inversion reads and writes in the project's
    /// WIS file. StandEcho is the stream the project wizard (ProjectConverter) writes the
    /// standard echo groups into.
    /// </summary>
    public static class DBWellTableName
    {
        public const string WellTable_BasicInfo = "WellTable_BasicInfo";

        public const string WellTable_SpecGroup = "WellTable_SpecGroup";

        public const string WellTable_StandEcho1 = "WellTable_StandEcho1";

        public const string WellTable_StandEcho2 = "WellTable_StandEcho2";

        public const string StandEcho = "StandEchoPath";

        public const string WellBlock_CurTwodPre = "WellBlock_CurTwodPre";

        public const string WellBlock_TcoVal = "WellBlock_TcoVal";

        public const string WellBlock_BVDis = "WellBlock_BVDis";

        public const string WellBlock_CurCo = "WellBlock_CurCo";

        public const string WellBlock_TcoCo = "WellBlock_TcoCo";
    }
}
