/*
 * Builds the arena intro screen: a strip of milestones in placeContainerHolder, plus one enlarged
 * milestone preview in a separate holder that callers can move in world coordinates. The
 * constructor creates the milestones view through the UI factory and starts listening for the
 * scene's "finishedLastMilestonePreview" event, which it raises as PreviewAppeared. InitializeView
 * must run before CalculateMilestonePosition, because the latter reads the preview's bounds.
 * PlayEnter returns a task that completes only when the scene reports "finishedArenaIntroAppear",
 * whereas PlayExit returns at once. Dispose releases the event subscriptions and the frame-pulse
 * handler.
 */
namespace BRITEVEX.LevelRushRally.View.Arena
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    using API.ViewContracts;
    using API.ViewContracts.Data;
    using ContentSystem.Scenes;
    using Monosyne;
    using Monosyne.Content;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Tools;
    using JetBrains.Annotations;
    using SF.Common.UI;
    using SF.Common.UI.EventFilter;
    using SF.Common.View;
    using BRITEVEX.Shared.View.Arena;
    using BRITEVEX.Viper.Extensions;
    using View;
    using static Monosyne.Tools.TypeHelpers;
    using Animation;
    using System.Collections.Generic;
    using Monosyne.MathPrimitive;
    using SF.Common.UI.ModelView.V3;
    using static VectorHelpers;

    [SceneResource(@"LevelRushRally/ArenaIntro/sceneLRRallyArenaIntro@.object", ScreenConstructor.Automatic, SceneVersion.Undefined)]
    public class LevelRushRallyArenaIntroView : UIControlV3, ILevelRushRallyArenaIntroView
    {
        private readonly LevelRushRallyArenaMilestonesView _milestonesView;
        private readonly IEventFilterSubscriber _finishedArenaIntroAppearEventFilter;
        private readonly IEventFilterSubscriber _finishedPreviewEventFilter;
        private readonly IUIFactory _uiFactory;

        #region Child node
        public ControlNode _mainScene;
        public ContainerNode _placeContainerHolder;
        public ContainerNode _milestoneItemHolder;
        #endregion       

        private LevelRushRallyArenaMilestoneViewContent _milestonePreview;
        private IDisposable _finishedPreviewEventSub;
        private IDisposable _finishedArenaIntroAppearEventSub;

        #region Constructors

        public LevelRushRallyArenaIntroView(
            ContainerNode node,
            IHierarchicContentManager contentManager,
            IEventFilterSubscriptionFactory eventFilterSubscriptionFactory,
            IUIFactory uiFactory)
            : base(node, contentManager)
        {
            this._uiFactory = uiFactory;
            // _placeContainerHolder comes from InitializeComponents, which must already have run
            // during base construction for this AddChild to work.
            this._milestonesView = this._uiFactory.CreateAndInitialize<LevelRushRallyArenaMilestonesView>();
            this._placeContainerHolder.AddChild(this._milestonesView);

            this._finishedArenaIntroAppearEventFilter = eventFilterSubscriptionFactory.Create();
            this._finishedPreviewEventFilter = eventFilterSubscriptionFactory.Create();

            this.FramePulse.FramePulsate += OnFramePulsate;
            // Subscribed once here and kept until Dispose, so PreviewAppeared is raised every time
            // the scene sends the event.
            this.SubscribeForFinishedPreviewEvent();
            
        }

        #endregion
        #region Events
        /// <summary>
        /// No default handlers, so both events are raised with ?. and do nothing when there are no
        /// subscribers.
        /// </summary>
        public event Action<float> FrameUpdated;
        public event Action PreviewAppeared;
        #endregion

        #region Properties
        public Vector2D PreviewPosition
        {
            get => this._milestoneItemHolder.TransformModel.WorldTransform.Position;
            // The getter reads a world position, but the setter writes a local one, so the value
            // is converted through the parent first; with an unscaled, unrotated parent at world
            // (100, 50), setting (160, 70) stores local (60, 20) and the getter returns (160, 70).
            set => this._milestoneItemHolder.TransformModel.Position = this._milestoneItemHolder.Parent.CalculateWorldToLocal(value);
        }

        public IEnumerable<ILevelRushRallyArenaMilestoneView> MilestoneViews => this._milestonesView.MilestoneViews;
        /// <summary>
        /// A fixed 170 ms, independent of any data.
        /// </summary>
        public float LandingTimeMs => 170;
        #endregion

        #region Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.FramePulse.FramePulsate -= OnFramePulsate;
                this.UnsubscribeFromFinishedPreviewEvent();
                // The subscription from the latest PlayEnter may still be live, so it is disposed
                // here; ?. covers the case where PlayEnter never ran.
                this._finishedArenaIntroAppearEventSub?.Dispose();
                this.DetachFromParent();
            }

            base.Dispose(disposing);
        }

        public Task<Unit> InitializeView(
            LevelRushRallyArenaIntroViewData viewData,
            LevelRushRallyArenaMilestoneViewData previewData)
        {
            this._milestonesView.SetMilestones(viewData);

            // Each call creates a new preview node under _milestoneItemHolder and starts it in its
            // big-normal appear state.
            this._milestonePreview = this._uiFactory.CreateAndInitialize<LevelRushRallyArenaMilestoneViewContent>();
            this._milestoneItemHolder.AddChild(this._milestonePreview);

            this._milestonePreview.SetViewData(previewData);
            this._milestonePreview.MilestoneState_AppearBigNormal();

            // All the work is synchronous, so the returned task is already complete.
            return Task.FromResult(Unit.Nothing);
        }

        public Vector2D CalculateMilestonePosition(int index)
        {
            // Starts from the strip's world position, moves along X by one item width per index
            // and along +Y by half the preview's height; an origin of (200, 300), an item width of
            // 120, index 2 and a preview height of 80 give (440, 340).
            var itemSize = this._milestonesView.GetDefaultScrollItemSize();
            return this._placeContainerHolder.TransformModel.WorldTransform.Position
                    + new Vector2D(itemSize.Width, 0) * index
                    + new Vector2D(0, this._milestonePreview.BoundingRect.Size().Height * 0.5f);
        }

        private void SubscribeForFinishedPreviewEvent()
        {
            this._finishedPreviewEventFilter.OnEvent += this.FinishedPreviewEventHandler;
            this._finishedPreviewEventSub = this._finishedPreviewEventFilter.Subscribe("finishedLastMilestonePreview", null, this._mainScene);
        }
        private void UnsubscribeFromFinishedPreviewEvent()
        {
            this._finishedPreviewEventFilter.OnEvent -= this.FinishedPreviewEventHandler;
            this._finishedPreviewEventSub?.Dispose();
        }

        private void FinishedPreviewEventHandler()
        {
            this.PreviewAppeared?.Invoke();
        }

        private void OnFramePulsate(float dt)
        {
            this.FrameUpdated?.Invoke(dt);
        }
        #region ITransitionableView
        public Task PlayEnter(CancellationToken cancellationToken = default, object tag = null)
        {
            var tcs = new TaskCompletionSource<Unit>();

            // on finish children appearing
            this._finishedArenaIntroAppearEventFilter.OnEvent += FinishArenaIntroAppear;
            // Any earlier subscription is dropped before a new one is made, and subscribing
            // happens before arenaIntroAppear is posted, so a finish event raised right after the
            // post is still caught.
            this._finishedArenaIntroAppearEventSub?.Dispose();
            this._finishedArenaIntroAppearEventSub = this._finishedArenaIntroAppearEventFilter.Subscribe("finishedArenaIntroAppear", null, this._mainScene);

            this.MainScene_ArenaIntroAppear();

            // Detaches itself so later finish events leave this task alone, and TrySetResult makes
            // a repeated call harmless; the subscription stays alive until the next PlayEnter or
            // Dispose.
            void FinishArenaIntroAppear()
            {
                this._finishedArenaIntroAppearEventFilter.OnEvent -= FinishArenaIntroAppear;
                tcs.TrySetResult(Unit.Nothing);
            }

            // The token is not observed, so the task stays pending until the scene raises the
            // finish event.
            return tcs.Task;
        }

        public Task PlayExit(CancellationToken cancellationToken = default, object tag = null)
        {
            // Returns without waiting for the disappear animation.
            this.MainScene_ArenaIntroDisappear();

            return Task.CompletedTask;
        }
        #endregion
        public Size GetDefaultContentItemSize()
        {
            // A temporary layout view, used only to read the item size and then disposed by the
            // using declaration.
            using var milestone = this._uiFactory.Create<LevelRushRallyArenaMilestoneLayoutView>();
            return new Size(milestone.ItemSize.Width, milestone.ItemSize.Height);
        }

        #region Common state machine end-points
        [PublicAPI]
        public void MainScene_Hide()
        {
            this._mainScene.PostStateMachineEvent("hide");
        }

        [PublicAPI]
        public void MainScene_ArenaIntroAppear()
        {
            this._mainScene.PostStateMachineEvent("arenaIntroAppear");
        }
        [PublicAPI]
        public void MainScene_ArenaIntroAppearShort()
        {
            this._mainScene.PostStateMachineEvent("arenaIntroAppearShort");
        }
        [PublicAPI]
        public void MainScene_ArenaIntroStatic()
        {
            this._mainScene.PostStateMachineEvent("arenaIntroStatic");
        }
        [PublicAPI]
        public void MainScene_ArenaIntroDisappear()
        {
            this._mainScene.PostStateMachineEvent("arenaIntroDisappear");
        }
        #endregion

        protected override void InitializeComponents()
        {
            // The scene id is "MainScene", and both holders are searched beneath that node.
            this._mainScene = this._sceneObject.FindById<ControlNode>("MainScene");
                this._placeContainerHolder = this._mainScene.FindById<ContainerNode>("placeContainerHolder");
                this._milestoneItemHolder = this._mainScene.FindById<ContainerNode>("MilestoneItemHolder");
            base.InitializeComponents();
        }
        #endregion
    }
}
