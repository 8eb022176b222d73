/*
 * Builds the end-of-free-spins popup for a multiplier feature, showing the spin count, the total
 * win and a formula of base win times multiplier equal to total. CreatePopup hands off to the
 * public builder, which starts from the response's free-spin totals and swaps in gift-spin figures
 * when earlier gift spins are counted in them.
 */
using Unit = Monosyne.Unit;

using ReelsEngine.BaseGame.StateMachine.States;

using SF.Common.UI;

using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Localization;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.UI.Popups;

using System;

namespace BRITEVEX.Machines.Slots.Games.Common
{
    class MultiplierEndFreeSpinsPopupComponent : EndFreespinPopupComponent
    {
        public MultiplierEndFreeSpinsPopupComponent(EndFreespinPopupComponentHolder componentHolder)
            :
            base(componentHolder)
        {
        }

        protected override PopupV3<Unit> CreatePopup(SpinResponseEx current)
        {
            return this.CreateEndFreespinPopup(current);
        }

        public EndFreeSpinPopup CreateEndFreespinPopup(SpinResponseEx current)
        {
            int numOfSpins = current.TotalFreeSpins;
            int formulaMultiplier = current.FreeSpinsMultiplier;
            double totalWin = current.FreeSpinsAmount;
            // The base win is the total divided back by the multiplier, rounded to two places, so
            // 100 over 3 gives 33.33; because this is double division, a zero multiplier gives
            // infinity or NaN rather than an exception.
            double currentWin = Math.Round(totalWin / formulaMultiplier, 2);

            NreSpinResult nreSpinResult = current.AsNre().spinResult;
            if (nreSpinResult.previousTotalGiftSpins > 0)
            {
                // If the next spin is a gift, the popup shows only the free spins won during gifts
                // when there are any; otherwise gift spins are taken off the count, so 15 total
                // with 5 gift shows 10.
                if (nreSpinResult.nextSpinWillBeGift)
                {
                    if (nreSpinResult.freeSpinsDuringGiftFreeSpinsCount > 0)
                    {
                        numOfSpins = nreSpinResult.freeSpinsDuringGiftFreeSpinsCount;
                        totalWin = nreSpinResult.freeSpinsDuringGiftFreeSpinsWin;
                        currentWin = Math.Round(totalWin / formulaMultiplier, 2);
                    }
                    else
                        numOfSpins -= nreSpinResult.previousTotalGiftSpins;
                }
                else if (((ResponseState<SpinResponseEx>)StateMachine.MakeRequest).PreviousResponse.FreeSpins.IsGift)
                {
                    // This branch runs when the state machine's previous response was a gift
                    // round, so the popup reports only the gift spins and the gift win.
                    numOfSpins = nreSpinResult.previousTotalGiftSpins;
                    totalWin = nreSpinResult.giftFreeSpinsWin;
                    currentWin = Math.Round(totalWin / formulaMultiplier, 2);
                }
            }

            var popup = MachinesUIFactory.CreateAndInitialize<EndFreeSpinPopup>()
                .WithTotalWin(totalWin)
                .WithSpinsWin(numOfSpins)
                .WithFormula(currentWin, formulaMultiplier, totalWin);

            return popup;
        }
    }
}
