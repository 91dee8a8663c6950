// Stand-in for the channel and source names of the Bravitix.GeoChargeTypes library, which is not
// part of the sources. MRILC's time-depth step uses them as WIS channel names and as the unit
// text of the channels it writes; each name is answered with itself.
namespace Bravitix.GeoChargeTypes
{
    public static class GCT
    {
        public static class GCTName
        {
            public const string MRILCTMP = "MRILCTMP";
            public const string MRILCTSHIFT2 = "MRILCTSHIFT2";
        }

        public static class GCTSourceName
        {
            public const string MRILC = "MRILC";
        }
    }
}
