// Written from the program's callers (the jackpot pick bonus games' configurations and the two games built on it): the animations of
// a jackpot pick bonus game. The intro (or a restore) shows the items already picked in their win state, locked; a pick is
// remembered (UserChoice) and its response opens the picked item; the last pick dims the items not picked, shows the jackpot
// won (the popup's "type" and "text_0") and ends the game with its prize. The items are "item_<id>"; their states come from
// JackpotPickBonusGameConstants.
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.JackpotPickBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.JackpotPickBonus.BonusGameContainer
{
    using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;

    public class JackpotPickBonusGameActionBuilder : IMinigameActionBuilder<JackpotPickBonusGameStartModel, JackpotPickBonusGameClickModel>
    {
        /// <summary>How long (milliseconds) a prize's particles fly to its counter.</summary>
        protected readonly int ParticleFlyTime;

        public JackpotPickBonusGameActionBuilder(int particleFlyTime)
        {
            ParticleFlyTime = particleFlyTime;
        }

        /// <summary>The id of the item the player picked last.</summary>
        public int UserChoice { get; protected set; }

        /// <summary>The vibrations the games ask for (the device's vibration kinds, as VibrateData carries them).</summary>
        protected static class VibrateType
        {
            public const int VeryStrong = (int)Monosyne.Device.VibrateType.LargeBump;
        }

        protected static class VibrationType
        {
            public const int ShortVibrate = (int)Monosyne.Device.VibrateType.VeryShort;
        }

        public AbstractIntervalAction BuildStartAnimation(JackpotPickBonusGameStartModel dto, IActionFactoryContainer actionFactoryContainer) =>
            BuildIntroAnimation(actionFactoryContainer, dto);

        public AbstractIntervalAction BuildRestoreAnimation(JackpotPickBonusGameStartModel dto, IActionFactoryContainer actionFactoryContainer) =>
            BuildIntroAnimation(actionFactoryContainer, dto);

        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice, IActionFactoryContainer actionFactoryContainer)
        {
            UserChoice = userChoice.UserChoose;
            return new EmptyIntervalAction(0);
        }

        public virtual AbstractIntervalAction BuildClickResponseAnimation(JackpotPickBonusGameClickModel dto, IActionFactoryContainer actionFactoryContainer)
        {
            var selectedItem = dto.AllItems.First(x => x.ItemId == UserChoice);
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            builder.General.Custom(OpenItem(selectedItem, actionFactoryContainer))
                .General.Custom(BuildFinalDialogue(builder, dto, actionFactoryContainer, selectedItem));
            return builder.Build();
        }

        public virtual bool IsJackpotWin(JackpotPickBonusItemData item) =>
            WinTypeOf(item).EndsWith("_JACKPOT", StringComparison.Ordinal);

        protected virtual AbstractIntervalAction BuildIntroAnimation(IActionFactoryContainer actionFactoryContainer, JackpotPickBonusGameStartModel dto)
        {
            var builder = AnimationBuilder.CreateParallel(actionFactoryContainer);
            foreach (var item in dto.SelectedItems.Where(item => item.IsSelected))
            {
                builder.State.WaitState(ItemObjectId(item), WinStateOf(item));
                builder.Button.SetTouchable(ItemObjectId(item), false);
            }
            return builder.State.WaitState("game", "intro").Build();
        }

        protected virtual AbstractIntervalAction OpenItem(JackpotPickBonusItemData item, IActionFactoryContainer actionFactoryContainer)
        {
            var builder = AnimationBuilder.CreateParallel(actionFactoryContainer);
            builder.Button.SetTouchable(ItemObjectId(item), false)
                .State.WaitState(ItemObjectId(item), WinStateOf(item));
            return builder.Build();
        }

        /// <summary>The items not picked go to their dimmed state.</summary>
        protected virtual AbstractIntervalAction BuildDimmedItemsAnimation(IActionFactoryContainer actionFactoryContainer, IReadOnlyList<JackpotPickBonusItemData> dtoAllItems)
        {
            var builder = AnimationBuilder.CreateParallel(actionFactoryContainer);
            foreach (var item in dtoAllItems.Where(item => !item.IsSelected))
            {
                if (JackpotPickBonusGameConstants.WinTypeToDimmedStateMap.TryGetValue(WinTypeOf(item), out var dimmedState))
                    builder.State.WaitState(ItemObjectId(item), dimmedState);
            }
            return builder.Build();
        }

        /// <summary>The popup of the jackpot won, shown until it is closed (nothing for another prize).</summary>
        protected virtual AbstractIntervalAction BuildJackpotWinPopup(IActionFactoryContainer actionFactoryContainer, JackpotPickBonusItemData item, bool isWinJackpot)
        {
            if (!isWinJackpot)
                return new EmptyIntervalAction(0);
            var winInfo = item.ItemCombinationInfo.WinInfo;
            var popupArgs = new Dictionary<string, object>
            {
                {"type", WinTypeOf(item)},
                {"text_0", Math.Floor(winInfo.Values.First()).ToString("#,0", System.Globalization.CultureInfo.InvariantCulture)}
            };
            var builder = AnimationBuilder.CreateSeries(actionFactoryContainer);
            builder.Event.DispatchAndWaitEvent("ShowPopupExternalRequest", popupArgs);
            return builder.Build();
        }

        /// <summary>After the last pick: the other items dimmed, the jackpot's popup, and the game ended with its prize.</summary>
        protected virtual AbstractIntervalAction BuildFinalDialogue(IAnimationBuilder builder, JackpotPickBonusGameClickModel dto, IActionFactoryContainer actionFactoryContainer, JackpotPickBonusItemData item)
        {
            if (!dto.IsLastPick)
                return new EmptyIntervalAction(0);
            var finish = AnimationBuilder.CreateSeries(actionFactoryContainer);
            finish.General.Custom(BuildDimmedItemsAnimation(actionFactoryContainer, dto.AllItems))
                .General.Delay(JackpotPickBonusGameConstants.FinishAnimationDelay)
                .General.Custom(BuildJackpotWinPopup(actionFactoryContainer, item, IsJackpotWin(item)))
                .Event.DispatchEvent("BonusGameFinishedWithPrize", dto.WinData);
            return finish.Build();
        }

        protected static string ItemObjectId(JackpotPickBonusItemData item) => "item_" + item.ItemId;

        protected static string WinTypeOf(JackpotPickBonusItemData item) =>
            JackpotPickBonusUtils.ResolveItemWinTypeByPriority(item.ItemCombinationInfo.WinInfo.Keys);

        protected static string WinStateOf(JackpotPickBonusItemData item) =>
            JackpotPickBonusGameConstants.WinTypeToWinStateMap.TryGetValue(WinTypeOf(item), out var state) ? state ?? "" : "";
    }
}
