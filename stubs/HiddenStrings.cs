// Stand-in for the obfuscator's hidden-string table. The program hides its own texts behind
// numeric ids; the table itself is not part of the sources, and it is not decoded here. Every id
// is answered with the placeholder "STR_<id>", the form XTFIO/MRCIDepackTool.cs writes for the
// same objects, so names written under an id are found again under the same id.
namespace HiddenStrings
{
    public static class HiddenString
    {
        public static string Get(int id)
        {
            return "STR_" + id;
        }
    }
}
