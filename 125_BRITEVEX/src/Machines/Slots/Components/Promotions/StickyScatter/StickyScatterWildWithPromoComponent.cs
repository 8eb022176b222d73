/*
 * Reuses the sticky wild promo component unchanged except for its promo data, which is taken from
 * the sticky scatter repository.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Events;
using BRITEVEX.Machines.Slots.Components.Events.Anticipation;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Components.Promotions.StickyWilds;
using BRITEVEX.Machines.UI;
using Monosyne.Ext;
using BRITEVEX.Machines.Slots.Components.Animations.AnimationEvents;
using BRITEVEX.Machines.Slots.Components.BasicSlot;
using BRITEVEX.Machines.Slots.Components.Module;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.StickyIcons;

namespace BRITEVEX.Machines.Slots.Components.Promotions.StickyScatter
{
    internal class StickyScatterWildWithPromoComponent : StickyWildWithPromoComponent
    {
        public StickyScatterWildWithPromoComponent(PromotionsRepositoryComponent repositoryComponent) : base(
            repositoryComponent)
        {
            // Assigned after the base constructor returns, so any use of PromoInfo inside that
            // constructor sees its earlier value.
            PromoInfo = repositoryComponent.GetRepository<StickyScatterPromoRepository>();
        }
    }
}
