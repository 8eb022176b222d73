/*
 * The read side of the ace progress cache: it returns the view data stored for given
 * cards-received event args.
 */
using BRITEVEX.SlotoCardsV2.AceChallenge.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.Storage
{
    public interface IAceChallengeStorage
    {
        AceProgressViewData GetProgressViewData(CardsReceivedEventArgs args);
    }
}
