/*
 * Bundles seven multi-engine slot services and components into a single object so they can be
 * handed over together. The constructor only copies its arguments into public readonly fields.
 * Consumers read these fields directly, and the references cannot be replaced after construction.
 */
using static BRITEVEX.CommonViews.Items.TouchHook;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;

namespace BRITEVEX.Machines.Slots.Components
{
    public class MultiEngineServiceComponentsHolder
    {
        public readonly IFeatureAvailabilityByIdProvider FeatureAvailabilityByIdProvider;
        public readonly IFeatureManagersUpdater FeatureManagersUpdater;
        public readonly MultiEngineReelConfigComponent ConfigComponent;
        public readonly MultiEngineReelEngineComponent ReelEngineComponent;
        /// <summary>
        /// The global:: prefix resolves the type from the root namespace, independent of the using
        /// static TouchHook import at the top of the file.
        /// </summary>
        public readonly global::BRITEVEX.CommonViews.Items.TouchHook.Factory TouchHookFactory;
        public readonly MultiEngineResponseHolderComponent ResponseHolder;
        public readonly FeatureManagerComponent FeatureManagerComponent;

        public MultiEngineServiceComponentsHolder(
            MultiEngineReelConfigComponent configComponent,
            MultiEngineReelEngineComponent reelEngineComponent,
            global::BRITEVEX.CommonViews.Items.TouchHook.Factory touchHookFactory,
            MultiEngineResponseHolderComponent responseHolder,
            IFeatureAvailabilityByIdProvider featureAvailabilityByIdProvider,
            IFeatureManagersUpdater featureManagersUpdater,
            FeatureManagerComponent featureManagerComponent)
        {
            ConfigComponent = configComponent;
            ReelEngineComponent = reelEngineComponent;
            TouchHookFactory = touchHookFactory;
            ResponseHolder = responseHolder;
            FeatureAvailabilityByIdProvider = featureAvailabilityByIdProvider;
            FeatureManagersUpdater = featureManagersUpdater;
            FeatureManagerComponent = featureManagerComponent;
        }
    }
}
