/*
 * Supplies the card ids, the total, new and collection card counts, and the extra card reward as a
 * double.
 */
namespace BRITEVEX.ShinyChallenge.Cards.Interactor
{
    interface IShinyChallengeCardsInteractor
    {
        int[] GetShinyChallengeCardsIds();

        int GetCardsCount();

        int GetNewCardsCount();

        int GetShinyCollectionCardsCount();

        double GetExtraCardReward();
    }
}
