// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Game352.Slot.Popups.PopupsExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Game352.Slot.Popups
{
    public static partial class PopupsExtensions
    {
        public static global::SF.Common.UI.IShowingBehavior<global::Monosyne.Scene.V3.AbstractNode> ConfigureFade<TT>(this global::SF.Common.UI.ViewContext.GenericShowingBehavior<TT> self, global::System.Action<dynamic> arg0) => default;
        public static global::System.IDisposable Show<TT>(this global::SF.Common.UI.IShowingBehavior<TT> self, global::Monosyne.Scene.V3.ContainerNode popupsScene, global::BRITEVEX.Machines.Slots.Games.Game352.Slot.Popups.PearlIslandFeatureJackpotPopup arg1) => default;
    }
}
