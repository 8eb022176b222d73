// Stand-in written from the program's callers: Features.Lines is used here but not held by this program.

namespace Features
{
    public partial class Lines
    {
    }
}
