// Stand-in for the vendor's licence key check, which can't be had here. It refuses every
// code: nothing makes or accepts a key.
namespace Crayfish
{
    static class LicenceKeyCheck
    {
        internal static bool Accepts(string code)
        {
            return false;
        }
    }
}
