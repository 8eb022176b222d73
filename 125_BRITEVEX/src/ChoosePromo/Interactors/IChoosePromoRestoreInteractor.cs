/*
 * Declares an event that delivers restored choose-promo parameter arrays.
 */
using System;
using BRITEVEX.ChoosePromo.API;

namespace BRITEVEX.ChoosePromo.Interactors
{
    public interface IChoosePromoRestoreInteractor
    {
        event Action<ChoosePromoParams[]> ChoosePromoRestored;
    }
}
