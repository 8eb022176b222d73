/*
 * Adjusts the default slot component set for one game before the slot runs. It removes the default
 * start-free-spins popup and the anticipator activator, and appends free-spin sound, promotion
 * panel and promo popup components. It swaps several defaults for game-specific ones and
 * configures icon paths, the end-of-free-spins popup and the bottom panel presenter. Each
 * Configure call for a game-specific type comes after the Replace that puts that type in the list.
 */
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Games.Game012.Slot;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Slots.Components.IntroAnimationAndSound;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Components.Promotions.Common;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.Animations;

namespace BRITEVEX.Machines.Slots.Games.Game012
{
	internal class SlotComponents12 : DefaultSlotComponents
	{
		/// <summary>
		/// Forwarded to the end-of-free-spins popup component in Configure; nothing in this class
		/// assigns it, so it stays false unless a derived class sets it.
		/// </summary>
		protected bool WithHideBehaviour;
		protected GroupsIconComparerInfo[] IconComparerInfos;

		public SlotComponents12(ComponentFactory controllerContext, SlotContext slotContext) : base(controllerContext, slotContext)
		{
		}

		protected override void Configure()
		{
			Remove(typeof (DefaultStartFreespinPopupComponent));
			Remove(typeof(AnticipatorActivatorComponent));
			Append(typeof (FreeSpinsRegularSoundComponent));
			Replace(typeof(ReelSoundModelComponent), typeof(OrientalSecretsReelSoundModelComponent), false);
			Replace(typeof(ActionPlanBuilderComponent), typeof(RegularWildActionPlanBuilderComponent), false);
			Configure<IconModelComponent>(c =>
			{
				c.IconsPathMode = ScenePathMode.Deep;
			});
			Replace(typeof(EndFreespinPopupComponent), typeof(OrientalSecretsEndFreespinPopupComponent), false);
			Configure<OrientalSecretsEndFreespinPopupComponent>(c =>
			{
				c.WithHideBehaviour(WithHideBehaviour);
			});

			Replace(typeof(BRITEVEX.Machines.Slots.Components.Animations.FreespinAnimationComponent), typeof(OrientalSecretsFreespinAnimationComponent), false);
			// The sticky wilds promotion panel is appended here, and its promotion component is
			// swapped for the game-specific one further down.
			Append(typeof(BasicPromotionPanelComponent<BRITEVEX.Machines.Slots.Components.Promotions.StickyWilds.StickyWildsPromotionRepository>));
			Append(typeof(OrientalSecretsPromoStartFreespinsPopupComponent));
			Replace(typeof(DefaultBottomPanelComponent), typeof(OrientSecretsFaceliftBottomPanelComponent), false);
			Configure<OrientSecretsFaceliftBottomPanelComponent>(c=>
			{
				c.PresenterFactory = new OrientSecretsFaceliftBottomPanelPresenterFactory();
			});
			Replace(typeof(BRITEVEX.Machines.Slots.Components.Promotions.StickyWilds.StickyWildsPromotionComponent), typeof(OrientalSecretsStickyWildsPromotionComponent), false);
			Replace(typeof(BRITEVEX.Machines.Slots.Components.PayTable.DefaultPayTableComponent), typeof(BRITEVEX.Machines.Slots.Components.PayTable.PromotionsPayTableComponent<BRITEVEX.Machines.Slots.Components.Promotions.OrientalSecretsPromo.OrientalSecretsPromoRepository>), false);
        }
	}
}
