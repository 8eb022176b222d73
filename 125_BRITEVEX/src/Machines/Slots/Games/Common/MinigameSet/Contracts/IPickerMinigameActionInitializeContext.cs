/*
 * Hands a slot event dispatcher and a promotion-enabled provider to picker minigame action
 * builders at initialization.
 */
using EventBus;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Contracts
{
    public interface IPickerMinigameActionInitializeContext
    {
        ISlotEventDispatcher EventDispatcher { get; }
        IPromotionEnabledProvider PromotionEnabledProvider { get; }
    }
}
