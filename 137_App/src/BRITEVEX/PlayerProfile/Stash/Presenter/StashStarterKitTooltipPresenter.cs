using System;
using System.Collections.Generic;
using System.Linq;
using Core.Utils;
using Monosyne.Scene.V3;
using SF.Common.View;
using BRITEVEX.PlayerProfile.Stash.Model;
using BRITEVEX.PlayerProfile.Stash.View;
using BRITEVEX.PlayerProfile.Stash.View.StarterKitTooltip;

namespace BRITEVEX.PlayerProfile.Stash.Presenter
{
    /// <summary>
    /// Gives a starter kit on the stash page its tooltip: the cards its packs hold, in the slot's cards holder. A tap
    /// on the kit opens the tooltip (towards the right from an even slot, towards the left from an odd one) and the
    /// next tap closes it. Filling a slot again replaces what an earlier fill put there.
    /// </summary>
    public class StashStarterKitTooltipPresenter : IStashItemPresenter, IDisposable
    {
        private const string TooltipClosedState = "default";
        private const string TooltipRightState = "rightTooltip";
        private const string TooltipLeftState = "leftTooltip";

        private readonly IUIFactory _uiFactory;
        private readonly Dictionary<ControlNode, IDisposable> _slots = new Dictionary<ControlNode, IDisposable>();

        public StashStarterKitTooltipPresenter(IUIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }

        public void UpdateView(ControlNode node, IStashItemScrollView view, StashItemModel model, int id)
        {
            if (_slots.TryGetValue(node, out var previous))
            {
                previous.Dispose();
                _slots.Remove(node);
            }

            if (!(view is IStashTooltipView tooltipView) || model.TooltipItems == null || !model.TooltipItems.Any())
                return;

            var tooltip = tooltipView.GetTooltip(node);
            var cards = _uiFactory.CreateAndInitialize<StashDetailedTooltipItemScrollView>();
            cards.UpdateScroll(model);
            tooltipView.GetCardsHolder(node).AddChild(cards);
            tooltip.PostStateMachineEvent(TooltipClosedState);

            var openState = id % 2 == 0 ? TooltipRightState : TooltipLeftState;
            var button = tooltipView.GetItemButton(node);
            Action toggle = () => tooltip.PostStateMachineEvent(tooltip.IsInState(openState) ? TooltipClosedState : openState);
            button.Clicked += toggle;

            _slots[node] = new Disposable(() =>
            {
                button.Clicked -= toggle;
                tooltip.PostStateMachineEvent(TooltipClosedState);
                cards.Dispose();
            });
        }

        public void Dispose()
        {
            foreach (var slot in _slots.Values)
                slot.Dispose();
            _slots.Clear();
        }
    }
}
