/*
 * Computes progress for one SetState: an integer collected count and a float progress value.
 */
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Interactor
{
    public interface ISetProgressCalculator
    {
        int GetCollectedCount(SetState set);
        float GetCollectProgress(SetState set);
    }
}
