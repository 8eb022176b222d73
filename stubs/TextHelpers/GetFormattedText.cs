// Stand-in written from the program's callers: TextHelpers.GetFormattedText is used here but not held by this program.

namespace TextHelpers
{
    public partial class GetFormattedText
    {
    }
}
