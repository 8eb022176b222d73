// Stand-in written from the program's callers: Resources.RenvatraUIFactoryBase is used here but not held by this program.

namespace Resources
{
    public partial class RenvatraUIFactoryBase
    {
    }
}
