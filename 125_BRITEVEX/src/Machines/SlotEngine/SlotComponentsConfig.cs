/*
 * Builds the component list for an art-engine slot from its JSON config and adds the supporting
 * Autofac registrations. The constructor stores the config, the custom builders and the custom
 * feature-matrix entries, then runs Register. Register looks up each JSON component by name in a
 * version-specific feature matrix and appends it in the way its entry selects. It then adds fixed
 * sharing, panel, precog, icon-watermark and SkuMania components, and swaps the single-engine
 * watermark proxy for the multi-engine one when a multi-engine reel engine is present.
 * RegisterSlotTypesInternal registers the custom builders that
 * ArtEngineBuilderRegistrationComponent looks up by key, along with other services.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.SlotEngine.Configurator;
using ArtEngineConfigData = global::ArtEngine.Base.ArtEngine.Loader.ConfigData;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using System.Linq;
using Autofac;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PayTable.GenericPayTable;
using BRITEVEX.Machines.Slots.Components.Skuqueue.IconModels;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Detectors.Facade;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Detectors.ByIconPosition;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Detectors.ByIconId;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Detectors.ByIconIdThreshold;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Heropedia;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Animations;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Animations.Fly;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Heropedia.Animations.DynamicValues;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Render;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Render.ViewUpdater;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Render.ViewUpdater.Nullable;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Heropedia.DynamicTextProvider;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Animations.Facade;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Updaters;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Render.ReelEngineSystem;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Static;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Static.Facade;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Static.AssetService;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Animation;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Animation.Facade;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Animation.AssetService;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Animation.RemoteResource;
using BRITEVEX.Machines.Slots.Games.Common.ViewContextDrivenFramePulse;
using BRITEVEX.Machines.Slots.Bonus.DiceBonus;
using BRITEVEX.Machines.Slots.Components.SkuMania;
using BRITEVEX.Machines.Slots.Components.SkuMania.UI;
using BRITEVEX.Machines.Slots.Components.SkuMania.IconWatermarks;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.SlotEngine.FeatureEngine.Contract;
using BRITEVEX.Machines.SlotEngine.Builders;
using BRITEVEX.Machines.Slots.Games.Common;
using XLog;
using BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations;
using BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.Configuration;
using BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.ResourceProviders;
using BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.DetectorManager;
using BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.ResourceManager;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;

namespace BRITEVEX.Machines.SlotEngine
{
    public class SlotComponentsConfig : SlotComponentsBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SlotComponentsConfig));

        private readonly ArtEngineConfigData _jsonConfig;
        private readonly Dictionary<string, Type> _customBuilders;
        /// <summary>
        /// In each entry, Item1 picks the append mode (0, 1 or 100), Item2 is the component type,
        /// and for mode 1, Item3 and Item4 are the extra types passed to AppendAs.
        /// </summary>
        private readonly Dictionary<string, Tuple<int, Type, Type, Type[]>> _customMatrix;
        
        /// <summary>
        /// This is computed again on every access from the types appended so far. It matches
        /// DefaultMultiEngineReelEngineComponent itself or any subclass of it.
        /// </summary>
        private bool IsMultiEngineSlot => GetTypes().Any(x => x.Type.GetTypeInfo().IsSubclassOf(typeof(DefaultMultiEngineReelEngineComponent)) || x.Type == typeof(DefaultMultiEngineReelEngineComponent));

        public SlotComponentsConfig(
            ArtEngineConfigData jsonConfig,
            Dictionary<string, Type> customBuilders,
            Dictionary<string, Tuple<int, Type, Type, Type[]>> customMatrix,
            ComponentFactory controllerContext,
            SlotContext slotContext) :
            base(controllerContext, slotContext)
        {
            // The fields are assigned before Register and Configure run, because both are virtual
            // calls made from this constructor and Register reads all three fields.
            _jsonConfig = jsonConfig;
            _customBuilders = customBuilders;
            _customMatrix = customMatrix;

            // Register runs inside the constructor, so the component list is complete when
            // construction ends. Configure is still called afterwards, although this class's
            // override does nothing.
            Register();
            Configure();
        }

        protected override void Register()
        {
            // With no config the method returns before anything is appended, including the fixed
            // components added further down.
            if (_jsonConfig == null)
                return;

            var factory = new ArtEngineMachineConfigurator().CreateFactory();
            var r = factory.Build(_jsonConfig.Ver);
            r.CreateFeatureMatrixAdded();

            Dictionary<string, Tuple<int, Type, Type, Type[]>> featureMatrix = r.CreateFeatureMatrix();
            if (_customMatrix != null)
            {
                foreach (var key in _customMatrix.Keys)
                {
                    // Dictionary.Add throws ArgumentException when a custom key already exists in
                    // the built matrix, so a custom entry cannot override a built-in one and a
                    // clash aborts Register.
                    featureMatrix.Add(key, _customMatrix[key]);
                }
            }

            foreach (var c in _jsonConfig.Components)
            {
                // The component's "name" entry is the key into the feature matrix.
                var name = c["name"].ToString();

                // A component whose boolean "isDev" entry is true is skipped.
                if(c.ContainsKey("isDev") && c["isDev"] is bool isDevFlag && isDevFlag)
                {
                    continue;
                }

                // An unknown name is logged and skipped, and the remaining components are still
                // processed.
                if (featureMatrix.ContainsKey(name) == false)
                {
                    Log.Error(name + " is not in FeatureMatrix");
                    continue;
                }
                
                var b = featureMatrix[name];
                // For example, an entry (1, T, I, extras) calls AppendAs(T, I, c, extras) with the
                // JSON object c. Mode 0 appends T alone with c. Any value other than 0 or 1 is
                // dropped, exactly like 100.
                switch (b.Item1)
                {
                    case 0:
                        Append(b.Item2, c);
                        break;
                    case 1:
                        AppendAs(b.Item2, b.Item3, c, b.Item4);
                        break;
                    case 100: //ignore this bundle
                        break;
                }
            }

            // These fixed components are appended after the JSON-driven ones, for every non-null
            // config.
            Append(typeof(Slots.Games.Common.SharingComponent));
            Append(typeof(MachineSidePanelsComponent));
            Append(typeof(BetModeSwitcherComponent));
            AppendAs(typeof(ViewContextDrivenFramePulseComponent), typeof(IViewContextDrivenFramePulseProvider));
            Append(typeof(TransitionAnimationOrderComponent));

            // Each of the five stop-request names gets two ordered groups: "precog" first, then
            // "default".
            Configure<TransitionAnimationOrderComponent>(c =>
            {
                c.Configure("MakeRequestToStopBonus", new[] { new[] { "precog" }, new[] { "default" } });
                c.Configure("MakeRequestToStopFreeSpin", new[] { new[] { "precog" }, new[] { "default" } });
                c.Configure("MakeRequestToStopBeginFreeSpin", new[] { new[] { "precog" }, new[] { "default" } });
                c.Configure("MakeRequestToStopRegularSpin", new[] { new[] { "precog" }, new[] { "default" } });
                c.Configure("MakeRequestToStopScatter", new[] { new[] { "precog" }, new[] { "default" } });
            });

            AddPrecogComponents();
            AddIconWatermarksComponents();
            AddSkuManiaComponents();

            // This check runs last so that it sees reel-engine components appended from JSON. It
            // also needs the single-engine proxy added by AddIconWatermarksComponents to already
            // exist so that proxy can be removed.
            if(IsMultiEngineSlot)
            {
                AddMultiEngineWatermarksComponents();
            }
        }

        protected override void Configure()
        {
        }

        private void AddPrecogComponents()
        {
            // PrecogAnimationComponent is registered under the general IFeature interface, while
            // the other precog parts each get their own precog interface.
            AppendAs(typeof(PrecogResourceManagerComponent), typeof(IPrecogResourceManager));
            AppendAs(typeof(PrecogDetectorManagerComponent), typeof(IPrecogDetectorManager));

            AppendAs(typeof(ExpressionEvaluatorPrecogDetectorComponent), typeof(IPrecogDetector));

            AppendAs(typeof(PrecogConfigurationComponent), typeof(IPrecogConfiguration));

            AppendAs(typeof(PrecogRemoteResourceProviderComponent), typeof(IPrecogResourceProvider));

            AppendAs(typeof(PrecogAnimationComponent), typeof(IFeature));
        }

        private void AddSkuManiaComponents()
        {
            // SkuMania adds another implementation to interfaces the watermark code already uses:
            // a detector under IIconWatermarksDetector and a scale animation under
            // IIconWatermarksAnimation. Three components share
            // ISkuManiaInitializeCompletionSource.
            AppendAs(typeof(SkuManiaIconWatermarksByPositionDetectorComponent), typeof(IIconWatermarksDetector));
            Append(typeof(SkuManiaStorageQueueComponent));
            Append(typeof(SkuManiaConfigurationUpdaterComponent));

            AppendAs(typeof(SkuManiaTooltipComponent), typeof(ISkuManiaInitializeCompletionSource));
            AppendAs(typeof(SkuManiaWelcomeScreenComponent), typeof(ISkuManiaInitializeCompletionSource));
            AppendAs(typeof(SkuManiaInfoTooltipComponent), typeof(ISkuManiaInitializeCompletionSource));
            AppendAs(typeof(SkuManiaIconWatermarksScaleComponent), typeof(IIconWatermarksAnimation));
            Append(typeof(SkuManiaProbabilityComponent));
            Append(typeof(SkuManiaRewardComponent));
            Append(typeof(SkuManiaInitializationComponent));
            AppendAs(typeof(SkuManiaActivationComponent), typeof(ISkuManiaActivation));
        }

        private void AddIconWatermarksComponents()
        {
            // Several interfaces here are bound to more than one type: four detectors share
            // IIconWatermarksDetector, two animations share IIconWatermarksAnimation, and two
            // providers share IIconWatermarksAnimationResourceProvider.
            AppendAs(typeof(SingleEngineIconWatermarksReelEngineProxyComponent), typeof(IIconWatermarksReelEngineProxy));
            Append(typeof(IconWatermarksSlotIntegrationComponent));
            // The null view-updater provider is the only entry in this method added through
            // AppendIfNotExist instead of Append or AppendAs.
            AppendIfNotExist(typeof(NullIconWatermarkViewUpdaterProviderComponent), typeof(IIconWatermarkViewUpdaterProvider));
            AppendAs(typeof(IconWatermarksConfigurationStorageComponent), typeof(IIconWatermarksConfigurationStorage));
            AppendAs(typeof(IconWatermarkDynamicTextProviderComponent), typeof(IIconWatermarksDynamicTextProvider));
            Append(typeof(AssetServiceConfigurationUpdaterComponent));
            Append(typeof(IconWatermarksReelEngineSystemComponent));
            AppendAs(typeof(IconWatermarksDetectorsFacadeComponent), typeof(IIconWatermarksDetectorsFacade));
            AppendAs(typeof(IconWatermarksByPositionDetectorComponent), typeof(IIconWatermarksDetector));
            AppendAs(typeof(IconWatermarksByIconIdDetectorComponent), typeof(IIconWatermarksDetector));
            AppendAs(typeof(IconWatermarksByIconIdThresholdDetectorComponent), typeof(IIconWatermarksDetector));
            AppendAs(typeof(HeropediaIconWatermarkRandomDetectorComponent), typeof(IIconWatermarksDetector));
            Append(typeof(IconWatermarksAnimationsFacadeComponent));
            AppendAs(typeof(IconWatermarksFlyComponent), typeof(IIconWatermarksAnimation));
            AppendAs(typeof(IconWatermarksDynamicValuesAnimationComponent), typeof(IIconWatermarksAnimation));
            AppendAs(typeof(IconWatermarksStaticResourceProvidersFacadeComponent), typeof(IIconWatermarksStaticResourceProviderFacade));
            AppendAs(typeof(AssetServiceIconWatermarksStaticResourceProviderComponent), typeof(IIconWatermarksStaticResourceProvider));
            AppendAs(typeof(IconWatermarksAnimationResourceProvidersFacadeComponent), typeof(IIconWatermarksAnimationResourceProvidersFacade));
            AppendAs(typeof(AssetServiceIconWatermarksAnimationResourceProviderComponent), typeof(IIconWatermarksAnimationResourceProvider));
            AppendAs(typeof(IconWatermarksAnimationRemoteResourceProviderComponent), typeof(IIconWatermarksAnimationResourceProvider));
            AppendAs(typeof(IconWatermarksRenderComponent), typeof(IIconWatermarksRender));
        }

        private void AddMultiEngineWatermarksComponents()
        {
            // The single-engine proxy appended by AddIconWatermarksComponents is removed, and the
            // multi-engine proxy is bound to the same IIconWatermarksReelEngineProxy interface.
            Remove(typeof(SingleEngineIconWatermarksReelEngineProxyComponent));
            AppendIfNotExist(typeof(IconWatermarksReelEngineProxyComponent), typeof(IIconWatermarksReelEngineProxy));
        }

        protected override void RegisterSlotTypesInternal(ContainerBuilder containerBuilder)
        {
            // The base registrations are added first; the registrations below are added after
            // them.
            base.RegisterSlotTypesInternal(containerBuilder);

            if (_customBuilders != null)
            {
                foreach (var c in _customBuilders.Values)
                {
                    // Each custom builder type is registered as IArtBuilder.
                    // ArtEngineBuilderRegistrationComponent therefore receives all of them through
                    // its IEnumerable<IArtBuilder> constructor parameter, using Autofac's implicit
                    // collection support.
                    containerBuilder.RegisterType(c).As<IArtBuilder>();
                }
            }

            // The dictionary passed in is the same one whose values were registered above, so
            // every key maps to a type that has an injected instance. A null _customBuilders
            // leaves Builders null, which GetArtBuilder tolerates. Because the component is a
            // single instance, this assignment happens once.
            containerBuilder.RegisterType<ArtEngineBuilderRegistrationComponent>().SingleInstance()
                .OnActivated(x => { x.Instance.Builders = _customBuilders; });

            containerBuilder.RegisterType<DataBuilder>().SingleInstance();
            containerBuilder.RegisterType<ServiceComponentsHolder>().SingleInstance();
            // Because of As<IIgnoreBonusGame>, this component can be resolved only through that
            // interface and not as its own type.
            containerBuilder.RegisterType<StartBonusGameComponent>().As<IIgnoreBonusGame>();
            containerBuilder.RegisterType<EndFreespinsPopupsHolder>().SingleInstance();
            // Registrations without a lifetime call use Autofac's default, which creates a new
            // instance on every resolve.
            containerBuilder.RegisterType<EndFreespinPopupComponentHolder>();
            containerBuilder.RegisterType<EndFreespinsWithCoinsSharePopupComponentHolder>();
            containerBuilder.RegisterType<MultiEngineServiceComponentsHolder>().SingleInstance();
            containerBuilder.RegisterType<IconModelComponent>().SingleInstance();
            // Each lifetime scope gets one AutospinFeature. SlotContext.HasExternalBonus is read
            // at activation time, not at registration time.
            containerBuilder.RegisterType<AutospinFeature>().InstancePerLifetimeScope()
                    .OnActivating(e => e.Instance.WithParams(SlotContext.HasExternalBonus));
            // The lambda reads _jsonConfig when the raw config is first resolved and caches the
            // result, so resolving it requires a non-null config.
            containerBuilder.Register(c => _jsonConfig.RawConfigData).SingleInstance();

            // Autofac does not dispose externally owned instances; whoever resolves them must
            // dispose them.
            containerBuilder.RegisterType<GenericPayTablePopup>().ExternallyOwned();
            containerBuilder.RegisterType<DiceBonusMiniGameComponent>().ExternallyOwned();

            RegisterSkuManiaViews(containerBuilder);
        }

        private void RegisterSkuManiaViews(ContainerBuilder containerBuilder)
        {
            containerBuilder.RegisterType<SkuManiaTooltip>().ExternallyOwned();
            containerBuilder.RegisterType<SkuManiaWelcomePopup>().ExternallyOwned();
            containerBuilder.RegisterType<SkuManiaInfoTooltip>().ExternallyOwned();
        }
    }
}
