/*
 * Builds this slot's component set by starting from the Game012 set and then editing it. The
 * constructor turns on hide behaviour and installs the icon grouping table. Configure runs the
 * base setup first, then removes, replaces, appends and configures components on top of it. Both
 * icon render components get a group comparer factory built from the same table, so they group
 * icons the same way.
 */
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Configure;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Game012.Slot;

namespace BRITEVEX.Machines.Games.Game519
{
    class SlotComponents519 : Slots.Games.Game012.SlotComponents12
    {
        public SlotComponents519(
            ComponentFactory controllerContext,
            SlotContext slotContext = null)
            : base(controllerContext, slotContext)
        {
            WithHideBehaviour = true;
            // The two SetIconComparerFactory handlers read this field, so both renderers share
            // this one group table.
            IconComparerInfos = BloomingBeautiesConstants.IconComparerInfos;
        }

        protected override void Configure()
        {
            // Runs first so that the edits below act on the inherited component list.
            base.Configure();

            // The free-spins sound is dropped in favour of a background sound component that uses
            // the default sound action config and a fixed scene resource path.
            Remove(typeof(FreeSpinsRegularSoundComponent));

            Append(typeof(BackgroundSoundBaseReelEngineComponent));
            Configure<BackgroundSoundBaseReelEngineComponent>(c =>
            {
                c.SetConfiguration(SoundActionConfig.CreateDefaultConfig());
                c.SetResourcePath("slot/sounds/background/scene.object");
            });

            Replace(typeof(FreeSpinsIndicatorComponent), typeof(CustomFreeSpinsIndicatorComponent));
            // Reel icons come from a fake-reels enumerator that uses only regular symbols and
            // applies InvertedReelsOrderRule to reel order; the last constructor argument is null.
            Replace(typeof(IconEnumeratorComponent), typeof(DefaultFakeReelsIconEnumeratorComponent));
            Configure<DefaultFakeReelsIconEnumeratorComponent>(c =>
            {
                c.Config = new FakeReelsConfig(
                    new DefaultReelsConfigProvider(new InvertedReelsOrderRule()),
                    new DefaultRulesConfigProvider(),
                    new DefaultReelSetBuilder(),
                    new DefaultRulesChainBuilder(),
                    ReelsModeType.RegularSymbolsOnly,
                    new SymbolIconEnumeratorProvider(),
                    null);
            });

            Append(typeof(StubBetRangeComponent));
            // Registering the alias lets components that ask for IBetRange resolve to the stub.
            SetAliases(typeof(StubBetRangeComponent), typeof(IBetRange));

            Configure<OrientalSecretsStickyWildsPromotionComponent>(c =>
            {
                c.OrientalSecretsPromoWildAssetIndex = 12;
            });

            Configure<OrientalSecretsPromoStartFreespinsPopupComponent>(c =>
            {
                c.IsKeepBasePopup = true;
            });

            // The method group picks the matching SetIconComparerFactory overload by parameter
            // type.
            Configure<IconRenderObjectComponent>(SetIconComparerFactory);
            Configure<AnimIconRenderObjectComponent>(SetIconComparerFactory);
        }


        /// <summary>
        /// Each call creates a new factory from the current IconComparerInfos.
        /// </summary>
        void SetIconComparerFactory(IconRenderObjectComponent c)
        {
            c.SetIconComparerFactory(new GroupIconComparerFactory(IconComparerInfos));
        }

        void SetIconComparerFactory(AnimIconRenderObjectComponent c)
        {
            c.SetIconComparerFactory(new GroupIconComparerFactory(IconComparerInfos));
        }
    }
}
