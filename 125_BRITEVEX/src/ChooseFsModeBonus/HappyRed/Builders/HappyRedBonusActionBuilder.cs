/*
 * Builds the preview animation for the HappyRed bonus. It plays the background sound, waits for
 * the game node to reach intro, then fills every fs_count_N label at once with the first
 * combination win amount scaled by multiplier N. The click animations are inherited unchanged.
 */
namespace BRITEVEX.ChooseFsModeBonus.HappyRed.Builders
{
    using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

    #region

    using Monosyne.Actions.Interval;
    using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
    using BRITEVEX.AnimationBuilder.Contracts.Builders;
    using BRITEVEX.AnimationBuilder.Implementation.Builders;
    using BRITEVEX.ChooseFsModeBonus.BonusGameContainer;
    using BRITEVEX.ChooseFsModeBonus.BonusGameContainer.Builders;
    using BRITEVEX.ChooseFsModeBonus.BonusGameContainer.Models;
    using BRITEVEX.ChooseFsModeBonus.HappyRed.Models;
    using SF.Common.Utils;

    #endregion

    public class HappyRedBonusActionBuilder : ChooseFsModeBonusActionBuilder
    {
        #region

        protected override AbstractIntervalAction ShowGamePreview(ChooseFsModeBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            // The cast throws InvalidCastException unless the start model is a
            // HappyRedBonusStartModel.
            HappyRedBonusStartModel happyRedDto = (HappyRedBonusStartModel)dto;

            IAnimationBuilder animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            animationBuilder.Sound.PlaySound(ChooseFsModeBonusConstants.SoundBgId, false);
            animationBuilder.State.WaitState(ChooseFsModeBonusConstants.GameId, "intro");

            animationBuilder.Group.Parallel();

            for (int i = 0; i < happyRedDto.Multipliers.Count; i++)
            {
                // Only CombinationsWinAmounts[0] is used, so the list must hold at least one
                // value. For example, 2.5 with multipliers [1, 2, 4] gives labels for 2.5, 5 and
                // 10.
                double winAmount = happyRedDto.CombinationsWinAmounts[0] * happyRedDto.Multipliers[i];

                animationBuilder.Text.ChangeText(
                    string.Concat(ChooseFsModeBonusConstants.FsCountPattern, i),
                    winAmount.ToShorthandStringWithFractional(3, 3)
                );
            }

            animationBuilder.Group.End();

            return animationBuilder.Build();
        }
        #endregion
    }
}
