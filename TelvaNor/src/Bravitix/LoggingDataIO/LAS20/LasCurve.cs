/*
 * LAS 2.0 curve type; ReadCurve fills the fields it inherits from BaseCurve.
 */
namespace Bravitix.LoggingDataIO.LAS20
{
    public class LasCurve : BaseCurve
    { }
}
