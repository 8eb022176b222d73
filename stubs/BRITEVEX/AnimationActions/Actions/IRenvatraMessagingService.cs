// Stand-in written from the program's callers: BRITEVEX.AnimationActions.Actions.IRenvatraMessagingService is used here but not held by this program.

namespace BRITEVEX.AnimationActions.Actions
{
    public partial interface IRenvatraMessagingService
    {
        dynamic Messenger { get; set; }
    }
}
