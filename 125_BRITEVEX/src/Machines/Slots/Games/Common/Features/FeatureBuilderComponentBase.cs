/*
 * Collects slot feature sets, works out per spin which of them apply, and turns each applicable
 * one into a logged animation on request. Feature sets come from WithFeatureSets or from InitData,
 * which maps each configured "DDFeature" entry's "name" to one of the static factories below;
 * OnInitialize then initializes each set with one shared context. When a SlotStateInitEvent
 * arrives, or a slot event whose id was registered through WithAnalyzeOnEvents, AnalyzeResponse
 * rebuilds FeatureContext, runs every set's detector and data builder into FeatureBuilderInfos,
 * and dispatches a FeatureBuilderEvent through Parent. Lookups by feature id, BuildAnimationById
 * and the "StartDDFeature" bus handler all read those infos, so they need at least one completed
 * analysis, and sets must be added before initialization.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ApiCommunication.Utils;
using ArtEngine.Core.ArtEngine;
using Core.Controllers.Infra.Events;
using EventBus;
using JsonParser.Contract;
using JsonParser.Implementation;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using SF.Common.Logging;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Collision;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Background;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Highlight;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedOrderReelSound;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.StoppedReelSound;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Twink;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.ActionSources.FlyReferenceRenderObject;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsAnimationFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsDrawIdChangeFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsPredicate;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureSets;
using BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication;
using BRITEVEX.Machines.Slots.Games.Common.Features.JackpotShowPopup;
using BRITEVEX.Machines.Slots.Games.Common.Features.JackpotWinAnticipation;
using BRITEVEX.Machines.Slots.Games.Common.Features.LastIconInRowAnticipation;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Builders;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using BRITEVEX.Machines.Slots.Games.Common.SlotState;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using BRITEVEX.Machines.SlotEngine.Builders;
using BRITEVEX.Machines.SlotEngine;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Games.Common.Features;

namespace BRITEVEX.Machines.Slots.Games.Common.Features {
    public abstract class FeatureBuilderComponentBase : SlotComponentBase, IFeatureBuilderAnimation, IFeatureBuilderLogWriter, IAnalyzeResponse, IFeatureBuilderInfo, IFeatureBuilderAvailable, IFeatureBuilderResource, IFeatureCore {
        /// <summary>
        /// One logger shared by all instances; WriteFeatureToLog writes Trace output with a data
        /// dump when Trace is enabled, and Debug output without the data otherwise.
        /// </summary>
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("FeatureBuilderComponentBase");
        /// <summary>
        /// Maps the "name" of each entry in an anticipation config's "presenters" array to the
        /// factory that builds that presenter from the entry's JSON object; the Dictionary indexer
        /// in CreateAnticipatorSet throws KeyNotFoundException for a name not listed here, and keys
        /// match case-sensitively.
        /// </summary>
        protected static Dictionary<string, Func<IJsonToken, IAnticipatorPresenter>> mapPresenter = new Dictionary<string, Func<IJsonToken, IAnticipatorPresenter>> {
            {
                "twink",
                CreateTwinkOnStopAnticipatorReelPresenter
            },
            {
                "twinkOnBounce",
                CreateTwinkOnBounceAnticipatorReelPresenter
            },
            {
                "twinkAllPrevious",
                CreateTwinkAllPreviousOnStopAnticipatorReelPresenter
            },
            {
                "stopPresenter",
                CreateStoppedOrderReelSoundOnStopAnticipatorPresenter
            },
            {
                "backgroundOnBounce",
                CreateBackgroundOnBounceAnimationAnticipatorPresenter
            },
            {
                "reelSoundBouncePresenter",
                CreateStoppedReelSoundOnBounceAnticipatorPresenter
            },
            {
                "highlightOnBounce",
                CreateHighlightOnBounceAnticipatorPresenter
            },
            {
                "highlightOnStop",
                CreateHighlightOnStopAnticipatorPresenter
            },
        };

        /// <summary>
        /// Injected through the constructor and never reassigned; derived components and the
        /// factories' products reach them through these protected fields.
        /// </summary>
        protected readonly Game Game;
        protected readonly BetManager BetManager;
        protected readonly IStartGameConfig StartGameConfig;
        protected readonly AnimationPlayerComponent AnimationPlayerComponent;
        protected readonly PromotionsRepositoryComponent PromotionsRepositoryComponent;
        protected readonly IEventBusPublisher EventBusPublisher;

        /// <summary>
        /// Used only in the constructor to create _subscription.
        /// </summary>
        private readonly IEventBusSubscriber _eventBusSubscriber;
        /// <summary>
        /// Supplies the win-lines mapping that InitData hands to the multi-engine win-line feature
        /// sets.
        /// </summary>
        private readonly ReelConfigComponent _reelConfigComponent;
        /// <summary>
        /// Optional and may stay null; it is only passed on as mainBuilder to the multi-engine
        /// win-line feature sets created in InitData.
        /// </summary>
        private readonly DataBuilder _mainBuilder;

        /// <summary>
        /// Stays null until the first SlotStateInitEvent; CreateFeatureContext copies whatever
        /// value it holds at analysis time into each new FeatureContext.
        /// </summary>
        protected PositionOnReelsDto PositionOnReelsDto;
        /// <summary>
        /// Replaced at the start of every AnalyzeResponse, so detectors, data builders and
        /// animations built afterwards all see the responses of the latest analysis.
        /// </summary>
        protected FeatureContext FeatureContext;
        /// <summary>
        /// One info per feature set, in _featureSets order; the whole array is swapped in only
        /// after all infos are built, which lets BuildFeatureBuilderInfo read the previous analysis
        /// from it in the meantime.
        /// </summary>
        protected FeatureBuilderInfo[] FeatureBuilderInfos;
        /// <summary>
        /// While null or empty, only SlotStateInitEvent triggers an analysis.
        /// </summary>
        private string[] _analyzeEventIds;
        /// <summary>
        /// The "StartDDFeature" subscription made in the constructor; released in OnDispose.
        /// </summary>
        private IDisposable _subscription;

        /// <summary>
        /// Supplies the single context that InitFeatureSets passes to every feature set's
        /// Initialize.
        /// </summary>
        protected abstract IFeatureInitializeContext CreateFeatureInitializeContext();

        /// <summary>
        /// The order of this list sets the order of FeatureBuilderInfos; lookups by id take the
        /// first set with a matching Id.
        /// </summary>
        private List<FeatureSetBaseCore> _featureSets = new List<FeatureSetBaseCore>();

        

        /// <summary>
        /// Maps the "name" of each "DDFeature" entry to the static factory that builds its feature
        /// set; InitData's indexer throws KeyNotFoundException for a name not listed here, and keys
        /// match case-sensitively as written.
        /// </summary>
        private Dictionary<string, Func<IJsonToken, FeatureSetBase>> mapFeatureSetBase = new Dictionary<string, Func<IJsonToken, FeatureSetBase>>()
        {
            {"anticipation",CreateAnticipatorSet},
            {"flyIcon",CreateFlyIconSet},
            {"jackpotIndication",CreateJackpotIndication},
            {"reelsJackpotShowPopup",CreatereelsJackpotShowPopup},
            { "defaultWinLinesFeatureSet", CreateDefaultWinLinesFeatureSet},
            { "stickyIconStickOnFeatureSet", CreateStickyIconStickOnFeatureSet},
            { "stickyIconsListStickOnFeatureSet", CreateStickyIconsListStickOnFeatureSet},
            { "IconsDrawIdChangeFeatureSet", CreateIconsDrawIdChangeFeatureSet},
            { "iconAnimationFeatureSet", CreateIconAnimationFeatureSet},
            { "JackpotWinAnticipation", CreateJackpotWinAnticipationFeatureSet},
            { "LastIconInRowAnticipationFeatureSet", CreateLastIconInRowAnticipationFeatureSet}
        };

        /// <summary>
        /// The subscription is made before OnInitialize or any analysis, so a "StartDDFeature"
        /// event can be delivered at any time; handling it needs FeatureBuilderInfos, which
        /// GetFeatureBuilderInfoByIdCore rejects with InvalidOperationException while they are
        /// null.
        /// </summary>
        public FeatureBuilderComponentBase(Game game, BetManager betManager, IStartGameConfig startGameConfig, AnimationPlayerComponent animationPlayerComponent,
            PromotionsRepositoryComponent promotionsRepositoryComponent,IEventBusSubscriber eventBusSubscriber, IEventBusPublisher eventBusPublisher, ReelConfigComponent reelConfigComponent, DataBuilder mainBuilder = null ) {
            Game = game;
            BetManager = betManager;
            StartGameConfig = startGameConfig;
            AnimationPlayerComponent = animationPlayerComponent;
            PromotionsRepositoryComponent = promotionsRepositoryComponent;
            _eventBusSubscriber = eventBusSubscriber;
            EventBusPublisher = eventBusPublisher;
            _subscription = _eventBusSubscriber.Subscribe<ArtEngine.Base.ArtEngine.Exec.FeatureDtoEvent>("ConfigEvents",
                "StartDDFeature", RunnerFeature);
            _reelConfigComponent = reelConfigComponent;
            _mainBuilder = mainBuilder;
        }

        /// <summary>
        /// Queues the animation on the named channel, starts that channel, then registers the
        /// callback that the player runs with the channel id when the channel finishes.
        /// </summary>
        private void PlayAnimationAndSubscribe(string channelId, AbstractIntervalAction animation,
            Action<string> action) {
            AnimationPlayerComponent.AnimationPlayer.AddInChannel(channelId, animation);
            AnimationPlayerComponent.AnimationPlayer.PlayChannel(channelId);
            AnimationPlayerComponent.AnimationPlayer.RegisterOnChannelFinished(channelId, action);
        }

        /// <summary>
        /// Uses dto.Hash as the channel id, so each request plays on its own channel and the finish
        /// callback gets that id back, which is echoed as Hash in "FinishDDFeature" together with
        /// the original feature and animation set ids.
        /// </summary>
        private void RunnerFeature(ArtEngine.Base.ArtEngine.Exec.FeatureDtoEvent dto) {
            PlayAnimationAndSubscribe(dto.Hash, BuildAnimationById(dto.DDFeatureId, dto.AnimationSet),
                  (id) => {
                      // After a stop has been requested, the finish is not announced on the bus.
                      if (AnimationPlayerComponent.StopToken.IsCancellationRequested) {
                          return;
                      }
                      
                      EventBusPublisher.Publish("ConfigEvents", "FinishDDFeature",new ArtEngine.Base.ArtEngine.Exec.FeatureDtoEvent{
                          Hash = id,
                          DDFeatureId = dto.DDFeatureId,
                          AnimationSet = dto.AnimationSet
                      });
                  });
        }

        /// <summary>
        /// Handles the two triggers one after the other rather than as alternatives, and always
        /// passes the event on to the base handler afterwards.
        /// </summary>
        protected override bool HandleEvent(IEvent e) {
            if (e is SlotStateInitEvent init) {
                // Positions must be stored before analysing, because CreateFeatureContext reads
                // PositionOnReelsDto; the first analysis compares StartGameResponse against no
                // previous response.
                PositionOnReelsDto = init.PositionOnReelsDto;
                AnalyzeResponse(StartGameResponse, null);
            }

            // The null-conditional yields null when no ids are registered, and null > 0 is false,
            // so the check is skipped without a null test; otherwise the event id must appear
            // exactly in the registered list.
            if (e is SlotStateBaseEvent se && _analyzeEventIds?.Length > 0 && Array.IndexOf(_analyzeEventIds, se.Id) > -1) {
                AnalyzeResponse(se.CurrentResponse, se.PreviousResponse);
                WriteToLog(String.Empty, $"Analyzed on event with id '{se.Id}'.");
            }

            return base.HandleEvent(e);
        }

        protected override void OnInitialize() {
            // Feature sets are initialized after the base initialization, so InitData or
            // WithFeatureSets must already have added them.
            base.OnInitialize();
            InitFeatureSets();
        }

        public IFeatureBuilderGeneralInfo GetFeatureBuilderInfoById(string featureId) {
            return GetFeatureBuilderInfoByIdCore(featureId);
        }

        /// <summary>
        /// Both lookups throw InvalidOperationException for an unknown id or before the first
        /// analysis. An unavailable feature yields an action that only logs the refusal; an
        /// available one yields a series that logs the start, runs the action source's animation
        /// for animationId with the current info and FeatureContext, and logs the finish.
        /// </summary>
        public AbstractIntervalAction BuildAnimationById(string featureId, string animationId) {
            FeatureSetBaseCore feature = GetFeatureSetById(featureId);
            FeatureBuilderInfo info = GetFeatureBuilderInfoByIdCore(featureId);
            if (!info.IsAvailable) {
                return new FuncIntervalAction(
                                () => WriteToLog(featureId,
                                    $"Animation Set '{animationId}' can't be started because feature is not available."),
                                true);
            }

            return new SeriesAction(
                new FuncIntervalAction(() => WriteToLog(featureId, $"Animation Set '{animationId}' started."),
                    true), feature.ActionSource.GetAnimationById(animationId, info, FeatureContext),
                new FuncIntervalAction(() => WriteToLog(featureId, $"Animation Set '{animationId}' finished."),
                    false));
        }

        /// <summary>
        /// Availability is the detector result stored by the last AnalyzeResponse; unknown ids and
        /// calls before any analysis throw as in GetFeatureBuilderInfoByIdCore.
        /// </summary>
        public bool IsFeatureAvailableById(string featureId) {
            return GetFeatureBuilderInfoByIdCore(featureId).IsAvailable;
        }

        /// <summary>
        /// Writes only for a non-empty feature id whose set has ShouldWriteLog; calls passing
        /// String.Empty, such as the general progress messages in this class, produce no output,
        /// and a non-empty id with no matching set throws from GetFeatureSetById.
        /// </summary>
        public void WriteToLog(string featureId, string logText, object data = null) {
            if (featureId != string.Empty && GetFeatureSetById(featureId).ShouldWriteLog) {
                WriteFeatureToLog(featureId, logText, data);
            }
        }

        /// <summary>
        /// Because of the Conditional attribute, calls to this method, including evaluation of
        /// their arguments, are left out of builds that do not define DEV_BUILD.
        /// </summary>
        [Conditional("DEV_BUILD")]
        private void WriteFeatureToLog(string featureId, string logText, object data = null) {
            if (Log.IsEnabled(XLog.LogLevel.Trace)) {
                // The empty-id branch of the ternary just adds the empty string, so the text
                // appears without a feature prefix.
                Log.Trace(LogCategory.Machine, (featureId != string.Empty ? $"Feature Id: '{featureId}' " : featureId) +
                                               logText + (data != null
                                                   ? $", Data: {Environment.NewLine}{ObjectDumper.Dump(data)}"
                                                   : string.Empty));
            }
            else {
                Log.Debug(LogCategory.Machine, (featureId != string.Empty ? $"Feature Id: '{featureId}' " : featureId) +
                                               logText);
            }
        }

        /// <summary>
        /// Returns the first reference, in list order, whose ResourceSource.ScenePath equals
        /// resourcePath exactly; throws InvalidOperationException for a null or empty path or when
        /// nothing matches, so callers never receive null.
        /// </summary>
        public ResourceReference GetResourceReferenceByPath(List<ResourceReference> resourceReferencesList, string resourcePath) {
            if (string.IsNullOrEmpty(resourcePath)) {
                throw new InvalidOperationException("Resource path is null or empty.");
            }

            ResourceReference needreference = null;

            for (int i = 0; i < resourceReferencesList.Count; i++) {
                if (resourceReferencesList[i].ResourceSource.ScenePath == resourcePath) {
                    needreference = resourceReferencesList[i];
                    break;
                }
            }
            

            if (needreference == null) {
                throw new InvalidOperationException($"Can't find resource reference for path: '{resourcePath}'");
            }

            return needreference;
        }

        /// <summary>
        /// Same exact ScenePath match as GetResourceReferenceByPath but keeps every match in list
        /// order; it throws rather than returning an empty array, so a returned array always has at
        /// least one element.
        /// </summary>
        public ResourceReference[] GetAllResourceReferencesByPath(List<ResourceReference> resourceReferencesList,
                    string resourcePath) {
            if (string.IsNullOrEmpty(resourcePath)) {
                throw new InvalidOperationException("Resource path is null or empty.");
            }

            List<ResourceReference> referenceList = new List<ResourceReference>();

            for (int i = 0; i < resourceReferencesList.Count; i++) {
                if (resourceReferencesList[i].ResourceSource.ScenePath == resourcePath) {
                    referenceList.Add(resourceReferencesList[i]);
                }
            }

            if (referenceList.Count == 0) {
                throw new InvalidOperationException($"Can't find resource reference for path: {resourcePath}");
            }

            return referenceList.ToArray();
        }

        public void WithAnalyzeOnEvents(params string[] slotBaseEventIds) {
            // Copies the ids so later changes to the caller's array have no effect; each call
            // replaces the previously registered ids rather than adding to them.
            _analyzeEventIds = new string[slotBaseEventIds.Length];
            slotBaseEventIds.CopyTo(_analyzeEventIds, 0);
        }

        /// <returns>The builder, for the chained form 518 calls.</returns>
        public FeatureBuilderComponentBase WithFeatureSets(params FeatureSetBaseCore[] featureSets) {
            // Appends to the existing list, so repeated calls accumulate sets, and InitData adds
            // its configured sets to the same list; a set added after OnInitialize is not
            // initialized.
            _featureSets ??= new List<FeatureSetBaseCore>();
            for (int i = 0; i < featureSets.Length; i++) {
                _featureSets.Add(featureSets[i]);
            }

            WriteToLog(String.Empty, $"Created {_featureSets.Count} featureSets.");
            return this;
        }

        /// <summary>
        /// Builds one info per feature set in list order against a fresh FeatureContext, publishes
        /// the array only after every info is built, then announces the result with SendEvent.
        /// </summary>
        public void AnalyzeResponse(SpinResponseEx current, SpinResponseEx previous) {
            if (_featureSets == null) {
                throw new InvalidOperationException("FeatureSets is null.");
            }

            WriteToLog(String.Empty, "Response analyze started.");

            // Must be replaced before the loop, since every detector and data builder below reads
            // FeatureContext.
            FeatureContext = CreateFeatureContext(current, previous);

            List<FeatureBuilderInfo> infos = new List<FeatureBuilderInfo>();
            for (int i = 0; i < _featureSets.Count; i++) {
                FeatureBuilderInfo info = BuildFeatureBuilderInfo(_featureSets[i]);
                infos.Add(info);
            }

            // Assigned only after the loop, because BuildFeatureBuilderInfo reads the old array to
            // fill each previous view dto.
            FeatureBuilderInfos = infos.ToArray();

            WriteToLog(String.Empty, $"Response analyze finished. Builded {FeatureBuilderInfos.Length} feature Infos.");

            SendEvent();
        }

        /// <summary>
        /// Override to supply a derived context; the default combines both responses with the
        /// stored reel positions and the animation player.
        /// </summary>
        protected virtual FeatureContext CreateFeatureContext(SpinResponseEx current, SpinResponseEx previous) {
            return new FeatureContext(current, previous, PositionOnReelsDto, AnimationPlayerComponent.AnimationPlayer);
        }

        /// <summary>
        /// Override to supply a derived info type; the default passes this component as the info's
        /// builder.
        /// </summary>
        protected virtual FeatureBuilderInfo CreateFeatureBuilderInfo(string featureId, bool isAvailable,
            IFeatureModelDto dto, List<ResourceReference> loadedResources, IFeatureViewDto currentFeatureViewDto,
            IFeatureViewDto previousFeatureViewDto) {
            return new FeatureBuilderInfo(featureId, isAvailable, dto, loadedResources, currentFeatureViewDto,
                previousFeatureViewDto, this);
        }

        protected virtual FeatureBuilderEvent CreateFeatureEvent() {
            // Passes this component for all three arguments of the event dto.
            return new FeatureBuilderEvent(new FeaturesEventDto(this, this, this));
        }

        /// <summary>
        /// Every set is initialized once, in list order, with one context created here; the base
        /// calls this from OnInitialize.
        /// </summary>
        protected void InitFeatureSets() {
            if (_featureSets == null) {
                throw new NullReferenceException(
                    "There are no featureSets. Please add them via Configure or Remove FeatureBuilderComponent.");
            }

            IFeatureInitializeContext context = CreateFeatureInitializeContext();
            for (int i = 0; i < _featureSets.Count; i++) {
                _featureSets[i].Initialize(context);
            }

            WriteToLog(String.Empty, $"Initialized {_featureSets.Count} featureSets.");
        }


        protected void SendEvent() {
            // The event is dispatched through Parent, so a parent must be attached by the time an
            // analysis runs.
            Parent.DispatchDivingEvent(CreateFeatureEvent());
            WriteToLog(String.Empty, "Diving Event 'FeatureBuilderEvent' has been sent.");
        }

        protected FeatureSetBaseCore GetFeatureSetById(string featureId) {
            // Returns the first set whose Id equals featureId; throws InvalidOperationException
            // when none does, so callers never get null.
            FeatureSetBaseCore fs = _featureSets.Find(f => f.Id.Equals(featureId));
            if (fs == null) {
                throw new InvalidOperationException($"There is no FeatureSet with id '{featureId}'");
            }

            return fs;
        }

        /// <summary>
        /// A detected set gets a model dto, loaded resources when it has a ResourceMonitor
        /// (otherwise null), a view dto calculated from the model, and as previous view the current
        /// view this set had in the last analysis. A set that is not detected gets null for all of
        /// them. Example: spin 1 detects with view A, spin 2 with view B, so spin 2 carries current
        /// B and previous A; if spin 2 had not detected, spin 3 would get a null previous view.
        /// </summary>
        protected virtual FeatureBuilderInfo BuildFeatureBuilderInfo(FeatureSetBaseCore featureSet) {
            string featureId = featureSet.Id;
            bool isDetected = featureSet.Detector.Detect(FeatureContext);
            IFeatureModelDto modelDto = null;
            IFeatureViewDto previousViewDto = null;
            IFeatureViewDto currentViewDto = null;
            List<ResourceReference> loadedResources = null;
            WriteToLog(featureSet.Id, $"Feature detection: '{isDetected}'");
            
            if (isDetected) {
                modelDto = featureSet.DataBuilder.CalculateModelDto(FeatureContext);
                WriteToLog(featureSet.Id, $"Feature Model Dto calculate is finished.", modelDto);
                if (featureSet.ResourceMonitor != null) {
                    loadedResources = featureSet.ResourceMonitor.GetLoadedResources(modelDto);
                    WriteToLog(featureSet.Id, "Feature resource loading is finished.");
                }
                // The view dto is calculated from the model dto, so it is computed after the model
                // dto.
                currentViewDto = featureSet.DataBuilder.CalculateViewDto(modelDto);
                WriteToLog(featureSet.Id, "Feature Current View Dto calculate is finished.", currentViewDto);
                
                // Before the first analysis there is no previous array, so the previous view stays
                // null.
                FeatureBuilderInfo prevInfo = FeatureBuilderInfos != null
                    ? Array.Find(FeatureBuilderInfos, f => f.Id.Equals(featureId))
                    : null;
                if (prevInfo != null) {
                    previousViewDto = prevInfo.CurrentFeatureViewDto;
                }
                WriteToLog(featureSet.Id, "Feature Previous View Dto is ", previousViewDto);
            }
            else {
                WriteToLog(featureSet.Id, "Feature data doesn't calculated, because feature hasn't been detected.");
            }

            // The detector result is stored as the info's availability, which BuildAnimationById
            // and IsFeatureAvailableById check.
            return CreateFeatureBuilderInfo(featureId, isDetected, modelDto, loadedResources, currentViewDto,
                previousViewDto);
        }

        /// <summary>
        /// Throws InvalidOperationException before the first AnalyzeResponse and for an id with no
        /// info; otherwise returns the first info whose Id equals featureId.
        /// </summary>
        protected FeatureBuilderInfo GetFeatureBuilderInfoByIdCore(string featureId) {
            if (FeatureBuilderInfos == null) {
                throw new InvalidOperationException("FeatureBuilderInfos array is null.");
            }

            FeatureBuilderInfo featureInfo =
                Array.Find(FeatureBuilderInfos, f => f.Id.Equals(featureId));
            if (featureInfo == null) {
                throw new InvalidOperationException($"There is no FeatureBuilderInfo with id '{featureId}'");
            }

            return featureInfo;
        }

        protected override void OnDispose() {
            // Releases each set's resource monitor before the bus subscription, then lets the base
            // finish disposal.
            foreach (FeatureSetBaseCore featureSet in _featureSets) {
                featureSet.ResourceMonitor.DisposeIfNotNull();
            }

            _subscription.DisposeIfNotNull();
            base.OnDispose();
        }

        /// <summary>
        /// The ways flag wins over the multi flag; with neither set, no win-line set is added here.
        /// The required "DDFeature" array then adds one set per entry, and "minigameEndedEventId",
        /// also required, becomes the only registered analyze event id, replacing any earlier ones.
        /// </summary>
        public virtual void InitData(Dictionary<string, object> data) {
            // TryGetValue leaves the value null for a missing key, and Convert.ToBoolean accepts
            // booleans as well as "true"/"false" strings.
            data.TryGetValue("isMultiWinLines", out object isMultiWinLines);
            data.TryGetValue("isWaysWinLines", out object isWaysWinLines);
            if (isWaysWinLines != null && Convert.ToBoolean(isWaysWinLines)) {
                WithFeatureSets(
                    new MultiEngineWaysWinLinesFeatureSet(configKey: 1));
            }
            else if (isMultiWinLines != null && Convert.ToBoolean(isMultiWinLines)) {
                WinLinesMapping[] winLinesMapping = _reelConfigComponent.GetWinLinesMapping();
                // The reel count is the number of mapping entries; for example, a mapping with 5
                // entries gives reelsNum 5.
                int reelsNum = winLinesMapping.Length;

                // Optional; when the key is absent the win-line set receives null instead of an
                // icon list.
                object specialIconsData = data.TryGetValue("specialIconsWithSound", out specialIconsData) ? specialIconsData : null;
                int[] specialIconsWithSound = specialIconsData != null ? specialIconsData.GetIntArr() : null;
                             
                data.TryGetValue("withJoints", out object withJoints);

                // Optional; without "iconsOnGeneralWin" no default icons provider is passed.
                DefaultIconsProvider defaultIconsProvider =
                    data.ContainsKey("iconsOnGeneralWin")
                        ? new DefaultIconsProvider(data["iconsOnGeneralWin"].GetIntArr())
                        : null;

                if (data.TryGetValue("isV2WinLines", out object isV2WinLines) && isV2WinLines != null &&
                    Convert.ToBoolean(isV2WinLines)) {
                    data.TryGetValue("frameIndex", out object frameIndex);
                    // Convert.ToInt32 turns a missing (null) value into 0, so an absent
                    // "frameIndex" means frame 0.
                    int frIndex = Convert.ToInt32(frameIndex);
                    data.TryGetValue("noWinFadeDepth", out object noWinFadeDepth);
                    // Falls back to 0.8 when "noWinFadeDepth" is absent.
                    double fadeDepth = noWinFadeDepth != null ? Convert.ToDouble(noWinFadeDepth) : 0.8;
                    WithFeatureSets(
                        new MultiEngineWinLineV2CombinationFeatureSet(winLinesMapping, frIndex, fadeDepth,
                            defaultIconsProvider, specialIconsWithSound, reelsNum, withJoints: withJoints == null || Convert.ToBoolean(withJoints),
                            mainBuilder: _mainBuilder));
                }
                else {
                    WithFeatureSets(new MultiEngineWinLineCombinationFeatureSet(winLinesMapping,
                        defaultIconsProvider, specialIconsWithSound, reelsNum,
                            withJoints: withJoints == null || Convert.ToBoolean(withJoints), mainBuilder: _mainBuilder));
                }
            }

            // The indexer throws KeyNotFoundException when "DDFeature" is absent; entries are
            // added directly to _featureSets in array order, after any win-line set added above.
            foreach (IJsonToken featureObj in data["DDFeature"].GetJArray()) {
               // The entry's "name" picks the factory, which receives the whole entry converted to
               // an object; an unknown name throws KeyNotFoundException.
               var featureSetR=  mapFeatureSetBase[featureObj["name"].ToString()].Invoke(featureObj.ConvertObject());
                _featureSets.Add(featureSetR);
            }

            // Converts the configured value with Convert.ToString and registers it as a single id.
            WithAnalyzeOnEvents(Convert.ToString(data["minigameEndedEventId"]));
        }

        /// <summary>
        /// Reads only the first element of "config"; any further elements are ignored.
        /// </summary>
        private static FeatureSetBase CreateJackpotIndication(IJsonToken data) {
            var config = data["config"].GetJArray();
            int reelsJackpotProgressAnimationDuration =  config[0]["defaultReelsJackpotProgressAnimationDuration"].Int();
            int[]   jackpotIds = config[0]["jackpotIds"].Select(x => x.ToObject<int>()).ToArray();
            string       reelsJackpotProgressAnimationTemplate =  config[0]["reelsJackpotPattern"].Str("");
            return new JackpotIndicationFeatureSet(reelsJackpotProgressAnimationDuration, jackpotIds,
                                                   reelsJackpotProgressAnimationTemplate);
        }

        private static FeatureSetBase CreateDefaultWinLinesFeatureSet(IJsonToken arg) {
            // Reads only "specialIconsWithSound" from the entry.
            return new DefaultWinLinesFeatureSet(arg["specialIconsWithSound"].GetIntArr());
        }

        /// <summary>
        /// Each index is set only when its key is present; otherwise the feature set keeps its own
        /// default.
        /// </summary>
        private static FeatureSetBase CreateStickyIconStickOnFeatureSet(IJsonToken json) {
            var innerData = json.ParseJObject();
            StickyIconStickOnFeatureSet featureSet = new StickyIconStickOnFeatureSet();
            if (innerData.ContainsKey("stickyIconIndex")) {
                var stickyIconIndex = innerData["stickyIconIndex"].Int();
                featureSet.StickyIconIndex = stickyIconIndex;
            }
            
            if (innerData.ContainsKey("hidingIconIndex")) {
                var hidingIconIndex = innerData["hidingIconIndex"].Int();
                featureSet.HidingIconIndex = hidingIconIndex;
            }

            return featureSet;
        }

        /// <summary>
        /// Builds one replacement configuration per "changeIconsId" element from its reel engine
        /// id, source icons and target icon; "featureId" and "detectIconsId" are read directly, and
        /// the optional extra detectors come from GetAdditionalDetectors.
        /// </summary>
        private static FeatureSetBase CreateIconsDrawIdChangeFeatureSet(IJsonToken json) {
            var data = json.ParseJObject();
            List<IconReplacementBuilderConfiguration> icons = new List<IconReplacementBuilderConfiguration>();
            string featureId = data["featureId"].Str();
            
            var detectedIconIds = (int[])data["detectIconsId"].GetIntArr();
            foreach (IJsonToken config in data["changeIconsId"].GetJArray()) {
                icons.Add(new IconReplacementBuilderConfiguration(
                    config["reelEngineId"].Int(), 
                    config["sourceIcons"].GetIntArr(), 
                    config["targetIcon"].Int()
                ));
            }

            // Passes null for the fourth constructor argument; the extra detectors may be null
            // when "additionalDetectors" is absent.
            return new IconsDrawIdChangeFeatureSet(detectedIconIds, icons.ToArray(), featureId, null, GetAdditionalDetectors(data));
        }

        private static FeatureSetBase CreateStickyIconsListStickOnFeatureSet(IJsonToken json) {
            var innerData = json.ParseJObject();
            StickyIconsListStickOnFeatureSet featureSet = new StickyIconsListStickOnFeatureSet();

            // The offset is set only when the key is present; otherwise the feature set keeps its
            // own default.
            if (innerData.ContainsKey("stickyIconIndexOffset")) {
                var stickyIconIndexOffset = innerData["stickyIconIndexOffset"].Int();
                featureSet.StickyIconIndexOffset = stickyIconIndexOffset;
            }
            

            return featureSet;
        }

        /// <summary>
        /// Missing "resourcePath" becomes an empty string and missing "playSoundOnlyWhenAppears"
        /// becomes false; each "iconsRows" element maps its "id" to its icon ids, and a repeated
        /// row id throws ArgumentException from Dictionary.Add.
        /// </summary>
        private static FeatureSetBase CreateLastIconInRowAnticipationFeatureSet(IJsonToken json) {
            var inner1Data = json.ParseJObject();

            string resourcePath = inner1Data.ContainsKey("resourcePath") ? inner1Data["resourcePath"].Str() : string.Empty;

            var rowIconIdsMap = json.SelectToken("iconsRows");

            Dictionary<int, int[]> waysIndexIcons = new Dictionary<int, int[]>();

            bool playSoundOnlyWhenAppears = inner1Data.ContainsKey("playSoundOnlyWhenAppears")
                                            && inner1Data["playSoundOnlyWhenAppears"].Bool();

            foreach (IJsonToken row in rowIconIdsMap) {
                var data = row.ParseJObject();

                int rowId = data["id"].Int();
                int[] iconsId = data["icons"].GetIntArr();
                waysIndexIcons.Add(rowId,iconsId);
            }

            return new LastIconInRowAnticipationFeatureSet(resourcePath, waysIndexIcons, playSoundOnlyWhenAppears);
        }

        /// <summary>
        /// Missing optional keys fall back to 0 for the counts and ids, to "anticipators_holder"
        /// for the holder id, and to FeaturesType value 0 for the delayed personal jackpot;
        /// "resourcePaths" is required.
        /// </summary>
        private static FeatureSetBase CreateJackpotWinAnticipationFeatureSet(IJsonToken json) {
            var innerData = json.ParseJObject();

            int maxJackpotRestoringItems = innerData.ContainsKey("maxJackpotRestoringItems")
                ? innerData["maxJackpotRestoringItems"].Int()
                : 0;

            int minorJackpotAnticipationId = innerData.ContainsKey("minorJackpotAnticipationId")
                ?  innerData["minorJackpotAnticipationId"].Int()
                :  0;
            int grandJackpotAnticipationId = innerData.ContainsKey("grandJackpotAnticipationId")
                ? innerData["grandJackpotAnticipationId"].Int() 
                : 0;
            string anticipationHolderId = innerData.ContainsKey("anticipationHolderId")
                ? innerData["anticipationHolderId"].Str()
                : "anticipators_holder";

            // The configured integer is cast straight to FeaturesType, so it has to be a value the
            // enum defines.
            FeaturesType delayedPersonalJackpot = (FeaturesType)(innerData.ContainsKey("delayedPersonalJackpot")
                ? innerData["delayedPersonalJackpot"].Int()
                : 0);

            Dictionary<int, string> resourcePaths = GetResourceInfos(innerData["resourcePaths"].ParseJArray());

            Dictionary<int, PersonalJackpotKeysDto> keysByMachineId = new Dictionary<int, PersonalJackpotKeysDto>();

            // Optional; for a repeated machine id the indexer assignment keeps the last entry
            // instead of throwing.
            if (innerData.ContainsKey("keysByMachineId")) {
                List<Dictionary<string, object>> mapData =
                    innerData["keysByMachineId"].ParseJArray();

                foreach (Dictionary<string, object> typeData in mapData) {
                    PersonalJackpotKeysDto dto = new PersonalJackpotKeysDto(
                        typeData["key"].Str(),
                        typeData["groupKey"].Str(),
                        typeData["jackpotIdPrefix"].Str(),
                        typeData["resourcePrefix"].Str()
                   );
                    
                    keysByMachineId[typeData["id"].Int()] = dto;
                }
            }

            // Read from the top-level "jackpotIdPrefix" key as a boolean; false when the key is
            // absent.
            bool useJackpotIdPrefix = innerData.ContainsKey("jackpotIdPrefix") && innerData["jackpotIdPrefix"].Bool();

            return new JackpotWinAnticipationFeatureSet(resourcePaths, maxJackpotRestoringItems, minorJackpotAnticipationId, grandJackpotAnticipationId, delayedPersonalJackpot, keysByMachineId, anticipationHolderId, useJackpotIdPrefix);
        }

        /// <summary>
        /// Missing "id" becomes 0 and missing "path" becomes an empty string; Dictionary.Add throws
        /// ArgumentException on a repeated id, so two entries that both omit "id" collide on 0.
        /// </summary>
        private static Dictionary<int, string> GetResourceInfos(List<Dictionary<string, object>> data) {
            Dictionary<int, string> result = new Dictionary<int, string>();
            foreach (Dictionary<string, object> typeData in data) {
                int id = typeData.ContainsKey("id") ? typeData["id"].Int() : 0;
                string path = typeData.ContainsKey("path") ? typeData["path"].Str() : string.Empty;
                result.Add(id, path);
            }

            return result;
        }

        private static FeatureSetBase CreateIconAnimationFeatureSet(IJsonToken json) {
            var innerData = json.ParseJObject();
            int[] animateIconsIds = innerData["animateIconsIds"].GetIntArr();
            // Stays null when "gameFieldIndexes" is absent.
            int[] gameFieldIndexes = null;
            if (innerData.ContainsKey("gameFieldIndexes")) {
                gameFieldIndexes = innerData["gameFieldIndexes"].GetIntArr();
            }
                

            // A missing "shouldPlayIconSound" means false; a present one goes through bool.Parse
            // on its string form, so it must read as "true" or "false".
            innerData.TryGetValue("shouldPlayIconSound", out var shouldPlayIconSound);
            innerData.TryGetValue("predicate", out var predicate);
            // "combinations" and "lines" are replaced by predicate objects; any other value stays
            // as the raw config value, and the as-cast below turns it into null, as it does for a
            // missing key.
            if (predicate != null) {
                if (predicate.Str() == "combinations") {
                    predicate = new IsIconOnCombinationWinLinesPredicate();
                }
                else if (predicate.Str() == "lines") {
                    predicate = new IsIconOnWinLinesPredicate();
                }
            }

            return new IconAnimationFeatureSet(animateIconsIds, gameFieldIndexes, shouldPlayIconSound != null && bool.Parse(shouldPlayIconSound.ToString()),
                predicate as IIconPredicate, GetAdditionalDetectors(innerData));
        }

        /// <summary>
        /// Returns null, not an empty list, when "additionalDetectors" is absent. Each id adds one
        /// detector in list order, with unknown ids adding a DefaultFeatureDetector; for example,
        /// ["isFirstFreeSpin", "other"] gives an IsFirstFreeSpinFeatureDetector followed by a
        /// DefaultFeatureDetector.
        /// </summary>
        private static List<Features.Abstract.FeatureDetectorBase> GetAdditionalDetectors(IReadOnlyDictionary<string,object> data) {
            List<Features.Abstract.FeatureDetectorBase> additionalDetectors = null;
            if (data.ContainsKey("additionalDetectors")) {
                additionalDetectors = new List<Features.Abstract.FeatureDetectorBase>();
                var detectorIds = data["additionalDetectors"].GetStringArr();
                foreach (string id in detectorIds) {
                    switch (id) {
                        case "isFirstFreeSpin": {
                            additionalDetectors.Add(new IsFirstFreeSpinFeatureDetector());
                            break;
                        }
                        case "isLastFreeSpin": {
                            additionalDetectors.Add(new WasFreeSpinsLastRoundDetector());
                            break;
                        }
                        default: {
                            additionalDetectors.Add(new DefaultFeatureDetector());
                            break;
                        }
                    }
                }
            }

            return additionalDetectors;
        }

        /// <summary>
        /// Reads only the jackpot ids of the first "config" element.
        /// </summary>
        private static FeatureSetBase CreatereelsJackpotShowPopup(IJsonToken data) {
            var config = data["config"].GetJArray();
            int[]  jackpotIds = config[0]["jackpotIds"].Select(x => x.ToObject<int>()).ToArray();
            return new ReelsJackpotShowPopupFeatureSet(jackpotIds);
        }

        /// <summary>
        /// Builds one feature set from the first "config" element: the same "path" feeds both the
        /// resource monitor and the action source, the fly icon ids feed both the data builder and
        /// the detector, and "id" becomes the feature set's id.
        /// </summary>
        private static FeatureSetBase CreateFlyIconSet(IJsonToken data) {
            var config = data["config"].GetJArray();
            int[]  flyIconIds = config[0]["flyIconIds"].Select(x => x.ToObject<int>()).ToArray();
            var simpleResourceMonitor = new SimpleResourceMonitor(new[] { config[0]["path"].Str("") });
            var flyIconDataBuilder = new FlyIconDataBuilder(flyIconIds, new CustomReelLinePositionIconInfoProvider());
            var iconIndexFeatureDetector = new ReelsIconIndexFeatureDetector(flyIconIds);
            var actionSource = new FlyRenderReferenceObjectActionSource(config[0]["path"].Str(""), -1);
            return new ContainerFeaturesConfig(config[0]["id"].Str(""), simpleResourceMonitor, actionSource, iconIndexFeatureDetector, flyIconDataBuilder);
        }
        private static FeatureSetBase CreateAnticipatorSet(IJsonToken data) {
            // The presenter count comes from the "presenters" token, and each presenter is built
            // by looking up its "name" in mapPresenter.
            int numPresenters = data["presenters"]?.Count() ?? 0;
            IAnticipatorPresenter[] anticipatorPresenters = new IAnticipatorPresenter[numPresenters];
            var presenters = data["presenters"].GetJArray();
            for (int i = 0; i < numPresenters; i++) {
                anticipatorPresenters[i] = mapPresenter[presenters[i]["name"].ToString()].Invoke(presenters[i].ConvertObject());
            }


            var config = data["config"].GetJArray();
            // One AnticipationBaseTypeConfig per "config" element, in array order; every listed
            // field is read with ToObject and must be present.
            AnticipationBaseTypeConfig[] anticipationBaseTypeConfigList = new AnticipationBaseTypeConfig[config.Count()];
            for (int i = 0; i < config.Count(); i++) {
                var anticipationBaseTypeConfig = new AnticipationBaseTypeConfig();
                anticipationBaseTypeConfig.TargetIconIds =
                    config[i]["TargetIconIds"].Select(a => a.ToObject<int>()).ToList();
                anticipationBaseTypeConfig.PossibleIconsAmountPerReels =
                    config[i]["PossibleIconsAmountPerReels"].Select(a => a.ToObject<int>()).ToList();
                anticipationBaseTypeConfig.GameFieldId = config[i]["GameFieldId"].ToObject<int>();
                anticipationBaseTypeConfig.AnticipatorId = config[i]["AnticipatorId"].ToObject<int>();
                anticipationBaseTypeConfig.Priority = config[i]["Priority"].ToObject<int>();
                anticipationBaseTypeConfig.IconsNumForWin = config[i]["IconsNumForWin"].ToObject<int>();
                anticipationBaseTypeConfig.IconsMinNumForAnticipation = config[i]["IconsMinNumForAnticipation"].ToObject<int>();
                anticipationBaseTypeConfig.SpinSpeed = config[i]["SpinSpeed"].ToObject<int>();
                anticipationBaseTypeConfig.IconsMinNumForAnticipation = config[i]["IconsMinNumForAnticipation"].ToObject<int>();
                anticipationBaseTypeConfig.AdditionalTimeInContinuous = config[i]["AdditionalTimeInContinuous"].ToObject<int>();
                anticipationBaseTypeConfig.AnticipationAccelerateTime = config[i]["AnticipationAccelerateTime"].ToObject<int>();

                anticipationBaseTypeConfigList[i] = anticipationBaseTypeConfig;
            }



            // One geometry model per "GameFieldGeometryModel" element, giving each game field's
            // index and reel count.
            var geometryConfigList = data["GameFieldGeometryModel"].GetJArray();
            List<GameFieldGeometryModel> gameFieldGeometryModelList = new List<GameFieldGeometryModel>();
            foreach (var geometryConfig in geometryConfigList) {
                var gameFieldGeometryModel = new GameFieldGeometryModel();
                gameFieldGeometryModel.GameFieldIndex = geometryConfig["GameFieldIndex"].ToObject<int>();
                gameFieldGeometryModel.ReelsAmount = geometryConfig["ReelsAmount"].ToObject<int>();
                gameFieldGeometryModelList.Add(gameFieldGeometryModel);
            }
            var anticipator =
                new AnticipationFeatureSet(anticipationBaseTypeConfigList, gameFieldGeometryModelList);
            // Presenters are attached after the set is created, and the optional collision builder
            // extends its data builder afterwards.
            anticipator.SetAnticipatorPresenters(anticipatorPresenters);
            if (data["collisionDataBuilder"] != null) {
                anticipator.ExtendDataBuilder(collisionDataBuilder: GetCollisionBuilder(data["collisionDataBuilder"].ToObject<string>()));
            }
            return anticipator;
        }
        
        /// <summary>
        /// Unknown names fall back to SimpleCollisionAnticipationDataBuilder, so a config entry
        /// always yields a builder.
        /// </summary>
        private static ICollisionAnticipationDataBuilder GetCollisionBuilder(string collisionName) {
            switch (collisionName) {
                case "SimpleCollisionAnticipationDataBuilder":
                    return new SimpleCollisionAnticipationDataBuilder();
                case "AggregateAnticipationCollisionDataBuilder":
                    return new AggregateAnticipationCollisionDataBuilder();
                default:
                    return new SimpleCollisionAnticipationDataBuilder();
            }
        }

        /// <summary>
        /// The anticipator ids stay null when "anticipatorsIds" is absent, and
        /// "twink_reel_{2}_iconid_{3}" is the pattern used when "twinkPattern" is not configured.
        /// </summary>
        private static IAnticipatorPresenter CreateTwinkAllPreviousOnStopAnticipatorReelPresenter(IJsonToken json) {
           var innerData = json.ParseJObject();
            int[] anticipatorsIds = null;
            if (innerData.ContainsKey("anticipatorsIds")) {
                anticipatorsIds = innerData["anticipatorsIds"].GetIntArr();
            }

            return new TwinkAllPreviousStopAnticipatorReelPresenter(
                innerData.ContainsKey("twinkPattern") ? innerData["twinkPattern"].Str() : "twink_reel_{2}_iconid_{3}", anticipatorsIds, false);
        }

        /// <summary>
        /// Same option handling as CreateTwinkAllPreviousOnStopAnticipatorReelPresenter: ids null
        /// when absent, the same default pattern and false as the last argument.
        /// </summary>
        private static IAnticipatorPresenter CreateTwinkOnStopAnticipatorReelPresenter(IJsonToken json) {
            var innerData = json.ParseJObject();
            int[] anticipatorsIds = null;
            if (innerData.ContainsKey("anticipatorsIds")) {
                anticipatorsIds = innerData["anticipatorsIds"].GetIntArr();
            }

            return new TwinkOnStopAnticipatorReelPresenter(
                innerData.ContainsKey("twinkPattern") ? innerData["twinkPattern"].Str() : "twink_reel_{2}_iconid_{3}", anticipatorsIds, false);
        }
        
        /// <summary>
        /// Same option handling as the other twink factories, but builds the presenter type that
        /// reacts on bounce.
        /// </summary>
        private static IAnticipatorPresenter CreateTwinkOnBounceAnticipatorReelPresenter(IJsonToken json) {
            var innerData = json.ParseJObject();
            int[] anticipatorsIds = null;
            if (innerData.ContainsKey("anticipatorsIds")) {
                anticipatorsIds = innerData["anticipatorsIds"].GetIntArr();
            }

            return new TwinkOnBounceAnticipatorReelPresenter(
                innerData.ContainsKey("twinkPattern") ? innerData["twinkPattern"].Str() : "twink_reel_{2}_iconid_{3}", anticipatorsIds, false);
        }
        
        /// <summary>
        /// "anticipatorsIds" is required here; the presenter is created with true as its second
        /// argument.
        /// </summary>
        private static IAnticipatorPresenter CreateStoppedOrderReelSoundOnStopAnticipatorPresenter(IJsonToken json) {
           var innerData = json.ParseJObject();
           return new StoppedOrderReelSoundOnStopAnticipatorPresenter(innerData["anticipatorsIds"].GetIntArr(), true);
        }
        
        /// <summary>
        /// "anticipatorsIds" is required; no other options are read.
        /// </summary>
        private static IAnticipatorPresenter CreateStoppedReelSoundOnBounceAnticipatorPresenter(IJsonToken json) {
           var innerData = json.ParseJObject();
           return new StoppedReelSoundOnBounceAnticipatorPresenter(innerData["anticipatorsIds"].GetIntArr());
        }

        /// <summary>
        /// A configured "anticipatorPattern" is passed as a one-element array and a missing one as
        /// null; "useBackgroundHolder" goes through bool.Parse on its string form and means false
        /// when absent.
        /// </summary>
        private static IAnticipatorPresenter CreateBackgroundOnBounceAnimationAnticipatorPresenter(IJsonToken json) {
            var innerData = json.ParseJObject();
            int[] anticipatorsIds = innerData["anticipatorsIds"].GetIntArr();
            innerData.TryGetValue("anticipatorPattern", out object pattern);
            innerData.TryGetValue("useBackgroundHolder", out object useBgHolder);
            return new BackgroundOnBounceAnimationAnticipatorPresenter(anticipatorsIds,
                pattern == null ? null : new[] {
                    pattern.ToString()
                }, useBgHolder != null && bool.Parse(useBgHolder.ToString()));
        }

        /// <summary>
        /// Same pattern handling as CreateBackgroundOnBounceAnimationAnticipatorPresenter, with
        /// false always passed as the last argument.
        /// </summary>
        private static IAnticipatorPresenter CreateHighlightOnBounceAnticipatorPresenter(IJsonToken json) {
            var innerData = json.ParseJObject();
            int[] anticipatorsIds = innerData["anticipatorsIds"].GetIntArr();
            innerData.TryGetValue("anticipatorPattern", out object pattern);
            return new HighlightOnBounceAnimationAnticipatorPresenter(anticipatorsIds,
                pattern == null ? null : new[]{
                    pattern.ToString()
                }, false);
        }

        /// <summary>
        /// Identical option handling to CreateHighlightOnBounceAnticipatorPresenter, but builds the
        /// presenter type that reacts on stop.
        /// </summary>
        private static IAnticipatorPresenter CreateHighlightOnStopAnticipatorPresenter(IJsonToken json) {
            var innerData = json.ParseJObject();
            int[] anticipatorsIds = innerData["anticipatorsIds"].GetIntArr();
            innerData.TryGetValue("anticipatorPattern", out object pattern);
            return new HighlightOnStopAnimationAnticipatorPresenter(anticipatorsIds,
                    pattern == null ? null : new[]{
                    pattern.ToString()
                }, false);
        }
    }
}
