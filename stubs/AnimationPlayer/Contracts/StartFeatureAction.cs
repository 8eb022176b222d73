// Stand-in written from the program's callers: AnimationPlayer.Contracts.StartFeatureAction is used here but not held by this program.

namespace AnimationPlayer.Contracts
{
    public partial class StartFeatureAction
    {
        public StartFeatureAction() { }
        public StartFeatureAction(string bonusGameFeature, int arg1, dynamic slotEventDispatcher) { }
    }
}
