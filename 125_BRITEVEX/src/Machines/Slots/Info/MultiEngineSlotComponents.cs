/*
 * Turns the default single-engine component list into a multi-engine one. After Register has
 * filled the list, Configure appends a response holder, removes a few entries and swaps many
 * default components in place for multi-engine counterparts. Each swapped entry keeps its list
 * position and its lookup base type. Most swaps pass true, so the replaced type stays on as an
 * alias. The aliases on the icon enumerator, reel engine and anticipator entries are then
 * overwritten with multi-engine interfaces.
 */
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Animations;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.Promotions.StickyWilds;
using BRITEVEX.Machines.Slots.Games.Common.SlotState;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common;
using BRITEVEX.Machines.Slots.Components.Animations;

namespace BRITEVEX.Machines.Slots.Info
{
    class MultiEngineSlotComponents : DefaultSlotComponents
    {
        public MultiEngineSlotComponents(ComponentFactory controllerContext, Components.Infra.SlotContext slotContext = null)
            : base(controllerContext, slotContext)
        {
        }

        /// <summary>
        /// The base constructor runs this after Register, so every entry replaced or removed here
        /// must already exist. Otherwise IndexOf returns -1, and Replace throws
        /// IndexOutOfRangeException while Remove throws ArgumentOutOfRangeException.
        /// </summary>
        protected override void Configure()
        {
            Append(typeof(MultiEngineResponseHolderComponent));
            Remove(typeof(ActionPlanBuilderComponent));
            Remove(typeof(StickyWildWithPromoComponent));
            // Registered with StickyWildComponent as its base type, so later lookups by
            // StickyWildComponent find this entry, and any later replacement must derive from
            // StickyWildComponent.
            AppendAs(typeof(MultiEngineStickyWildComponent), typeof(StickyWildComponent));

            // No true is passed here, so the new entry carries no aliases.
            Replace(typeof(SlotStateComponent), typeof(MultiEngineSlotStateComponent));
            Replace(typeof(AnticipatorActivatorComponent), typeof(MutliEngineFakeAnticipatorActivatorComponent), true);
            Replace(typeof(FreeSpinsBackgroundComponent), typeof(MultiEngineFreeSpinsBackgroundComponent), true);
            Replace(typeof(ReelConfigComponent), typeof(MultiEngineReelConfigComponent), true);
            Replace(typeof(IconEnumeratorComponent), typeof(MultiEngineIconEnumeratorComponent), true);
            // SetAliases sets the whole alias list, so after this line the entry's only alias is
            // IMultiEngineIconEnumerator; the IconEnumeratorComponent alias added just above is
            // not kept.
            SetAliases(typeof(MultiEngineIconEnumeratorComponent), typeof(IMultiEngineIconEnumerator));
            Replace(typeof(IconRenderObjectComponent), typeof(MultiEngineIconRenderObjectComponent), true);
            Replace(typeof(AnimIconRenderObjectComponent), typeof(MultiEngineAnimIconRenderObjectComponent), true);

            Replace(typeof(GameStateMachineComponent), typeof(MultiEngineGameStateMachineComponent), true);
            Replace(typeof(LineModelComponent), typeof(MultiEngineLineModelComponent), true);
            Replace(typeof(LineRendererComponent), typeof(MultiEngineLineRendererComponent), true);
            Replace(typeof(ReelEngineComponent), typeof(MultiEngineReelEngineComponent), true);
            // This also overwrites the aliases that the Replace above appended.
            SetAliases(typeof(MultiEngineReelEngineComponent), typeof(IMultiEngineSwitcher));
            Replace(typeof(ReelSoundModelComponent), typeof(MultiEngineReelSoundModelComponent), true);

            // animations
            Replace(typeof(RegularSpinAnimationComponent), typeof(MultiEngineRegularSpinAnimationComponent), true);
            Replace(typeof(FreespinAnimationComponent), typeof(MultiEngineFreeSpinAnimationComponent), true);
            Replace(typeof(ScatterAnimationComponent), typeof(MultiEngineScatterAnimationComponent), true);
            Replace(typeof(BonusAnimationComponent), typeof(MultiEngineBonusAnimationComponent), true);

            // popups
            Replace(typeof(NInRowPopupComponent), typeof(MultiEngineNInRowPopupComponent), true);

            // The alias must be assignable from the fake activator type, or SetAliases throws
            // ArgumentException; like the lines above, it discards the alias appended by the
            // earlier Replace.
            SetAliases(typeof(MutliEngineFakeAnticipatorActivatorComponent), typeof(MultiEngineAnticipatorActivatorComponentBase));

            Remove(typeof(SingleEngineIconWatermarksReelEngineProxyComponent));
            // The watermarks proxy is looked up by the interface type from here on, since that
            // interface is the entry's base type.
            AppendAs(typeof(IconWatermarksReelEngineProxyComponent), typeof(IIconWatermarksReelEngineProxy));
        }

    }
}
