/*
 * Builds the animation sequences for the free-spins picker from the models the matching data
 * builder produces. Start and restore share one intro: it shows the game scene and fills the wedge
 * labels in a single parallel group. The click itself plays nothing, and all visible feedback
 * comes from the response animation. The response writes the final multiplier and spin count,
 * waits for the chosen item's win state, pauses, hides the scene, and then dispatches the
 * free-spins reward and result-info events.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.EventBusExtensions.Events.Minigame;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using OneClickMiniGame.MiniGameContainers.WildQueenFreeSpinsPicker.Model;

namespace OneClickMiniGame.MiniGameContainers.WildQueenFreeSpinsPicker.Builders
{
    public class WildQueenPickerActionBuilder : IMinigameActionBuilder<WildQueenPickerStartModel, WildQueenPickerClickModel>
    {
        public AbstractIntervalAction BuildStartAnimation(WildQueenPickerStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            return BuildIntroAnimation(dto, actionFactoryContainer);
        }
        
        public AbstractIntervalAction BuildRestoreAnimation(WildQueenPickerStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            return BuildIntroAnimation(dto, actionFactoryContainer);
        }

        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
        {
            // A zero-length action keeps the click silent, so every visible change is built in
            // BuildClickResponseAnimation.
            return new EmptyIntervalAction(0);
        }

        public AbstractIntervalAction BuildClickResponseAnimation(WildQueenPickerClickModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            var animBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            var rootPath = $"item_{dto.WedgeId}";
            // The random wedge (id 4) waits 13000 before the scene hides, and any other wedge
            // waits 450. For example, WedgeId 2 gives 450 and WedgeId 4 gives 13000.
            var rollDelay = dto.WedgeId == WildQueenPickerConstants.RandomItemId ? WildQueenPickerConstants.RandomItemAnimationDelay : WildQueenPickerConstants.SimpleItemAnimationDelay;

            // The steps run in series. The final labels are written before the item's win state
            // plays, and both events are dispatched only after the hide state change is issued.
            animBuilder
                .Text.ChangeText(WildQueenPickerConstants.RandomWinMultiplierTxtId, dto.MultiplierTxt)
                .Text.ChangeText(WildQueenPickerConstants.RandomWinAmountTxtId, dto.FreeSpinsCount.ToString())
                .State.WaitState(rootPath, WildQueenPickerConstants.WinStateName)
                .General.Delay(rollDelay)
                .State.ChangeState(WildQueenPickerConstants.GameSceneContainerId, WildQueenPickerConstants.HideStateName, false)
                .Event.DispatchEvent("OneClickMiniGameFreeSpinsGiven",
                    new MiniGameFreeSpinsRewardData(dto.FreeSpinsCount))
                .Event.DispatchEvent("OneClickMiniGameResultInfo", dto.SelectFreeSpinsModeData);

            return animBuilder.Build();
        }

        private AbstractIntervalAction BuildIntroAnimation(WildQueenPickerStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            var animBuilder = AnimationBuilder.CreateSeries(actionFactoryContainer).Group.Parallel(ParallelType.All);

            animBuilder
                .State.ChangeState(WildQueenPickerConstants.GameSceneContainerId, WildQueenPickerConstants.ShowStateName, false);

            // The loop stops at Length - 1, so with five items i takes 0..3 and the last item's
            // own amount and multiplier labels are not set here. Each pass also copies the random
            // item's i-th multiplier into txt_multiRandom_i.
            for (var i = 0; i < dto.ItemData.Length - 1; i++)
            {
                animBuilder
                    .Text.ChangeText(string.Format(WildQueenPickerConstants.WinAmountTxtPattern, i), dto.ItemData[i].FsAmounts[0])
                    .Text.ChangeText(string.Format(WildQueenPickerConstants.MultiplierTxtPattern, i), dto.ItemData[i].FsMultipliers[0])
                    .Text.ChangeText(string.Format(WildQueenPickerConstants.RandomMultiplierTxtPattern, i), dto.ItemData[WildQueenPickerConstants.RandomItemId].FsMultipliers[i]);
            }

            // Writes one random_fs_txt label for each entry in the random item's FsAmounts.
            for (var i = 0; i < dto.ItemData[WildQueenPickerConstants.RandomItemId].FsAmounts.Length; i++)
            {
                animBuilder
                    .Text.ChangeText(string.Format(WildQueenPickerConstants.RandomFreeSpinsTxtPattern, i),
                        dto.ItemData[WildQueenPickerConstants.RandomItemId].FsAmounts[i]);
            }

            // Closes the parallel group opened at creation, so every change above runs together as
            // one step.
            return animBuilder.Group.End().Build();
        }
    }
}
