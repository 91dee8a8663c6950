// Stand-in for the text table behind Language.Geo. The table is not part of the sources; the
// callers pass readable keys, so each key is answered with itself.
namespace TelvaNor.Global
{
    public static class Language
    {
        public static string Geo(string key)
        {
            return key;
        }
    }
}
