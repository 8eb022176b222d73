/*
 * Builds the animation timelines for the pick bonus minigame. Start and restore share one intro.
 * The click itself gets an empty series, and all visible work is in the click response. The
 * response plays a click sound, then the win state, the item frames, the free-spin progress bars
 * and the golden icons. After that it dispatches the reward events, resets the game state, and
 * finally waits on a confirmation dialogue event. Node ids follow the "item_{i}" pattern the
 * configuration gives the input processor. Several steps index or aggregate over
 * GameFieldPickItems, which must be non-empty.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.GameFieldPickBonus.BonusGameContainer.Model;
using BRITEVEX.MinigameCore;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.AnimationBuilder.Contracts.Builders;

namespace BRITEVEX.GameFieldPickBonus.BonusGameContainer
{
    public class GameFieldPickBonusActionBuilder : IMinigameActionBuilder<GameFieldPickBonusStartModel, GameFieldPickBonusClickModel>
    {
        public AbstractIntervalAction BuildStartAnimation(GameFieldPickBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            return BuildBeginAnimation(actionFactoryContainer);
        }

        public AbstractIntervalAction BuildRestoreAnimation(GameFieldPickBonusStartModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            return BuildBeginAnimation(actionFactoryContainer);
        }

        /// <summary>
        /// Returns an empty series, so nothing plays between the click and the server response.
        /// </summary>
        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
        {
            return AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer).Build();
        }
        
        /// <summary>
        /// The root is a series. The click sound runs first, then one parallel block closed by the
        /// second Group.End below, then the timer wait and events, the state reset and the
        /// dialogue.
        /// </summary>
        public AbstractIntervalAction BuildClickResponseAnimation(GameFieldPickBonusClickModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            IAnimationBuilder builder = AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactoryContainer);

            // The sound name is built from the selected item id, so item 2 plays "sound_click_2".
            builder.Sound.PlaySound($"sound_click_{dto.SelectedItemIndex}");

            // Opens the parallel block. Inside it, the text swap, the win state, the win sound and
            // the item series all start together.
            builder.Group.Parallel();
            // txt_anim must first finish its "hide" state before it is switched to "txt1".
            builder.Group.Series()
                    .State.WaitState("txt_anim", "hide")
                    .State.ChangeState("txt_anim", "txt1", false)
                .Group.End();

            // The win state name carries the selected id, for example "win2".
            builder.State.ChangeState("win_anim", $"win{dto.SelectedItemIndex}", false);
            builder.Sound.PlaySound("sound_win");
        
            // This series orders the frames, the "timer_1" wait, the progress bars and then the
            // golden icons. Each step waits for the one before it.
            builder.Group.Series();
            AddItemFrameAnimation(dto, builder);
            builder.State.WaitState("timer_1", "play");
            AddItemAnimation(dto, builder);
            AddGoldenIconsAnimation(dto, builder);
            builder.Group.End();
            builder.Group.End();
        
            // The reward events fire only after "timer" finishes "play", which is after the whole
            // parallel block above.
            builder.State.WaitState("timer", "play")
                .Event.DispatchEvent("BonusGameFreeSpinsGiven", dto.FreeSpinsRewardDataDto)
                .Event.DispatchEvent("BonusGameGameFieldPickGiven", dto.GameFieldPickRewardDataDto);

            builder.State.ChangeState("game", "default", false);
            builder.Sound.StopSound("sound_bg");
        
            // The dialogue is the last step of the root series, so the response animation ends
            // only when its event completes.
            BuildConfirmationDialogueAction(dto, builder);

            return builder.Build();
        }
        
        private void BuildConfirmationDialogueAction(GameFieldPickBonusClickModel dto, IAnimationBuilder builder)
        {
            builder.Group.Series();
            
            // The reward info list is indexed by position using the selected item id. This relies
            // on items appearing in id order starting at 0.
            var itemInfo = dto.GameFieldPickRewardDataDto.BonusGameFieldPickInfos[dto.SelectedItemIndex];
            var dataDictionary = new Dictionary<string, object>
            {
                { "character_icon", dto.SelectedItemIndex },
                { "txt_freeSpins" , itemInfo.Spins },
            };

            for (var i = 0; i < itemInfo.GoldenIcons.Length; i++)
            {
                // Each golden icon id is sent offset by 20 under a key per position, so ids [3, 5]
                // become icon_gold_0 = 23 and icon_gold_1 = 25.
                dataDictionary.Add($"icon_gold_{i}", itemInfo.GoldenIcons[i] + 20);
            }
            
            builder.Event.DispatchAndWaitEvent("ShowConfirmationDialogue", dataDictionary);
            builder.Group.End();
        }
        
        /// <summary>
        /// Switches every item frame to "win" at once, one state change per item in the list.
        /// </summary>
        private void AddItemFrameAnimation(GameFieldPickBonusClickModel dto, IAnimationBuilder builder)
        {
            builder.Group.Parallel();
            for (var i = 0; i < dto.GameFieldPickItems.Count; i++)
            {
                var currentItemNodeId = $"item_{i}";
                builder.State.ChangeState(currentItemNodeId, "win", false);
            }
            builder.Group.End();
        }
        
        private void AddItemAnimation(GameFieldPickBonusClickModel dto, IAnimationBuilder builder)
        {
            builder.Group.Parallel();

            // The Max call throws on an empty item list. The sound loop runs once per spin of the
            // item with the most free spins.
            var longestItemAnimationLength = dto.GameFieldPickItems.Max(info => info.FreeSpinsCount);
            builder.Group.Series();
            // Each tick restarts the sound and waits 400 ms, which matches the 400 ms per spin
            // used for the bar fill below. With a top count of 5 this is five ticks over 2000 ms.
            for (int i = 0; i < longestItemAnimationLength; i++)
            {
                builder.Sound.StopSound("sound_progressiv")
                       .Sound.PlaySound("sound_progressiv")
                       .General.Delay(400);
            }
            builder.Group.End();

            for (int i = 0; i < dto.GameFieldPickItems.Count; i++)
            {
                var nodeId = $"item_{i}";
                var itemInfo = dto.GameFieldPickItems[i];
                
                var progressPanelNodeId = nodeId + "/progress_panel";
                var progressBarNodeId = nodeId + "/progress_bar";
                builder.State.ChangeState(progressPanelNodeId, "show", false);
                // Each bar is set up with a range of 0 to 10. It then moves from 0 to the item's
                // spin count over 400 ms per spin, so 3 spins fill in 1200 ms. The bars of all
                // items run in parallel.
                builder.Group.Series()
                       .ProgressBar.InitProgressBar(progressBarNodeId, 0, 10 )
                       .ProgressBar.MoveProgressBar(progressBarNodeId, 0, itemInfo.FreeSpinsCount, 400 * itemInfo.FreeSpinsCount)
                       .Group.End();
            }

            builder.Group.End();
        }
        
        private void AddGoldenIconsAnimation(GameFieldPickBonusClickModel dto, IAnimationBuilder builder)
        {
            builder.Group.Parallel();
            
            // This loop runs once per icon of the item with the most golden icons, with 542 ms
            // between restarts of the icon sound.
            var longestItemAnimationLength = dto.GameFieldPickItems.Max(info => info.GoldenIconIds.Count);
            builder.Group.Series();
            for (int i = 0; i < longestItemAnimationLength; i++)
            {
                builder.Sound.StopSound("sound_icons")
                       .Sound.PlaySound("sound_icons")
                       .General.Delay(542);
            }
            builder.Group.End();
            
            for (int i = 0; i < dto.GameFieldPickItems.Count; i++)
            {
                var itemNodeId = $"item_{i}";
                var itemInfo = dto.GameFieldPickItems[i];
                
                builder.Group.Series();
                for (int j = 0; j < itemInfo.GoldenIconIds.Count; j++)
                {
                    // The node path is "item_{i}/set_icon_{j}" and the awaited state is
                    // "icon{id}". For example, item 1 with ids [4, 7] waits on item_1/set_icon_0
                    // in icon4, then item_1/set_icon_1 in icon7.
                    var iconNodeId = $"{itemNodeId}/{"set_icon"}_{j}";
                    builder.State.WaitState(iconNodeId, $"{"icon"}{itemInfo.GoldenIconIds[j]}");
                }
                builder.Group.End();
            }
            
            builder.Group.End();
        }
        
        /// <summary>
        /// The background sound starts at once. In parallel, "game" finishes "intro" and then
        /// switches to "ingame".
        /// </summary>
        private AbstractIntervalAction BuildBeginAnimation(IActionFactoryContainer actionFactoryContainer)
        {
            return AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateParallel(actionFactoryContainer)
                                   .Group.Series()
                                   .State.WaitState("game", "intro")
                                   .State.ChangeState("game", "ingame", false)
                                   .Group.End()
                                   .Sound.PlaySound("sound_bg")
                                   .Build();
        }
    }
}
