/*
 * Builds the timed animation actions for a pick bonus: an intro, the restore of a bonus already in
 * progress, the reaction to a tap, and the reaction to each pick result returned by the server.
 * Each public method chains steps through the fluent AnimationBuilder and returns one built
 * action, addressing scene objects by names such as "item_" plus an item Id or "fly_" plus an
 * index. A pick result arrives as a tree of items that is walked breadth first, so the items
 * revealed at each step play together and their jackpot popups queue alongside them. Gold-item
 * fly-outs that share a step with a jackpot are held back and run after that step's parallel part.
 * The field _isGoldItemParallelJp carries a decision from GetItemAnim to GetGoldItemAnim, so those
 * two must run back to back for each item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EventBus.Events;
using EventBus.Events.Data;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Device;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.GameNRE.Model.Data;
using BRITEVEX.Machines.Common.NRE.Contracts.Bonus.Dto;
using BRITEVEX.Machines.Common.NRE.MachineFlow.MiniGameFlow.Common.Dto;
using BRITEVEX.Machines.Games.Game503.Bonus.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slotomania.Contracts;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using Action = System.Action;

namespace BRITEVEX.Machines.Games.Game503.Bonus.Builders
{
    using AnimationBuilder = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder;
    public class GetMeAStoryJPBonusActionBuilder : IMinigameActionBuilder<GetMeAStoryJPBonusStartModel, GetMeAStoryJPBonusClickModel>
    {
        /// <summary>
        /// Set by GetItemAnim just before it calls GetGoldItemAnim, which reads it; true when a
        /// node next to the selected gold item holds a progressive jackpot win. Because it is
        /// instance state, it only ever holds the value for the most recent gold item.
        /// </summary>
        private bool _isGoldItemParallelJp;

        /// <summary>
        /// Picks which of the eight voice-over timer states PlayVoiceOvers triggers.
        /// </summary>
        private readonly Random _random;
        /// <summary>
        /// Turns prize values into the text shown on item and gold labels.
        /// </summary>
        private readonly RangeFormatContainer _rangeFormat = new DefaultRangeFormatContainer();

        public GetMeAStoryJPBonusActionBuilder()
        {
            _random = new Random();
        }

        /// <summary>
        /// Waits for main to reach its show state, then starts the background sound and switches
        /// main to game in a parallel group that ends when its first member does, and finally
        /// queues a random voice-over. The dto is not read.
        /// </summary>
        public AbstractIntervalAction BuildStartAnimation(GetMeAStoryJPBonusStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            var animation = AnimationBuilder
                .CreateSeries(actionFactoryContainer)
                .State.WaitState("main", "show")
                .Group.Parallel(ParallelType.FIRST_END)
                .State.ChangeState("sound_bg", "play", false)
                .State.ChangeState("main", "game", false)
                .Group.End()
                .General.Custom(PlayVoiceOvers(actionFactoryContainer));
            return animation.Build();
        }

        /// <summary>
        /// Rebuilds the screen for a bonus resumed mid-game: the remaining-picks label and every
        /// restored item are set to their static revealed states alongside the background sound,
        /// before main switches to game and a voice-over is queued.
        /// </summary>
        public AbstractIntervalAction BuildRestoreAnimation(GetMeAStoryJPBonusStartModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            var animation = AnimationBuilder
                .CreateSeries(actionFactoryContainer)
                .Group.Parallel(ParallelType.FIRST_END)
                .State.ChangeState("sound_bg", "play", false)
                .General.Custom(GetPickerItemAnimation(dto.LeftPickCount, dto.IsLastPick, actionFactoryContainer))
                .General.Custom(GetItemsAnim(dto.RestoredItems, actionFactoryContainer))
                .Group.End()
                .Group.Parallel(ParallelType.FIRST_END)
                .State.ChangeState("main", "game", false)
                .State.ChangeState("sound_bg", "play", false)
                .Group.End()
                .General.Custom(PlayVoiceOvers(actionFactoryContainer));

            return animation.Build();
        }

        /// <summary>
        /// Runs on a tap, before the server answers: a small vibration, then sound_randomSet is
        /// returned to default once the wait on a "timer_" state, as set by PlayVoiceOvers, ends.
        /// </summary>
        public AbstractIntervalAction BuildClickAnimation(UserActionResult userChoice,
            IActionFactoryContainer actionFactoryContainer)
        {
            var animation = AnimationBuilder.CreateSeries(actionFactoryContainer);
            AddVibrationAction(animation, VibrateType.SmallBump);
            animation
                .State.WaitActiveState("sound_randomSet", "timer_", true)
                .State.ChangeState("sound_randomSet", "default", false);

            return animation.Build();
        }

        /// <summary>
        /// Plays the server's answer to a pick. The label first shows either the new count or
        /// "completed" when no picks are left, and the picked-item tree animation follows. On the
        /// final pick the dimmed leftovers are revealed, the background sound goes to default and
        /// the total-win popup is dispatched and awaited; otherwise another voice-over is queued.
        /// </summary>
        public AbstractIntervalAction BuildClickResponseAnimation(GetMeAStoryJPBonusClickModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            var animation = AnimationBuilder.CreateSeries(actionFactoryContainer);

            if (dto.LeftPickCount == 0)
            {
                animation.State.ChangeState("picks_txt", "completed", false);
            }
            else
            {
                animation.General.Custom(GetPickerItemAnimation(dto.LeftPickCount, dto.IsLastPick,
                    actionFactoryContainer));
            }

            animation.General.Custom(GetPickItemAnimation(dto, actionFactoryContainer));

            if (dto.LeftPickCount == 0)
            {
                animation.General.Custom(GetItemsAnim(dto.DimmedItems, actionFactoryContainer, false));
                animation.State.ChangeState("sound_bg", "default", false);
                // The win is floored before display, so a TotalWin of 1234.7 shows as 1234.
                var popupData = new Dictionary<string, object>
                    {{"TotalWin", Math.Floor(dto.TotalWin)}};
                animation.Event.DispatchAndWaitEvent("ShowBonusWinPopup",
                    new ShowPopupEventData {PopupData = popupData}, true);
            }
            else
            {
                animation.General.Custom(PlayVoiceOvers(actionFactoryContainer));
            }

            return animation.Build();
        }

        /// <summary>
        /// Writes the remaining count into picks_numm and chooses the singular "pick" state when
        /// isLastPick is true, else "picks"; e.g. 3 left gives "3" with "picks".
        /// </summary>
        private static AbstractIntervalAction GetPickerItemAnimation(int leftPickCount, bool isLastPick,
            IActionFactoryContainer actionFactoryContainer)
        {
            var animation = AnimationBuilder
                .CreateSeries(actionFactoryContainer)
                .Text.ChangeText("picks_numm", leftPickCount.ToString())
                .State.ChangeState("picks_txt", isLastPick ? "pick" : "picks", false);

            return animation.Build();
        }

        /// <summary>
        /// Gives the holder fresh builders for each step of the tree walk. VisitStepAnimation and
        /// FinishStepAnimation write into them, so this must run first, or they would hold the
        /// previous step's actions or be null.
        /// </summary>
        private static void PrepareStep(GetMeAStoryJPBonusActionBuilderHolder holder)
        {
            holder.ActionBuilder = ParallelActionBuilder.CreateActionBuilder();
            holder.GoldItemAnimationContinueBuilder = SeriesActionBuilder.CreateActionBuilder();
        }

        /// <summary>
        /// Adds the selected item's reveal to the step's parallel builder and hands over the
        /// continuation builder, so a gold item can defer its fly-out. Only the first prize win of
        /// the item is used, and First throws if prizeWins is empty.
        /// </summary>
        private void VisitStepAnimation(PrizeWin[] prizeWins, PrizeItem[] prizeItems, PrizeItem item,
            GetMeAStoryJPBonusActionBuilderHolder holder, BonusPickItemInfoTree currentItem,
            IActionFactoryContainer actionFactoryContainer)
        {
            var prizeWin = prizeWins.First();
            holder.ActionBuilder.Add(GetItemAnim(prizeWin, prizeItems, item, currentItem,
                holder.GoldItemAnimationContinueBuilder, actionFactoryContainer));
        }

        /// <summary>
        /// Closes a step by collecting every progressive jackpot win among the step's items and
        /// queuing a popup for each after a 2250 ms delay, each dispatch waiting before the next.
        /// That popup chain runs in parallel with the step's item reveals. The deferred gold
        /// fly-outs follow both in series, and the whole step is added to pickItemFlow.
        /// </summary>
        private static void FinishStepAnimation(PrizeItem[] prizeItems, GetMeAStoryJPBonusActionBuilderHolder holder,
            IActionBuilder pickItemFlow, IActionFactoryContainer actionFactoryContainer)
        {
            var jpPrizeWins = prizeItems.SelectMany((val) => val.PrizeWins)
                .Where((pwt) => pwt.WinType.Equals("PROGRESSIVE_JACKPOT")).ToArray();

            // Sorting by Id fixes the popup order; e.g. wins with Ids 3 and 1 pop up as 1, then 3.
            Array.Sort(jpPrizeWins,
                (prize1, prize2) => prize1.Id.CompareTo(prize2.Id));

            var jpShowPopupFlow = AnimationBuilder
                .CreateSeries(actionFactoryContainer)
                .General.Delay(2250);

            foreach (var jackpotWin in jpPrizeWins)
            {
                // The Id travels with the floored value so the jackpot popup builder can choose
                // the matching scene.
                var popupData = new Dictionary<string, object>
                {
                    {"TotalWin", Math.Floor(jackpotWin.Value)},
                    {"Id", jackpotWin.Id}
                };
                jpShowPopupFlow.Event.DispatchAndWaitEvent("ShowBonusJackpotPopup",
                    new ShowPopupEventData {PopupData = popupData}, true);
            }

            pickItemFlow.Add(new SeriesAction(
                new ParallelInterval(holder.ActionBuilder.Build(), jpShowPopupFlow.Build()),
                holder.GoldItemAnimationContinueBuilder.Build()));
        }

        /// <summary>
        /// Walks the picked-item tree breadth first with one holder and one series flow.
        /// PrepareStep, VisitStepAnimation and FinishStepAnimation are passed as the walk's
        /// callbacks, so the actions of each step land in pickItemFlow in walk order.
        /// </summary>
        private AbstractIntervalAction GetPickItemAnimation(GetMeAStoryJPBonusClickModel dto,
            IActionFactoryContainer actionFactoryContainer)
        {
            var holder = new GetMeAStoryJPBonusActionBuilderHolder();
            var pickItemFlow = SeriesActionBuilder.CreateActionBuilder();

            dto.CurrentItem.BreadthFirstSearchFromRoot(() => PrepareStep(holder),
                (prizeWins, prizeItems, item, firstIndexItem) =>
                    VisitStepAnimation(prizeWins, prizeItems, item, holder, dto.CurrentItem, actionFactoryContainer),
                (prizeItems) => FinishStepAnimation(prizeItems, holder, pickItemFlow, actionFactoryContainer));

            return pickItemFlow.Build();
        }

        /// <summary>
        /// Chooses the reveal for one item. A coins win with no children shows coins, a progressive
        /// jackpot win shows that jackpot, and any other item with children is a gold item whose
        /// children fly out. A coins win that has children therefore takes the gold branch, and an
        /// item matching none of these yields an empty series.
        /// </summary>
        private AbstractIntervalAction GetItemAnim(PrizeWin prizeWin, PrizeItem[] children, PrizeItem selectedItem,
            BonusPickItemInfoTree currentItem,
            IActionBuilder actionBuilder, IActionFactoryContainer actionFactoryContainer)
        {
            var animation = AnimationBuilder.CreateSeries(actionFactoryContainer);

            if (prizeWin != null && prizeWin.WinType.Equals("COINS") && children.Length == 0)
            {
                animation.General.Custom(GetCoinsAnimation(selectedItem, prizeWin.Value, actionFactoryContainer));
            }
            else if (prizeWin != null && prizeWin.WinType.Equals("PROGRESSIVE_JACKPOT"))
            {
                animation.General.Custom(GetJackpotAnimation(selectedItem, prizeWin, actionFactoryContainer));
            }
            else if (children.Length != 0)
            {
                // Counts jackpot wins on the nodes next to the selected item; any count above zero
                // makes the gold fly-out wait for the step's jackpot popups.
                var jpCount = currentItem.GetAdjacentNodesForNode(selectedItem)
                    .SelectMany((pr) => pr.PrizeWins)
                    .Count((pw) => pw.WinType.Equals("PROGRESSIVE_JACKPOT"));
                _isGoldItemParallelJp = jpCount > 0;
                animation.General.Custom(GetGoldItemAnim(selectedItem, children, prizeWin, actionBuilder,
                    actionFactoryContainer));
            }

            return animation.Build();
        }

        /// <summary>
        /// Sets the gold label and parks the fly icons. It then either plays gold_win and the
        /// fly-out inline, or, when a jackpot shares the step, switches the item to gold_transition
        /// now and adds the gold_with_jackpot fly-out to actionBuilder, which FinishStepAnimation
        /// plays after the popups.
        /// </summary>
        private AbstractIntervalAction GetGoldItemAnim(PrizeItem selectedItem, PrizeItem[] children, PrizeWin prizeWin,
            IActionBuilder actionBuilder, IActionFactoryContainer actionFactoryContainer)
        {
            var animation = AnimationBuilder.CreateSeries(actionFactoryContainer)
                .General.Custom(PrepareGoldItemAnimation(selectedItem, children,
                    prizeWin.Value, actionFactoryContainer));
            if (!_isGoldItemParallelJp)
            {
                animation.General.Custom(GoldItemAnimation("gold_win", selectedItem,
                    children, actionFactoryContainer));
            }
            else
            {
                animation.State.ChangeState("item_" + selectedItem.Id, "gold_transition", false);
                actionBuilder.Add(GoldItemAnimation("gold_with_jackpot", selectedItem, children, actionFactoryContainer));
            }

            return animation.Build();
        }

        /// <summary>
        /// Waits for the item to reach stateName, settles it on static_gold, then launches the fly
        /// icons toward the children.
        /// </summary>
        private static AbstractIntervalAction GoldItemAnimation(string stateName, PrizeItem selectedItem,
            PrizeItem[] children, IActionFactoryContainer actionFactoryContainer)
        {
            var animation = AnimationBuilder.CreateSeries(actionFactoryContainer);
            animation.State.WaitState("item_" + selectedItem.Id, stateName);
            animation.State.ChangeState("item_" + selectedItem.Id, "static_gold", false);
            animation.General.Custom(GetFlyIconAnim(children, actionFactoryContainer));


            return animation.Build();
        }

        /// <summary>
        /// For child i, icon fly_i is reset, set flying and moved over 700 ms to "pin_" plus that
        /// child's Id while the sparkle sound plays. All children run in one parallel group
        /// together with a medium vibration. Icons are matched to children by array index, so with
        /// n children the scene needs fly_0 up to fly_(n-1).
        /// </summary>
        private static AbstractIntervalAction GetFlyIconAnim(PrizeItem[] children,
            IActionFactoryContainer actionFactoryContainer)
        {
            var animation = AnimationBuilder.CreateSeries(actionFactoryContainer);

            animation.Group.Parallel(ParallelType.FIRST_END);

            for (var i = 0; i < children.Length; i++)
            {
                animation.Group.Series();
                animation.State.ChangeState("fly_" + i, "default", false);
                animation.State.ChangeState("fly_" + i, "fly", false);
                animation.Group.Parallel(ParallelType.FIRST_END)
                    .Move.MoveToObjectWithDuration("fly_" + i, "pin_" + children[i].Id, 700)
                    .State.ChangeState("sound_double_sparkle", "play", false)
                    .Group.End()
                    .Group.End();
            }

            AddVibrationAction(animation, VibrateType.MediumBump);
            animation.Group.End();

            return animation.Build();
        }

        /// <summary>
        /// Shows the formatted coin value on the item, waits for its coins state, then leaves it in
        /// static_coins.
        /// </summary>
        private AbstractIntervalAction GetCoinsAnimation(PrizeItem selectedItem, double prize,
            IActionFactoryContainer actionFactoryContainer)
        {
            var animation = AnimationBuilder.CreateSeries(actionFactoryContainer);
            animation.Text.ChangeText("item_" + selectedItem.Id, _rangeFormat.Format(prize));
            animation.State.WaitState("item_" + selectedItem.Id, "coins");
            animation.State.ChangeState("item_" + selectedItem.Id, "static_coins", false);

            return animation.Build();
        }

        /// <summary>
        /// A large vibration fires alongside the wait for the jackpot state named by prizeWin.Id.
        /// The item is then left in the matching static state; e.g. Id 2 ends in static_jackpot_2.
        /// </summary>
        private static AbstractIntervalAction GetJackpotAnimation(PrizeItem selectedItem, PrizeWin prizeWin,
            IActionFactoryContainer actionFactoryContainer)
        {
            var animation = AnimationBuilder
                .CreateSeries(actionFactoryContainer)
                .Group.Parallel(ParallelType.FIRST_END);

            AddVibrationAction(animation, VibrateType.LargeBump);

            animation.State.WaitState("item_" + selectedItem.Id, "jackpot_" + prizeWin.Id);
            animation.Group.End();
            animation.State.ChangeState("item_" + selectedItem.Id, "static_jackpot_" + prizeWin.Id, false);

            return animation.Build();
        }

        /// <summary>
        /// Runs before a gold reveal: writes the item's value, then places each fly_i on the
        /// selected item's pin in its default state, so the icons start from there. Its loop runs
        /// over the same children as the one in GetFlyIconAnim, so the icon indices line up.
        /// </summary>
        private AbstractIntervalAction PrepareGoldItemAnimation(PrizeItem selectedItem, PrizeItem[] children,
            double prize,
            IActionFactoryContainer actionFactoryContainer)
        {
            var animation = AnimationBuilder
                .CreateSeries(actionFactoryContainer)
                .Text.ChangeText("item_" + selectedItem.Id, _rangeFormat.Format(prize))
                .Group.Parallel(ParallelType.FIRST_END);

            for (var i = 0; i < children.Length; i++)
            {
                animation.Group.Series();
                animation.Position.ChangePosition("fly_" + i, "pin_" + selectedItem.Id, false);
                animation.State.ChangeState("fly_" + i, "default", false);
                animation.Group.End();
            }

            animation.Group.End();
            return animation.Build();
        }

        /// <summary>
        /// Builds one animation for each prize win of every item, all in parallel. An item with no
        /// wins adds nothing, and one with several wins gets several. When isRestored is true,
        /// items snap to their static states; when false, they play the dimmed reveal used on the
        /// last pick.
        /// </summary>
        private AbstractIntervalAction GetItemsAnim(PrizeItem[] items, IActionFactoryContainer actionFactoryContainer,
            bool isRestored = true)
        {
            var animation = AnimationBuilder.CreateParallel(actionFactoryContainer);

            for (var i = 0; i < items.Length; i++)
            {
                for (var j = 0; j < items[i].PrizeWins.Length; j++)
                {
                    var itemId = "item_" + items[i].Id;
                    animation.General.Custom(GetItemAnim(actionFactoryContainer, itemId, items[i].PrizeWins[j], isRestored));
                }
            }

            return animation.Build();
        }

        /// <summary>
        /// Sets one item's state for one win. Restored items jump straight to their static state,
        /// and the others wait on the matching dimm_ state. Jackpot states carry the win Id, coins
        /// and sub-items also set the value text, and any other win type yields an empty series.
        /// </summary>
        private AbstractIntervalAction GetItemAnim(IActionFactoryContainer actionFactoryContainer, string selectedItemId,
							PrizeWin prizeWin, bool isRestored)
        {
            var animation = AnimationBuilder.CreateSeries(actionFactoryContainer);
            if (prizeWin.WinType.Equals("PROGRESSIVE_JACKPOT"))
            {
                if (isRestored)
                {
                    animation.State.ChangeState(selectedItemId, "static_jackpot_" + prizeWin.Id, false);
                }
                else
                {
                    animation.State.WaitState(selectedItemId, "dimm_jackpot_" + prizeWin.Id);
                }
            }
            else if (prizeWin.WinType.Equals("COINS"))
            {
                animation.Text.ChangeText(selectedItemId, _rangeFormat.Format(prizeWin.Value));
                if (isRestored)
                {
                    animation.State.ChangeState(selectedItemId, "static_coins", false);
                }
                else
                {
                    animation.State.WaitState(selectedItemId, "dimm_coins");
                }
            }
            else if (prizeWin.WinType.Equals("SUB_ITEMS"))
            {
                // A restored sub-items win is redrawn with its value in the static gold state.
                if (isRestored)
                {
                    animation.Text.ChangeText(selectedItemId, _rangeFormat.Format(prizeWin.Value));
                    animation.State.ChangeState(selectedItemId, "static_gold", false);
                }
                else
                {           
                    animation.Group.Parallel(ParallelType.FIRST_END);
                    animation.Text.ChangeText(selectedItemId, _rangeFormat.Format(prizeWin.Value));
                    animation.State.WaitState(selectedItemId, "dimm_gold");            
                    animation.Group.End();
                }
            }

            return animation.Build();
        }

        /// <summary>
        /// Next(1, 9) excludes 9, so timerName is one of timer_1 to timer_8; after 100 ms,
        /// sound_randomSet is switched to that state.
        /// </summary>
        private AbstractIntervalAction PlayVoiceOvers(IActionFactoryContainer actionFactoryContainer)
        {
            var voiceOvers = AnimationBuilder.CreateSeries(actionFactoryContainer);
            var timerName = "timer_" + (_random.Next(1,9));

            voiceOvers
                .General.Delay(100)
                .State.ChangeState("sound_randomSet", timerName, false);

            return voiceOvers.Build();
        }

        /// <summary>
        /// Publishes a Vibrate request on the Vibration channel, carrying the VibrateType as an
        /// int.
        /// </summary>
        private static void AddVibrationAction(IAnimationBuilder builder, VibrateType type)
        {
            builder.Event.PublishRequestEvent<UnitSerializable>("Vibrate",
                new VibrateData {VibrateType = (int) type}, "Vibration");
        }
    }
}
