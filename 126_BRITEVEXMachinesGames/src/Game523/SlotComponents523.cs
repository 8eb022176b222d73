/*
 * Slot component setup built on SlotComponents329 with two changes, each made after its base
 * counterpart. Registration swaps FreeSpinsIndicatorComponent for
 * CustomFreeSpinsIndicatorComponent after the base registrations. Configuration turns on
 * IsBigSimpleIcon for SilverLionActionPlanBuilderComponent after the base configuration. The swap
 * sits in Register and the option in Configure, so each change happens in its own phase.
 */
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Decorators;
using BRITEVEX.Machines.Slots.Components.FreeSpins;
using BRITEVEX.Machines.Slots.Components.FreeSpinCounterComponent;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Base;
using BRITEVEX.Machines.Slots.Games.Common.Features.FreeGames.Base;
using BRITEVEX.Machines.Slots.Games.Common.Features.FreeGames.Nudger;
using BRITEVEX.Machines.Slots.Games.Common.Features.FreeGames.Nudger.HappyLion;
using BRITEVEX.Machines.Slots.Games.Common.IconAnimationsLogic.Composition;
using BRITEVEX.Machines.Slots.Games.Common.IconAnimationsLogic.Composition.Reel;
using BRITEVEX.Machines.Slots.Games.Common.Features.CoinGrab;
using BRITEVEX.Machines.Server.Responses.Data;
using BRITEVEX.Machines.Slots.Components.Interfaces;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FreeGames.Complex;
using BRITEVEX.Machines.Slots.Games.Common.Features.FreeGames.Nudger.Common;
using BRITEVEX.Machines.Slots.Games.Common.Features.FreeGames.Simple;
using BRITEVEX.Machines.Slots.Games.Common.Features.JackpotCollection;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.FreeSpinsSticky;
using BRITEVEX.Machines.Slots.Games.Common1.Components.CashSlotComponents.FreeGames;
using BRITEVEX.Machines.Slots.Games.Common1.Components.CashSlotComponents.MultiReelTypes;
using BRITEVEX.Machines.Games.Game1000.Features.FreeGames.Nudger;
using BRITEVEX.Machines.Slots.Components.PersistentData;
using BRITEVEX.Machines.Games.Game1001.Features.JackpotBalance;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.BonusFeature;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.FreeSpinsFeature;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.FreeSpinsNudgerFeature;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.JackpotCollectionFeature;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.JackpotPickBonusGameFeature;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Infra;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.FreeSpinSticky;
using BRITEVEX.Machines.Games.Game1001.Features.FreeGames.Nudger;
using Slot.GlobalBonus.Model;
using BRITEVEX.Extensions;
using BRITEVEX.Machines.Games.Game547;
using BRITEVEX.Machines.Slots.Games.Common.Extensions;
using BRITEVEX.Machines.Slots.Games.Game329;
using BRITEVEX.Machines.Slots.Games.Game329.Slot;
using BRITEVEX.Machines.Slots.Miscalleneous;
using Slot.GlobalBonus.Collections;
using Slot.GlobalBonus.Services;
using BRITEVEX.Machines.Slots.Components.ScatterLabels;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.StickyWildGamblesFeature;
using BRITEVEX.Machines.Games.Game1006.Features.StickyWildGambles;
using BRITEVEX.Machines.Games.Game1001.Features.FreeGames.Base;
using DrareTro.Gambling.Data.Messaging;
using BRITEVEX.Machines.Slots.Games.Common.Features.StickyWildGambles;
// using BRITEVEX.API; (a namespace the program does not hold; nothing of it is used here)
// using BRITEVEX.API.Core; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.PickBonusGameFeature.MultiRow;
using BRITEVEX.Machines.Games.Game1006.Features.FreeGames.Complex;

namespace BRITEVEX.Machines.Games.Game523
{
	internal class SlotComponents523:SlotComponents329
	{
		/// <summary>
		/// Both arguments pass straight to the base; slotContext is null when a caller leaves it
		/// out.
		/// </summary>
		public SlotComponents523(ComponentFactory controllerContext, SlotContext slotContext = null) : base(controllerContext, slotContext)
		{
		}

		/// <summary>
		/// Base registrations run first, so the indicator swap follows every registration
		/// SlotComponents329 makes.
		/// </summary>
		protected override void Register()
		{
			base.Register();
			Replace(typeof (FreeSpinsIndicatorComponent),
				typeof (CustomFreeSpinsIndicatorComponent), false);
		}
		
		protected override void Configure()
		{
			base.Configure();
			
			// The lambda gets the component as c and changes only IsBigSimpleIcon; it leaves every
			// other setting as the base configuration left it.
			Configure<SilverLionActionPlanBuilderComponent>(c =>
			{
				c.IsBigSimpleIcon = true;
			});
		}
	}
}
