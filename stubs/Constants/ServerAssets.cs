// Stand-in written from the program's callers: Constants.ServerAssets is used here but not held by this program.

namespace Constants
{
    public enum ServerAssets
    {
    }
}
