/*
 * When a bonus game ends, folds the bonus result into the response held by the MakeRequest state
 * so that free spins begin. It adds the won free spins, marks free spins as beginning, copies the
 * bonus's free-spins bet multiplier and scales the reels-jackpot prizes by it. The adjusted
 * response is then dispatched as a "BonusGameEndedEvent" slot-state event with MakeRequest's
 * previous response, and the original event still goes to the base handler.
 */
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Games.Common.SlotState;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using BRITEVEX.SlotEventDispatcher;
using Core.Controllers.Infra.Events;
using System;
using System.Linq;

namespace BRITEVEX.Machines.Slots.Games.Game364.Slot.EventHandlers
{
    class RapidFireEndBonusCompositeEventHandler : EndBonusCompositeEventHandler
    {
        public RapidFireEndBonusCompositeEventHandler(MegaWinPopupComponent megaWinComponent, CommandFactory commandFactory, MachinesEventAggregator eventAggregator)
            : base(megaWinComponent, commandFactory, eventAggregator)
        {
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (e is BonusGameEndedEvent bonusGameEndedEvent)
            {
                int freeSpins = GetFreeSpinValue(bonusGameEndedEvent.LastBonusResponse);
                SpinResponseEx responseWithBonusFreespins = StateMachine.MakeRequest.CurrentResponse;

                // Example: 8 won free spins on a response with Count 2 and TotalFreeSpins 10 give
                // Count 10 and TotalFreeSpins 18.
                responseWithBonusFreespins.FreeSpins.Count += freeSpins;
                responseWithBonusFreespins.TotalFreeSpins += freeSpins;

                // The flag is set whether or not freeSpins is positive.
                responseWithBonusFreespins.FreeSpins.IsBegin = true;

                // Update FreeSpinMultiplier with NRE response values
                responseWithBonusFreespins.FreeSpinsMultiplier = GetFreeSpinsMultiplier(bonusGameEndedEvent.LastBonusResponse);

                // Update all prizes contained in the NreFeaturesTrigger list with freespins multiplier
                UpdateFeatureTriggers(responseWithBonusFreespins);

                // The dispatch comes only after the counts, multiplier and prizes are updated, so
                // listeners receive the adjusted response. The previous response comes from
                // MakeRequest, not from the bonus event.
                GameEnvironment.SlotEventDispatcher.Dispatch(
                    new SlotStateBaseEvent(
                        "BonusGameEndedEvent",
                        responseWithBonusFreespins,
                        StateMachine.MakeRequest.PreviousResponse
                    )
                );
            }
            return base.HandleEvent(e);
        }

        /// <summary>
        /// Must run after FreeSpinsMultiplier is assigned, because it reads
        /// current.FreeSpinsMultiplier. Triggers are filtered by the PROGRESSIVE_FEATURE trigger
        /// type, the USER target and JACKPOT_WIN, then passed through
        /// GetFeatureTriggerWhereWinTypeIsTriggerType against the full list and filtered by
        /// REELS_JACKPOT_WIN. Only Values[0] of each remaining trigger is scaled.
        /// </summary>
        private void UpdateFeatureTriggers(SpinResponseEx current)
        {
            foreach (var featureTrigger in current.FeaturesTrigger.AsEnumerable()
                         .ByTriggerType("PROGRESSIVE_FEATURE")
                         .ByTargetType("USER")
                         .ByWinType(FeaturesType.JACKPOT_WIN)
                         .GetFeatureTriggerWhereWinTypeIsTriggerType(current.FeaturesTrigger)
                         .ByWinType(FeaturesType.REELS_JACKPOT_WIN))
            {
                MultiplyPrize(current.FreeSpinsMultiplier, ref featureTrigger.Values[0]);
            }
        }

        /// <summary>
        /// Replaces the boxed value with a double, so a string prize of "1500" with multiplier 3
        /// becomes the double 4500. The invariant culture means a decimal point is expected
        /// whatever the device locale.
        /// </summary>
        private static void MultiplyPrize(int freeSpinsMultiplier, ref object value)
        {
            // Model Values are only strings right now, but may differ in future
            double prize = Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
            value = prize * freeSpinsMultiplier;
        }

        /// <summary>
        /// Both getters select a bonus prize by its type string and convert it with
        /// Convert.ToInt32, which rounds a fractional number and throws for a string that is not an
        /// integer.
        /// </summary>
        private static int GetFreeSpinValue(CommonResponse response)
        {
            return Convert.ToInt32(
                response.GetBonusPrizeValueByType(prize => prize.type == "SIMPLE_FREE_SPINS"));
        }

        private static int GetFreeSpinsMultiplier(CommonResponse response)
        {
            return Convert.ToInt32(
                response.GetBonusPrizeValueByType(t => t.type == "FREE_SPINS_BET_MULTIPLIER"));
        }
    }
}
