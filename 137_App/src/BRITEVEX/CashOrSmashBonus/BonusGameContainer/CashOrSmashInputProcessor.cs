// Written from the program's callers (CashOrSmashConfiguration, CashOrSmashActionBuilder, CashOrSmashDataBuilder): waits for
// the player's move. While the banker's offer is up, its "btn_deal" takes it and "btn_noDeal" declines it; in the
// keep-or-trade round the final scene's "btn_keep" keeps the saved case and "btn_trade" takes the other; otherwise a case not yet picked ("item_<id>") is
// picked. Each is sent to the service as an item id: a case's own id, the kept or traded case's id, and for the offer ids
// past the cases (30: deal, 31: no deal). The info button ("interact_item_0") opens the rules popup, which the service is
// not told of. The offer's and the last round's button ids and the offer's item ids are ours: no file shows them.
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.CashOrSmashBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.CashOrSmashBonus.BonusGameContainer
{
    public class CashOrSmashInputProcessor : IInputProcessor<CashOrSmashStartModel, CashOrSmashClickModel>
    {
        public const int DealItemId = 30;
        public const int NoDealItemId = 31;

        private readonly HashSet<int> _pickedItems = new HashSet<int>();

        public async Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider, CashOrSmashStartModel startModel,
            CashOrSmashClickModel clickModel, CancellationToken token)
        {
            var buttons = new Dictionary<WidgetNode, UserActionResult>();
            WidgetNode Button(string id) => resourceProvider.GetObjectById<WidgetNode>(id);

            var offer = clickModel == null ? startModel.Offer : clickModel.StartNewRound ? null : clickModel.Offer;
            var lastRound = clickModel == null ? startModel.LastRoundData : clickModel.LastRoundData;
            if (offer != null)
            {
                var offerNode = resourceProvider.GetObjectById<AbstractNode>(CashOrSmashConstants.OfferId);
                buttons[offerNode.BfSearch<WidgetNode>("btn_deal")] = new UserActionResult(DealItemId, UserActionType.Play);
                buttons[offerNode.BfSearch<WidgetNode>("btn_noDeal")] = new UserActionResult(NoDealItemId, UserActionType.Play);
            }
            else if (lastRound != null)
            {
                var finalNode = resourceProvider.GetObjectById<AbstractNode>(CashOrSmashConstants.FinalRoundItemId);
                buttons[finalNode.BfSearch<WidgetNode>("btn_keep")] = new UserActionResult(lastRound.KeepItemId, UserActionType.Play);
                buttons[finalNode.BfSearch<WidgetNode>("btn_trade")] = new UserActionResult(lastRound.TradeItemId, UserActionType.Play);
            }
            else
            {
                foreach (var item in (clickModel == null ? startModel.PickedItems : clickModel.PlayedItemDuringRound.AsEnumerable()))
                    _pickedItems.Add(item.ItemId);
                if (clickModel?.SelectedItem != null)
                    _pickedItems.Add(clickModel.SelectedItem.ItemId);
                for (var id = 0; id < CashOrSmashConstants.MaxAvailableItems; id++)
                {
                    if (!_pickedItems.Contains(id))
                        buttons[Button($"item_{id}")] = new UserActionResult(id, UserActionType.Play);
                }
            }
            buttons[Button(CashOrSmashConstants.InfoButtonId)] = new UserActionResult(0, UserActionType.Interact);

            var taskCompletionSource = new TaskCompletionSource<UserActionResult>();
            void OnTouch(WidgetNode button, AbstractTouchEvent touchEvent)
            {
                if (touchEvent is UpEvent)
                    taskCompletionSource.TrySetResult(buttons[button]);
            }

            foreach (var button in buttons.Keys)
            {
                button.TouchEvent += OnTouch;
                button.Disabled = false;
            }
            try
            {
                using (token.Register(() => taskCompletionSource.TrySetResult(new UserActionResult(-1, UserActionType.Play))))
                    return await taskCompletionSource.Task;
            }
            finally
            {
                foreach (var button in buttons.Keys)
                {
                    button.TouchEvent -= OnTouch;
                    button.Disabled = true;
                }
            }
        }
    }
}
