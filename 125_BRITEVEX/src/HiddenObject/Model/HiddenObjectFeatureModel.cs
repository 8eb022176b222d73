/*
 * Stores remaining time as an absolute UTC end time, so TimeLeft counts down by itself and goes
 * negative after expiry.
 */
namespace BRITEVEX.HiddenObject.Model
{
    using System;

    public class HiddenObjectFeatureModel : IHiddenObjectFeatureModel
    {
        private DateTime _featureEndTime;

        public TimeSpan TimeLeft
        {
            get
            {
                return _featureEndTime - DateTime.UtcNow;
            }
            set
            {
                _featureEndTime = DateTime.UtcNow + value;
            }
        }
    }
}
