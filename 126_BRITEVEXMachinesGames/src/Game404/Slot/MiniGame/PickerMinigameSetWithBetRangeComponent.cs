/*
 * Extends the picker minigame set so that the context it builds for initializing a minigame also
 * carries the bet range and jackpot. These two, along with the promotions repository, are injected
 * through the constructor and stored. CreateInitializeContext then combines them with the
 * composite total bet, the configured triggers from the start game response and the slot event
 * dispatcher into a PickerMinigameInitializeWithBetRangeContext.
 */
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Networking.Interfaces;
using BRITEVEX.Machines.Slots.Components.Promotions;

namespace BRITEVEX.Machines.Games.Game404.Slot.MiniGame
{    
    public class PickerMinigameSetWithBetRangeComponent : PickerMinigameSetComponent
    {              
       private readonly IBetRange _betRange;
	    private readonly IJackpot _jackpot;
        private readonly IPromotionEnabledProvider _promotionEnabledProvider;

        public PickerMinigameSetWithBetRangeComponent(
            ScatterMinigameRequestorComponent scatterMinigameRequestor,
            IManageableFeatureProvider manageableFeatureProvider,
            AnimationPlayerComponent animationPlayerComponent,
            ICompositeTotalBet compositeTotalBet,
            IBetRange betRange,
            IJackpot jackpot,
			PromotionsRepositoryComponent promotionEnabledProvider)
            : base(scatterMinigameRequestor, manageableFeatureProvider, animationPlayerComponent, compositeTotalBet, promotionEnabledProvider)
        {
            _betRange = betRange;
			_jackpot = jackpot;
			// The repository component is stored as IPromotionEnabledProvider so that it can be
			// passed into the context again, and the base also receives it through its
			// constructor.
			_promotionEnabledProvider = promotionEnabledProvider;
        }
                

        protected override IPickerMinigameInitializeContext CreateInitializeContext()
        {
            return new PickerMinigameInitializeWithBetRangeContext(CompositeTotalBet, StartGameResponse.ConfigTriggers, GameEnvironment.SlotEventDispatcher, _betRange, _jackpot, _promotionEnabledProvider);
        }        
    }
}
