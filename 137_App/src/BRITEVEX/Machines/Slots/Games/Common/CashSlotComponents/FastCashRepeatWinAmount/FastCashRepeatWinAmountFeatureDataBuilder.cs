// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCashRepeatWinAmount.FastCashRepeatWinAmountFeatureDataBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCashRepeatWinAmount
{
    public partial class FastCashRepeatWinAmountFeatureDataBuilder : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureDataBuilderBase
    {
        public FastCashRepeatWinAmountFeatureDataBuilder() { }
        /// <summary>
        /// Builds the feature's model dto from a spin's total win and its fast-cash icon infos;
        /// FastCashRepeatWinAmountFeatureModelDto, which derives from FastCashFeatureModelDto, is
        /// one type it can hand back.
        /// </summary>
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FastCash.FastCashFeatureModelDto CreateFastCashFeatureDto(double totalWin, global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCashRepeatWinAmount.FastCashFeatureItemInfo> fastCashFeatureItemInfos) => default;
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.FastCashRepeatWinAmount.FastCashFeatureItemInfo CreateFastCashItemInfo(global::System.Collections.Generic.IReadOnlyList<global::ReelsEngine.BaseGame.ReelNetAPI.Line> winLines, global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo icon) => default;
        public virtual global::BRITEVEX.Machines.Networking.Model.SpinResponseEx CurrentResponse { get; set; }
        public override global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto CustomCalculateModelDto(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IResponseFeatureContext featureContext) => default;
        public virtual dynamic FastCashIconIndexes { get; set; }
        /// <summary>
        /// Takes the same three arguments, in the same order, as
        /// FastCashRepeatWinAmountFeatureSet's constructor: the reel engine count, the repeat-win
        /// icons and the fast-cash icons.
        /// </summary>
        public FastCashRepeatWinAmountFeatureDataBuilder(int reelEngineCount, int[] repeatWinAmountIconIndexes, int[] iconIndexes) { }
        public virtual int GameFieldIndex { get; set; }
        protected virtual double GetIconBaseValue() => default;
        /// <summary>
        /// Virtual, so a machine can give a list of multipliers for an icon on a reel; the fake
        /// reels' enumerator instead gives a single multiplier per reel and icon.
        /// </summary>
        protected virtual global::System.Collections.Generic.IReadOnlyList<double> GetMultipliers(int reelId, int iconId) => default;
        /// <summary>
        /// Keeps the bet manager from the initialize context, so BetManager stays null until a
        /// feature initialize has run.
        /// </summary>
        protected override void OnInitialize(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureInitializeDataContext featureInitializeContext) => BetManager = featureInitializeContext.BetManager;
        /// <summary>
        /// Only OnInitialize assigns this, because the setter is private, so it holds the bet
        /// manager from the most recent initialize.
        /// </summary>
        protected global::BRITEVEX.Machines.BetManager BetManager { get; private set; }
        /// <summary>
        /// The view dto is the model dto itself when that also implements IFeatureViewDto;
        /// otherwise the as cast yields null instead of throwing.
        /// </summary>
        public override global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureViewDto CustomCalculateViewDto(global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureModelDto featureModelDto) => featureModelDto as global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IFeatureViewDto;
    }
}
