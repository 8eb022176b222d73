/*
 * Builds the animations for a free-spins bonus popup. Start and restore share one preview that, in
 * parallel, fills in the round number, the free-spins count and the formatted total bet, and
 * switches the pages and main objects to their states. A click plays nothing. The click response
 * dispatches the free-spins reward event and then waits for main to reach hide.
 */
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.HappyPawsSuperFsBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.HappyPawsSuperFsBonus.BonusGameContainer.Builders {
    public class HappyPawsSuperFsBonusActionBuilder : IMinigameActionBuilder<HappyPawsSuperFsBonusStartModel, HappyPawsSuperFsBonusClickModel> {
        private readonly RangeFormatContainer _formatter;

        public HappyPawsSuperFsBonusActionBuilder() {
            // One formatter per builder, using the short range presets. It formats only the total
            // bet; the other numbers use plain ToString.
            _formatter = new RangeFormatContainer(BRITEVEX.TextValueFormatter.RangeFormatterInfoPresets.ShortRangeFormatterInfos);
        }

        public AbstractIntervalAction BuildStartAnimation(HappyPawsSuperFsBonusStartModel dto, IActionFactoryContainer actionFactoryContainer) {
            return ShowGamePreview(dto, actionFactoryContainer);
        }

        public AbstractIntervalAction BuildRestoreAnimation(HappyPawsSuperFsBonusStartModel dto, IActionFactoryContainer actionFactoryContainer) {
            return ShowGamePreview(dto, actionFactoryContainer);
        }

        /// <summary>
        /// A zero-length action, so the click adds no delay before the response.
        /// </summary>
        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer) {
            return new EmptyIntervalAction(0.0f);
        }

        /// <summary>
        /// This is a series, so the event is dispatched first and then the action waits for main's
        /// hide state. This builder itself only ever sets main to show.
        /// </summary>
        public AbstractIntervalAction BuildClickResponseAnimation(HappyPawsSuperFsBonusClickModel dto,
            IActionFactoryContainer actionFactoryContainer) {
            return BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer)
                .Event.DispatchEvent("BonusGameFreeSpinsGiven", dto.FreeSpinsRewardDataDto)
                .State.WaitState(HappyPawsSuperFsBonusConstants.Main, "hide")
                .Build();
        }

        /// <summary>
        /// The page state name is PageStatePattern followed by the round id, so round 2 selects
        /// state page_2 on the pages object. All five changes run in parallel.
        /// </summary>
        private AbstractIntervalAction ShowGamePreview(HappyPawsSuperFsBonusStartModel dto, IActionFactoryContainer actionFactoryContainer) {
            return BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateParallel(actionFactoryContainer)
                .Text.ChangeText(HappyPawsSuperFsBonusConstants.PageText, dto.RoundId.ToString())
                .Text.ChangeText(HappyPawsSuperFsBonusConstants.FreeSpinsText, dto.FreeSpinsCount.ToString())
                .Text.ChangeText(HappyPawsSuperFsBonusConstants.BetText, _formatter.Format(dto.TotalBetValue))
                .State.ChangeState(HappyPawsSuperFsBonusConstants.Pages,
                    HappyPawsSuperFsBonusConstants.PageStatePattern + dto.RoundId, false)
                .State.ChangeState(HappyPawsSuperFsBonusConstants.Main, "show", false)
                .Build();
        }
    }
}
