/*
 * Slot component setup that keeps everything SlotComponents395 configures except the free spins
 * indicator. Once the base configuration has run, the indicator is replaced by
 * CustomFreeSpinsIndicatorComponent.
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
using BRITEVEX.Machines.Games.Game395.Slot;
using BRITEVEX.Machines.Games.Game877.Slot;
using BRITEVEX.Machines.Slots.Games.Common.Extensions;
using BRITEVEX.Machines.Slots.Miscalleneous;
using Slot.GlobalBonus.Collections;
using Slot.GlobalBonus.Services;
using BRITEVEX.Machines.Slots.Components.ScatterLabels;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.StickyWildGamblesFeature;
using BRITEVEX.Machines.Games.Game1006.Features.StickyWildGambles;
using BRITEVEX.Machines.Games.Game1001.Features.FreeGames.Base;
using DrareTro.Gambling.Data.Messaging;
using BRITEVEX.Machines.Games.Game521.Bonus;

namespace BRITEVEX.Machines.Games.Game521
{
	/// <summary>
	/// Internal, so it can only be used from within its own assembly.
	/// </summary>
	internal class SlotComponents521 : SlotComponents395
	{
		/// <summary>
		/// Both arguments go straight to the base; slotContext is null when a caller leaves it out.
		/// </summary>
		public SlotComponents521(ComponentFactory controllerContext, SlotContext slotContext = null) : base(controllerContext, slotContext)
		{
		}
		

		/// <summary>
		/// The base configuration runs first, so the replacement is made after all of it.
		/// </summary>
		protected override void Configure()
		{
			base.Configure();
			Replace(typeof (FreeSpinsIndicatorComponent),
				typeof (CustomFreeSpinsIndicatorComponent), false);
		}
	}
}
