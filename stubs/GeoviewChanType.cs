// Stand-in for the channel-type enumeration of the Bravitix.Geoview display library, which is not
// part of the sources. MREX's time-depth step passes CHANTYPE_SCALAR as the WIS start level
// (1-based), so it is 1.
namespace Bravitix.Geoview.Auxliary
{
    public enum ChanType
    {
        CHANTYPE_SCALAR = 1
    }
}
