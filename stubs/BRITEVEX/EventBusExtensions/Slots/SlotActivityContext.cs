// Stand-in for the framework's slot activity message (BRITEVEX.EventBusExtensions.Slots.SlotActivityContext): what a
// slot is busy with, published on "BRITEVEX.Machines:SlotActivities"/"SlotActivitiesUpdated" (in the order the slot's
// activity component gives them).
namespace BRITEVEX.EventBusExtensions.Slots
{
    public class SlotActivityContext
    {
        public SlotActivityContext(bool areFreespinsActive, bool areRespinsActive, bool areAnyBonusesActive,
            bool areAnyMinigamesActive, bool areAnyPopupsLeft, bool areAnyModulesMinigameActive, bool isReelsStopped)
        {
            AreFreespinsActive = areFreespinsActive;
            AreRespinsActive = areRespinsActive;
            AreAnyBonusesActive = areAnyBonusesActive;
            AreAnyMinigamesActive = areAnyMinigamesActive;
            AreAnyPopupsLeft = areAnyPopupsLeft;
            AreAnyModulesMinigameActive = areAnyModulesMinigameActive;
            IsReelsStopped = isReelsStopped;
        }

        public bool AreFreespinsActive { get; }
        public bool AreRespinsActive { get; }
        public bool AreAnyBonusesActive { get; }
        public bool AreAnyMinigamesActive { get; }
        public bool AreAnyPopupsLeft { get; }
        public bool AreAnyModulesMinigameActive { get; }
        public bool IsReelsStopped { get; }

        /// <summary>Free spins or respins go on (the reels' stop is told by IsReelsStopped alone).</summary>
        public bool HasSpinActivity => AreFreespinsActive || AreRespinsActive;

        /// <summary>Something goes on in the slot: free spins or respins, a bonus, a mini-game or a popup left.</summary>
        public bool HasSlotActivity => !NoSlotActivity;

        /// <summary>Nothing goes on in the slot: no free spins or respins, bonus, mini-game or popup left.</summary>
        public bool NoSlotActivity => !HasSpinActivity && !AreAnyBonusesActive && !AreAnyMinigamesActive &&
                                      !AreAnyPopupsLeft && !AreAnyModulesMinigameActive;
    }
}
