// Stand-in for the obfuscator's run-time start call; the constructors call it first with no
// arguments and use no result, so it does nothing.
namespace pNiwZMHP5eN4YssgAd
{
    public static class svqOagihGvjfmojPuw
    {
        public static void mJK6ZXUzHwruH()
        {
        }
    }
}
