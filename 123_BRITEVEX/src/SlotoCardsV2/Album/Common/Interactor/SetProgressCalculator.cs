/*
 * Derives set progress from SetState: collected is total cards minus cards at count 0, so 6
 * collected out of 9 gives about 0.667.
 */
using System.Linq;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Interactor
{
    public class SetProgressCalculator : ISetProgressCalculator
    {
        public int GetCollectedCount(SetState set)
        {
            return set.Cards.Count() - set.AvailableCount;
        }

        public float GetCollectProgress(SetState set)
        {
            return (float) GetCollectedCount(set) / (float) set.Cards.Count();
        }
    }
}
