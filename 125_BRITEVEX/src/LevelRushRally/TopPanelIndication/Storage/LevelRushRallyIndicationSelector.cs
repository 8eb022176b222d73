namespace BRITEVEX.LevelRushRally.TopPanelIndication.Storage
{
    using System;
    using SF.Common.Time;
    using BRITEVEX.Promotions.Indications;
    using BRITEVEX.Promotions.Model;
    using BRITEVEX.Segmentation.API;

    /// <summary>
    /// Level rush rally indication selector.
    /// </summary>
    public class LevelRushRallyIndicationSelector : ILevelRushRallyIndicationSelector, ITopPanelIndicationSelector
    {
        /// <summary>
        /// Feature provider instance.
        /// </summary>
        private readonly IFeatureProvider _featureProvider;

        /// <summary>
        /// Date time service instance.
        /// </summary>
        private readonly IDateTimeService _dateTimeService;

        /// <summary>
        /// Flag is active.
        /// </summary>
        private bool _isActive;

        /// <summary>
        /// Expiration datetime.
        /// </summary>
        private DateTime _expiration;

        /// <summary>
        /// Priority.
        /// </summary>
        public int Priority
        {
            get
            {
                // Always 0, whatever the state.
                return 0;
            }
        }

        /// <summary>
        /// Change state event.
        /// </summary>
        public event Action<bool> ActivityStateChanged = delegate { };

        /// <summary>
        /// Initializes a new instance of the <see cref="LevelRushRallyIndicationSelector"/> class.
        /// </summary>
        /// <param name="featureProvider">Feature provider instance.</param>
        /// <param name="dateTimeService">Date time service instance.</param>
        public LevelRushRallyIndicationSelector(IFeatureProvider featureProvider, IDateTimeService dateTimeService)
        {
            this._featureProvider = featureProvider;
            this._dateTimeService = dateTimeService;
        }

        /// <summary>
        /// Indication.
        /// </summary>
        public TopPanelIndication Indication
        {
            get
            {
                return TopPanelIndication.LevelRushRallySale;
            }
        }

        /// <summary>
        /// Is active.
        /// </summary>
        /// <returns>Result.</returns>
        public bool IsActive()
        {
            // All three must hold: set enabled, not past expiry in UTC, and the feature switched
            // on. An expiration that was never set is DateTime.MinValue, so the indicator stays
            // inactive.
            return this._isActive && this._expiration >= this._dateTimeService.UtcNow() && this._featureProvider.IsFeatureIdEnabled(GameFeatureString.LevelRushRally);
        }

        /// <summary>
        /// Set enabled flag.
        /// </summary>
        /// <param name="isActive">Flag is active.</param>
        public void SetEnabled(bool isActive)
        {
            this._isActive = isActive;
            // Fires with the flag as given, even if the expiry or the feature switch keeps
            // IsActive false.
            this.ActivityStateChanged.Invoke(isActive);
        }

        /// <summary>
        /// Set expiration datetime.
        /// </summary>
        /// <param name="expiration">Expiration datetime.</param>
        public void SetExpiration(DateTime expiration)
        {
            // Compared against UtcNow, so the value should be in UTC; setting it raises no event.
            this._expiration = expiration;
        }
    }
}
