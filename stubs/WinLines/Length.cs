// Stand-in written from the program's callers: WinLines.Length is used here but not held by this program.

namespace WinLines
{
    public partial class Length
    {
    }
}
