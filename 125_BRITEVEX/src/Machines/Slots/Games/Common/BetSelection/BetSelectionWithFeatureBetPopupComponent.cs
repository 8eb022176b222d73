/*
 * Extends the default bet-selection popup so that bet minimums go through an ICompositeTotalBet.
 * The composite minimum for a total bet always comes from that object. The minimum available total
 * bet comes from it only when the "useComposeMinTotalBet" flag, read in InitData, is set.
 */
using System;
using System.Collections.Generic;
using EventBus;
using BetCalculator = BRITEVEX.Machines.UI.Popups.OutOfCoins.BetCalculator;
using SF.Common.View;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.BetSelection
{
    public class BetSelectionWithFeatureBetPopupComponent : DefaultBetSelectionPopupComponent
    {
        protected readonly ICompositeTotalBet CompositeTotalBet;
        private bool _useComposeMinTotalBet;

        public BetSelectionWithFeatureBetPopupComponent(IOverlayFactory loadingOverlayFactory, BetCalculator betCalculator, BetManager betManager, IBalanceProvider balanceProvider,
            IBetRange betRange, ICompositeTotalBet compositeTotalBet, IEventBusPublisher eventBusPublisher) : base(loadingOverlayFactory, betCalculator, betManager,
            balanceProvider, betRange, eventBusPublisher)
        {
            CompositeTotalBet = compositeTotalBet;
        }

        protected override double GetCompositeMinTotalBet(double totalBet)
        {
            return CompositeTotalBet.GetCompositeTotalBet(totalBet);
        }

        protected override double GetMinAvailableTotalBet()
        {
            // With the flag off, the base minimum is returned unchanged. With it on, that same
            // base minimum is passed to GetLowerTotalBet.
            if (!_useComposeMinTotalBet)
            {
                return base.GetMinAvailableTotalBet();
            }
            return CompositeTotalBet.GetLowerTotalBet(base.GetMinAvailableTotalBet());
        }

        public override void InitData(Dictionary<string, object> data)
        {
            // A missing key gives false. The flag is set before base.InitData runs, so any call to
            // GetMinAvailableTotalBet made during base initialisation already sees it.
            _useComposeMinTotalBet = data.ContainsKey("useComposeMinTotalBet") && Convert.ToBoolean(data["useComposeMinTotalBet"]);

            base.InitData(data);
        }
    }

}
