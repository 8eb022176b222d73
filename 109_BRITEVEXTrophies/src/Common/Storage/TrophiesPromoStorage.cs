/*
 * Tracks whether the trophies promotion is active. ActivatePromo stores the model's TimeToEnd
 * together with the UTC time of the call. DeactivatePromo only clears the flag and leaves
 * TimeToEnd and RequestTime as they were.
 */
using SF.Common;
using BRITEVEX.Trophies.Common.Model;
using System;

namespace BRITEVEX.Trophies.Common.Storage
{
    public class TrophiesPromoStorage : ITrophiesPromoStorage
    {
        private readonly ReactiveProperty<bool> _isActive = new ReactiveProperty<bool>();
        public IReadOnlyProperty<bool> IsActive => _isActive;

        public float TimeToEnd { get; private set; }

        public DateTime RequestTime { get; private set; }

        public void DeactivatePromo()
        {
            _isActive.Set(false);
        }

        public void ActivatePromo(TrophiesPurpleInfoModel model)
        {
            TimeToEnd = model.TimeToEnd;
            // Recorded with TimeToEnd so that both values refer to the same moment of activation.
            RequestTime = DateTime.UtcNow;
            _isActive.Set(true);
        }
    }
}
