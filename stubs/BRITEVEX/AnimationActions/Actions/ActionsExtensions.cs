// Stand-in written from the program's callers: BRITEVEX.AnimationActions.Actions.ActionsExtensions is used here but not held by this program.

namespace BRITEVEX.AnimationActions.Actions
{
    public static partial class ActionsExtensions
    {
        public static global::System.IDisposable SubscribeSimple(this global::EventBus.IEventBusService self, string sweetToothCoinGrabFinishTopic, string sweetToothFinishCoinGrabEvent, global::System.Action onRunFlowFinished) => default;
    }
}
