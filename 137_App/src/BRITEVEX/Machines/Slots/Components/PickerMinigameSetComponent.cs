// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.PickerMinigameSetComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components
{
    public partial class PickerMinigameSetComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        /// <summary>
        /// With this constructor CompositeTotalBet and PromotionEnabledProvider are never assigned
        /// and stay null, so CreateInitializeContext passes null for both.
        /// </summary>
        public PickerMinigameSetComponent() { }
        /// <summary>
        /// Builds a fresh context on each call from the current state: the config triggers are null
        /// until StartGameResponse is set, and the dispatcher is null while GameEnvironment is
        /// missing, so the context must accept those nulls.
        /// </summary>
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Contracts.IPickerMinigameInitializeContext CreateInitializeContext() =>
            new global::BRITEVEX.Machines.Slots.Games.Common.MinigameSet.PickerMinigameInitializeContext(CompositeTotalBet, StartGameResponse?.ConfigTriggers,
                GameEnvironment?.SlotEventDispatcher, PromotionEnabledProvider);
        /// <summary>
        /// Of the five dependencies, only the total bet and the promotions repository are kept;
        /// they are the two that CreateInitializeContext hands on.
        /// </summary>
        public PickerMinigameSetComponent(global::BRITEVEX.Machines.Slots.Components.ScatterMinigameRequestorComponent scatterMinigameRequestor, global::BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts.IManageableFeatureProvider manageableFeatureProvider, global::BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer.AnimationPlayerComponent animationPlayerComponent, global::BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts.ICompositeTotalBet compositeTotalBet, global::BRITEVEX.Machines.Slots.Components.Promotions.PromotionsRepositoryComponent promotionEnabledProvider) {
            CompositeTotalBet = compositeTotalBet;
            PromotionEnabledProvider = promotionEnabledProvider;
        }

        /// <summary>The total bet and promotions the picker minigames are initialized with.</summary>
        protected global::BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts.ICompositeTotalBet CompositeTotalBet { get; }
        protected global::BRITEVEX.Machines.Slots.Components.Promotions.PromotionsRepositoryComponent PromotionEnabledProvider { get; }
        /// <summary>The machine's picker minigames, in the order added.</summary>
        protected readonly global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Contracts.IPickerMinigameSet> MinigameSets =
            new global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Contracts.IPickerMinigameSet>();
        /// <summary>
        /// Appends without checking, so the same set added twice is held twice, and a null argument
        /// is stored as it is.
        /// </summary>
        public void AddMinigameSet(global::BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Contracts.IPickerMinigameSet minigameSet) => MinigameSets.Add(minigameSet);
    }
}
