/*
 * Holds the eligible machine ids for their scroll row, storing the list as given.
 */
using System.Collections.Generic;

namespace BRITEVEX.PlayerProfile.Trophies.Model.Scroll
{
    public class TrophiesEligibleMachinesModel
    {
        public readonly List<int> EligibleMachines;
        
        public TrophiesEligibleMachinesModel(List<int> eligibleMachines)
        {
            EligibleMachines = eligibleMachines;
        }
    }
}
