/*
 * Builds the extra animations of the pick bonus: at start it fills the multiplier caption of each
 * of the two items, and when an item is picked it plays win or dim states on both items and
 * rewrites the main multiplier caption. Both overrides cast the base view and DTO to the RobinHood
 * types, so only those types may be passed in. Captions come from GetMultiplierText, which reads
 * format patterns stored as text nodes in the view and fills them with multipliers from the DTO.
 */
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.Machines.Games.Game423.Bonus;
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;

namespace BRITEVEX.Machines.Games.Game457.Bonus
{
    public class RobinHoodBonusActionBuilder : MontezumaBonusActionBuilderBase
    {
        protected override AbstractIntervalAction BuildAdditionalItemClickAnimation(BonusViewBase bonusView,
            BonusDtoBase bonusGameDto, PickItemState state)
        {
            var dto = (RobinHoodBonusDto) bonusGameDto;
            var view = (RobinHoodBonusView) bonusView;

            var parallelActionBuilder = ParallelActionBuilder.CreateActionBuilder();

            // Exactly one item plays "win" when the pick is regular or super free spins, and for
            // any other state both items dim; the three actions run in parallel.
            parallelActionBuilder.Add(new WaitStateAction((state == PickItemState.RegularFreeSpins) ? "win" : "dim",
                () => view.Item0.StateMachine));

            parallelActionBuilder.Add(new WaitStateAction((state == PickItemState.SuperFreeSpins) ? "win" : "dim",
                () => view.Item1.StateMachine));

            // The pattern nodes are read from TextsItem0 here whichever item was picked, using the
            // "_3" pattern for super and "_4" for regular.
            parallelActionBuilder.Add(new ChangeTextAction(GetMultiplierText(state, dto, view.TextsItem0,
                "txt_all_wins_are_3", "txt_all_wins_are_4"), () => view.TextMultiplier, false));

            return parallelActionBuilder.Build();
        }

        protected override AbstractIntervalAction BuildAdditionalStartAnimation(BonusViewBase bonusView,
            BonusDtoBase bonusGameDto)
        {
            var dto = (RobinHoodBonusDto) bonusGameDto;
            var view = (RobinHoodBonusView) bonusView;

            var parallelActionBuilder = ParallelActionBuilder.CreateActionBuilder();

            parallelActionBuilder.Add(new ChangeTextAction(GetMultiplierText(PickItemState.RegularFreeSpins, dto,
                view.TextsItem0,
                "txt_all_wins_are_1", "txt_all_wins_are_2"), () => view.TextMultiplierItem0, false));

            parallelActionBuilder.Add(new ChangeTextAction(GetMultiplierText(PickItemState.SuperFreeSpins, dto,
                view.TextsItem1,
                "txt_all_wins_are_1", "txt_all_wins_are_2"), () => view.TextMultiplierItem1, false));

            return parallelActionBuilder.Build();
        }

        /// <summary>
        /// Both patterns are looked up before the state is tested, so both nodes must exist under
        /// texts even though only one is used. The super pattern is given three arguments, so
        /// SuperMultipliers needs at least three entries; the regular one gets a single argument,
        /// e.g. a pattern "x{0}" with RegularMultiplier 3 yields "x3".
        /// </summary>
        private static string GetMultiplierText(PickItemState state, RobinHoodBonusDto dto, AbstractNode texts,
            string superPatternId,
            string regularPatternId)
        {
            var textIdForSuperFreeSpins =
                texts.FindById<AbstractTextRendererNode>(superPatternId).TextRenderer.Text;

            var textIdForFreeSpins =
                texts.FindById<AbstractTextRendererNode>(regularPatternId).TextRenderer.Text;

            if (state == PickItemState.SuperFreeSpins)
            {
                return string.Format(textIdForSuperFreeSpins, dto.SuperMultipliers[0], dto.SuperMultipliers[1],
                    dto.SuperMultipliers[2]);
            }

            return string.Format(textIdForFreeSpins, dto.RegularMultiplier);
        }
    }
}
