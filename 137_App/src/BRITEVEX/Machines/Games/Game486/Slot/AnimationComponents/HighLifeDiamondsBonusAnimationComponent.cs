// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game486.Slot.AnimationComponents.HighLifeDiamondsBonusAnimationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game486.Slot.AnimationComponents
{
    public partial class HighLifeDiamondsBonusAnimationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public HighLifeDiamondsBonusAnimationComponent() { }
        public virtual dynamic GetActiveWinIconsAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, dynamic arg1) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationAfterWinLines() => default;
        protected virtual global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo> GetWinIconPositionInfos(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse) => default;
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetWinLineFeatureAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse) => default;
        public HighLifeDiamondsBonusAnimationComponent(global::BRITEVEX.Machines.MachinesEventAggregator machinesEventAggregator, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, global::BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups.MegaWinPopupComponent megaWinComponent, global::BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer.AnimationPlayerComponent animationPlayer) { }
    }
}
