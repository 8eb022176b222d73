/*
 * Builds the animation steps for the GrandSumo variant of the choose-free-spins bonus, overriding
 * the preview and both click animations of ChooseFsModeBonusActionBuilder. The preview writes each
 * free-spin count into its fs_count_N label, then plays the intro sound and moves the game node to
 * intro. A click waits for the chosen item to reach down while its click sound plays. The server's
 * response hides the game, dispatches the reward event and stops the intro sound.
 */
namespace BRITEVEX.ChooseFsModeBonus.GrandSumo.Builders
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
    using BRITEVEX.MinigameCore.Dto;

    #endregion

    public class GrandSumoBonusActionBuilder : ChooseFsModeBonusActionBuilder
    {
        #region

        protected override AbstractIntervalAction ShowGamePreview(
            ChooseFsModeBonusStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            // Uses a series builder, so the parallel group of text changes finishes before the
            // sound starts, and the sound starts before the state change.
            IAnimationBuilder animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            animationBuilder.Group.Parallel();

            for (int i = 0; i < dto.FreeSpinsCountData.Count; i++)
            {
                // The label index follows the list position; for example, FreeSpinsCountData [10,
                // 15, 20] sets fs_count_0 to "10", fs_count_1 to "15" and fs_count_2 to "20".
                animationBuilder.Text.ChangeText(string.Concat(ChooseFsModeBonusConstants.FsCountPattern, i),
                    dto.FreeSpinsCountData[i].ToString());
            }

            animationBuilder.Group.End();
            animationBuilder.Sound.PlaySound(GrandSumoChooseFsBonusConstants.SoundIntroBg, false);
            animationBuilder.State.ChangeState(GrandSumoChooseFsBonusConstants.GameId, "intro", false);
            return animationBuilder.Build();
        }

        public override AbstractIntervalAction BuildClickAnimation(
            UserActionResult userChoice,
            IActionFactoryContainer actionFactoryContainer)
        {
            // Built in parallel, so the item's wait for its down state and the click sound run
            // together; choice 1 targets item_1 and sound_click_1.
            return AnimationBuilder.CreateParallel(actionFactoryContainer)
                // State
                .State.WaitState(string.Concat(ChooseFsModeBonusConstants.ItemPattern, userChoice.UserChoose), "down")
                // Sound
                .Sound.PlaySound(string.Concat(ChooseFsModeBonusConstants.SoundClickPattern, userChoice.UserChoose))
                .Build();
        }

        public override AbstractIntervalAction BuildClickResponseAnimation(
            ChooseFsModeBonusClickModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            // Because the steps run in series, the event is dispatched only after the game node
            // has reached hide, and the intro sound is stopped last.
            var animationBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            // State
            animationBuilder.State.WaitState(ChooseFsModeBonusConstants.GameId, "hide");

            // Messages
            animationBuilder.Event.DispatchEvent("BonusGameFreeSpinsGiven", dto.FreeSpinsRewardDataDto);

            // Sound
            animationBuilder.Sound.StopSound(GrandSumoChooseFsBonusConstants.SoundIntroBg);

            return animationBuilder.Build();
        }
        #endregion
    }
}
