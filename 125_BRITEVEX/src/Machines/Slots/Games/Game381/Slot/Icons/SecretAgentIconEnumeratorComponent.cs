/*
 * Supplies the fake-reel icon enumerator for this game and feeds per-spin data to the fake-reel
 * rules. The enumerator fills nudging replacements with random picks from the game's replacement
 * icon list. Before each spin correction it stores the icon model and a bet value under keys that
 * the rules config provider reads back.
 */
using Monosyne;
using ReelsEngine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Components.Utils;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Game381.Slot.Icons
{
    public class SecretAgentIconEnumeratorComponent : FakeReelsIconEnumeratorComponent
    {
        private readonly BetManager _betManager;

        public SecretAgentIconEnumeratorComponent(
            Game game,
            BetManager betManager,
            PromotionsRepositoryComponent promotionEnabledProvider,
            IBetRange betRange)
            : base(game, promotionEnabledProvider, betRange)
        {
            _betManager = betManager;
        }

        protected override IIconEnumerator CreateIconEnumerator()
        {
            // The random source is captured once, so every later pick uses this same instance.
            var random = GameEnvironment.RootScene.Game.Random;
            // The selector ignores its argument and picks any index within ReplacingIconsSource,
            // which therefore must not be empty.
            return new NudgingSymbolEnumerator(
                Params.SlotColumns, Params.SlotRows, Params.Symbols,
                _ => SecretAgentConstants.ReplacingIconsSource[random.Next(0, SecretAgentConstants.ReplacingIconsSource.Length)]);
        }


        /// <summary>
        /// Empty override: the base restore of fake reels does not run.
        /// </summary>
        protected override void RestoreFakeReels()
        {
        }


        protected override void BeforeCorrectReelOnSpin(SpinResponseEx current, SpinResponseEx previous)
        {
            base.BeforeCorrectReelOnSpin(current, previous);

            var betValue = _betManager.TotalBet.GetPercentage(2);

            // The keys "IconModel" and "BetValue" match the spin builders registered in
            // SecretAgentRulesConfigProvider, so the Spin-mode rule receives these values.
            CommonRulesData.SetDataValue("IconModel", GameEnvironment.IconModel);
            CommonRulesData.SetDataValue("BetValue", betValue);
        }
    }
}
