/*
 * Builds a variant of the data-driven default component list for several reel engines. Register
 * runs base.Register, appends MultiEngineResponseHolderComponent, then swaps entries for
 * MultiEngine counterparts through Replace, through Remove followed by AppendAs, and through
 * SetAliases. Configure does nothing.
 */
using System;
using JetBrains.Annotations;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.Promotions.StickyWilds;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Slots.Games.Common.SlotState;

namespace BRITEVEX.Machines.Slots.Info
{
    /// <summary>
    /// Obsolete makes the compiler warn at each use of this class, with a message that names
    /// MultiEngineDataDrivenDefaultSlotWithFeatureBetComponents.
    /// </summary>
    [Obsolete("use MultiEngineDataDrivenDefaultSlotWithFeatureBetComponents instead")]
    public class MultiEngineDataDrivenDefaultSlotComponents : DataDrivenDefaultSlotComponents
    {
        public MultiEngineDataDrivenDefaultSlotComponents([NotNull] ComponentFactory controllerContext, [CanBeNull] SlotContext slotContext = null)
            : base(controllerContext, slotContext)
        {
        }

        protected override void Register()
        {
            // Runs first. Several types removed or replaced below, such as
            // StickyWildWithPromoComponent, ReelConfigComponent and
            // SingleEngineIconWatermarksReelEngineProxyComponent, are appended in
            // DefaultSlotComponents.Register.
            base.Register();

            Append<MultiEngineResponseHolderComponent>();

            // The sticky wild entry is removed, and a new entry paired with the class
            // StickyWildComponent is appended instead of a one-step Replace.
            Remove<StickyWildWithPromoComponent>();
            AppendAs<MultiEngineStickyWildComponent, StickyWildComponent>();

            Replace<AnticipatorActivatorComponent, MutliEngineFakeAnticipatorActivatorComponent>();
            Replace<FreeSpinsBackgroundComponent, MultiEngineFreeSpinsBackgroundComponent>();
            Replace<ReelConfigComponent, MultiEngineReelConfigComponent>();
            Replace<IconEnumeratorComponent, MultiEngineIconEnumeratorComponent>();
            // MultiEngineIconEnumeratorComponent gets IMultiEngineIconEnumerator here, and the
            // reel engine below gets IMultiEngineSwitcher, each through a SetAliases call right
            // after its Replace.
            SetAliases<MultiEngineIconEnumeratorComponent, IMultiEngineIconEnumerator>();
            Replace<IconRenderObjectComponent, MultiEngineIconRenderObjectComponent>();
            Replace<AnimIconRenderObjectComponent, MultiEngineAnimIconRenderObjectComponent>();
            Replace<DataDrivenGameStateMachineComponent, MultiEngineDataDrivenGameStateMachineComponent>();
            Replace<LineModelComponent, MultiEngineLineModelComponent>();
            Replace<LineRendererComponent, MultiEngineLineRendererComponent>();
            Replace<ReelEngineComponent, MultiEngineReelEngineComponent>();
            SetAliases<MultiEngineReelEngineComponent, IMultiEngineSwitcher>();
            Replace<ReelSoundModelComponent, MultiEngineReelSoundModelComponent>();
            Replace<NInRowPopupComponent, MultiEngineNInRowPopupComponent>();
            Replace<DividedIconModelComponent, MultiEngineIconModelComponent>();
            // This alias refers to the type brought in by the first Replace and pairs the fake
            // anticipator with MultiEngineAnticipatorActivatorComponentBase.
            SetAliases<MutliEngineFakeAnticipatorActivatorComponent, MultiEngineAnticipatorActivatorComponentBase>();
            Replace<SlotStateComponent, MultiEngineSlotStateComponent>();
            Remove<FeatureBuilderComponent>();
            AppendAs<MultiEngineFeatureBuilderComponent, IAnalyzeResponse>();
            Replace<ReelsAnimationBuilderComponent, MultiEngineReelsAnimationBuilderComponent>();
            Replace<ReelsActionDataBuilderComponent, MultiEngineReelsActionDataBuilderComponent>();
            // The single-engine icon watermark proxy appended by DefaultSlotComponents.Register is
            // removed, and IconWatermarksReelEngineProxyComponent takes over its
            // IIconWatermarksReelEngineProxy pairing.
            Remove<SingleEngineIconWatermarksReelEngineProxyComponent>();
            AppendAs<IconWatermarksReelEngineProxyComponent, IIconWatermarksReelEngineProxy>();
        }

        protected override void Configure()
        {
        }
    }
}
