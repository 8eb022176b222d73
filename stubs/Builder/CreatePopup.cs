// Stand-in written from the program's callers: Builder.CreatePopup is used here but not held by this program.

namespace Builder
{
    public partial class CreatePopup
    {
    }
}
