/*
 * Builds the animations of the super free-spins bonus. Start and restore both run the same
 * parallel preview: it fills the free spins and bet texts and switches the pages and main objects
 * to their states. A click plays nothing. The click response dispatches the free-spins reward
 * event and then waits for main to reach hide. The total bet is formatted by a range formatter
 * made once per builder.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.CubsAndJoeysSuperFsBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.CubsAndJoeysSuperFsBonus.BonusGameContainer.Builders
{
    public class CubsAndJoeysSuperFsBonusActionBuilder : IMinigameActionBuilder<CubsAndJoeysSuperFsBonusStartModel, CubsAndJoeysSuperFsBonusClickModel>
    {
        private readonly RangeFormatContainer _formatter;

        public CubsAndJoeysSuperFsBonusActionBuilder()
        {
            // The short range presets decide the text shown for the total bet in the bet field.
            _formatter = new RangeFormatContainer(TextValueFormatter.RangeFormatterInfoPresets.ShortRangeFormatterInfos);
        }

        public AbstractIntervalAction BuildStartAnimation(CubsAndJoeysSuperFsBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            return ShowGamePreview(dto, actionFactoryContainer);
        }

        /// <summary>
        /// Restore shows the same preview as a fresh start, so a resumed bonus looks identical.
        /// </summary>
        public AbstractIntervalAction BuildRestoreAnimation(CubsAndJoeysSuperFsBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            return ShowGamePreview(dto, actionFactoryContainer);
        }

        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
        {
            // The choice needs no animation of its own; the reward is handled by the click
            // response.
            return new EmptyIntervalAction();
        }

        public AbstractIntervalAction BuildClickResponseAnimation(CubsAndJoeysSuperFsBonusClickModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            // The series runs in order: first the BonusGameFreeSpinsGiven event carries the
            // reward, then the series waits for main's hide state, so the animation ends only
            // after the popup is hidden.
            return BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer)
                .Event.DispatchEvent("BonusGameFreeSpinsGiven", dto.FreeSpinsRewardDataDto)
                .State.WaitState(CubsAndJoeysSuperFsBonusConstants.Main, "hide")
                .Build();
        }

        private AbstractIntervalAction ShowGamePreview(CubsAndJoeysSuperFsBonusStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            return BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateParallel(actionFactoryContainer)
                .Text.ChangeText(CubsAndJoeysSuperFsBonusConstants.FreeSpinsText, dto.FreeSpinsCount.ToString())
                .Text.ChangeText(CubsAndJoeysSuperFsBonusConstants.BetText, _formatter.Format(dto.TotalBetValue))
                .State.ChangeState(CubsAndJoeysSuperFsBonusConstants.Pages, $"{CubsAndJoeysSuperFsBonusConstants.PageStatePattern}{dto.FsMode}", false)
                .State.ChangeState(CubsAndJoeysSuperFsBonusConstants.Main, "show", false)
                .Build();
        }
    }
}
