// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Model.ModelExtensions is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Model
{
    public static partial class ModelExtensions
    {
        public static global::Monosyne.Actions.Interval.AbstractIntervalAction GetStateMachineAction(this global::Monosyne.Scene.V3.ControlNode self, string hideElementState) => default;
        public static void PublishSimple(this global::EventBus.IEventBusService self, string arg0, string forceStopSound) { }
        public static global::System.Threading.Tasks.Task<bool> WaitWithCancellation(this global::BRITEVEX.RemoteResourcesExtensions.Assets.IRemoteAssetsHandler self, string arg0, global::System.Threading.CancellationToken stopToken) => default;
    }
}
