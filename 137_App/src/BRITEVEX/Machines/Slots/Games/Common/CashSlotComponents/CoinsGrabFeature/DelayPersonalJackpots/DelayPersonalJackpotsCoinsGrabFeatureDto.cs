// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.DelayPersonalJackpots.DelayPersonalJackpotsCoinsGrabFeatureDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.DelayPersonalJackpots
{
    public partial class DelayPersonalJackpotsCoinsGrabFeatureDto
    {
        public DelayPersonalJackpotsCoinsGrabFeatureDto() { }
        public DelayPersonalJackpotsCoinsGrabFeatureDto(double winAmount, global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo> animationIcons, global::System.Collections.Generic.IReadOnlyDictionary<int, global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.ScatterBucksWinInfos> positionWins, double grandJackpotWinAmount, bool isRespinFeatureFinish, bool isCashLink, double delayedJackpotWinAmount, global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Components.PersonalJackpots.EventInfoType.PersonalJackpotShowPopupEventInfo> personalJackpotInfos) { }
        public virtual global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Components.PersonalJackpots.EventInfoType.PersonalJackpotShowPopupEventInfo> PersonalJackpotInfos { get; set; }
    }
}
