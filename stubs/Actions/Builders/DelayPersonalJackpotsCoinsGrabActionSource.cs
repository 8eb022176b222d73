// Stand-in written from the program's callers: Actions.Builders.DelayPersonalJackpotsCoinsGrabActionSource is used here but not held by this program.

namespace Actions.Builders
{
    public partial class DelayPersonalJackpotsCoinsGrabActionSource
    {
    }
}
