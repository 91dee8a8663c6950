// Stand-in for the obfuscator's run-time start call; the constructors call it first with no
// arguments and use no result, so it does nothing.
namespace ObfuscatorInit
{
    public static class ObfuscatorRuntime
    {
        public static void Initialize()
        {
        }
    }
}
