// Stand-in written from the program's callers: SF.Common.UI.Behaviors.TrackLandscapeBehavior is used here but not held by this program.

namespace SF.Common.UI.Behaviors
{
    public partial class TrackLandscapeBehavior
    {
    }
}
