// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction.MightySilverDeluxeAnimationBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction
{
    public partial class MightySilverDeluxeAnimationBuilder
    {
        /// <summary>
        /// Virtual, so a derived builder can return its own animation; here it returns null (the
        /// default of dynamic) for any features event data.
        /// </summary>
        public virtual dynamic GetFeatureAnimationDuringReelsStart(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.FeaturesEventDto featuresEventDto) => default;
        /// <summary>
        /// The second argument is dynamic and is not read; the result is null whatever the response
        /// holds.
        /// </summary>
        public virtual dynamic GetWildIconsAnimation(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, dynamic arg1) => default;
        /// <summary>
        /// Returns dynamic rather than bool, and null here for any response.
        /// </summary>
        public virtual dynamic IsRetriggeredWithStack(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse) => default;
        /// <summary>
        /// Changes no reels here and returns null; an override decides what it does.
        /// </summary>
        public virtual dynamic RemoveStickyIconsFromViewReels(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse) => default;
    }
}
