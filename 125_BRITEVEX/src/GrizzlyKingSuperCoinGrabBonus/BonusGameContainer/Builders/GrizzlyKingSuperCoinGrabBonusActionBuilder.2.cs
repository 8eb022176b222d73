/*
 * Builds the bonus animations. Start and restore share one preview, which runs in parallel: it
 * sets the repeat-win text and waits for the "main" state to reach "show". A click plays nothing.
 * The click response runs in series: it dispatches the respins event, then the cancel-map event,
 * then waits for "main" to reach "hide".
 */
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.GrizzlyKingSuperCoinGrabBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;

namespace BRITEVEX.GrizzlyKingSuperCoinGrabBonus.BonusGameContainer.Builders
{
    using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

    public class GrizzlyKingSuperCoinGrabBonusActionBuilder :
        IMinigameActionBuilder<GrizzlyKingSuperCoinGrabBonusStartModel, GrizzlyKingSuperCoinGrabBonusClickModel>
    {
        public AbstractIntervalAction BuildStartAnimation(GrizzlyKingSuperCoinGrabBonusStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            return ShowGamePreview(dto, actionFactoryContainer);
        }

        public AbstractIntervalAction BuildRestoreAnimation(GrizzlyKingSuperCoinGrabBonusStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            // Restore plays the same preview as a fresh start.
            return ShowGamePreview(dto, actionFactoryContainer);
        }

        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice,
            IActionFactoryContainer actionFactoryContainer)
        {
            // Zero-length action, so the click step adds no visible delay before the response
            // animation.
            return new EmptyIntervalAction(0);
        }

        public AbstractIntervalAction BuildClickResponseAnimation(GrizzlyKingSuperCoinGrabBonusClickModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            // The order matters: both events go out before the wait for "hide" begins. The respins
            // event carries the reward DTO built by the data builder, and the cancel event has no
            // payload.
            return
                AnimationBuilder.CreateSeries(actionFactoryContainer)
                    .Event.DispatchEvent("BonusGameRespinsGiven", dto.ReSpinsRewardDataDto)
                    .Event.DispatchEvent("CancelShowMapAfterBonusGame", null)
                    .State.WaitState("main", "hide")
                    .Build();
        }

        private AbstractIntervalAction ShowGamePreview(GrizzlyKingSuperCoinGrabBonusStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            // Parallel, so the amount text is already set while the "show" state plays.
            return
                AnimationBuilder.CreateParallel(actionFactoryContainer)
                    .Text.ChangeText("txt_repeatWin", _simpleDigitRangeFormatter.Format(dto.RepeatWinAmount))
                    .State.WaitState("main", "show")
                    .Build();
        }
        /// <summary>
        /// One formatter per builder instance; its only use is formatting RepeatWinAmount for the
        /// preview text.
        /// </summary>
        private readonly IValueFormatter _simpleDigitRangeFormatter = new SimpleDigitRangeFormatter();
    }
}
