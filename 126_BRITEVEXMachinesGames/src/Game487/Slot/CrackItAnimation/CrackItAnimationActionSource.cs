/*
 * Builds the interval actions for the Crack It chain borders and corner spheres, registered under
 * the string ids in FillAnimationSets. OnInitialize caches four holder containers from the root
 * scene. StartBorderAnimation loads the popup scene, adds its instance to the holders, queues
 * teardown of any earlier presenters and creates eight new GameFieldPresenters: four for border
 * chains and four for corner spheres. Each DTO entry pairs a MatrixDirection with an IconLocation,
 * and the direction picks the presenter, the chain node id and the sphere node id. The presenters
 * and _featureContainer are shared state that the other builders read, so they depend on
 * StartBorderAnimation having set them, while Dispose and RemoveResources tear them down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.Hierarchy;
using BRITEVEX.AnimationActions.Hierarchy.Linq;
using BRITEVEX.Machines.Games.Game487.Slot.CrackItAnimation.Helpers;
using BRITEVEX.Machines.Slots.Components.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions;

namespace BRITEVEX.Machines.Games.Game487.Slot.CrackItAnimation
{
    public class CrackItAnimationActionSource : FeatureActionSourceBase
    {
        /// <summary>
        /// These four hold the containers found by scene id in OnInitialize; the ordinal in each
        /// name does not follow the id, for example the fourth holder is "holder_bot".
        /// </summary>
        private ContainerNode _fourthFeatureHolderByIndex;
        private ContainerNode _thirdFeatureHolderByIndex;
        private ContainerNode _secondFeatureHolderByIndex;
        private ContainerNode _firstFeatureHolderByIndex;
        /// <summary>
        /// Border chain presenters, one per MatrixDirection, all created together in
        /// CreateGameFieldPresenters; _topGameFieldPresenter being null is the sign that none exist
        /// yet.
        /// </summary>
        private GameFieldPresenter _topGameFieldPresenter;
        private GameFieldPresenter _rightGameFieldPresenter;
        private GameFieldPresenter _botGameFieldPresenter;
        private GameFieldPresenter _leftGameFieldPresenter;
        /// <summary>
        /// Corner sphere presenters chosen by GetSpherePresenter; all four are built over
        /// _firstFeatureHolderByIndex.
        /// </summary>
        private GameFieldPresenter _topRightSpherePresenter;
        private GameFieldPresenter _topLeftSpherePresenter;
        private GameFieldPresenter _botRightSpherePresenter;
        private GameFieldPresenter _botLeftSpherePresenter;

        /// <summary>
        /// Popup scene resource. It stays null until StartBorderAnimation gets past its early
        /// return, and RemoveResources disposes it.
        /// </summary>
        private ResourceReference _featureContainer;

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            _fourthFeatureHolderByIndex = featureInitializeContext.RootScene.FindById<ContainerNode>("holder_bot");
            _thirdFeatureHolderByIndex = featureInitializeContext.RootScene.FindById<ContainerNode>("holder_left");
            _secondFeatureHolderByIndex = featureInitializeContext.RootScene.FindById<ContainerNode>("holder_top");
            _firstFeatureHolderByIndex = featureInitializeContext.RootScene.FindById<ContainerNode>("holder_right");
        }

        /// <summary>
        /// Maps each animation id to the method that builds its action from the view info and the
        /// action context.
        /// </summary>
        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                {"CrackItAnimationBorderAnimationId", StartBorderAnimation},
                {"CrackItStaticAnimationBorderAnimationId", StaticBordersAnimation},
                {"CrackItAnimationBorderDisposeId", Dispose},
                {"CrackItAnimationRemoveResources", RemoveResources}
            };
        }

        /// <summary>
        /// Runs in series: presenter teardown first, and only if the presenters were ever created,
        /// then disposal of the scene resource. If neither is set, the result is an empty series.
        /// </summary>
        private AbstractIntervalAction RemoveResources(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext featureContext)
        {
            IActionBuilder actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            if (GameFieldPresentersAreInitialized())
            {
                actionBuilder.Add(Dispose(featureBuilderViewInfo, featureContext));
            }
            if (_featureContainer != null)
            {
                actionBuilder.Add(new DisposeResourceAction(_featureContainer));
            }
            return actionBuilder.Build();
        }

        /// <summary>
        /// Flattens every row of the DTO and adds, per entry, the chain "anim" animation and the
        /// matching corner sphere animation, all in parallel. For example, two rows of three
        /// entries give twelve parallel child actions.
        /// </summary>
        private AbstractIntervalAction StaticBordersAnimation(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext featureContext)
        {
            IActionBuilder actionBuilder = ParallelActionBuilder.CreateActionBuilder();
            // The cast throws InvalidCastException if the current view DTO is not a
            // CrackItAnimationDto.
            foreach (var data in ((CrackItAnimationDto)featureBuilderViewInfo.CurrentFeatureViewDto).Data
                .SelectMany(sequence => sequence))
            {
                GameFieldPresenter gameField = GetGameFieldPresenter(data);
                actionBuilder.Add(CreateAnimation(data, gameField, "anim"));
                actionBuilder.Add(CreateCornerSpheresAnimation(data));
            }
            return actionBuilder.Build();
        }

        /// <summary>
        /// Outer series: add the container to the holders, tear down old presenters, then play the
        /// progress sequence combined with the static borders.
        /// </summary>
        private AbstractIntervalAction StartBorderAnimation(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext featureContext)
        {
            IActionBuilder actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            IActionBuilder parallelAction = QuickSeriesActionBuilder.CreateActionBuilder();
            var dto = (CrackItAnimationDto) featureBuilderViewInfo.CurrentFeatureViewDto;

            // With no new icons and not the first spin, an empty series is returned, and the
            // existing presenters and container are left as they are.
            if (!dto.NewIcons && !dto.IsFirstSpin)
            {
                return actionBuilder.Build();    
            }
            
            // This path is the same one the feature set's resource monitor watches.
            _featureContainer = featureBuilderViewInfo.GetResourceReferenceByPath("slot/popups/ChainReaction/scene.object");
            // One container instance is passed to four AddChildToHolderAction steps, in the order
            // of the scene ids bot, left, top, right.
            actionBuilder.Add(new AddChildToHolderAction(_fourthFeatureHolderByIndex, _featureContainer.Instance));
            actionBuilder.Add(new AddChildToHolderAction(_thirdFeatureHolderByIndex, _featureContainer.Instance));
            actionBuilder.Add(new AddChildToHolderAction(_secondFeatureHolderByIndex, _featureContainer.Instance));
            actionBuilder.Add(new AddChildToHolderAction(_firstFeatureHolderByIndex, _featureContainer.Instance));
            // Dispose must be called before CreateGameFieldPresenters below. It builds its hide
            // and dispose actions from the current field values, so those actions target the old
            // presenters even though they run later.
            if (GameFieldPresentersAreInitialized())
            {
                actionBuilder.Add(Dispose(featureBuilderViewInfo, featureContext));
            }

            // This runs now, at build time, not as a queued action, so the two builders below
            // already see the new presenters.
            CreateGameFieldPresenters(featureContext);

            // The progress sequence and the static animation are both added to the
            // QuickSeriesActionBuilder named parallelAction, and its result becomes the last step
            // of the outer series.
            parallelAction.Add(BorderSequenceAnimation(dto));
            parallelAction.Add(StaticBordersAnimation(featureBuilderViewInfo, featureContext));
            actionBuilder.Add(parallelAction.Build());
            return actionBuilder.Build();
        }

        /// <summary>
        /// Rows run in parallel. Inside a row, each entry's delay starts at 0 and grows by 30, so a
        /// row of five gets delays 0, 30, 60, 90 and 120. One chain sound is added at index Count /
        /// 2: index 2 for a row of five or four, and index 0 for a row of one. Empty rows add
        /// nothing.
        /// </summary>
        private AbstractIntervalAction BorderSequenceAnimation(CrackItAnimationDto dto)
        {
            const int animationDelay = 30;

            IActionBuilder actionBuilder = ParallelActionBuilder.CreateActionBuilder();

            foreach (var dataRow in dto.Data)
            {
                int delay = 0;
                
                for (int iconInRowIndex = 0; iconInRowIndex < dataRow.Count; iconInRowIndex++)
                {
                    var data = dataRow[iconInRowIndex];
                    GameFieldPresenter gameField = GetGameFieldPresenter(data);
                    actionBuilder.Add(CreateAnimation(data, gameField, "progress", delay));

                    if (iconInRowIndex == dataRow.Count / 2)
                    {
                        // The sound is looked up once per row, and AddIf skips the play action
                        // when it is not found.
                        SoundNode sound = _featureContainer.Instance.BfSearch<SoundNode>("chain_sound");

                        actionBuilder.AddIf(sound != null,
                            new PlaySoundOnceAction(() => sound, false, true));
                    }
                    
                    delay += animationDelay;
                }
            }
            return actionBuilder.Build();
        }

        /// <summary>
        /// Checking only the top presenter is enough because CreateGameFieldPresenters always sets
        /// all eight together.
        /// </summary>
        private bool GameFieldPresentersAreInitialized()
        {
            return _topGameFieldPresenter != null;
        }

        /// <summary>
        /// Requires _featureContainer to be set. Each of the eight presenters gets its own
        /// ByIconLocationPositionProvider over featureContext.PositionOnReelsDto and its own
        /// ReferenceResourceProvider over the same container instance, and Init is called right
        /// after each one is constructed.
        /// </summary>
        private void CreateGameFieldPresenters(IActionFeatureContext featureContext)
        {
            _topGameFieldPresenter = new GameFieldPresenter(
                new ByIconLocationPositionProvider(featureContext.PositionOnReelsDto), 
                _fourthFeatureHolderByIndex,
                new ReferenceResourceProvider(_featureContainer.Instance));

            _topGameFieldPresenter.Init();

            _rightGameFieldPresenter = new GameFieldPresenter(
                new ByIconLocationPositionProvider(featureContext.PositionOnReelsDto),
                _thirdFeatureHolderByIndex, 
                new ReferenceResourceProvider(_featureContainer.Instance));
            _rightGameFieldPresenter.Init();

            _botGameFieldPresenter = new GameFieldPresenter(
                new ByIconLocationPositionProvider(featureContext.PositionOnReelsDto),
                _secondFeatureHolderByIndex,
                new ReferenceResourceProvider(_featureContainer.Instance));
            _botGameFieldPresenter.Init();

            _leftGameFieldPresenter = new GameFieldPresenter(
                new ByIconLocationPositionProvider(featureContext.PositionOnReelsDto),
                _firstFeatureHolderByIndex,
                new ReferenceResourceProvider(_featureContainer.Instance));
            _leftGameFieldPresenter.Init();

            _topRightSpherePresenter = new GameFieldPresenter(
                new ByIconLocationPositionProvider(featureContext.PositionOnReelsDto),
                _firstFeatureHolderByIndex, 
                new ReferenceResourceProvider(_featureContainer.Instance));
            _topRightSpherePresenter.Init();

            _topLeftSpherePresenter = new GameFieldPresenter(
                new ByIconLocationPositionProvider(featureContext.PositionOnReelsDto),
                _firstFeatureHolderByIndex,
                new ReferenceResourceProvider(_featureContainer.Instance));
            _topLeftSpherePresenter.Init();

            _botRightSpherePresenter = new GameFieldPresenter(
                new ByIconLocationPositionProvider(featureContext.PositionOnReelsDto),
                _firstFeatureHolderByIndex,
                new ReferenceResourceProvider(_featureContainer.Instance));
            _botRightSpherePresenter.Init();

            _botLeftSpherePresenter = new GameFieldPresenter(
                new ByIconLocationPositionProvider(featureContext.PositionOnReelsDto),
                _firstFeatureHolderByIndex,
                new ReferenceResourceProvider(_featureContainer.Instance));
            _botLeftSpherePresenter.Init();
        }


        /// <summary>
        /// The node id comes from the lower-cased enum name, so MatrixDirection.Top with state
        /// "progress" gives node "chain_top" and clip "chain_top_progress". The template node is
        /// hidden immediately at build time, not as an action. A DelayAction is always added, even
        /// when the delay is 0.
        /// </summary>
        private AbstractIntervalAction CreateAnimation(
            KeyValuePair<MatrixDirection, IconLocation> data,
            GameFieldPresenter gameFieldPresenter,
            string state,
            int animationDelay = 0)
        {
            IActionBuilder actionBuilder = SeriesActionBuilder.CreateActionBuilder();

            string id = data.Key.ToString().ToLower();
            string neededId = "chain_" + id;

            ControlNode node = _featureContainer.Instance.BfSearch<ControlNode>(neededId);
            IconLocation icon = data.Value;

            node.Visible = false;

            actionBuilder.Add(new DelayAction(animationDelay));
            actionBuilder.Add(gameFieldPresenter.Show("chain_" + id, icon));
            actionBuilder.Add(gameFieldPresenter.PlayAndWaitAll("chain_" + id, "chain_" + id + "_" + state));
            
            return actionBuilder.Build();
        }

        /// <summary>
        /// Uses the sphere presenter and node id for the direction. For example, Top gives node
        /// "ball_right_top" and clip "ball_right_top_anim". The template node is hidden at build
        /// time.
        /// </summary>
        private AbstractIntervalAction CreateCornerSpheresAnimation(
            KeyValuePair<MatrixDirection, IconLocation> data)
        {
            IActionBuilder actionBuilder = SeriesActionBuilder.CreateActionBuilder();

            GameFieldPresenter gameFieldPresenter = GetSpherePresenter(data);
            string neededId = GetControlNode(data);
            ControlNode node = _featureContainer.Instance.BfSearch<ControlNode>(neededId);
            IconLocation icon = data.Value;

            node.Visible = false;

            actionBuilder.Add(gameFieldPresenter.Show(neededId, icon));
            actionBuilder.Add(gameFieldPresenter.PlayAndWaitAll(neededId, neededId + "_anim"));

            return actionBuilder.Build();
        }

        /// <summary>
        /// Returns null for any direction other than the four handled.
        /// </summary>
        private GameFieldPresenter GetSpherePresenter(KeyValuePair<MatrixDirection, IconLocation> data)
        {
            switch (data.Key)
            {
                case MatrixDirection.Top: return _topRightSpherePresenter;
                case MatrixDirection.Right: return _botRightSpherePresenter;
                case MatrixDirection.Bot: return _botLeftSpherePresenter;
                case MatrixDirection.Left: return _topLeftSpherePresenter;
            }

            return null;
        }

        /// <summary>
        /// Returns null for any direction other than the four handled.
        /// </summary>
        private GameFieldPresenter GetGameFieldPresenter(KeyValuePair<MatrixDirection, IconLocation> icon)
        {
            switch (icon.Key)
            {
                case MatrixDirection.Top: return _topGameFieldPresenter;
                case MatrixDirection.Right: return _rightGameFieldPresenter;
                case MatrixDirection.Bot: return _botGameFieldPresenter;
                case MatrixDirection.Left: return _leftGameFieldPresenter;
            }

            return null;
        }

        /// <summary>
        /// Returns an empty string for any direction other than the four handled.
        /// </summary>
        private string GetControlNode(KeyValuePair<MatrixDirection, IconLocation> data)
        {
            switch (data.Key)
            {
                case MatrixDirection.Top: return "ball_right_top";
                case MatrixDirection.Right: return "ball_right_bot";
                case MatrixDirection.Bot: return "ball_left_bot";
                case MatrixDirection.Left: return "ball_left_top";
            }

            return string.Empty;
        }
        
        /// <summary>
        /// Queues HideAll then Dispose for each of the eight presenters, in series. It calls them
        /// all without null checks, so both callers first check GameFieldPresentersAreInitialized.
        /// The fields are not cleared afterwards.
        /// </summary>
        private AbstractIntervalAction Dispose(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext featureContext)
        {
            IActionBuilder actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            actionBuilder.Add(_topGameFieldPresenter.HideAll());
            actionBuilder.Add(_topGameFieldPresenter.Dispose());
            actionBuilder.Add(_rightGameFieldPresenter.HideAll());
            actionBuilder.Add(_rightGameFieldPresenter.Dispose());
            actionBuilder.Add(_botGameFieldPresenter.HideAll());
            actionBuilder.Add(_botGameFieldPresenter.Dispose());
            actionBuilder.Add(_leftGameFieldPresenter.HideAll());
            actionBuilder.Add(_leftGameFieldPresenter.Dispose());
            actionBuilder.Add(_topRightSpherePresenter.HideAll());
            actionBuilder.Add(_topRightSpherePresenter.Dispose());
            actionBuilder.Add(_topLeftSpherePresenter.HideAll());
            actionBuilder.Add(_topLeftSpherePresenter.Dispose());
            actionBuilder.Add(_botRightSpherePresenter.HideAll());
            actionBuilder.Add(_botRightSpherePresenter.Dispose());
            actionBuilder.Add(_botLeftSpherePresenter.HideAll());
            actionBuilder.Add(_botLeftSpherePresenter.Dispose());
            return actionBuilder.Build();
        }
    }
}
