// Stand-in written from the program's callers: Arena.ArenaExtensions is used here but not held by this program.

namespace Arena
{
    public static partial class ArenaExtensions
    {
        public static void OnRenderFrame(this global::BRITEVEX.Arena.SlotomaniaGame self, global::Monosyne.Graphics.RenderContext renderSupport) { }
        public static void OnTranslated(this global::BRITEVEX.Arena.SlotomaniaGame self, global::Monosyne.Events.Event e) { }
        public static dynamic SubscribeWithToken<TT>(this global::Core.Events.EventSource<TT> self, global::System.Action<global::BRITEVEX.Shared.ApplicationLoading.ApplicationLoadingStep> updateTimeToRestartTimeAfterCrash) => default;
    }
}
