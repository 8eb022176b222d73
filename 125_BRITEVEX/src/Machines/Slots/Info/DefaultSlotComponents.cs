/*
 * Assembles the default component set for a slot machine. Register calls Append for components
 * kept under their own type and AppendAs for ones paired with an interface or another class. It
 * attaches setup callbacks through Configure for the animation player, the tooltip manager and the
 * transition animation order, and hands the SkuMania group to RegisterSkuManiaComponents.
 * RegisterSlotTypesInternal keeps the base Autofac registrations and adds holders, popups,
 * SkuMania views and the autospin feature with explicit lifetimes. Several interfaces get more
 * than one implementation: IIconWatermarksDetector gets five, IIconWatermarksAnimation three,
 * ISkuManiaInitializeCompletionSource three and IIconWatermarksAnimationResourceProvider two.
 */
using Autofac;
using JetBrains.Annotations;
using BRITEVEX.Machines.Bind;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Analytics;
using BRITEVEX.Machines.Slots.Components.Animations;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.Balance;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.EventStream;
using BRITEVEX.Machines.Slots.Components.HigherMaxBet;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Jackpot;
using BRITEVEX.Machines.Slots.Components.ManualExit;
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Components.PayTable.GenericPayTable;
using BRITEVEX.Machines.Slots.Components.PayTable.PayTableAssistant;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Components.Promotions.LucyOnReels;
using BRITEVEX.Machines.Slots.Components.Promotions.LucyScratchCard;
using BRITEVEX.Machines.Slots.Components.Promotions.StickyWilds;
using BRITEVEX.Machines.Slots.Components.ScaleSettings;
using BRITEVEX.Machines.Slots.Components.SkuMania;
using BRITEVEX.Machines.Slots.Components.SkuMania.IconWatermarks;
using BRITEVEX.Machines.Slots.Components.SkuMania.UI;
using BRITEVEX.Machines.Slots.Components.SlotActivitiesNotification;
using BRITEVEX.Machines.Slots.Components.SpinActivityNotification;
using BRITEVEX.Machines.Slots.Components.Tooltips;
using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations;
using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations.Resource;
using BRITEVEX.Machines.Slots.Components.Tooltips.Types;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Provider;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Animations;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Animations.Facade;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Animations.Fly;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Updaters;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Detectors.ByIconId;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Detectors.ByIconIdThreshold;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Detectors.ByIconPosition;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Detectors.Facade;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Render;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Render.ReelEngineSystem;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Render.ViewUpdater;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Render.ViewUpdater.Nullable;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Animation;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Animation.AssetService;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Animation.Facade;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Animation.RemoteResource;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Static;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Static.AssetService;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Static.Facade;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Heropedia;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Heropedia.Animations.DynamicValues;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Heropedia.DynamicTextProvider;
using BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations;
using BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.Configuration;
using BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.DetectorManager;
using BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.ResourceManager;
using BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.ResourceProviders;
using BRITEVEX.Machines.Slots.Games.Common.SlotState;
using BRITEVEX.Machines.Slots.Games.Common.Vibration;
using BRITEVEX.Machines.LevelUp;
using BRITEVEX.Machines.UI;

namespace BRITEVEX.Machines.Slots.Info
{
    /// <summary>
    /// Derives from SlotComponentsBase and fills it through overrides of Register, Configure and
    /// RegisterSlotTypesInternal. MultiEngineDataDrivenDefaultSlotComponents refers by type to
    /// several entries appended here when it removes or replaces them.
    /// </summary>
    public class DefaultSlotComponents : SlotComponentsBase
    {
        /// <summary>
        /// controllerContext is annotated as never null, while context is optional, defaults to
        /// null and is passed on to the base constructor unchanged.
        /// </summary>
        public DefaultSlotComponents([NotNull] ComponentFactory controllerContext, [CanBeNull] SlotContext context = null) : base(controllerContext, context) {}

        /// <summary>
        /// The calls form one flat sequence of Append, AppendAs, SetAliases and Configure, with
        /// groups such as promotions, animations and popups, tooltips, icon watermarks and precog
        /// placed next to each other. A subclass that calls base.Register can then remove or
        /// replace entries by type, as MultiEngineDataDrivenDefaultSlotComponents does.
        /// </summary>
        protected override void Register()
        {
            Append<VibrationRequestProxyComponent>();

            Append<SpinStopEventStreamComponent>();
            Append<ScreenScaleSettingsComponent>();
            Append<CreateSlotComponent>();
            Append<HmbResourceComponent>();
            Append<ReelConfigComponent>();
            Append<GameStateMachineComponent>();
            Append<IconReplacementComponent>();
            Append<MachineAnalyticsComponent>();
            Append<BalanceComponent>();
            Append<EmotionsGameComponent>();
            Append<AnimIconRenderObjectComponent>();
            Append<IconRenderObjectComponent>();
            Append<ScatterMinigameRequestorComponent>();
            Append<PromotionsRepositoryComponent>();
            Append<PromotionsInitializeComponent>();
            Append<IconEnumeratorComponent>();
            Append<IconModelComponent>();
            Append<LucyOnReelsPromotionIconInjectComponent>();
            Append<LucyOnReelsPromotionComponent>();
            Append<LucyScratchCardPromotionComponent>();
            Append<PromotionsSlotStopHandlerComponent>();
            Append<LineRendererComponent>();
            Append<LineModelComponent>();
            Append<ReelSoundModelComponent>();
            Append<PaytableSoundModelComponent>();
            Append<AnticipatorActivatorComponent>();
            Append<WildActivatorComponent>();
            Append<ReelEngineComponent>();
            // MultiEngineDataDrivenDefaultSlotComponents removes this entry by type and appends
            // MultiEngineStickyWildComponent under StickyWildComponent instead, so renaming this
            // type affects that class too.
            Append<StickyWildWithPromoComponent>();
            Append<ActionPlanBuilderComponent>();
            Append<StickyWildsPromotionComponent>();
            Append<FreeSpinsBackgroundComponent>();
            Append<RegularSpinAnimationComponent>();
            Append<FreespinAnimationComponent>();
            Append<BonusAnimationComponent>();
            Append<ScatterAnimationComponent>();
            Append<DefaultStartFreespinPopupComponent>();
            Append<EndFreespinPopupComponent>();
            Append<GiftPopupsComponent>();
            Append<FreeSpinsIndicatorComponent>();
            Append<NInRowPopupComponent>();
            Append<LevelUpPopupComponent>();
            Append<JackpotMinigameComponent>();
            Append<EndSpinCompositeEventHandlerComponent>();
            Append<SharingComponent>();
            Append<ShowLinesComponent>();
            AppendAs<StartBonusGameComponent, IIgnoreBonusGame>();
            Append<StartBonusCompositeComponent>();
            Append<DefaultBottomPanelComponent>();
            Append<AutospinComponent>();
            Append<AutoClosableHandlerComponent>();
            Append<ScreenLockComponent>();
            Append<MegaWinPopupComponent>();
            Append<EndBonusCompositeEventHandler>();
            Append<EndScatterCompositeEventHandler>();
            Append<BalanceDeltaCalculatorComponent>();
            Append<BetSystemSupportComponent>();
            Append<BetModeSwitcherComponent>();
            AppendAs<GameFeatureRequestor, IGameFeatureRequestor>();
            AppendAs<HmbTracker, IHmbTracker>();
            Append<HmbDefaultStartGameController>();
            Append<HmbChainPriorityController>();
            Append<ManualExitComponent>();
            Append<SlotActivitiesNotificationComponent>();
            Append<SpinActivityNotificationComponent>();
            // The stub is appended here and then paired with ICompositeTotalBet through a separate
            // SetAliases call, so these two lines must be moved or removed together.
            Append<StubCompositeTotalBetComponent>();
            SetAliases<StubCompositeTotalBetComponent, ICompositeTotalBet>();
            AppendAs<StubPayTableFeatureAssistantComponent, IPayTableAssistant>();
            Append<PreloaderComponent>();
            Append<CollectiblesComponent>();
            // The type is paired with the class DefaultPayTableComponent rather than an interface,
            // and GenericPayTableComponent is the type that gets appended.
            AppendAs<GenericPayTableComponent, DefaultPayTableComponent>();
            Append<StartSpinNotificationComponent>();
            Append<FeatureManagerComponent>();
            Append<FeatureActivatorByEventComponent>();
            Append<SlotStateComponent>();
            Append<AnimationPlayerComponent>();

            // Only one channel name is listed. The array is captured by the Configure callback
            // below, which passes it to DisableLogsOfChannels.
            var channelsWithoutLogs = new[] {"AnticipationChannel"};
            Configure<AnimationPlayerComponent>(c => c.DisableLogsOfChannels(channelsWithoutLogs));

            Append<TooltipEventDispatcherComponent>();
            Append<TooltipManagerComponent>();
            // The callback declares one tooltip and one trigger. It builds a Tooltip with id
            // tooltipSlotoBattlesStart, a BottomPanelTooltipContent key and a TooltipConfiguration
            // whose close behaviour is Anywhere, and ShowOnTrigger then links the trigger string
            // to that same id.
            Configure<TooltipManagerComponent>(c =>
                {
                    const string triggerTooltipShowSlotoBattles = "tooltipShowSlotoBattles";
                    const string tooltipSlotoBattlesStart = "tooltipSlotoBattlesStart";

                    c.AddTooltips(new Tooltip(
                        tooltipSlotoBattlesStart,
                        new BottomPanelTooltipContent("ToolTip_slotoBattl"),
                        new TooltipConfiguration(5000u, TooltipCloseBehaviourType.Anywhere, false, "default", "show", "static", "idle", "hide")));

                    // The trigger and the tooltip use different strings. The second argument must
                    // equal the id given to the Tooltip above, which is why both lines use the
                    // same constant.
                    c.TriggersConfiguration.ShowOnTrigger(triggerTooltipShowSlotoBattles, tooltipSlotoBattlesStart);
                });

            Append<SlotoBattleBetComponent>();

            Append<MachineSidePanelsComponent>();
            Append<EligibilityScreenComponent>();
            Append<EligibilityScreenPreloaderComponent>();

            Append<ObservableViewContextComponent>();

            // MultiEngineDataDrivenDefaultSlotComponents removes this single-engine proxy and
            // appends IconWatermarksReelEngineProxyComponent under the same
            // IIconWatermarksReelEngineProxy, so both classes rely on this pairing.
            AppendAs<SingleEngineIconWatermarksReelEngineProxyComponent, IIconWatermarksReelEngineProxy>();
            Append<IconWatermarksSlotIntegrationComponent>();
            AppendAs<NullIconWatermarkViewUpdaterProviderComponent, IIconWatermarkViewUpdaterProvider>();
            AppendAs<IconWatermarksConfigurationStorageComponent, IIconWatermarksConfigurationStorage>();
            AppendAs<IconWatermarkDynamicTextProviderComponent, IIconWatermarksDynamicTextProvider>();
            Append<AssetServiceConfigurationUpdaterComponent>();
            Append<IconWatermarksReelEngineSystemComponent>();
            AppendAs<IconWatermarksDetectorsFacadeComponent, IIconWatermarksDetectorsFacade>();
            // Four detectors are paired with IIconWatermarksDetector here and
            // RegisterSkuManiaComponents adds a fifth, so this interface has several
            // implementations in the list rather than one.
            AppendAs<IconWatermarksByPositionDetectorComponent, IIconWatermarksDetector>();
            AppendAs<IconWatermarksByIconIdDetectorComponent, IIconWatermarksDetector>();
            AppendAs<IconWatermarksByIconIdThresholdDetectorComponent, IIconWatermarksDetector>();
            AppendAs<HeropediaIconWatermarkRandomDetectorComponent, IIconWatermarksDetector>();
            Append<IconWatermarksAnimationsFacadeComponent>();
            // IIconWatermarksAnimation gets two entries here and a third,
            // SkuManiaIconWatermarksScaleComponent, from RegisterSkuManiaComponents.
            AppendAs<IconWatermarksFlyComponent, IIconWatermarksAnimation>();
            AppendAs<IconWatermarksDynamicValuesAnimationComponent, IIconWatermarksAnimation>();
            AppendAs<IconWatermarksStaticResourceProvidersFacadeComponent, IIconWatermarksStaticResourceProviderFacade>();
            AppendAs<AssetServiceIconWatermarksStaticResourceProviderComponent, IIconWatermarksStaticResourceProvider>();
            AppendAs<IconWatermarksAnimationResourceProvidersFacadeComponent, IIconWatermarksAnimationResourceProvidersFacade>();
            // Two animation resource providers share IIconWatermarksAnimationResourceProvider, one
            // asset-service based and one remote, alongside the facade paired on the line above.
            AppendAs<AssetServiceIconWatermarksAnimationResourceProviderComponent, IIconWatermarksAnimationResourceProvider>();
            AppendAs<IconWatermarksAnimationRemoteResourceProviderComponent, IIconWatermarksAnimationResourceProvider>();
            AppendAs<IconWatermarksRenderComponent, IIconWatermarksRender>();
            // Runs after the icon watermark entries and before the precog group, so the SkuMania
            // detector and animation pairings come after the IIconWatermarksDetector and
            // IIconWatermarksAnimation entries already appended.
            RegisterSkuManiaComponents();

            // Each precog component is paired with its own precog interface, except
            // PrecogAnimationComponent, which is the only entry in this list paired with the
            // general IFeature.
            AppendAs<PrecogResourceManagerComponent, IPrecogResourceManager>();
            AppendAs<PrecogDetectorManagerComponent, IPrecogDetectorManager>();
            AppendAs<ExpressionEvaluatorPrecogDetectorComponent, IPrecogDetector>();
            AppendAs<PrecogConfigurationComponent, IPrecogConfiguration>();
            AppendAs<PrecogRemoteResourceProviderComponent, IPrecogResourceProvider>();
            AppendAs<PrecogAnimationComponent, IFeature>();

            Append<TransitionAnimationOrderComponent>();
            // Each of the five stop-request names gets the same nested array: an outer array
            // holding two single-element groups, with precog first and default second. A
            // stop-request name not listed here gets no entry from this callback.
            Configure<TransitionAnimationOrderComponent>(c =>
                {
                    c.Configure("MakeRequestToStopBonus", new[] {new[] {"precog"}, new[] {"default"}});
                    c.Configure("MakeRequestToStopFreeSpin", new[] {new[] {"precog"}, new[] {"default"}});
                    c.Configure("MakeRequestToStopBeginFreeSpin", new[] {new[] {"precog"}, new[] {"default"}});
                    c.Configure("MakeRequestToStopRegularSpin", new[] {new[] {"precog"}, new[] {"default"}});
                    c.Configure("MakeRequestToStopScatter", new[] {new[] {"precog"}, new[] {"default"}});
                });
        }

        /// <summary>
        /// The body is empty and does not call base.Configure, so this class adds no work at this
        /// step. Setup for individual components goes through the Configure&lt;T&gt; callbacks in
        /// Register.
        /// </summary>
        protected override void Configure()
        {
        }

        /// <summary>
        /// base.RegisterSlotTypesInternal runs first, so the base registrations stay in place and
        /// the ones below are added to the same ContainerBuilder.
        /// </summary>
        protected override void RegisterSlotTypesInternal(ContainerBuilder containerBuilder)
        {
            base.RegisterSlotTypesInternal(containerBuilder);
            // SingleInstance makes Autofac create one shared instance of each of these three
            // holders for the whole container.
            containerBuilder.RegisterType<ServiceComponentsHolder>().SingleInstance();
            containerBuilder.RegisterType<EndFreespinsPopupsHolder>().SingleInstance();
            containerBuilder.RegisterType<MultiEngineServiceComponentsHolder>().SingleInstance();
            // With no lifetime call, Autofac's default applies, so every resolve creates a new
            // EndFreespinPopupComponentHolder or EndFreespinsWithCoinsSharePopupComponentHolder.
            containerBuilder.RegisterType<EndFreespinPopupComponentHolder>();
            containerBuilder.RegisterType<EndFreespinsWithCoinsSharePopupComponentHolder>();

            // ExternallyOwned tells Autofac not to dispose GenericPayTablePopup instances when
            // their lifetime scope ends, which leaves disposal to the code that uses them. The
            // SkuMania views are registered the same way.
            containerBuilder.RegisterType<GenericPayTablePopup>().ExternallyOwned();
            RegisterSkuManiaViews(containerBuilder);

            // Autofac creates one AutospinFeature per lifetime scope. OnActivating calls
            // WithParams with SlotContext.HasExternalBonus on each new instance before it is
            // handed out, so each scope's instance reads the flag when that scope first resolves
            // it.
            containerBuilder.RegisterType<AutospinFeature>()
                            .InstancePerLifetimeScope()
                            .OnActivating(e => e.Instance.WithParams(SlotContext.HasExternalBonus));
        }

        /// <summary>
        /// Appends the SkuMania components to the same list that Register builds. Three of them are
        /// paired with ISkuManiaInitializeCompletionSource, and SkuManiaInitializationComponent is
        /// appended after those three.
        /// </summary>
        private void RegisterSkuManiaComponents()
        {
            Append<SkuManiaStorageQueueComponent>();
            Append<SkuManiaConfigurationUpdaterComponent>();
            AppendAs<SkuManiaIconWatermarksByPositionDetectorComponent, IIconWatermarksDetector>();
            AppendAs<SkuManiaIconWatermarksScaleComponent, IIconWatermarksAnimation>();
            AppendAs<SkuManiaTooltipComponent, ISkuManiaInitializeCompletionSource>();
            AppendAs<SkuManiaWelcomeScreenComponent, ISkuManiaInitializeCompletionSource>();
            AppendAs<SkuManiaInfoTooltipComponent, ISkuManiaInitializeCompletionSource>();
            Append<SkuManiaProbabilityComponent>();
            Append<SkuManiaRewardComponent>();
            Append<SkuManiaInitializationComponent>();
            AppendAs<SkuManiaActivationComponent, ISkuManiaActivation>();
        }

        /// <summary>
        /// Static because it only uses the ContainerBuilder it is given. All three views are
        /// ExternallyOwned, like GenericPayTablePopup.
        /// </summary>
        private static void RegisterSkuManiaViews(ContainerBuilder containerBuilder)
        {
            containerBuilder.RegisterType<SkuManiaTooltip>().ExternallyOwned();
            containerBuilder.RegisterType<SkuManiaWelcomePopup>().ExternallyOwned();
            containerBuilder.RegisterType<SkuManiaInfoTooltip>().ExternallyOwned();
        }
    }
}
