// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Anticipation.AnticipationFeatureSet is used here but not held by this program.
// The anticipation feature of a machine's feature builder ("AnticipationFeature"): on every response (its detector is the
// default one, none with no game field; a game's set gives its own) each config's anticipation events are worked out reel by reel from the
// predicates aggregator (AnticipationDataBuilderAlgoritm; event r's state i: reel i as it stands once reel r stopped) and put
// together by the collision builder. The anticipation components ask its animation sets: "Prepare animation" inits the
// presenters, "Start Set" and "End Set" run their start and end, and each engine's reel's bounce, stop and appear run their
// EachReelAnim, all presenters side by side.
using System.Collections.Generic;
using System.Linq;
using ApiCommunication.Utils;
using BRITEVEX.Machines.Slots.Components.ReferenceAnticipators;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Contract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation
{
    public partial class AnticipationFeatureSet : FeatureSetBase
    {
        private const string ResourcePath = "slot/anticipators/scene.object";
        private readonly IReadOnlyList<AnticipationBaseTypeConfig> _configs;
        private readonly List<GameFieldGeometryModel> _geometry;
        private AnticipatorPredicatesAggregator _predicates = new AnticipatorPredicatesAggregator();
        private ICollisionAnticipationDataBuilder _collision = new SimpleCollisionAnticipationDataBuilder();
        private IAnticipationDtoConvertor _convertor = new AnticipationDtoConvertorBase();
        private IAnticipatorPresenter[] _presenters = new IAnticipatorPresenter[0];

        /// <summary>The id the spin animations ask the anticipation by.</summary>
        public override string Id => "AnticipationFeature";
        public AnticipationFeatureSet(IReadOnlyList<AnticipationBaseTypeConfig> anticipationBaseTypeConfigList, List<GameFieldGeometryModel> gameFieldGeometryModelList)
        {
            _configs = anticipationBaseTypeConfigList;
            // A caller that gives no game fields (452's constants) gets no reel's sets.
            _geometry = gameFieldGeometryModelList ?? new List<GameFieldGeometryModel>();
        }
        // With no game field there is no reel to anticipate on: no detector (the base's detects nothing), so the builder answers
        // the anticipation components' asks as not available.
        protected override FeatureDetectorBase CreateFeatureDetector() => _geometry.Count > 0 ? new DefaultFeatureDetector() : null;
        protected override FeatureDataBuilderBase CreateFeatureDataBuilder() => new DataBuilder(this);
        protected override FeatureActionSourceBase CreateFeatureActionSource() => new ActionSource(this);
        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor() => new SimpleResourceMonitor(ResourcePath);

        /// <summary>A null (or, for the predicates, an aggregator of no such kind) leaves the part as it was.</summary>
        public virtual void ExtendDataBuilder(object predicates = null, ICollisionAnticipationDataBuilder collisionDataBuilder = null,
            IAnticipationDtoConvertor convertor = null)
        {
            _predicates = predicates as AnticipatorPredicatesAggregator ?? _predicates;
            _collision = collisionDataBuilder ?? _collision;
            _convertor = convertor ?? _convertor;
        }

        /// <summary>The presenters that show the anticipation on the reels, in order.</summary>
        public virtual void SetAnticipatorPresenters(params IAnticipatorPresenter[] anticipatorPresenters)
        {
            _presenters = anticipatorPresenters;
        }

        /// <summary>Reel i as it stands once reel r of the config's game field stopped.</summary>
        private LowLevelDto GetLowLevelData(AnticipatorPredicatesAggregatorContext context, int reelsAmount, int r, int i)
        {
            var field = context.Config.GameFieldId;
            var icons = _predicates.GetIconsIdAmountUpToReel(context, field, r);
            var possible = _predicates.GetMaxWinIconsPossibleFromReel(context, r + 1);
            var active = _predicates.IsEnabledOnGameField(context, field) && r + 1 < reelsAmount &&
                         _predicates.IsPossibleToActivateAnticipationOnNextReels(context, field, r, icons, possible);
            var anticipated = active && i > r && _predicates.IsEnableAnticipationOnCurrentReel(context, field, i);
            return new LowLevelDto
            {
                GameFieldIndex = field,
                ReelIndex = i,
                IsIconAppeare = i <= r && _predicates.HasAnticipatedIconOnReel(context, field, i),
                IsIconAppeareOnCurrentReel = i == r && _predicates.HasAnticipatedIconOnReel(context, field, i),
                IsAnticipationOnRestReel = anticipated,
                IsAnticipationOnNextReel = anticipated && i == r + 1,
                // No win is left to wait for.
                IsDeactivate = icons + possible < context.Config.IconsNumForWin,
            };
        }

        private class DataBuilder : FeatureDataBuilderBase
        {
            private readonly AnticipationFeatureSet _set;

            public DataBuilder(AnticipationFeatureSet set)
            {
                _set = set;
            }

            public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
            {
                var response = featureContext.CurrentResponse;
                var algorithm = new AnticipationDataBuilderAlgoritm(_set._geometry, _set._convertor);
                var origin = new List<IReadOnlyList<AnticipationEvent>>();
                foreach (var config in _set._configs)
                {
                    var context = new AnticipatorPredicatesAggregatorContext(response, _set._geometry, config);
                    var reels = _set._geometry.Where(g => g.GameFieldIndex == config.GameFieldId).Select(g => g.ReelsAmount).FirstOrDefault();
                    var lowData = Enumerable.Range(0, reels).Select(r => Enumerable.Range(0, reels)
                        .Select(i => _set.GetLowLevelData(context, reels, r, i)).ToList()).ToList();
                    origin.Add(algorithm.GenerateAnticipationReelModel(response, lowData, config));
                }
                return new AnticipationModelDto(_set._collision.Collision(origin, _set._configs, response), origin);
            }

            public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto) => (AnticipationModelDto)featureModelDto;
        }

        private class ActionSource : FeatureActionSourceBase
        {
            private readonly AnticipationFeatureSet _set;
            private IFeatureInitializeContext _context;
            private ReferenceAnticipatorsRenderObject _render;
            private ReferenceAnticipatorsRenderObject _backgroundRender;

            public ActionSource(AnticipationFeatureSet set)
            {
                _set = set;
            }

            protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
            {
                _context = featureInitializeContext;
                // What the presenters show on the reels is drawn in the anticipators' holder, their backgrounds in the background holder.
                _render = new ReferenceAnticipatorsRenderObject(_context.RootScene.Game);
                _backgroundRender = new ReferenceAnticipatorsRenderObject(_context.RootScene.Game);
                _context.RootScene.BfSearch<ContainerNode>(CommonConstants.AnticipatorsHolderId).AddChild(_render);
                _context.RootScene.BfSearch<ContainerNode>(CommonConstants.AnticipatorsBackgroundHolderId).AddChild(_backgroundRender);
            }

            protected override Dictionary<string, System.Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
            {
                var sets = new Dictionary<string, System.Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
                {
                    { "Prepare animation", Prepare },
                    { "Start Set", (info, context) => new ParallelInterval(_set._presenters.Select(p => p.StartAnim(info, context)).ToArray()) },
                    { "End Set", (info, context) => new ParallelInterval(_set._presenters.Select(p => p.EndAnim(info, context)).ToArray()) },
                };
                var triggers = new Dictionary<string, ReelEventTrigger>
                {
                    { "Anticipation On Bounce Each Reel Anim Set Id {0} {1}", ReelEventTrigger.ReelDirectionChange },
                    { "Anticipation On Reel Stopped Each Reel Anim Set Id {0} {1}", ReelEventTrigger.ReelStoped },
                    { "Anticipation On Reel Appear Each Reel Anim Set Id {0} {1}", ReelEventTrigger.ReelAppear },
                };
                foreach (var field in _set._geometry)
                    for (var reel = 0; reel < field.ReelsAmount; reel++)
                        foreach (var trigger in triggers)
                        {
                            var (index, stopped, kind) = (field.GameFieldIndex, reel, trigger.Value);
                            sets[string.Format(trigger.Key, index, stopped)] = (info, context) => new ParallelInterval(_set._presenters
                                .Select(p => p.EachReelAnim(index, stopped, info, context, kind, _context.EventBusPublisher)).ToArray());
                        }
                return sets;
            }

            /// <summary>Inits the presenters with where they show: the reels' positions, the render objects, the anticipators' holder and scene.</summary>
            private AbstractIntervalAction Prepare(IFeatureBuilderViewInfo info, IActionFeatureContext context)
            {
                var resources = _set._configs.Select(c => new AnticipationResourceConfig(c.AnticipatorId, c.GameFieldId,
                    Enumerable.Range(0, c.PossibleIconsAmountPerReels.Count).Where(r => c.PossibleIconsAmountPerReels[r] > 0).ToList())).ToList();
                var initContext = new BaseAnticipatorInitContext(resources, _render, _backgroundRender, _set._geometry, context.PositionOnReelsDto,
                    _context.RootScene.BfSearch<ContainerNode>(CommonConstants.AnticipatorsHolderId), info.GetResourceReferenceByPath(ResourcePath)?.Instance,
                    _context.EventDispatcher);
                // Now, as the start set that follows is built at once and its presenters read what Init gives.
                foreach (var presenter in _set._presenters)
                    presenter.Init(initContext);
                return new EmptyIntervalAction(0f);
            }
        }
    }
}
