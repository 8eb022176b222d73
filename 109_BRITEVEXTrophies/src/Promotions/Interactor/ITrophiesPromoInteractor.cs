/*
 * Contract exposing promo time to end and an active flag, plus DisablePromo.
 */
namespace BRITEVEX.Trophies.Promotions.Interactor
{
    public interface ITrophiesPromoInteractor
    {
        float TimeToEnd { get; }
        bool HasActivePromo { get; }
        void DisablePromo();
    }
}
