/*
 * Builds the animation actions for a single-popup bonus. Start and restore both write the start
 * model's RepeatWinAmount into the ReSpinsText object, and restore also switches the main object
 * to Show. The click animation waits until main reaches Hide. The click response dispatches the
 * ReSpinsGiven event with the click model's reward data while switching main to Hide. Each method
 * returns a new action tree, built through the AnimationBuilder fluent API against the action
 * factory container it is given.
 */
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.Parameters.List.Collections;
using Monosyne.Actions.Interval;
using BRITEVEX.GrizzlyKingSuperCoinGrabBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using Monosyne.Actions;
using BRITEVEX.AnimationBuilder.Implementation.Parameters.List.Variables;
using BRITEVEX.BonusGame.Common;

namespace BRITEVEX.GrizzlyKingSuperCoinGrabBonus.BonusGameContainer.Builders {
    using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

    public class GrizzlyKingSuperCoinGrabBonusActionBuilder :
        IMinigameActionBuilder<GrizzlyKingSuperCoinGrabBonusStartModel, GrizzlyKingSuperCoinGrabBonusClickModel> {
        /// <summary>
        /// Start only writes the text. The amount uses plain double ToString, so its format follows
        /// the current culture and no currency or range formatting is applied.
        /// </summary>
        public AbstractIntervalAction BuildStartAnimation(GrizzlyKingSuperCoinGrabBonusStartModel dto, IActionFactoryContainer actionFactoryContainer
        ) {
            return BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer)
                .Text.ChangeText(GrizzlyKingSuperCoinGrabBonusConstants.ReSpinsText, dto.RepeatWinAmount.ToString())
                .Build();
        }

        /// <summary>
        /// Ignores the user's choice and finishes only once main is in the Hide state, so this
        /// action can hold until that state change happens.
        /// </summary>
        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer) {
            return BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer)
                .State.WaitState(GrizzlyKingSuperCoinGrabBonusConstants.Main, BonusGameStateConstant.Hide)
                .Build();
        }

        /// <summary>
        /// The event dispatch and the switch to Hide run in parallel inside a one-element
        /// SequentialAction. The false argument goes to ChangeState as it stands.
        /// </summary>
        public AbstractIntervalAction BuildClickResponseAnimation(GrizzlyKingSuperCoinGrabBonusClickModel dto,
            IActionFactoryContainer actionFactoryContainer) {
            return new SequentialAction(
                BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateParallel(actionFactoryContainer)
                    .Param.ExecuteAction(GameEventActions.DispatchEvent, new EventDto(BonusGameEvents.ReSpinsGiven, dto.ReSpinsRewardDataDto))
                    .State.ChangeState(GrizzlyKingSuperCoinGrabBonusConstants.Main, BonusGameStateConstant.Hide, false)
                    .Build()
            );
        }

        /// <summary>
        /// Restore does more than start: main is set to Show at the same time as the amount text is
        /// refreshed.
        /// </summary>
        public AbstractIntervalAction BuildRestoreAnimation(GrizzlyKingSuperCoinGrabBonusStartModel dto, IActionFactoryContainer actionFactoryContainer
        ) {
            return new SequentialAction(
                BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateParallel(actionFactoryContainer)
                    .State.ChangeState(GrizzlyKingSuperCoinGrabBonusConstants.Main, BonusGameStateConstant.Show, false)
                    .Text.ChangeText(GrizzlyKingSuperCoinGrabBonusConstants.ReSpinsText, dto.RepeatWinAmount.ToString())
                    .Build()
            );
        }
    }
}
