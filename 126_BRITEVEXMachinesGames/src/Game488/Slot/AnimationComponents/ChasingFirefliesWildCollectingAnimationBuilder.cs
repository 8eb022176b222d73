using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;


namespace BRITEVEX.Machines.Games.Game488.Slot.AnimationComponents
{
    /// <summary>
    /// Class that build Play animation for Wild collecting sequence.
    /// </summary>
    public class ChasingFirefliesWildCollectingAnimationBuilder
    {
        /// <summary>
        /// Game environment.
        /// </summary>
        private readonly GameEnvironment _gameEnvironment;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="gameEnvironment"> Game environment. </param>
        public ChasingFirefliesWildCollectingAnimationBuilder(GameEnvironment gameEnvironment)
        {
            // Kept rather than the response itself, so each build reads the response current at
            // that moment.
            _gameEnvironment = gameEnvironment;
        }


        /// <summary>
        /// Builds play action for the wild collecting sequence while free spins are left.
        /// </summary>
        /// <param name="featuresEventDto"> Features event data transfer object. </param>
        /// <returns> Animation. </returns>
        public AbstractIntervalAction BuildPlayAnimation(FeaturesEventDto featuresEventDto)
        {
            // Create series action builder.
            var actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(featuresEventDto);

            // There are FS left, and feature is available.
            if (_gameEnvironment.ResponseHolder.CurrentResponse.Spin.FreeSpinsLeft != 0 &&
                featuresEventDto.IsFeatureAvailable("ChasingFirefliesWildCollectingFeature"))
            {
                // Add play action for wild collecting.
                actionBuilder.Add(featuresEventDto.GetAnimationById("ChasingFirefliesWildCollectingFeature", "Anim Set"));
            }

            // Return animation.
            return actionBuilder.Build();
        }
    }
}
