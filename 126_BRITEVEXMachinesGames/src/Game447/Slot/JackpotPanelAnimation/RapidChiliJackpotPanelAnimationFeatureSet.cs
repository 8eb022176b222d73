namespace BRITEVEX.Machines.Games.Game447.Slot.JackpotPanelAnimation
{
    using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
    using BRITEVEX.GameNRE.Model;

    /// <summary>
    /// Jackpot panel animation feature set
    /// </summary>
    public class RapidChiliJackpotPanelAnimationFeatureSet : FeatureSetBase
    {
        #region Fields

        /// <summary>
        /// Jackpot panel anim for regular spin pattern
        /// </summary>
        private string _jackpotWinAnimForRegularSpinPattern;

        /// <summary>
        /// Jackpot panel anim for free spin pattern
        /// </summary>
        private string _jackpotWinAnimForFreeSpinPattern;

        #endregion

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="RapidChiliJackpotPanelAnimationFeatureSet" /> class.
        /// </summary>
        /// <param name="jackpotWinAnimForRegularSpinPattern">Jackpot panel anim for regular spin pattern</param>
        /// <param name="jackpotWinAnimForFreeSpinPattern">Jackpot panel anim for free spin pattern</param>
        public RapidChiliJackpotPanelAnimationFeatureSet(string jackpotWinAnimForRegularSpinPattern = null, string jackpotWinAnimForFreeSpinPattern = null)
        {
            // Either pattern may be null, because both constructor arguments default to null.
            this._jackpotWinAnimForRegularSpinPattern = jackpotWinAnimForRegularSpinPattern;
            this._jackpotWinAnimForFreeSpinPattern = jackpotWinAnimForFreeSpinPattern;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Feature id shared through RapidChiliConstants, so other code that looks this feature up
        /// by id sees the same value.
        /// </summary>
        public override string Id => RapidChiliConstants.JackpotPanelAnimationFeatureId; 

        #endregion

        #region Protected functions

        /// <summary>
        /// Both patterns go to the builder and the action source, so the data built and the
        /// animation played agree on which pattern covers regular spins and which covers free
        /// spins.
        /// </summary>
        protected override FeatureDataBuilderBase CreateFeatureDataBuilder() => new RapidChiliJackpotPanelAnimationFeatureDataBuilder(_jackpotWinAnimForRegularSpinPattern, _jackpotWinAnimForFreeSpinPattern);

        /// <summary>
        /// The feature triggers only on a win of type PERSONAL_JACKPOT, the one the data builder
        /// reads. Other win types never start the panel animation.
        /// </summary>
        protected override FeatureDetectorBase CreateFeatureDetector() => new FeatureTriggerByWinTypeDetector(FeaturesType.PERSONAL_JACKPOT);

        protected override FeatureActionSourceBase CreateFeatureActionSource() => new RapidChiliJackpotPanelAnimationFeatureActionSource(_jackpotWinAnimForRegularSpinPattern, _jackpotWinAnimForFreeSpinPattern);

        #endregion
    }
}
