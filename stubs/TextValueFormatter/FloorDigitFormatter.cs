// Stand-in written from the program's callers: TextValueFormatter.FloorDigitFormatter is used here but not held by this program.

namespace TextValueFormatter
{
    public partial class FloorDigitFormatter
    {
    }
}
