// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.DelayPersonalJackpots.DelayPersonalJackpotsCoinsGrabDataBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.DelayPersonalJackpots
{
    public partial class DelayPersonalJackpotsCoinsGrabDataBuilder
    {
        public DelayPersonalJackpotsCoinsGrabDataBuilder() { }
        protected virtual double CalculateJackpotPrize(int jackpotId) => default;
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.ScatterBucksWinInfos CreateScatterBucksWinInfos(double value, bool isJackpot, int jackpotIndex, global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo info) => default;
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto CustomCalculateModelDto(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IResponseFeatureContext featureContext) => default;
        public DelayPersonalJackpotsCoinsGrabDataBuilder(global::System.Collections.Generic.Dictionary<int, int> iconIndexesJackpots, global::System.Collections.Generic.Dictionary<int, global::BRITEVEX.Machines.Slots.Components.PersonalJackpots.PersonalJackpotKeysDto> config) { }
        public virtual int GameId { get; set; }
        protected virtual global::System.Collections.Generic.IReadOnlyDictionary<int, global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.ScatterBucksWinInfos> GetPositionWins(global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo> stickyIconInfos, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx response) => default;
        public virtual global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo> GetStickyInfos(global::System.Collections.Generic.IEnumerable<global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo> stickyIcons) => default;
        public virtual dynamic IconIndexesJackpots { get; set; }
        protected virtual bool IsProgressiveJustFinished(global::BRITEVEX.Machines.Networking.Model.Interface.ISpinResponse response, int jackpotId) => default;
        protected virtual void OnInitialize(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureInitializeDataContext featureInitializeContext) { }
    }
}
