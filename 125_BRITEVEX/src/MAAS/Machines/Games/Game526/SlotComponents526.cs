/*
 * Builds the component set and settings for slot game 526 on top of
 * MaasMultiDefaultSlotWithFeatureManagerComponents. Register first lets the base class add its
 * defaults, then appends, removes, replaces and aliases components in groups: shared visuals and
 * sounds, top panel, watermarks, fake reels, tooltips and the bonus game. Configure also runs the
 * base step first, then gives each component its settings through lambdas, which draw most values
 * from the injected ISlotsComponents526Configuration. Many Configure calls target the types that
 * Register brought in, so renaming or dropping a type in one method means changing the other as
 * well.
 */
namespace BRITEVEX.MAAS.Machines.Games.Game526
{
    // using ApiCommunication.Core; (a namespace the program does not hold; nothing of it is used here)
    using ArtEngine.Base.ArtEngine.Loader;
    // using EventBus.Core; (a namespace the program does not hold; nothing of it is used here)
    using Monosyne;
    using global::ReelsEngine.BaseGame.Api;
    using BRITEVEX.Machines.Configs.Replacements;
    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Networks.Transport;
    using BRITEVEX.Machines.Networks.Transport.Serializers.Json;
    using BRITEVEX.Machines.Slots;
    using BRITEVEX.Machines.Slots.Components;
    using BRITEVEX.Machines.Slots.Components.BonusGame;
    using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
    using BRITEVEX.Machines.Slots.Components.BonusGame.Detectors;
    using BRITEVEX.Machines.Slots.Components.BonusGame.Rewards;
    using BRITEVEX.Machines.Slots.Components.Composite;
    using BRITEVEX.Machines.Slots.Components.FakeReels;
    using BRITEVEX.Machines.Slots.Components.Infra;
    using BRITEVEX.Machines.Slots.Components.MultiEngine;
    using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
    using BRITEVEX.Machines.Slots.Components.MultipleWinLinesCombination.MultipleLineSquenceCombination;
    using BRITEVEX.Machines.Slots.Components.SocialLiftFeature;
    using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound;
    using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Configure;
    using BRITEVEX.Machines.Slots.Components.Tooltips;
    using BRITEVEX.Machines.Slots.Components.Tooltips.Contracts;
    using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations;
    using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations.Resource;
    using BRITEVEX.Machines.Slots.Components.Tooltips.Types;
    using BRITEVEX.Machines.Slots.Components.Utils.Factory;
    using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
    using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
    using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Dimming;
    using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Highlight;
    using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink;
    using BRITEVEX.Machines.Slots.Games.Common.ConfigurationContracts;
    using BRITEVEX.Machines.Slots.Games.Common.Configurations.Frames;
    using BRITEVEX.Machines.Slots.Games.Common.Contracts;
    using BRITEVEX.Machines.Slots.Games.Common.CriticalResource;
    using BRITEVEX.Machines.Slots.Games.Common.CustomAnimationsHandlerExtension.MergeAnimsProducerExtension;
    using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
    using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimations.Contracts;
    using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
    using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
    using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.IdleToBeginFreeSpins;
    using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
    using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
    using BRITEVEX.Machines.Slots.Games.Common.GameFieldIconsComponents;
    using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
    using BRITEVEX.Machines.Slots.Games.Common.Highlight.Components.Geometry;
    using BRITEVEX.Machines.Slots.Games.Common.IconComparers.Contracts;
    using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
    using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Components;
    using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Animations;
    using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Detectors;
    using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Animation;
    using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Static;
    using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Heropedia.DynamicTextProvider;
    using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
    using BRITEVEX.Machines.Slots.Games.Common.Progressive.Component;
    using BRITEVEX.Machines.Slots.Games.Common.Progressive.Contract;
    using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
    using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Implementation;
    using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
    using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
    using BRITEVEX.Machines.Slots.Games.Common.Stateless;
    using BRITEVEX.Machines.Slots.Games.Common.Stateless.Overwrite;
    using BRITEVEX.Machines.Stubs.BaseGame;
    using BRITEVEX.Machines.Utils;
    using BRITEVEX.MAAS.Machines.Components;
    using BRITEVEX.MAAS.Machines.Games.Game526.Slot;
    using BRITEVEX.MAAS.Machines.Games.Game526.Slot.Animations;
    using BRITEVEX.MAAS.Machines.Games.Game526.Slot.Anticipators;
    using BRITEVEX.MAAS.Machines.Games.Game526.Slot.Bonus;
    using BRITEVEX.MAAS.Machines.Games.Game526.Slot.BottomPanel;
    using BRITEVEX.MAAS.Machines.Games.Game526.Slot.FreeSpins;
    using BRITEVEX.MAAS.Machines.Games.Game526.Slot.FreeSpins.Popups;
    using BRITEVEX.MAAS.Machines.Games.Game526.Slot.Settings;
    using BRITEVEX.MAAS.Machines.Games.Game526.Slot.Tooltips;
    using BRITEVEX.MAAS.Machines.Games.Game526.Slot.TopPanel;
    using BRITEVEX.MAAS.Machines.Games.Game526.Slot.Watermarks;
    using BRITEVEX.MAAS.Machines.Games.Game526.Slot.Watermarks.Animations;
    using BRITEVEX.MAAS.Machines.Games.Game526.Slot.Watermarks.ResourceProvider;
    using BRITEVEX.MAAS.Machines.Models;
    using BRITEVEX.MAAS.Machines.Utils;
    using BRITEVEX.Machines.Networks.Transport.Serializers;
    using BRITEVEX.Machines.Networks.Serializer;
    using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
    using BRITEVEX.Machines.Slots.Components.FeatureManager;
    using BRITEVEX.Machines.Slots.Components.FreeSpins;
    using BRITEVEX.Machines.Slots.Components.PopupsComponents;
    using BRITEVEX.Machines.Slots.Components.Sounds.Welcome;
    using BRITEVEX.Machines.Slots.Components.StateMachine;
    using BRITEVEX.Machines.Slots.Components.Tooltips.Common;
    using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
    using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink.Common;
    using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink.Contract;
    using BRITEVEX.Machines.Slots.Games.Common.Animations;
    using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimations.Implementations.Components;
    using BRITEVEX.Machines.Slots.Games.Common.Features;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
    using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
    using BRITEVEX.Machines.Slots.Games.Common.FreeSpins.Implementations;
    using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine;
    using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
    using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders;
    using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Dynamic.Provider;
    using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Config;
    using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Implementations.Component;
    using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Implementations.Extensions;
    using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Implementations.Logic;
    using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Implementations.Strategy;
    using BRITEVEX.Machines.Slots.Games.Common.LockControlManagement;
    // using BRITEVEX.Machines.Slots.Games.Common.MetaInfo.ReelsEngine; (a namespace the program does not hold; nothing of it is used here)
    using BRITEVEX.Machines.Slots.Games.Common.MultiState;
    using BRITEVEX.Machines.Slots.Games.Common.MultiState.Actions;
    using BRITEVEX.Machines.Slots.Games.Common.MultiState.States;
    using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
    using BRITEVEX.Machines.Slots.Games.Common.ReelActions.CustomBehavior;
    using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Implementation.Actions;
    using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Implementation.Bundles;
    using BRITEVEX.Machines.Slots.Models;
    using BRITEVEX.Machines.Slots.Views.IconWatermarkView.Common;
    using BRITEVEX.Machines.Slots.Views.IconWatermarkView.Contracts;
    using BRITEVEX.Machines.Slots.Views.IconWatermarkView.View;
    using BRITEVEX.Machines.Stubs.BaseGame.ReelsEngine;
    using BRITEVEX.Machines.Stubs.BaseGame.StateMachine;
    // using XLog.Core; (a namespace the program does not hold; nothing of it is used here)

    public class SlotComponents526 : MaasMultiDefaultSlotWithFeatureManagerComponents
    {
        /// <summary>
        /// Game-specific settings source. It is set once in the constructor and is read only inside
        /// the Configure lambdas, never during Register.
        /// </summary>
        private readonly ISlotsComponents526Configuration _configuration;

        /// <summary>
        /// Passes the loader, factory and slot context straight to the base class and keeps the
        /// configuration. No null check is made, so a null configuration throws a
        /// NullReferenceException once any Configure lambda that reads it runs.
        /// </summary>
        public SlotComponents526(
            ConfigLoader streamJson,
            ComponentFactory controllerContext,
            SlotContext slotContext,
            ISlotsComponents526Configuration configuration)
            : base(streamJson, controllerContext, slotContext)
        {
            _configuration = configuration;
        }

        /// <summary>
        /// Changes the component list that the base class builds. Each call below works on the list
        /// left by the calls above it, so the order of Remove, InsertInsteadOf, Replace and
        /// SetAliases matters.
        /// </summary>
        protected override void Register()
        {
            // Must run first, because the Replace, Remove and InsertInsteadOf calls below name
            // base components that need to be in the list already.
            base.Register();

            #region Common Features

            // Welcome and background sounds are added here. Only the background one gets settings
            // in Configure, a default sound action config plus a fixed resource path.
            Append<WelcomeSoundComponent>();

            Append<BackgroundSoundComponent>();

            // The replacement emotion-sound component gets no Configure call in this class.
            Replace<EmotionsGameComponent, PostponedCustomEmotionSoundsComponent>(false);

            // This replacement and the next two are the types that Configure later gives the full
            // configuration through AddConfiguration, so Configure names these types and not the
            // originals.
            Replace<DefaultBottomPanelComponent, LucyCruiseBottomPanelComponent>(false);

            Replace<FreeSpinsBackgroundComponent, LucyCruiseMultiEngineFsBackgroundByModeIdComponent>(false);

            Replace<FreeSpinsIndicatorComponent, LucyCruiseFreeSpinsIndicatorComponent>(false);

            // The default start popup is dropped outright with no substitute. The end popup's
            // place is taken by LucyCruiseEndFreeSpinsWithIntroComponent, whose win and lose popup
            // builders are set in Configure.
            Remove<DefaultStartFreespinPopupComponent>();
            InsertInsteadOf<EndFreespinPopupComponent, LucyCruiseEndFreeSpinsWithIntroComponent>();

            // Appended here so Configure can register the choice-popup command builder, keyed by
            // ShowLucyChoicePopupEventId.
            Append<ShowPopupComponent>();

            // Receives the full configuration in Configure, the same as the four animation
            // replacements that follow.
            Append<LucyCruiseRandomFrameAnimationComponent>();

            // The regular-spin, free-spin, bonus and scatter data-driven animation components are
            // each swapped for a game-specific class, and each of those classes gets
            // AddConfiguration in Configure.
            Replace<DataDrivenRegularSpinAnimationComponent, LucyCruiseRegularSpinAnimationComponent>(false);
            Replace<DataDrivenFreeSpinsAnimationComponent, LucyCruiseFreeSpinsAnimationComponent>(false);
            Replace<DataDrivenBonusAnimationComponent, LucyCruiseBonusAnimationComponent>(false);
            Replace<DataDrivenScatterAnimationComponent, LucyCruiseScatterAnimationComponent>(false);

            // Event-driven anticipation is appended. Its presenters are supplied by the
            // anticipation feature set built in Configure for MultiEngineFeatureBuilderComponent.
            Append<EventDrivenAnticipationComponent>();

            // The game-specific icon dimming handler is appended here, separate from the dimming
            // presenter that the anticipation feature set receives in Configure.
            Append<LucyCruiseIconDimmingHandlerComponent>();

            Append<MultiEngineIconVisibilityHandlerComponent>();

            // Постоянный бордер для видимых гг иконок на реелсе
            Append<IconReplacementMultiEngineComponent>();
            #endregion

            #region TopPanel

            // The top panel and the stored-balance component both get AddConfiguration in
            // Configure.
            Append<LucyCruiseTopPanelComponent>();

            Append<LucyCruiseStoreBalanceComponent>();

            #endregion

            #region Watermark
            // Watermark parts are each registered under a contract interface. The detector, the
            // updater, the fly animation and the wait-to-finish component get the full
            // configuration. The static and animation resource providers get only a resource path.
            // The dynamic text provider gets no Configure call.
            AppendAs<LucyCruiseWatermarksDetectorComponent, IIconWatermarksDetector>();

            // Unlike the parts around it, the updater is appended without a contract type.
            Append<LucyCruiseWatermarksUpdaterComponent>();

            // Configure sets only ResourcePath here, from WatermarksResourcePath.
            AppendAs<LucyCruiseIconWatermarksStaticResourceProviderComponent, IIconWatermarksStaticResourceProvider>();

            // Configure sets only ResourcePath here, from WatermarksAnimationResourcePath.
            AppendAs<LucyCruiseIconWatermarksAnimationResourceProvider, IIconWatermarksAnimationResourceProvider>();

            // Registered as the watermark animation contract and later given the full
            // configuration.
            AppendAs<LucyCruiseWatermarksFlyAnimation, IIconWatermarksAnimation>();

            // The dynamic text provider is registered under its contract and left with whatever
            // defaults the type has.
            AppendAs<LucyCruiseWatermarksDynamicTextProvider, IIconWatermarksDynamicTextProvider>();

            // This is one of two components in this method registered as IFeature. The other is
            // BonusGameManagerComponent.
            AppendAs<LucyCruiseWatermarksWaitToFinishComponent, IFeature>();
            #endregion

            #region FakeReels

            // The enumerator is replaced first, and the next line then adds the
            // IMultiEngineIconEnumerator alias to the new type. Configure sets its Configs from
            // FakeReelsConfigs.
            Replace<MultiEngineIconEnumeratorComponent, MultiEngineFakeReelsIconEnumeratorComponent>(false);
            // This alias call names the type the Replace above just brought in, so it has to come
            // after that Replace.
            SetAliases<MultiEngineFakeReelsIconEnumeratorComponent>(typeof(IMultiEngineIconEnumerator));

            #endregion

            #region Tooltips

            // The tutorial tooltip and the tooltip manager share TooltipTutorialInfo, which is the
            // tutorial's trigger event and also a show trigger for the same tooltip id.
            Append<TutorialTooltipComponent>();

            // The game tooltip component gets the configuration through its SlotConfiguration
            // property rather than AddConfiguration.
            Append<LucyCruiseTooltipComponent>();
            #endregion

            #region BonusGame

            // IIgnoreBonusGame is removed first and then listed again two lines below as an alias
            // of StartExternalBonusGameComponent. Swapping these steps would remove the alias just
            // added.
            Remove<IIgnoreBonusGame>();
            // Registered as StartExternalBonusGameComponent, while Configure addresses it by its
            // own type, MaasStartExternalBonusGameComponent.
            AppendAs<MaasStartExternalBonusGameComponent, StartExternalBonusGameComponent>();
            // The same component is also exposed as IIgnoreBonusGame and IStartBonusGameHandler.
            SetAliases<StartExternalBonusGameComponent>(
                typeof(IIgnoreBonusGame),
                typeof(IStartBonusGameHandler));

            // Storage and manager support the start component, whose UseBonusManager is set to
            // true in Configure.
            AppendAs<BonusGameStorageComponent, IBonusGameStorage>();
            // The bonus manager is registered as an IFeature. Configure sets its
            // StartBonusGameAfterLastEnd to false.
            AppendAs<BonusGameManagerComponent, IFeature>();

            // Detectors
            AppendAs<RemoteBonusGameDetectorComponent, IBonusGameDetector>();
            // This is the second component registered as IBonusGameDetector. The remote detector
            // above is the first.
            AppendAs<BonusGameSlotStartDetectorComponent, IBonusGameDetector>();

            // Rewards
            AppendAs<BonusGameCoinsRewardComponent, IBonusGameReward>();

            #endregion

            // The reel action source is swapped for an on-entering-view anticipator source. This
            // matches the on-entering-view twink, highlight and dimming presenters set up in
            // Configure.
            Replace<ReelsActionSourceComponent, OnEnteringViewAnticipatorActionSourceComponent>(false);            
        }
        
        /// <summary>
        /// Sets up the components that Register left in place. Each lambda reads _configuration
        /// when it runs, not when the call is made here.
        /// </summary>
        protected override void Configure()
        {
            // Runs first, so the game-specific settings below come after whatever the base class
            // applies.
            base.Configure();

            #region Common Configuration

            // Gives the game state machine a factory lambda. It passes game, pulse, requester and
            // provider straight into an IdleToBeginFsGameStateMachine typed on SpinResponseEx.
            Configure<MaasMultiEngineGameStateMachineWithFeatureManagerComponent>(c =>
            {
                // Turns on lock control management for this state machine.
                c.UseLockControlManager = true;

                // The factory lambda builds a new state machine from the four arguments it is
                // given.
                c.SetStateMachineFunc(
                    (game, pulse, requester, provider) =>
                    new IdleToBeginFsGameStateMachine<SpinResponseEx>(game, pulse, requester, provider));

                // Подставляем разные иконы в зависимости от настроек (коэфф или колиечство фриспинов)
                c.IconReplacer =
                    new ComplexIconReplacer(
                        new LucyCruiseMultiplierIconReplacer(_configuration.MultiplierIconReplacerBeforeViewReels),
                        new LucyCruiseWildIconReplacer(1, 2, 13));
            });

            // Builds three feature sets for the multi-engine feature builder, anticipation, win
            // lines and bonus anticipation, and makes it analyze on the MaasRouteChangedEventId
            // event.
            Configure<MultiEngineFeatureBuilderComponent>(c =>
            {
                // Anticipation configs and game-field geometry both come from the configuration.
                var anticipationFeatureSet = new AnticipationFeatureSet(
                    _configuration.AnticipationConfigs,
                    _configuration.AnticipationGameFieldsGeometryList);
                // Five presenters are installed. The wild and multiplier presenters are the same
                // class and differ only in pattern, ids and the last argument. The multiplier
                // presenter gets MultiplierIconReplacerAfterAnticipator, and the wild presenter
                // gets null there.
                anticipationFeatureSet.SetAnticipatorPresenters(
                    new LucyCruiseBonusTwinkOnEnteringViewAnticipatorReelPresenter(
                        _configuration.AnticipationBonusTwinkPattern,
                        _configuration.AnticipationBonusTwinkIds,
                        false),
                    new LucyCruiseTwinkOnStopAnticipatorReelPresenter(
                        _configuration.AnticipationWildTwinkPattern,
                        _configuration.AnticipationWildTwinkIds,
                        false,
                        null),
                    new LucyCruiseTwinkOnStopAnticipatorReelPresenter(
                        _configuration.AnticipationMultipliersTwinkPattern,
                        _configuration.AnticipationMultipliersTwinkIds,
                        false,
                        _configuration.MultiplierIconReplacerAfterAnticipator),
                    new HighlightOnEnteringViewAnimationAnticipatorPresenter(
                        _configuration.AnticipationHighlightIds,
                        _configuration.AnticipationHighlightPattern,
                        false),
                    new DimmingOnEnteringViewAnticipatorReelPresenter(_configuration.AnticipationDimmingIds));

                // The same WinLinesMapping passed here in full is indexed at 0 for the engine
                // config below. ScatterIcons feed the bonus anticipator set.
                c.WithFeatureSets(
                    anticipationFeatureSet,
                    new MultiEngineWinLineV2CombinationFeatureSet(_configuration.WinLinesMapping),
                    new LucyCruiseBonusAnticipatorFeatureSet(_configuration.ScatterIcons));

                // The event id is a literal string, so it must exactly match the id that gets
                // raised.
                c.WithAnalyzeOnEvents("MaasRouteChangedEventId");
            });

            // Adds an engine config with three zero arguments, the slot params and the first
            // win-line mapping. WinLinesMapping must have an element at index 0, or the indexer
            // throws.
            Configure<MultiEngineReelConfigComponent>(c =>
            {
                // Only one engine config is added in this class.
                c.AddEngineConfig(0, 0, 0, _configuration.SlotParams, _configuration.WinLinesMapping[0]);
            });

            Configure<MultiEngineReelsActionDataBuilderComponent>(c =>
            {
                // Enables reel acceleration handling based on the anticipation parameters set up
                // above.
                c.IsNeedToHandleReelsAccelerationByAnticipationParams = true;
            });
            
            // MaxIconCount is given both to the component and to SymbolIconModelFactory, so the
            // two stay in step when the configuration value changes.
            Configure<MultiEngineIconModelComponent>(c =>
            {
                c.MaxIconCount = _configuration.MaxIconCount;
                // Symbol models are wrapped in a mapped factory that also takes IconMapping and
                // SoundMapping.
                c.SetIconModelFactory(new MappedIconModelFactory(
                                          new SymbolIconModelFactory(_configuration.MaxIconCount),
                                          _configuration.IconMapping,
                                          _configuration.SoundMapping)); 
            });            

            // The background sound uses the default action config and a fixed scene resource path,
            // not a configuration value.
            Configure<BackgroundSoundComponent>(c =>
            {
                c.SetConfiguration(SoundActionConfig.CreateDefaultConfig());
                c.SetResourcePath("slot/sounds/background/scene.object");
            });            

            // The three components that replaced base ones in Register get the whole configuration
            // object.
            Configure<LucyCruiseBottomPanelComponent>(c => c.AddConfiguration(_configuration));
            Configure<LucyCruiseMultiEngineFsBackgroundByModeIdComponent>(c => c.AddConfiguration(_configuration));
            Configure<LucyCruiseFreeSpinsIndicatorComponent>(c => c.AddConfiguration(_configuration));
            // The end-free-spins component gets win and lose popup builders, a win-amount method
            // and then the whole configuration.
            Configure<LucyCruiseEndFreeSpinsWithIntroComponent>(
                c =>
                    {
                        // {0} is a format placeholder in the win popup path. Filled with 3, it
                        // gives slot/popups/freespins/mode_3/win.object.
                        c.SetWinEndPopupBuilder(new EndFreeSpinByModeIdPopupBuilder("slot/popups/freespins/mode_{0}/win.object"));
                        // The lose popup path comes from the configuration, while the win path
                        // template above is a literal.
                        c.SetLoseEndPopupBuilder(new LooseFreeSpinNoButtonByModeIdPopupBuilder(_configuration.FreeSpinsLosePopupPath));
                        // Assigns the method group itself without calling it. The component
                        // decides when to compute the win amount.
                        c.WinAmountCalculator = FreeSpinWinAmountCalculator.CalculateWithInitialAmount;
                        c.AddConfiguration(_configuration);
                    });
            Configure<ShowPopupComponent>(
                c =>
                    {
                        // Links ShowLucyChoicePopupEventId to a command builder that loads
                        // LucyChoicePopupPath as a LucyCruiseChoicePopup and runs the default
                        // initialize command on it.
                        c.AddShowPopupCommandBuilder(
                            _configuration.ShowLucyChoicePopupEventId,
                            new CustomizablePopupCommandBuilder<LucyCruiseChoicePopup>(
                                _configuration.LucyChoicePopupPath,
                                new DefaultShowPopupInitializeCommand<LucyCruiseChoicePopup>()));
                    });
            // These game-specific components take the whole configuration and read their own
            // settings from it.
            Configure<LucyCruiseRandomFrameAnimationComponent>(c => c.AddConfiguration(_configuration));
            Configure<LucyCruiseRegularSpinAnimationComponent>(c => c.AddConfiguration(_configuration));
            Configure<LucyCruiseFreeSpinsAnimationComponent>(c => c.AddConfiguration(_configuration));
            Configure<LucyCruiseBonusAnimationComponent>(c => c.AddConfiguration(_configuration));
            Configure<LucyCruiseScatterAnimationComponent>(c => c.AddConfiguration(_configuration));
            Configure<LucyCruiseTopPanelComponent>(c => c.AddConfiguration(_configuration));
            Configure<LucyCruiseStoreBalanceComponent>(c => c.AddConfiguration(_configuration));
            Configure<LucyCruiseWatermarksDetectorComponent>(c => c.AddConfiguration(_configuration));
            Configure<LucyCruiseWatermarksUpdaterComponent>(c => c.AddConfiguration(_configuration));
            // Only the static watermark resource path is set.
            Configure<LucyCruiseIconWatermarksStaticResourceProviderComponent>(
                c =>
                    {
                        c.ResourcePath = _configuration.WatermarksResourcePath;
                    });
            // Only the watermark animation resource path is set.
            Configure<LucyCruiseIconWatermarksAnimationResourceProvider>(
                c =>
                    {
                        c.ResourcePath = _configuration.WatermarksAnimationResourcePath;
                    });
            Configure<LucyCruiseWatermarksFlyAnimation>(c => c.AddConfiguration(_configuration));
            Configure<LucyCruiseWatermarksWaitToFinishComponent>(c => c.AddConfiguration(_configuration));
            // Fake reel configs are assigned directly to the replacement enumerator added in
            // Register.
            Configure<MultiEngineFakeReelsIconEnumeratorComponent>(c => c.Configs = _configuration.FakeReelsConfigs);
            Configure<TutorialTooltipComponent>(
                c =>
                    {
                        // The trigger event here, TooltipTutorialInfo, is also registered below as
                        // a show trigger for TooltipTutorialId.
                        c.TooltipTriggerEventId = _configuration.TooltipTutorialInfo;
                        c.FirstTimeSlotEnteringTutorialName = _configuration.FirstTimeSlotEnteringTutorialName;
                    });
            ConfigureMerge<TooltipManagerComponent>(
                c =>
                    {
                        // One tooltip is added whose id and content id are both TooltipTutorialId,
                        // with a close behaviour of OnTooltip.
                        c.AddTooltips(
                            new Tooltip(_configuration.TooltipTutorialId, new InternalTooltipContent(_configuration.TooltipTutorialId),
                                        new TooltipConfiguration(4000, TooltipCloseBehaviourType.OnTooltip))
                            );
                        // Two events show the tooltip and one hides it, all for the same id. A
                        // changed id has to be changed in all three calls and in the tooltip
                        // above.
                        c.TriggersConfiguration.ShowOnTrigger(_configuration.TooltipTutorialInfo, _configuration.TooltipTutorialId);
                        c.TriggersConfiguration.ShowOnTrigger(_configuration.OpenTooltipEvent, _configuration.TooltipTutorialId);
                        c.TriggersConfiguration.HideOnTrigger(_configuration.CloseTooltipEvent, _configuration.TooltipTutorialId);
                    });
            // Gets the configuration object directly, a literal performed-spins service key and a
            // message type string. Both literals must match what the service and the messages use.
            Configure<LucyCruiseTooltipComponent>(c =>
                {
                    c.SlotConfiguration = _configuration;
                    c.PerformedSpinsServiceKey = "averageBetSpinAmount_526";
                    c.MessageType = "chips.collecting.update.FeatureBuilderLucysCruiseAverage";
                    
                });
            // Set to false, so a new bonus game is not started after the last one ends.
            Configure<BonusGameManagerComponent>(c => c.StartBonusGameAfterLastEnd = false);
            // Routes the bonus start through the manager registered in Register and turns on
            // resume during bonus recovery.
            Configure<MaasStartExternalBonusGameComponent>(c =>
            {
                c.UseBonusManager = true;
                c.ResumeOnBonusRecovery = true;
            });

            // The static and animated render components each get their own
            // GroupIconComparerFactory for index 0, both built from the same IconComparerInfos.
            Configure<MultiEngineIconRenderObjectComponent>(c => c.SetIconComparerFactory(0, new GroupIconComparerFactory(_configuration.IconComparerInfos)));
            Configure<MultiEngineAnimIconRenderObjectComponent>(c => c.SetIconComparerFactory(0, new GroupIconComparerFactory(_configuration.IconComparerInfos)));
            #endregion
        }
    }
}
