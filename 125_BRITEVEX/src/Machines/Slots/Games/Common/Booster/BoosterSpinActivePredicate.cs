/*
 * Slot-activity predicate that returns true when any given detector finds a booster active in the
 * context's current response. It checks the detectors in order and stops at the first match; an
 * empty array gives false.
 */
using BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification.NotificationPredicates;
using BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification.Utility;

namespace BRITEVEX.Machines.Slots.Games.Common.Booster
{
    public class BoosterSpinActivePredicate : ISlotActivityEvaluatorPredicate
    {
        private readonly IBoosterDetector[] _boosterDetectors;

        public BoosterSpinActivePredicate(IBoosterDetector[] boosterDetectors)
        {
            _boosterDetectors = boosterDetectors;
        }

        public bool Evaluate(SlotContext slotContext, SlotActivitiesModelDto slotActivitiesModelDto)
        {
            foreach (var detector in _boosterDetectors)
            {
                if (detector.IsBoosterActive(slotContext.CurrentResponse))
                    return true;
            }

            return false;
        }
    }
}
