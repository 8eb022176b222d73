/*
 * Turns minigame models into playable animation sequences for the gem-pick bonus. The start,
 * restore, click and click-response builders each open a fresh series builder, queue steps on it
 * and return the built AbstractIntervalAction. Start fills the panel texts, then waits through the
 * start popup, its button click and the main element's transition. Restore sets the same texts and
 * moves selected items, background sound and main element straight into their states. A click
 * response shows the picked item and, once the game is over, reveals every item, updates the
 * totals and runs the end popup.
 */
using System.Linq;
using Monosyne.Actions.Interval;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.BonusGame.Common.Contracts;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.PreciousGemstone.BonusGameContainer.Models;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.PreciousGemstone.BonusGameContainer
{
    using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

    public class PreciousGemstoneBonusActionBuilder : IMinigameActionBuilder<PreciousGemstoneBonusStartModel, PreciousGemstoneBonusClickModel>
    {
        public PreciousGemstoneBonusActionBuilder(IBonusGameSoundSwitcher bonusGameSoundSwitcher)
        {
            _bonusGameSoundSwitcher = bonusGameSoundSwitcher;
        }

        public AbstractIntervalAction BuildStartAnimation(PreciousGemstoneBonusStartModel startModel,
            IActionFactoryContainer actionFactoryContainer)
        {
            IAnimationBuilder builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            // IsSoundsEnabled is called while the sequence is being built, so the event carries
            // the setting at build time, not at the moment the step plays.
            builder.Event.DispatchEvent("IsSoundOnBonusStartEnabled", _bonusGameSoundSwitcher.IsSoundsEnabled());
            // Texts are queued ahead of the popup waits, so the bottom panel and logos already
            // hold their values when the start popup appears.
            SetTexts(startModel, builder);
            builder
                .State.WaitState(PreciousGemstoneBonusConstants.StartPopupId, "show")
                .Button.WaitForClick(PreciousGemstoneBonusConstants.StartButtonId)
                .State.WaitState(PreciousGemstoneBonusConstants.StartPopupId, "hide")
                .State.WaitState(PreciousGemstoneBonusConstants.BonusMainElement, "transition");

            return builder.Build();
        }

        public AbstractIntervalAction BuildRestoreAnimation(PreciousGemstoneBonusStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            IAnimationBuilder restoreAnimation = AnimationBuilder.CreateSeries(actionFactoryContainer);
            // Selected items are re-marked before the texts are refilled, so a resumed game shows
            // the picks already made.
            SetItemsProgress(dto, restoreAnimation);
            SetTexts(dto, restoreAnimation);
            // Restore uses ChangeState rather than the WaitState steps of the start path, which
            // puts the sound into its loop state and the main element into its game state without
            // the popup and transition.
            restoreAnimation.State.ChangeState(PreciousGemstoneBonusConstants.BgSound, PreciousGemstoneBonusConstants.BgSoundState, false);
            restoreAnimation.State.ChangeState(PreciousGemstoneBonusConstants.BonusMainElement, "game", false);
            return restoreAnimation.Build();
        }

        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
        {
            IAnimationBuilder builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            // Only navigation actions add steps; any other action type, or a navigation choice
            // other than the two help-page codes, yields an empty series.
            if (userChoice.UserActionType == UserActionType.Navigation)
            {
                switch (userChoice.UserChoose)
                {
                    case PreciousGemstoneBonusConstants.OpenHelpPage:
                        OpenHelpPage(builder, userChoice);
                        break;
                    case PreciousGemstoneBonusConstants.CloseHelpPage:
                        CloseHelpPage(builder, userChoice);
                        break;
                }
            }

            return builder.Build();
        }

        public AbstractIntervalAction BuildClickResponseAnimation(PreciousGemstoneBonusClickModel clickModel,
            IActionFactoryContainer actionFactoryContainer)
        {
            IAnimationBuilder builder = AnimationBuilder.CreateSeries(actionFactoryContainer);

            // Example: SelectedItem Id 7 with FeatureId 2 waits on element item_7 reaching state
            // show_2.
            string stateId = $"item_{clickModel.SelectedItem.Id}";
            builder.State.WaitState(stateId,
                string.Format(PreciousGemstoneBonusConstants.ShowStatePattern, clickModel.SelectedItem.FeatureId));

            // Without GameOver the response is only the reveal of the picked item.
            if (clickModel.GameOver)
            {
                // The board is uncovered first; the final multiplier and total are written between
                // the two delays, before the end popup starts.
                RevealItems(clickModel, builder);
                builder.General.Delay(800);
                builder.Text.ChangeText(PreciousGemstoneBonusConstants.MultiplierBottomPanelText, clickModel.WonMultiplier.ToString());
                builder.Text.ChangeText(PreciousGemstoneBonusConstants.TotalPrizeBottomPanelText, SimpleRangeFormat.Format(clickModel.TotalWin));
                builder.General.Delay(2000);
                ShowBonusEndPopup(clickModel, builder);
            }

            return builder.Build();
        }

        /// <summary>
        /// The win text is set before the main element hides, so the popup opens with the final
        /// total. BonusGameFinishedWithPrize, carrying WinData, is dispatched only after the
        /// back-to-game click. The sound event comes last and, like the start one, is read at build
        /// time.
        /// </summary>
        private void ShowBonusEndPopup(PreciousGemstoneBonusClickModel clickModel, IAnimationBuilder builder)
        {
            builder
                .Text.ChangeText(PreciousGemstoneBonusConstants.BetEndPopupText, SimpleRangeFormat.Format(clickModel.TotalWin))
                .State.WaitState(PreciousGemstoneBonusConstants.BonusMainElement, "hide")
                .State.WaitState(PreciousGemstoneBonusConstants.EndPopupId, "show")
                .Button.WaitForClick(PreciousGemstoneBonusConstants.BackToGameButtonId)
                .Event.DispatchEvent("BonusGameFinishedWithPrize", clickModel.WinData)
                .State.WaitState(PreciousGemstoneBonusConstants.EndPopupId, "hide")
                .Event.DispatchEvent("IsSoundOnBonusEndEnabled", _bonusGameSoundSwitcher.IsSoundsEnabled());
        }

        /// <summary>
        /// Puts one ChangeState per selected item into a parallel group, so all picked items switch
        /// to show_{FeatureId} together; with no selected items the group is opened and closed
        /// empty.
        /// </summary>
        private static void SetItemsProgress(PreciousGemstoneBonusStartModel dto, IAnimationBuilder builder)
        {
            builder.Group.Parallel();

            foreach (PreciousGemstoneBonusFeatureItem item in dto.FeatureItems.Where(item => item.Selected))
            {
                builder.State.ChangeState($"item_{item.Id}", string.Format(PreciousGemstoneBonusConstants.ShowStatePattern, item.FeatureId), false);
            }
            builder.Group.End();
        }

        /// <summary>
        /// Fills the bottom panel and stair texts, and uses IsMfe to choose show or hide for the
        /// four logo elements, bet or average bet for the bet label, and collect or back-to-game
        /// for the end popup button label. AverageBet goes through the default range format, the
        /// other amounts through the simple one.
        /// </summary>
        private static void SetTexts(PreciousGemstoneBonusStartModel startModel, IAnimationBuilder builder)
        {
            builder.Text.ChangeText(PreciousGemstoneBonusConstants.AverageBetBottomPanelId, DefaultRangeFormat.Format(startModel.AverageBet))
                .Text.ChangeText(PreciousGemstoneBonusConstants.MultiplierBottomPanelText, SimpleRangeFormat.Format(startModel.InitialMultiplier))
                .Text.ChangeText(PreciousGemstoneBonusConstants.TotalPrizeBottomPanelText, SimpleRangeFormat.Format(startModel.TotalAmount))
                .State.ChangeState(PreciousGemstoneBonusConstants.BonusManiaLogoStartPopup,
                    startModel.IsMfe
                        ? PreciousGemstoneBonusConstants.BonusManiaLogoShowState
                        : PreciousGemstoneBonusConstants.BonusManiaLogoHideState,
                    false)
                .State.ChangeState(PreciousGemstoneBonusConstants.BonusManiaLogoMainGame, startModel.IsMfe ? PreciousGemstoneBonusConstants.BonusManiaLogoShowState : PreciousGemstoneBonusConstants.BonusManiaLogoHideState, false)
                .State.ChangeState(PreciousGemstoneBonusConstants.BonusManiaLogoHelpPage, startModel.IsMfe ? PreciousGemstoneBonusConstants.BonusManiaLogoShowState : PreciousGemstoneBonusConstants.BonusManiaLogoHideState, false)
                .State.ChangeState(PreciousGemstoneBonusConstants.BonusManiaLogoEndPopup, startModel.IsMfe ? PreciousGemstoneBonusConstants.BonusManiaLogoShowState : PreciousGemstoneBonusConstants.BonusManiaLogoHideState, false)
                .State.ChangeState(PreciousGemstoneBonusConstants.AverageBetBottomLabel, startModel.IsMfe ? PreciousGemstoneBonusConstants.ActiveBetBottomState : PreciousGemstoneBonusConstants.AverageBetBottomState, false)
                .State.ChangeState(PreciousGemstoneBonusConstants.BackToGameCollectLabel, startModel.IsMfe ? PreciousGemstoneBonusConstants.CollectState : PreciousGemstoneBonusConstants.BackToGameState, false);
            
            // Example: a stair with Id 2 and Prize 5 sets text element multiplier_txt_2 to 5.
            startModel.Data.Stairs.Each(s =>
            {
                builder.Text.ChangeText(string.Format(PreciousGemstoneBonusConstants.StairsPattern, s.Id), s.Prize.ToString());
            });
        }

        /// <summary>
        /// Example with a picked FeatureId of 3: any item with FeatureId 3 gets win_3, selected or
        /// not. A selected item with FeatureId 2 gets dim_2. Any other item is looked up by Id in
        /// AllItems and gets reveal_ followed by that entry's FeatureId. All changes run in one
        /// parallel group.
        /// </summary>
        private static void RevealItems(PreciousGemstoneBonusClickModel clickModel, IAnimationBuilder builder)
        {
            builder.Group.Parallel();

            int winFeatureId = clickModel.SelectedItem.FeatureId;
            foreach (var item in clickModel.FeatureItems)
            {
                // Items whose FeatureId is -1 get no state change in the reveal.
                if (item.FeatureId == -1)
                    continue;

                string animationState;
                if (item.FeatureId == winFeatureId)
                {
                    animationState = string.Format(PreciousGemstoneBonusConstants.WinStatePattern, item.FeatureId);
                }
                else if (item.FeatureId != winFeatureId && item.Selected)
                {
                    animationState = string.Format(PreciousGemstoneBonusConstants.DimStatePattern, item.FeatureId);
                }
                else
                {
                    // First throws InvalidOperationException when AllItems has no entry with this
                    // Id, so AllItems must hold every item that reaches this branch.
                    var revealedItem = clickModel.AllItems.First(x => x.Id == item.Id);
                    animationState = string.Format(PreciousGemstoneBonusConstants.DimStaticStatePattern, revealedItem.FeatureId);
                }
                builder.State.ChangeState($"item_{item.Id}", animationState, false);
            }
            builder.Group.End();
        }

        /// <summary>
        /// In a nested series, waits for the more-info button's down state and disables the button
        /// before the help page is shown. BonusGameInfoPageOpened is then dispatched with a null
        /// payload.
        /// </summary>
        private static void OpenHelpPage(IAnimationBuilder builder, UserActionResult userChoice)
        {
            builder.Group
                .Series()
                .State.WaitState($"btn_moreInfo", "down")
                .State.ChangeState($"btn_moreInfo", "disable", false)
                .State.WaitState("helpPage", "show")
                .Event.DispatchEvent("BonusGameInfoPageOpened", null)
                .Group.End();
        }

        /// <summary>
        /// Hides the help page, then returns the more-info button to its up state, undoing the
        /// disable from opening.
        /// </summary>
        private static void CloseHelpPage(IAnimationBuilder builder, UserActionResult userChoice)
        {
            builder.Group
                .Series()
                .State.WaitState("helpPage", "hide")
                .State.ChangeState("btn_moreInfo", "up", false)
                .Group.End();
        }

        /// <summary>
        /// Both formatters are static and shared by every builder instance; SimpleRangeFormat
        /// handles multipliers and prize totals, DefaultRangeFormat only the average bet.
        /// </summary>
        private static readonly RangeFormatContainer SimpleRangeFormat =
            new RangeFormatContainer(RangeFormatterInfoPresets.SimpleRangeFormatContainer);
        private static readonly RangeFormatContainer DefaultRangeFormat = new RangeFormatContainer(RangeFormatterInfoPresets.DefaultRangeFormatterInfos);
        private readonly IBonusGameSoundSwitcher _bonusGameSoundSwitcher;
    }
}
