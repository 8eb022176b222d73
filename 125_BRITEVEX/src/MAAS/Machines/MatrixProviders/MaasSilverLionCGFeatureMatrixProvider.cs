/*
 * Lookup table of Silver Lion CG component types, mostly icon-watermark detection, animation,
 * resource, view-update and reel-proxy pieces, plus the state machine, icon enumerator and respin
 * animation. It has the same name-to-tuple shape as the other matrix providers and is read through
 * the static Matrix field.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.MAAS.Machines.Components;
using BRITEVEX.MAAS.Machines.Components.SilverLionCG;
using BRITEVEX.MAAS.Machines.Components.SilverLionCG.Reels;
using BRITEVEX.MAAS.Machines.Components.SilverLionCG.Watermarks;
using BRITEVEX.MAAS.Machines.Components.SilverLionCG.Watermarks.BeforeDrawPreparer;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Animations;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Render.ViewUpdater;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Animation;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Static;

namespace BRITEVEX.MAAS.Machines.MatrixProviders
{
    public static class MaasSilverLionCGFeatureMatrixProvider
    {
        /// <summary>
        /// Holds eleven entries, and a key does not always match its type name:
        /// "SilverLionWatermarkDetectorComponent" maps to SilverLionWatermarksDetectorComponent and
        /// "SilverLionAnimationStubComponent" maps to SilverLionWatermarksAnimationStubComponent,
        /// so lookups must use the key strings as written. The two flag-0 entries,
        /// SilverLionWatermarksUpdaterComponent and SilverLionCGRespinAnimationComponent, leave the
        /// second type and the array null. Among the flag-1 entries, only the state machine, the
        /// icon enumerator and the reel engine proxy carry a one-element array, each repeating that
        /// entry's second type.
        /// </summary>
        public static readonly Dictionary<string, Tuple<int, Type, Type, Type[]>> Matrix =
            new Dictionary<string, Tuple<int, Type, Type, Type[]>>()
            {
                { "MaasStartExternalBonusGameComponent", new Tuple<int, Type, Type, Type[]>(1, typeof(MaasStartExternalBonusGameComponent), typeof(StartExternalBonusGameComponent), null) },
                { "SilverLionCGGameStateMachineComponent", new Tuple<int, Type, Type, Type[]>(1, typeof(SilverLionCGGameStateMachineComponent), typeof(GameStateMachineComponent), new Type[] { typeof(GameStateMachineComponent) }) },
                { "SilverLionWatermarkDetectorComponent", new Tuple<int, Type, Type, Type[]>(1, typeof(SilverLionWatermarksDetectorComponent), typeof(IIconWatermarksDetector), null) },
                { "SilverLionAnimationResourceProviderStubComponent", new Tuple<int, Type, Type, Type[]>(1, typeof(SilverLionAnimationResourceProviderStubComponent), typeof(IIconWatermarksAnimationResourceProvider), null) },
                { "SilverLionAnimationStubComponent", new Tuple<int, Type, Type, Type[]>(1, typeof(SilverLionWatermarksAnimationStubComponent), typeof(IIconWatermarksAnimation), null) },
                { "SilverLionIconWatermarkViewUpdaterComponent", new Tuple<int, Type, Type, Type[]>(1, typeof(SilverLionIconWatermarkViewUpdaterComponent), typeof(IIconWatermarkViewUpdaterProvider), null) },
                { "SilverLionWatermarksUpdaterComponent", new Tuple<int, Type, Type, Type[]>(0, typeof(SilverLionWatermarksUpdaterComponent), null, null) },
                { "SilverLionCGIconEnumeratorComponent", new Tuple<int, Type, Type, Type[]>(1, typeof(SilverLionCGIconEnumeratorComponent), typeof(IMultiEngineIconEnumerator), new Type[] { typeof(IMultiEngineIconEnumerator) }) },
                { "SilverLionCGRespinAnimationComponent", new Tuple<int, Type, Type, Type[]>(0, typeof(SilverLionCGRespinAnimationComponent), null, null) },
                { "SilverLionIconWatermarksReelEngineProxyComponent", new Tuple<int, Type, Type, Type[]>(1, typeof(SilverLionIconWatermarksReelEngineProxyComponent), typeof(IIconWatermarksReelEngineProxy), new Type[] { typeof(IIconWatermarksReelEngineProxy) }) },
                { "SilverLionSlotIconWatermarksStaticResourceProviderComponent", new Tuple<int, Type, Type, Type[]>(1, typeof(SilverLionSlotIconWatermarksStaticResourceProviderComponent), typeof(IIconWatermarksStaticResourceProvider), null) }
            };
    }
}
