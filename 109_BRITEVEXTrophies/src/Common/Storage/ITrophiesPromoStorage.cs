/*
 * Contract for promo state, exposing time to end, request time and an observable active flag.
 * These change only through ActivatePromo and DeactivatePromo.
 */
using System;
using SF.Common;
using BRITEVEX.Trophies.Common.Model;

namespace BRITEVEX.Trophies.Common.Storage
{
    public interface ITrophiesPromoStorage
    {
        float TimeToEnd { get; }
        
        DateTime RequestTime { get; }
        
        IReadOnlyProperty<bool> IsActive { get; }

        void DeactivatePromo();

        void ActivatePromo(TrophiesPurpleInfoModel model);
    }
}
