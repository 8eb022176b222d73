/*
 * Base composite total bet provider that treats the composite bet as the plain total bet. It
 * publishes bet info on the "BRITEVEX.Machines:MachinesActivity" bus at initialization and again
 * whenever the bet manager's total bet changes or an "UpdateBetInfo" request arrives; after each
 * publish it raises CompositeTotalBetChanged. Subclasses override CurrentTotalBet and the
 * conversions, and the published value follows those overrides. InitData can install a base bet
 * modifier, which Dispose releases together with the bus subscription.
 */
using System;
using System.Collections.Generic;
using ArtEngine.Core.ArtEngine;
using EventBus;
using BetCalculator = BRITEVEX.Machines.UI.Popups.OutOfCoins.BetCalculator;
using EventBus.Extensions;
using BRITEVEX.EventBusExtensions.BetInfo;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Modifier;
using BRITEVEX.Contracts.Balance;
using Core.Extensions;

namespace BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Provider
{
	public class StubCompositeTotalBetComponent : SlotComponentBase, ICompositeTotalBet
	{
		/// <summary>
		/// Starting the event with an empty handler lets it be raised with no subscribers without a
		/// null check.
		/// </summary>
		public event Action CompositeTotalBetChanged = () => { };

		protected readonly BetManager BetManager;
		protected readonly BetCalculator BetCalculator;
		private readonly IBalanceProvider _balanceProvider;
		private readonly IEventBusService _eventBusService;

		private IDisposable _updateBetInfoSubscription;
		private ITotalBetModifier _modifier;

		public StubCompositeTotalBetComponent(BetManager betManager, BetCalculator betCalculator, IBalanceProvider balanceProvider, IEventBusService eventBusService)
		{
			BetManager = betManager;
			BetCalculator = betCalculator;
			_balanceProvider = balanceProvider;
			_eventBusService = eventBusService;
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();

			// Bet info is published once at initialization, before any change, so listeners get a
			// starting value.
			PublishTotalBet();

			// This subscription exists from initialization until disposal, while the
			// TotalBetChanged handler is attached only between start and stop.
			_updateBetInfoSubscription = _eventBusService.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "UpdateBetInfo", BetManagerOnTotalBetChanged);
		}

		protected override void OnStart()
		{
			base.OnStart();

			BetManager.TotalBetChanged += BetManagerOnTotalBetChanged;
		}

		protected override void OnStop()
		{
			BetManager.TotalBetChanged -= BetManagerOnTotalBetChanged;

			base.OnStop();
		}

		private void BetManagerOnTotalBetChanged()
		{
			OnCompositeTotalBetChanged();
		}

		/// <summary>
		/// Publishing happens before the event is raised, so event handlers see bet info already
		/// sent to the bus.
		/// </summary>
		protected virtual void OnCompositeTotalBetChanged()
		{
			PublishTotalBet();

			CompositeTotalBetChanged();
		}

		private void PublishTotalBet()
		{
			// Reads the virtual CurrentTotalBet, so a subclass's value is the one published.
			var totalBetDto = new DefaultTotalBetDto(CurrentTotalBet);

			_eventBusService.Publish("BRITEVEX.Machines:MachinesActivity", "BetInfoUpdated", totalBetDto);
		}

		public virtual double CurrentTotalBet => BetManager.TotalBet;

		public virtual double GetCompositeTotalBet(double totalBet)
		{
			return totalBet;
		}

		public double GetBaseTotalBet()
		{
			// With no modifier installed, the base bet equals the current total bet.
			return _modifier?.GetBaseTotalBet(CurrentTotalBet) ?? CurrentTotalBet;
		}

		public virtual double GetTotalBetByCompositeTotalBet(double compositeTotalBet)
		{
			return compositeTotalBet;
		}

		public double GetLowerTotalBet(double totalBet)
		{
			// Steps down recursively until the composite lower bet fits the display balance.
			// Example: total 200, balance 50: lower 100 is over 50, so recurse with 100; lower 50
			// is not over 50, so 50 is returned. How far it can step depends on the bet
			// calculator.
			var compositeLowerTotalBet = GetCompositeLowerTotalBet(totalBet, out var lowerTotalBet);
			var result = compositeLowerTotalBet > _balanceProvider.Balance.DisplayBalance ? GetLowerTotalBet(lowerTotalBet) : lowerTotalBet;

			return result;
		}

		protected virtual double GetCompositeLowerTotalBet(double totalBet, out double lowerTotalBet)
		{
			lowerTotalBet = BetCalculator.GetLowerTotalBetThen(totalBet);

			return lowerTotalBet;
		}

		protected override void OnDispose()
		{
			// Both may be null, depending on whether initialization ran and whether a modifier was
			// configured.
			_updateBetInfoSubscription?.Dispose();
			_modifier?.Dispose();

			base.OnDispose();
		}

		public override void InitData(Dictionary<string, object> data)
		{
			// Without the "baseTotalBetModifier" key no modifier is installed and GetBaseTotalBet
			// returns the current bet.
			if(data.ContainsKey("baseTotalBetModifier"))
			{
				var enumString = SlotEngineExt.Str(data["baseTotalBetModifier"]);
				// The parse is case-insensitive and its return value is ignored. On failure
				// enumValue holds default(ModifierType), which the factory then maps.
				Enum.TryParse(enumString, true, out ModifierType enumValue);

				SetBaseTotalBetModifier(BaseTotalBetModifierCreator.GetModifier(enumValue, _eventBusService));
			}
		}

		private void SetBaseTotalBetModifier(ITotalBetModifier modifier)
		{
			_modifier = modifier;
		}
	}
}
