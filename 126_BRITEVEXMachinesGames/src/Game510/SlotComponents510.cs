/*
 * Builds the component set for a multi-engine slot machine on top of the feature-manager base set.
 * Register first runs the base registration and then edits the list: it swaps default components
 * for game-specific ones, appends new ones and adds type aliases. Configure then runs the base
 * configuration and sets up those components, mostly by forwarding values from the injected
 * configuration object. The feature builder gets three feature sets: win-line combinations,
 * anticipation and respin. The reel config, icon model and icon renderers all address engine index
 * 0.
 */
using System.Linq;
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Dojo;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedReelSound;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink;
using BRITEVEX.Machines.Slots.Games.Common.CollisionAnticipation;
using BRITEVEX.Machines.Slots.Games.Common.CommonComponents.SpinPlaceholder;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.PopupBuilders;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slots.Games.Common.Sounds.MixerComponent.MixerFilter;
using BRITEVEX.Machines.Slots.Games.Common.Sounds.MixerComponent.States;
using BRITEVEX.Machines.Slots.Games.Common.Sounds.MusicPlaylistComponent.PlaylistResource;
using BRITEVEX.Machines.Slots.Games.Common.Sounds.MusicPlaylistComponent.PlaylistResource.FilteredResources;
using BRITEVEX.Machines.Slots.Games.Common.Sounds.MusicPlaylistComponent.PlaylistResource.FilteredResources.Filters;
using BRITEVEX.Machines.Slots.Games.Common.Sounds.MusicPlaylistComponent.PlaylistResource.FilteredResources.Filters.Implementations;
using BRITEVEX.Machines.Games.Game510.FreeSpinIndicator;
using BRITEVEX.Machines.Games.Game510.Slot.AnimationComponents;
using BRITEVEX.Machines.Games.Game510.Slot.Anticipation;
using BRITEVEX.Machines.Games.Game510.Slot.BottomPanel;
using BRITEVEX.Machines.Games.Game510.Slot.Components;
using BRITEVEX.Machines.Games.Game510.Slot.IconReplacement;
using BRITEVEX.Machines.Games.Game510.Slot.ReelsEngine;
using BRITEVEX.Machines.Games.Game510.Slot.Respin;
using BRITEVEX.Machines.Games.Game510.Slot.WinWays;
using BRITEVEX.Machines.Slots.Info.FeatureManager;
using BRITEVEX.Machines.Slots.Info.Math;
using BRITEVEX.Machines.Slots.Info.ReelsGeometry;
using BRITEVEX.Machines.Slots.Info.Sound;
using Monosyne;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.Sounds;
using ReelsEngine.Geometry;
using Monosyne.Ext;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ExtendedGameStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using Linq.Extras;
using BRITEVEX.Machines.Slots.Extensions;

namespace BRITEVEX.Machines.Games.Game510
{
    /// <summary>
    /// Only registration and configuration live here; the game data comes from the configuration
    /// object given to the constructor.
    /// </summary>
    internal class SlotComponents510 : MultiDefaultSlotWithFeatureManagerComponents
    {
        /// <summary>
        /// Source of every game-specific value used in Configure and in the popup builder set up in
        /// Register.
        /// </summary>
        private readonly ISlotComponents510Configuration _configuration;

        public SlotComponents510(BRITEVEX.Machines.Slots.ComponentFactory controllerContext, Machines.Slots.Components.Infra.SlotContext slotContext, ISlotComponents510Configuration configuration)
            : base(controllerContext, slotContext)
        {
            _configuration = configuration;
        }

        protected override void Register()
        {
            // The base list is built first, so the Replace, Remove and InsertInsteadOf calls below
            // act on components the base has already registered.
            base.Register();

            // Configure sets up this replacement bottom panel later, so it must be registered
            // here.
            Replace(typeof(DefaultBottomPanelComponent), typeof(FaceliftBottomPanelComponent), false);
            Append(typeof(WickedHeistMultiEngineXInRowPopupComponent));
            // The X-in-row popup gets the general popup type as an alias as well as being
            // appended.
            SetAliases(typeof(WickedHeistMultiEngineXInRowPopupComponent), new[] { typeof(XInRowPopupComponent) });

            // This Replace passes true, like the reel engine replacement below, while the other
            // Replace calls pass false.
            Replace(typeof(MultiEngineLineModelComponent), typeof(MultiEngineNoWinLinesLineModelComponent), true);
            Replace(typeof(MultiEngineIconEnumeratorComponent), typeof(MultiEngineFakeReelsIconEnumeratorComponent), false);
            // The fake-reels enumerator is aliased to the enumerator interface, next to the
            // Replace above.
            SetAliases(typeof(MultiEngineFakeReelsIconEnumeratorComponent), new[] { typeof(IMultiEngineIconEnumerator) });
            Replace(typeof(DefaultMultiEngineReelEngineComponent), typeof(WickedHeistReelEngineComponent), true);
            // The aliases include the replaced default reel engine type itself, along with the
            // base engine type and the switcher interface.
            SetAliases(typeof(WickedHeistReelEngineComponent), new[]
            {
                typeof(IMultiEngineSwitcher),
                typeof(MultiEngineReelEngineComponent),
                typeof(DefaultMultiEngineReelEngineComponent)
            });
            Append(typeof(WickedHeistRespinAnimationComponent));

            Replace(typeof(DataDrivenRegularSpinAnimationComponent), typeof(Slot.AnimationComponents.WickedHeistRegularSpinAnimationComponent), false);
            Replace(typeof(DataDrivenFreeSpinsAnimationComponent), typeof(WickedHeistFreeSpinAnimationComponent), false);

            // Unlike the other appends, this one sets up the popup component in place. It
            // registers one builder under the configured respin popup id, which loads a fixed
            // scene asset with the default initialize command.
            Append<ShowPopupComponent>(c =>
            {
                c.AddShowPopupCommandBuilder(
                    _configuration.PopupRespinId,
                    new CustomizablePopupCommandBuilder<SimpleFloatingPopup>(
                        "slot/popups/respin/scene.object",
                        new DefaultShowPopupInitializeCommand<SimpleFloatingPopup>()));
            });
            Append(typeof(ParallelAnticipationComponent));

            Append(typeof(WelcomeSoundComponent));
            Replace(typeof(EmotionsGameComponent), typeof(PostponedCustomEmotionSoundsComponent), false);
            Append(typeof(AutoSpinsBackgroundSoundWithStatesComponent));
            Append(typeof(OnlyFreeSpinsBackgroundSoundWithStatesComponent));

            // The default start popup is removed and a different start popup component is
            // appended, rather than replaced in one call.
            Remove(typeof(DefaultStartFreespinPopupComponent));
            Append(typeof(StartFreeSpinsPopupComponent));
            Replace(typeof(FreeSpinsIndicatorComponent), typeof(WickedHeistFreeSpinsIndicatorComponent), false);

            // The end popup uses InsertInsteadOf, not Replace like most swaps in this method.
            InsertInsteadOf(typeof(EndFreespinPopupComponent), typeof(EndFreespinsPopupComponent));
            Replace(typeof(MultiEngineFreeSpinsBackgroundComponent), typeof(MultiEngineFreespinsBackgroundComponentV3), false);
        }

        protected override void Configure()
        {
            base.Configure();

            // This turns on the lock control manager and sets a presenter factory built with 1024,
            // the same number used as the second win-line mapping argument in ConfigureReelConfig.
            Configure<FaceliftBottomPanelComponent>(c =>
            {
                c.UseLockControlManager = true;
                c.PresenterFactory = new WickedHeistBottomPanelPresenterFactory(1024);
            });

            // Each remaining call hands a component type to a private method, which reads its
            // values from the configuration object.
            Configure<MultiEngineFeatureBuilderComponent>(ConfigureFeatureBuilder);

            Configure<MultiEngineReelConfigComponent>(ConfigureReelConfig);

            Configure<MultiEngineFakeReelsIconEnumeratorComponent>(ConfigureFakeReelsIconEnumerator);
            Configure<MultiEngineIconModelComponent>(ConfigureIconModel);
            Configure<MultiEngineGameStateMachineWithFeatureManagerComponent>(ConfigureGameStateMachine);
            Configure<MultiEngineIconRenderObjectComponent>(ConfigureIconRenderObject);
            Configure<MultiEngineAnimIconRenderObjectComponent>(ConfigureAnimIconRenderObject);

            Configure<WickedHeistMultiEngineXInRowPopupComponent>(ConfigureXInRowPopup);
            Configure<WickedHeistReelEngineComponent>(ConfigureReelEngine);
            Configure<MultiEngineReelsActionDataBuilderComponent>(ConfigureReelsActionDataBuilder);

            Configure<MultiEngineFreespinsBackgroundComponentV3>(ConfigureFreespinsBackground);

            Configure<StartFreeSpinsPopupComponent>(ConfigureStartFreeSpinsPopup);
            Configure<EndFreespinsPopupComponent>(ConfigureEndFreespinsPopup);
        }

        /// <summary>
        /// A new anticipation set is built from the anticipation configs and the field geometry.
        /// Its data builder is extended with a predicate aggregator, and two presenters are
        /// attached: a stopped-reel sound and a twink, both on bounce. Only ConfigureFeatureBuilder
        /// calls this, so one set is created per configuration.
        /// </summary>
        private AnticipationFeatureSet InitializeAnticipationFeatureSet()
        {
            var anticipationSet =
                new WickedHeistAnticipationFeatureSet( _configuration.AnticipationConfigs, _configuration.GameFieldGeometry);

            anticipationSet.ExtendDataBuilder(
                new AnticipatorPredicatesAggregator());

            anticipationSet.SetAnticipatorPresenters(
                new StoppedReelSoundOnBounceAnticipatorPresenter(),
                new TwinkOnBounceAnticipatorReelPresenter());
            return anticipationSet;
        }

        private void ConfigureFeatureBuilder(MultiEngineFeatureBuilderComponent c)
        {
            // The win-line set gets one win-lines mapping for each reel mapping entry, in the same
            // order. Three entries give a three-element array; an empty reel mapping gives an
            // empty array.
            c.WithFeatureSets(
                new WickedHeistMultiEngineWinLineCombinationFeatureSet(_configuration.ReelMapping.Select(r => r.WinLinesMapping).ToArray(), _configuration),
                InitializeAnticipationFeatureSet(),
                new WickedHeistRespinFeatureSet(_configuration)
            );
        }

        private void ConfigureReelConfig(MultiEngineReelConfigComponent c)
        {
            // Only engine 0 is added, with config start index 0 and mode 0. The icon renderer
            // comparer factories below are also set for index 0.
            c.AddEngineConfig(
                engineIndex: 0,
                configStartIndex: 0,
                mode: 0,
                slotParams: _configuration.SlotParams,
                winLinesMapping: new WinLinesMapping(0, 1024))
                ;
        }

        private void ConfigureFakeReelsIconEnumerator(MultiEngineFakeReelsIconEnumeratorComponent c)
        {
            // The fake-reels configs are passed through unchanged.
            c.Configs = _configuration.FakeReelsConfig;
        }

        private void ConfigureIconModel(MultiEngineIconModelComponent c)
        {
            // The symbol factory is sized by the maximum icon count and wrapped with the icon
            // mapping and icon sound mapping.
            c.SetIconModelFactory(
                new MappedIconModelFactory(
                    new SymbolIconModelFactory(_configuration.MaxIconsCount),
                    _configuration.IconMapping,
                    _configuration.IconSoundMapping))
            ;
            // These are the same slot params given to engine 0 in ConfigureReelConfig.
            c.Params = _configuration.SlotParams;
        }

        private void ConfigureGameStateMachine(MultiEngineGameStateMachineWithFeatureManagerComponent c)
        {
            // Icons are replaced from the icon-replacement feature.
            c.IconReplacer = new FromIconReplacementFeatureReplacer();
            // The factory makes a new respin state machine, typed on the extended spin response,
            // each time it is called. It passes the game, pulse, requester and provider on
            // unchanged.
            c.SetStateMachineFunc((game, pulse, requester, provider) => new ExtendedRespinGameStateMachine<SpinResponseEx>(game, pulse, requester, provider));
        }

        private void ConfigureIconRenderObject(MultiEngineIconRenderObjectComponent c)
        {
            // Each renderer gets its own group comparer factory, and both are built from the same
            // icon comparer infos.
            c.SetIconComparerFactory(0, new GroupIconComparerFactory(_configuration.IconComparerInfos));
        }

        private void ConfigureAnimIconRenderObject(MultiEngineAnimIconRenderObjectComponent c)
        {
            c.SetIconComparerFactory(0, new GroupIconComparerFactory(_configuration.IconComparerInfos));
        }

        private void ConfigureXInRowPopup(WickedHeistMultiEngineXInRowPopupComponent c)
        {
            // The popup is turned off during free spins, on big wins and during free-spin respins.
            c.ShowDuringFreeSpins = false;
            c.ShowOnBigWins = false;
            c.ShowDuringFreeSpinRespin = false;
            // These scatter ids are also passed to the stop icon replacer in
            // ConfigureReelsActionDataBuilder.
            c.ScatterIconsIds = _configuration.ScatterIconsIds;
        }

        private void ConfigureReelEngine(WickedHeistReelEngineComponent c)
        {
            // The reel engine receives the whole configuration object, not selected fields.
            c.SetConfig(_configuration);
        }

        private void ConfigureReelsActionDataBuilder(MultiEngineReelsActionDataBuilderComponent c)
        {
            // The stop icon replacer is built from the scatter icon ids.
            c.IconReplacer = new WickedHeistStopIconReplacer(_configuration.ScatterIconsIds);
        }

        private void ConfigureFreespinsBackground(MultiEngineFreespinsBackgroundComponentV3 c)
        {
            // The free-spins background states come from the shared free-spins state names.
            c.SetStates(CommonConstants.FreespinsElementsStateNames);
        }

        private void ConfigureStartFreeSpinsPopup(StartFreeSpinsPopupComponent c)
        {
            // Start and retrigger popups each use a builder with its own fixed asset path.
            c.SetStartPopupBuilder(new StartFreeSpinPopupBuilder("slot/popups/freespins/start.object"));
            c.SetAdditionalPopupBuilder(new RetriggerFreeSpinPopupBuilder("slot/popups/freespins/retrigger.object"));
        }

        private void ConfigureEndFreespinsPopup(EndFreespinsPopupComponent c)
        {
            // Only a win end popup builder is set here.
            c.SetWinEndPopupBuilder(new EndFreeSpinPopupBuilder("slot/popups/freespins/win.object"));
        }
    }
}
