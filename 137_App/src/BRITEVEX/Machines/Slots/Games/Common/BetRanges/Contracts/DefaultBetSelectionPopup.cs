// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts.DefaultBetSelectionPopup is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts
{
    public partial class DefaultBetSelectionPopup
    {
        public DefaultBetSelectionPopup() { }
        public virtual dynamic Buttons { get; set; }
        public DefaultBetSelectionPopup(global::Monosyne.Scene.V3.ContainerNode rootSceneObject, global::Monosyne.Content.IHierarchicContentManager contentManager) { }
        public virtual void DoClose(int arg0) { }
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetOnBetClickAnimation(int selectionNumber) => default;
        protected virtual void OnDeinitialize() { }
        protected virtual void OnInitialize() { }
        public virtual dynamic _sceneObject { get; set; }
    }
}
