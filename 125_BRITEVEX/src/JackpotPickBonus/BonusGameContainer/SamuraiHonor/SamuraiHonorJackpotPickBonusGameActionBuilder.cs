/*
 * Builds the intro and click animations for the SamuraiHonor jackpot pick game. The intro
 * registers the jackpot panel and puts items picked earlier back into their win states. Each click
 * opens the chosen item. On the last pick, when IsJackpotWin holds, the click also plays the final
 * sequence: vibration, sounds, dimming, panel removal, popup, then the prize event.
 * _alreadySelectedItems is filled by both the intro and every click and is read by the dimming
 * step. Because of that, one builder instance must serve the whole session, with the intro first.
 */
using System.Collections.Generic;
using System.Linq;
using EventBus.Events.Data;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.JackpotPickBonus.BonusGameContainer.Models;
using BRITEVEX.JackpotPickBonus.Contracts;

namespace BRITEVEX.JackpotPickBonus.BonusGameContainer.SamuraiHonor
{
    using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

    public class SamuraiHonorJackpotPickBonusGameActionBuilder : JackpotPickBonusGameActionBuilder
    {
        /// <summary>
        /// Shared by all calls on this instance and appended to on each one. Nothing clears it, so
        /// it grows with every intro and click.
        /// </summary>
        private readonly List<JackpotPickBonusItemData> _alreadySelectedItems;

        public SamuraiHonorJackpotPickBonusGameActionBuilder(int particleFlyTime) : base(particleFlyTime)
        {
            _alreadySelectedItems = new List<JackpotPickBonusItemData>();
        }

        protected override AbstractIntervalAction BuildIntroAnimation(IActionFactoryContainer actionFactoryContainer, JackpotPickBonusGameStartModel dto)
        {
            // Collects the earlier picks here so that the final dimming step also covers items
            // restored at startup.
            _alreadySelectedItems.AddRange(dto.SelectedItems);

            var builder = AnimationBuilder.CreateParallel(actionFactoryContainer);
            builder.Event.DispatchEvent("PersonalJackpots.AddAdditionalPanelInfo", SamuraiHonorBonusGameConstants.JackpotPanelInfo);
            foreach (var item in dto.SelectedItems)
            {
                if (item.IsSelected)
                {
                    var itemObjectId = string.Format("{0}{1}", "item_", item.ItemId);
                    // ResolveItemWinTypeByPriority reduces the item's WinInfo keys to one win
                    // type. The map indexer throws KeyNotFoundException for a type it lacks.
                    var winState = JackpotPickBonusGameConstants.WinTypeToWinStateMap[JackpotPickBonusUtils.ResolveItemWinTypeByPriority(item.ItemCombinationInfo.WinInfo.Keys)];
                    builder.State.WaitState(itemObjectId, winState);
                    builder.Button.SetTouchable(itemObjectId, false);
                }
            }
            // Because the builder is parallel, the "game" intro state runs at the same time as the
            // restored item states and the panel dispatch.
            return builder.State.WaitState("game", "intro").Build();
        }

        public override AbstractIntervalAction BuildClickResponseAnimation(JackpotPickBonusGameClickModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            _alreadySelectedItems.AddRange(dto.AllItems);
            // UserChoice must equal the ItemId of one item in AllItems; otherwise First throws
            // InvalidOperationException.
            var selectedItem = dto.AllItems.First(x => x.ItemId == UserChoice);

            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            // Series order: click sound, then OpenItem, then the final dialogue.
            // BuildFinalDialogue runs right away while the series is being built, so its last-pick
            // check reads dto now.
            builder.Sound.PlaySound("selelect_mask_sound", false)
                .General.Custom(OpenItem(selectedItem, actionFactoryContainer))
                .General.Custom(BuildFinalDialogue(builder, dto, actionFactoryContainer, selectedItem));

            return builder.Build();
        }

        protected virtual AbstractIntervalAction OpenItem(JackpotPickBonusItemData item, IActionFactoryContainer actionFactoryContainer)
        {
            var itemObjectId = string.Format("{0}{1}", "item_", item.ItemId);
            var winState = JackpotPickBonusGameConstants.WinTypeToWinStateMap[JackpotPickBonusUtils.ResolveItemWinTypeByPriority(item.ItemCombinationInfo.WinInfo.Keys)] ?? "";
            var winAnticipation = SamuraiHonorBonusGameConstants.WinTypeToWinAnticipationMap[JackpotPickBonusUtils.ResolveItemWinTypeByPriority(item.ItemCombinationInfo.WinInfo.Keys)];

            // Parallel: the touch lock, the item's win state, the anticipation "show" state and
            // the sound all start together.
            var builder = AnimationBuilder.CreateParallel(actionFactoryContainer);
            builder.Button.SetTouchable(itemObjectId, false)
                .State.WaitState(itemObjectId, winState)
                .State.WaitState(winAnticipation, "show")
                .Sound.PlaySound("selelect_mask_sound", false);
            return builder.Build();
        }

        protected virtual AbstractIntervalAction ShowFinalDialogue(JackpotPickBonusGameClickModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            var selectedItem = dto.AllItems.First(x => x.ItemId == UserChoice);
            // The amount comes from the first WinInfo value and the popup type from the first key.
            // Example: WinInfo {K: 2500} gives type K and text_0 equal to
            // FloorDigitFormatter.Format(2500).
            var bonusGameWinDataDto = new BonusGameWinDataDto(dto.WinData.BonusGameInfo, selectedItem.ItemCombinationInfo.WinInfo.Values.First());
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            var additionalDialogArgs = new Dictionary<string, object>
            {
                {"type", selectedItem.ItemCombinationInfo.WinInfo.Keys.First()},
                {"text_0", FloorDigitFormatter.Format(bonusGameWinDataDto.WinAmount)}
            };
            // The steps run in series. The panel is removed only after dimming and the 1500 delay.
            // The popup request goes through the waiting dispatch, so BonusGameFinishedWithPrize
            // is sent last.
            builder.Event.PublishRequestEvent<UnitSerializable>("Vibrate", new VibrateData() { VibrateType = VibrateType.VeryStrong }, "Vibration")
                .State.ChangeState("info_txtshimmer", "default", false)
                .Sound.PlaySound("sound_matched3", false)
                .General.Custom(BuildDimmedItemsAnimation(actionFactoryContainer, dto.AllItems))
                .General.Delay(1500)
                .Event.DispatchEvent("PersonalJackpots.RemoveAdditionalPanelInfo", new[] { "DisposeSamuraiHonorJackpotPanel" })
                .Event.DispatchAndWaitEvent("ShowPopupExternalRequest", additionalDialogArgs)
                .Event.DispatchEvent("BonusGameFinishedWithPrize", bonusGameWinDataDto);

            return builder.Build();
        }

        protected override AbstractIntervalAction BuildDimmedItemsAnimation(IActionFactoryContainer actionFactoryContainer, IReadOnlyList<JackpotPickBonusItemData> dtoAllItems)
        {
            // mainPrize is the win type of the item the user just chose; the dimming step below
            // compares every collected item against it.
            var mainPrize = JackpotPickBonusUtils.ResolveItemWinTypeByPriority(dtoAllItems.First(x => x.ItemId == UserChoice).ItemCombinationInfo.WinInfo.Keys);
            var builder = AnimationBuilder.CreateParallel(actionFactoryContainer);
            foreach (var item in _alreadySelectedItems)
            {
                var itemObjectId = string.Format("{0}{1}", "item_", item.ItemId);
                var winType = JackpotPickBonusUtils.ResolveItemWinTypeByPriority(item.ItemCombinationInfo.WinInfo.Keys);
                var dimmedState = JackpotPickBonusGameConstants.WinTypeToWinStateMap[winType];

                // A picked item that shares the chosen item's win type keeps its win state. A
                // picked item of another type is looked up in WinTypeToDimmedStateMap under its
                // type plus the literal suffix. An unpicked item is looked up there under its win
                // type alone.
                if (item.IsSelected)
                {
                    if (winType != mainPrize)
                    {
                        var dimmedWinType = winType + "dim{0}_reveal";
                        dimmedState = JackpotPickBonusGameConstants.WinTypeToDimmedStateMap[dimmedWinType];
                    }
                }
                else
                {
                    dimmedState = JackpotPickBonusGameConstants.WinTypeToDimmedStateMap[winType];
                }
                builder.State.WaitState(itemObjectId, dimmedState);
            }
            return builder.Build();
        }

        protected override AbstractIntervalAction BuildJackpotWinPopup(IActionFactoryContainer actionFactoryContainer, JackpotPickBonusItemData item, bool isWinJackpot)
        {
            // Returns a zero-length empty action, so this step plays nothing. The prize popup for
            // this game comes from ShowFinalDialogue instead.
            return new EmptyIntervalAction(0);
        }

        protected override AbstractIntervalAction BuildFinalDialogue(IAnimationBuilder builder, JackpotPickBonusGameClickModel dto, IActionFactoryContainer actionFactoryContainer, JackpotPickBonusItemData item)
        {
            // Any pick that is not the last, or that misses IsJackpotWin, gets a zero-length empty
            // action, which adds nothing to the click series.
            if (dto.IsLastPick && IsJackpotWin(item))
                return ShowFinalDialogue(dto, actionFactoryContainer);

            return new EmptyIntervalAction(0);
        }
    }
}
